/*
 * Pools copies of one template Transform under a single parent. Copies wait inactive in a FIFO
 * queue: Spawn activates one, creating another when the queue is empty, and Despawn deactivates
 * and re-queues it. Each copy's ObjectPoolId names its template so ObjectPoolRoot can route it
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
    private Transform parent;
    private Transform memory;
    private Queue<Transform> objects;

    public ObjectPool(Transform parent, Transform t, int count = 1)
    {
        this.parent = parent;
        Create(t, count);
    }

    /// <summary>
    /// Replaces the template and the queue; copies queued earlier are no longer tracked.
    /// </summary>
    public void Create(Transform t, int count = 1)
    {
        memory = t;
        objects = new Queue<Transform>();
        for (int i = 0; i < count; i++)
        {
            ObjectPoolId go = NewObj();
            objects.Enqueue(go.transform);
        }
    }

    private ObjectPoolId NewObj()
    {
        Transform obj = GameObject.Instantiate(memory, parent);
        obj.gameObject.SetActive(false);
        ObjectPoolId objid = BXMonoUtil.GetOrAddComponent<ObjectPoolId>(obj);
        objid.memory = memory;
        return objid;
    }

    public Transform Spawn()
    {
        Transform t;
        if (objects.Count > 0)
        {
            t = objects.Dequeue();
        }
        else
        {
            // The pool grows with no cap.
            t = NewObj().transform;
        }
        t.gameObject.SetActive(true);
        return t;
    }

    public void Despawn(Transform form)
    {
        // Objects moved elsewhere while in use come back under the pool's parent.
        if (form.parent != parent)
        {
            form.SetParent(parent);
        }
        form.gameObject.SetActive(false);
        objects.Enqueue(form);
    }
    /// <summary>
    /// 销毁池
    /// </summary>
    public void DestroyPool()
    {
        // Destroys queued copies only; spawned ones stay with their holders.
        while (objects.Count > 0)
        {
            GameObject.Destroy(objects.Dequeue().gameObject);
        }
        objects = null;
        memory = null;
    }
}
