/*
 * Loads a T straight from Resources by path, without caching.
 */
using UnityEngine;

public class ResourceCommonLoader
{
    public T LoadResourseAsset<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
