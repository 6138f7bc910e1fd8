/*
 * Resource loader backed by Unity's Resources folder: loads put assets in the inherited path-keyed
 * cache, and unloads drop cache entries. A scope is accepted only after Init registers it, and
 * ResourceScope.All maps to an empty prefix.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class MyResourceLoader : ResourceLoaderBase
{
    /// <summary>
    /// Static and shared by every instance; Init must run only once, since Add throws on an
    /// existing key.
    /// </summary>
    private static IDictionary<ResourceScope, string> _prefixContainer = new Dictionary<ResourceScope, string>();

    public override void Init()
    {
        base.Init();
        _prefixContainer.Add(ResourceScope.All, "");
    }

    public override T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope rs = ResourceScope.All)
    {
        if (!_prefixContainer.ContainsKey(rs))
        {
            Debug.LogError("资源路径错误");
            return null;
        }

        // Loads without the scope prefix; Add throws if the path is already cached. A non-T asset
        // is cached but returned as null.
        var obj = Resources.Load(path);
        _resourceContainer.Add(path, obj);
        return obj as T;
    }

    //加载完之后不会返回加载好的资源
    public override IEnumerator LoadAssetAsyncToMemory(string path, string bundleName, ResourceScope rs)
    {
        // A scope that Init did not register throws KeyNotFoundException; the asset is cached
        // under the unprefixed path.
        var rr = Resources.LoadAsync(_prefixContainer[rs] + path);

        while (!rr.isDone)
        {
            yield return null;
        }

        if (!_resourceContainer.ContainsKey(path))
        {
            _resourceContainer.Add(path, rr.asset);
        }
    }

    public override void UnloadAsset(string path, bool unloadAllLoadedObjects)
    {
        if (!_resourceContainer.ContainsKey(path))
        {
            Debug.LogError("欲卸载的资源并不存在" + path);
            return;
        }

        // Only forgets the reference; nothing here unloads the asset.
        _resourceContainer.Remove(path);
    }

    public override void UnloadAllAssets(bool unloadAllLoadedObjects)
    {
        _resourceContainer.Clear();
        base.RecoverMemory();
    }
}
