/*
 * Loads effect templates once and then shows effects at world positions, handing them back to a
 * shared pool afterwards. Create must run first: it builds the pool, collects one in-memory
 * template per nonzero resource id from the EffectInfoPO config into effectPool, and registers
 * each template with the pool. MakeEffect takes an instance for a key, moves it to the given
 * position, plays its particle system and starts DelayEffect, which returns the instance through
 * Despawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : SingleMonoBase<EffectManager>
{
    /// <summary>
    /// 特效对象池
    /// </summary>
    private Dictionary<int, GameObject> effectPool = new Dictionary<int, GameObject>();
    /// <summary>
    /// Assigned only in Create; every spawn and despawn goes through it.
    /// </summary>
    private ObjectPoolRoot pool;

    /// <summary>
    /// 创建函数
    /// </summary>
    public IEnumerator Create()
    {
        pool = SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool("effectManagePool");
        foreach (EffectInfoPO info in PropertyManager.GetDic<EffectInfoPO>().Values)
        {
            int res = info.resId;
            if (res == 0)
                continue;
            // Several config rows may share a resource id, but it is loaded only once, and a
            // template that fails to load is left out.
            if (!effectPool.ContainsKey(res))
            {
                GameObject memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(res);
                if (memory == null)
                    continue;
                effectPool.Add(res, memory);
            }
        }

        foreach (GameObject memory in effectPool.Values)
        {
            AddPool(memory);
        }

        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// 生成特效
    /// </summary>
    public void MakeEffect(int key,Vector3 pos)
    {
        Transform spawnObj;
        GameObject obj;
        // Keys not in effectPool skip the pool and use the object from GetPrefab directly, with
        // DontDestroyOnLoad attached.
        if ( effectPool.TryGetValue(key, out obj))
        {
            spawnObj = Spawn(obj,Vector3.zero);
        }
        else
        {
            var prefab = SingleBase<ResPrefabManager>.Instance().GetPrefab(key);
            spawnObj = prefab.transform;
            prefab.gameObject.GetOrAddComponent<DontDestroyOnLoad>();
        }

        spawnObj.position = pos;
        // StartCoroutine runs DelayEffect up to its first wait at once, so its Play happens before
        // the one below.
        StartCoroutine(DelayEffect(spawnObj));

        // 获取粒子系统
        ParticleSystem par = spawnObj.GetComponent<ParticleSystem>();
        if (par != null)
        {
            par.Play();
        }
    }

    private IEnumerator DelayEffect(Transform form)
    {
        // 获取粒子系统
        ParticleSystem par = form.GetComponent<ParticleSystem>();
        if (par != null)
        {
            par.Play();
            // Without a particle system there is no wait, and the object is despawned during the
            // MakeEffect call itself.
            yield return new WaitForSeconds(1.0f);
        }
        
        Despawn(form);
    }

    private void AddPool(GameObject memory,int count = 1)
    {
        pool.Create(memory.transform, count);
    }

    private Transform Spawn(GameObject memory, Vector3 pos)
    {
        var form = pool.Spawn(memory.transform);
        form.position = pos;
        return form;
    }

    public void DesParent(Transform obj)
    {
        obj.SetParent(pool.transform);
    }
    public void Despawn(Transform obj)
    {
        // Reparenting under the pool root comes first, so the despawned object sits in the pool's
        // hierarchy.
        DesParent(obj);
        pool.Despawn(obj);
    }
    
    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        DespawnAll();
        pool.DestroyPool();
    }
}
