/*
 * Front for a single resource loader that Init creates and each other method calls. Loads check
 * the cache first, so each path is loaded once, and Init must run before any other call.
 */
using System.Collections;
using UnityEngine;

public class ResourceManagerCenter : SingleMonoBase<ResourceManagerCenter>
{
    private ResourceLoaderBase _resourceLoader;

    void Start()
    {
        
    }

    /// <summary>
    /// Later calls are ignored; the loader is always a MyResourceLoader on a new GameObject.
    /// </summary>
    public void Init(ResourceLoaderType type)
    {
        if (_resourceLoader != null)
            return;
        _resourceLoader = BXMonoUtil.GetOrAddComponent<MyResourceLoader>(new GameObject("ResourceLoaderBase"));

        _resourceLoader.Init();
    }

    public IEnumerator PrepareLoadAsset(string bundleName)
    {
        yield return StartCoroutine(_resourceLoader.PrepareLoadAsset(bundleName));
    }

    /// <summary>
    /// A cache miss loads and a hit returns the cached asset, so the loader's Add never meets a
    /// path it already holds.
    /// </summary>
    public T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope rs = ResourceScope.All) where T : Object
    {
        if (!_resourceLoader.IsAlreadyInMemory(path))
        {
            return _resourceLoader.LoadAssetToMemory<T>(path, bundleName, rs);
        }
        return _resourceLoader.GetAsset<T>(path, bundleName);
    }

    /// <summary>
    /// Does nothing for a cached path; once it finishes, GetAsset returns the asset.
    /// </summary>
    public IEnumerator LoadAssetAsyncToMemory(string path, string bundleName, ResourceScope rs = ResourceScope.All)
    {
        if (!_resourceLoader.IsAlreadyInMemory(path))
        {
            yield return StartCoroutine(_resourceLoader.LoadAssetAsyncToMemory(path, bundleName, rs));
        }
    }

    public T GetAsset<T>(string path, string bundleName) where T : Object
    {
        return _resourceLoader.GetAsset<T>(path, bundleName);
    }


    public void UnloadAsset(string path, bool unloadAllLoadedObjects = false)
    {
        _resourceLoader.UnloadAsset(path, unloadAllLoadedObjects);
    }

    public void UnloadAllAssets(bool unloadAllLoadedObjects = false)
    {
        _resourceLoader.UnloadAllAssets(unloadAllLoadedObjects);
    }

    public void UnloadUnusedAssets()
    {
        _resourceLoader.RecoverMemory();
    }
}
