/*
 * Spawns and releases pooled game objects by resource id, and instantiates prefabs loaded from
 * asset bundles. ResDataManager wraps GamePoolManager: its spawns activate the object, and Destory
 * returns only objects carrying a ResPrefabId to the pool. ResPrefabManager resolves a resource id
 * to a bundle and path through PropertyManager and loads the asset through ResourceManagerCenter.
 * It tags each instance with a ResPrefabId holding its id and a running uuid.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public static class ResDataManager
{
    public static void SpwanAsycnSingle(int resId, Transform parent, Action<GameObject> action)
    {
        SingleBase<GamePoolManager>.Instance().SpawnAsync(resId, (obj) =>
             {
                 // Assigning Transform.parent keeps the world position, unlike the local reset in
                 // SpwanGun.
                 obj.parent = parent;
                 obj.gameObject.SetActive(true);
                 action(obj.gameObject);
             });
    }
    public static void SpwanAsycnSingle(int resId, Action<GameObject> action)
    {
        SingleBase<GamePoolManager>.Instance().SpawnAsync(resId, (obj) =>
             {
                 // Only hands the object on; parent and active state are not touched here.
                 action(obj.gameObject);
             });
    }

    public static GameObject SpwanGun(int resId, Transform parent)
    {
        GameObject go = SingleBase<GamePoolManager>.Instance().Spawn(resId, parent).gameObject;
        // Before activating, resets local placement to the parent's origin, the identity rotation
        // (0,0,0,1) and unit scale.
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = new Quaternion(0, 0, 0, 1);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.SetActive(true);
        return go;
    }
    public static GameObject SpwanSingle(int resId, Transform parent)
    {
        GameObject go = SingleBase<GamePoolManager>.Instance().Spawn(resId, parent).gameObject;
        go.SetActive(true);
        return go;
    }

    public static void Destory(Transform form)
    {
        // Only objects tagged with ResPrefabId go back to the pool. Anything else is logged and
        // left in the scene.
        if (form.GetComponent<ResPrefabId>())
        {
            SingleBase<GamePoolManager>.Instance().UnSpawn(form);
        }
        else
        {
            Debug.Log("清理非池内容:" + form.gameObject.name);
        }
    }




}
public class ResPrefabId : MonoBehaviour
{
    /// <summary>
    /// Identifies the config entry the object came from.
    /// </summary>
    public int resId;
    /// <summary>
    /// Per-instance number taken from ResPrefabManager's counter.
    /// </summary>
    public int uuid;
    public GameObject obj;
}
public class ResPrefabManager : SingleBase<ResPrefabManager>
{

    /// <summary>
    /// Static counter shared by all instances. It starts at 0 and is incremented after each
    /// instantiation, so uuids are handed out as 0, 1, 2 in order.
    /// </summary>
    private static int uuid;
    public ResPrefabId GetPrefab(int resId)
    {
        return GetPrefab(resId, Vector3.zero, Quaternion.identity);
    }
    public ResPrefabId GetPrefab(int resId, Vector3 pos)
    {
        return GetPrefab(resId, pos, Quaternion.identity);
    }

    public ResPrefabId GetPrefab(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO infoPO = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        String memName = infoPO.bundleName;
        // The asset path is the entry's path joined directly to its prefab name.
        String path = infoPO.path + infoPO.prefabName;
        GameObject memory = ResourceManagerCenter.GetInstance().LoadAssetToMemory<GameObject>(path, memName);
        return GetPrefab(memory, resId, pos, rotation);
    }
    public ResPrefabId GetPrefab(GameObject memory, int resId, Vector3 pos, Quaternion rotation)
    {
        GameObject go = GameObject.Instantiate(memory, pos, rotation);
        // Reuses an existing ResPrefabId on the copy or adds one, then stamps the id, the uuid and
        // the object itself.
        ResPrefabId rp = BXMonoUtil.GetOrAddComponent<ResPrefabId>(go);
        rp.resId = resId;
        rp.uuid = uuid;
        rp.obj = go;
        uuid++;
        return rp;
    }
    public void Dispose(GameObject obj)
    {
        // Untagged objects are logged as errors and not destroyed.
        if (obj.transform.GetComponent<ResPrefabId>() == null)
        {
            Debug.LogError("Dispose Error!" + obj.name);
            return;
        }
        GameObject.Destroy(obj);
    }
    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action)
    {
        yield return GetAsyncToMemory(resId, action, Vector3.zero, Quaternion.identity);
    }
    /// <summary>
    /// Coroutine; the action receives the loaded prefab asset, not an instance.
    /// </summary>
    public IEnumerator GetAsyncToMemory(int resId, Action<GameObject> action, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO infoPO = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        // A missing entry is logged and passes null to the action.
        if (infoPO == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
            action(null);
            yield break;
        }
        String memName = infoPO.bundleName;
        String path = infoPO.path + infoPO.prefabName;
        // Waits for the async bundle load before fetching the asset from memory.
        yield return ResourceManagerCenter.GetInstance().LoadAssetAsyncToMemory(path, memName);
        GameObject memory = ResourceManagerCenter.GetInstance().GetAsset<GameObject>(path, memName);
        action(memory);
        yield break;
    }
    public GameObject GetToMemory(int resId, Vector3 pos, Quaternion rotation)
    {
        ResPrefabInfoPO infoPO = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        // A missing entry is logged, then reading its fields throws NullReferenceException, which
        // the one-argument overload catches.
        if (infoPO == null)
        {
            Debug.LogError("GetToMemory InfPO NUll|" + resId);
        }
        String memName = infoPO.bundleName;
        String path = infoPO.path + infoPO.prefabName;
        return ResourceManagerCenter.GetInstance().LoadAssetToMemory<GameObject>(path, memName);
    }
    public GameObject GetToMemory(int resId)
    {
        // Any exception ends in a log and a null result.
        try
        {
            return GetToMemory(resId, Vector3.zero, Quaternion.identity);
        }
        catch (Exception)
        {
            Debug.LogError("GetToMeory:" + resId + "未找到!");
        }

        return null;
    }

}
