/*
 * Keeps one object pool per PoolType and spawns prefabs by resource id, reading each id's pool
 * type from the ResPrefabInfoPO config. Create must run first: it builds a pool for every type
 * value below typeMax, then preloads config entries whose type lies strictly between other and
 * typeMax - 1. Spawn and SpawnAsync take pooled types from their pool by prefab name and
 * instantiate type other fresh; both tag the result with a ResPrefabId holding the id, which
 * UnSpawn reads to destroy the object or return it. Dispose empties and destroys every pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePoolManager : SingleBase<GamePoolManager>
{
    /// <summary>
    /// Indexing throws KeyNotFoundException for a type with no pool, which includes every lookup
    /// made before Create.
    /// </summary>
    private Dictionary<PoolType,ObjectPoolRoot> _pools = new Dictionary<PoolType, ObjectPoolRoot>();
    
    public override void Dispose()
    {
        foreach (var pool in _pools.Values)
        {
            pool.DespawnAll();
            pool.DestroyPool();
        }
        
        _pools.Clear();
    }

    public System.Collections.IEnumerator AddAsyncPoolObjcet(PoolType type, int resId, Action<int> complete, int count = 1)
    {
        yield return SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(resId, memory =>
        {
            if (memory != null)
            {
                // The IsCreatePool check keeps a template from being added twice; complete
                // receives resId whether or not loading succeeded.
                if (!_pools[type].IsCreatePool(memory.transform))
                    AddPool(_pools[type], memory, count);
            }
            complete(resId);
        });
    }

    public System.Collections.IEnumerator AddAsyncEffectObj(int resId, Action<int> complete)
    {
        yield return AddAsyncPoolObjcet(PoolType.effect, resId, complete);
    }
    
    public void AddPoolObjcet(PoolType type, int resId, int count = 1)
    {
        var memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(resId);
        // A prefab that fails to load is skipped, as on the async path.
        if (memory != null && !_pools[type].IsCreatePool(memory.transform))
            AddPool(_pools[type], memory, count);
    }

    /// <summary>
    /// 创建池 必须的
    /// </summary>
    /// <returns></returns>
    public System.Collections.IEnumerator Create()
    {
        for (var i = 0 ; i < (int) PoolType.typeMax;i++)
        {
            // Pool names are the enum member names, so PoolType.effect gives a pool named effect.
            _pools.Add((PoolType) i,CreatePool($"{(PoolType) i}"));
        }
        BXDebugUtil.StartCacheTime(0);
        foreach (var info in PropertyManager.GetDic<ResPrefabInfoPO>().Values)
        {
            PoolType pt = (PoolType) info.pooltype;
            // Both ends are excluded: type other is instantiated on demand, and type typeMax - 1
            // is not preloaded here either.
            if (pt > PoolType.other && pt < PoolType.typeMax - 1)
            {
                AddPoolObjcet(pt, info.id);
            }
        }
        BXDebugUtil.EndCacheTime("载入global res");
        yield break;
    }

    public Transform Spawn(int resId, Transform parent)
    {
        var form = Spawn(resId);
        if (form != null)
            form.SetParent(parent);
        return form;
    }
    
    public void SpawnAsync(int resId, Action<Transform> action)
    {
        Transform form;
        ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if(info == null)
        {
            Debug.Log("res id = null:" + resId);
            action(null);
            return;
        }
        
        PoolType pt = (PoolType)info.pooltype;
        
        // For type other the prefab loads on the shared coroutine manager and action runs when
        // loading ends, with null on failure; pooled types call action before this method returns.
        if (pt == PoolType.other)
        {
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(info.id, (org =>
            {
                if (org == null)
                {
                    action(null);
                    return;
                }
                form = GameObject.Instantiate(org.transform);
                var cloneId = form.GetOrAddComponent<ResPrefabId>();
                cloneId.resId = resId;
                cloneId.obj = form.gameObject;
                action(form);
            })));
            return;
        }
        // 获取格子
        form = _pools[pt].Spawn(info.prefabName);

        var prefabId = form.GetOrAddComponent<ResPrefabId>();
        prefabId.resId = resId;
        prefabId.obj = form.gameObject;
        action(form);
    }
    
    /// <summary>
    /// 创建一个对象 从池子里
    /// </summary>
    /// <param name="resId"></param>
    /// <returns></returns>
    public Transform Spawn(int resId)
    {
        ResPrefabInfoPO info = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if(info == null)
        {
            Debug.Log("res id = null:" + resId);
            return null;
        }
        
        PoolType pt = (PoolType)info.pooltype;
        Transform form;
        if (pt == PoolType.other)
        {
            GameObject memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(info.id);
            if (memory == null)
            {
                return null;
            }
            form = GameObject.Instantiate(memory.transform);
        }
        else
        {
            // 获取格子
            form = _pools[pt].Spawn(info.prefabName);
        }

        // This tag is how UnSpawn finds the pool type again, so every spawned object gets one,
        // pooled or not.
        ResPrefabId prefabId = form.GetOrAddComponent<ResPrefabId>();
        prefabId.resId = resId;
        prefabId.obj = form.gameObject;
        
        return form;
    }
    /// <summary>
    /// 不用了 删除
    /// </summary>
    /// <param name="obj"></param>
    public void UnSpawn(Transform obj)
    {
        // Any failure, such as a missing ResPrefabId or config entry, is logged instead of thrown,
        // and the object is left where it is.
        try
        {
            PoolType pt = (PoolType)PropertyManager.GetValue<ResPrefabInfoPO>(obj.GetComponent<ResPrefabId>().resId).pooltype;
            if (pt == PoolType.other)
            {
                GameObject.Destroy(obj.gameObject);
            }
            else
            {
                // Reparenting under the pool root keeps returned objects out of the caller's
                // hierarchy.
                obj.SetParent(_pools[pt].transform);
                _pools[pt].Despawn(obj);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("UnSpawn error:" + e);
        }
    }
    /// <summary>
    /// 添加池对象
    /// </summary>
    /// <param name="pool">pool</param>
    /// <param name="memory">模版</param>
    /// <param name="count">数量</param>
    private void AddPool(ObjectPoolRoot pool,GameObject memory, int count = 1)
    {
        pool.Create(memory.transform, count);
    }

    private ObjectPoolRoot CreatePool(string name)
    {
        return SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool( name);
    }
}
