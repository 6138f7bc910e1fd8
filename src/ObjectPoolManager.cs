/*
 * CreateNullPool makes a named ObjectPoolRoot under this manager's own transform.
 */
using UnityEngine;

public class ObjectPoolManager : SingleMonoBase<ObjectPoolManager>
{
    public ObjectPoolRoot CreateNullPool(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform);
        return go.AddComponent<ObjectPoolRoot>();
    }
}
