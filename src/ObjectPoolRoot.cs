/*
 * Holds one ObjectPool per template, keyed by the template Transform and also by its name. Spawn
 * finds the pool by either key, and Despawn reads the ObjectPoolId on an instance to find its
 * pool. Copies are parented under this object, so DestroyPool removes the idle ones with it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolRoot : MonoBehaviour
{
    private Dictionary<Transform, ObjectPool> dic = new Dictionary<Transform, ObjectPool>();

    private Dictionary<string, Transform> dicByName = new Dictionary<string, Transform>();

    /// <summary>
    /// 创建对象池
    /// </summary>
    /// <param name="memory">模板</param>
    public void Create(Transform memory, int count)
    {
        // A repeated template is only logged, but a different template with a name already used
        // makes dicByName.Add throw, so names must be unique within a root.
        if (!dic.ContainsKey(memory))
        {
            ObjectPool pool = new ObjectPool(transform, memory, count);
            dic.Add(memory, pool);
            dicByName.Add(memory.name, memory);
        }
        else
        {
            Debug.Log("已存在池:" + memory.name);
        }
    }

    public bool IsCreatePool(Transform memory)
    {
        return dic.ContainsKey(memory);
    }

    /// <summary>
    /// 实体化对象
    /// </summary>
    /// <param name="memory">模板</param>
    /// <returns></returns>
    public Transform Spawn(string memoryName)
    {
        Transform memory = null;
        if (dicByName.TryGetValue(memoryName, out memory))
        {
            return Spawn(memory);
        }
        else
        {
            Debug.Log("error 从未创建池中获取name:" + memoryName);
            return null;
        }
    }

    public Transform Spawn(Transform memory)
    {
        ObjectPool pool;
        if (dic.TryGetValue(memory, out pool))
        {
            return pool.Spawn();
        }
        else
        {
            Debug.Log("error 从未创建池中获取:" + memory.name);
            return null;
        }
    }

    /// <summary>
    /// Returns false and leaves the object untouched when it has no ObjectPoolId or its template
    /// has no pool in this root.
    /// </summary>
    public bool Despawn(Transform obj)
    {
        ObjectPoolId idObj = obj.GetComponent<ObjectPoolId>();
        if (idObj == null)
        {
            Debug.Log("不是池对象被添加到释放:" + obj.name);
            return false;
        }
        ObjectPool pool;
        if (dic.TryGetValue(idObj.memory, out pool))
        {
            pool.Despawn(obj);
            return true;
        }
        else
        {
            Debug.Log("释放池错误 不是自己的池:" + obj.name + " | memory:" + idObj.memory.name);
            return false;
        }
    }

    /// <summary>
    /// 释放所有的对象
    /// </summary>
    public void DespawnAll()
    {

    }
    /// <summary>
    /// 销毁池
    /// </summary>
    public void DestroyPool()
    {
        foreach (Transform key in dic.Keys)
        {
            dic[key].DestroyPool();
        }
        dic.Clear();
        dicByName.Clear();
        // Destroying the root also destroys the children still parented under it.
        Destroy(gameObject);
    }
}
