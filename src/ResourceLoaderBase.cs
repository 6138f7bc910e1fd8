/*
 * Abstract loader component whose path-keyed cache subclasses fill. IsAlreadyInMemory and GetAsset
 * read only this cache, so an asset must be loaded before it is read, and RecoverMemory asks Unity
 * to unload assets nothing references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class ResourceLoaderBase : MonoBehaviour
{
    protected Dictionary<string, Object> _resourceContainer = new Dictionary<string, Object>();

    public abstract T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope rt = ResourceScope.All) where T : Object;
    public abstract IEnumerator LoadAssetAsyncToMemory(string path, string bundleName, ResourceScope rt = ResourceScope.All);
    public abstract void UnloadAsset(string path, bool unloadAllLoadedObjects);
    public abstract void UnloadAllAssets(bool unloadAllLoadedObjects);

    /// <summary>
    /// Parents the loader under StaticManagerRoot.
    /// </summary>
    public virtual void Init()
    {
        StaticManagerRoot.Instance.AddChild(transform);
    }

    /// <summary>
    /// The default only waits one frame.
    /// </summary>
    public virtual IEnumerator PrepareLoadAsset(string bundleName, ResourceScope rt = ResourceScope.All)
    {
        yield return null;
    }

    public virtual bool IsAlreadyInMemory(string path)
    {
        return _resourceContainer.ContainsKey(path);
    }

    /// <summary>
    /// Logs and returns null for an uncached path, and also returns null when the cached asset is
    /// not a T.
    /// </summary>
    public virtual T GetAsset<T>(string path, string bundleName) where T : Object
    {
        if (!_resourceContainer.ContainsKey(path))
        {
            Debug.LogError("Asset is not prepare : " + path);
            return null;
        }
        return _resourceContainer[path] as T;
    }

    public virtual void RecoverMemory()
    {
        Resources.UnloadUnusedAssets();
    }
}
