/*
 * Provides a single root GameObject that other managers attach themselves under. The Instance
 * property finds an existing root in the scene or builds one with a DontDestroyOnLoad component
 * added, and AddChild reparents a transform under it.
 */
using UnityEngine;
/// <summary>
/// 静态MonoBehaviour的根节点对象 
/// </summary>
public class StaticManagerRoot : MonoBehaviour {

	private static StaticManagerRoot _instance;
    public static StaticManagerRoot Instance
    {
        get
        {
            if (_instance == null)
            {
                // A root already placed in the scene is reused before a new one is created.
                _instance = FindObjectOfType(typeof(StaticManagerRoot)) as StaticManagerRoot;

                if (_instance == null)
                { 
                    GameObject rootObject = new GameObject("StaticManagerRoot");

                    _instance = BXMonoUtil.GetOrAddComponent<StaticManagerRoot>(rootObject); 
                    BXMonoUtil.GetOrAddComponent<DontDestroyOnLoad>(rootObject);
                }
            }

            return _instance;
        }
    }

    void Start ()
	{  
         
        // Makes the object itself the shared root, replacing any root found or created earlier.
        _instance = this;
     
	}

    public void AddChild(Transform child)
    {
        // Reparenting this way keeps the child's world position, rotation and scale.
        child.parent = transform;
    }
	 
}
