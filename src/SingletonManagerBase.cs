/*
 * A generic base for MonoBehaviour singletons, where T is the derived type itself. The shared
 * static reference is set in Awake, lazily filled by GetInstance (from the scene, or from a new
 * GameObject named after T), and set back to null when any instance is destroyed. Each instance is
 * moved under StaticManagerRoot when it wakes.
 */
using UnityEngine;

//脚本单例Manager基类（和物体挂钩,destroy后instance清空） 
public class SingletonManagerBase<T> : MonoBehaviour where T : SingletonManagerBase<T>
{
    private static T instance;

    protected virtual void Awake()
    {
        // The last instance to wake wins, so overriding Awake without calling base leaves both the
        // reference and the parent unset.
        instance = (T)this;

        StaticManagerRoot.Instance.AddChild(transform);
    }

    protected virtual void Update()
    {
    }

    protected void OnDestroy()
    {

        // A later GetInstance call will search the scene again, and create a new object if none is
        // found.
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
        // Because the new component's Awake runs here, this object becomes the one GetInstance
        // returns from then on.
        return go.AddComponent<T>();
    }
}
