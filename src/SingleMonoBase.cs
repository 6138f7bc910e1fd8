/*
 * A generic base for MonoBehaviour singletons, where T is the derived type itself. The shared
 * static reference is set in Awake, filled lazily by GetInstance (searching the scene first and
 * creating a new GameObject as a last resort), and cleared in OnDestroy. Every instance that wakes
 * is reparented under StaticManagerRoot.
 */
using UnityEngine;

//脚本单例基类（和物体挂钩）
public class SingleMonoBase<T> : MonoBehaviour where T : SingleMonoBase<T>
{
    private static T instance;

    protected virtual void Awake()
    {
        // Derived classes that override Awake must call base.Awake, or the reference stays unset
        // and the object is not reparented.
        instance = (T)this;

        StaticManagerRoot.Instance.AddChild(transform);
    }

    protected virtual void Update()
    {
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    public static T GetInstance()
    {
        if (null == instance)
        {
            instance = FindObjectOfType<T>();
            if (null == instance)
            {
                GameObject go = new GameObject(typeof(T).ToString());
                // AddComponent runs Awake immediately, which also sets instance and reparents the
                // new object.
                instance = go.AddComponent<T>();
            }
        }
        return instance;
    }

    /// <summary>
    /// 强制返回新实例
    /// </summary>
    /// <returns></returns>
    public static T NewInstance()
    {
        GameObject go = new GameObject(typeof(T).ToString());
        // Does not check the existing instance. The new component's Awake replaces the shared
        // reference with this object.
        return go.AddComponent<T>();
    }
}
