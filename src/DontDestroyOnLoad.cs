using UnityEngine;

/// <summary>
/// Keeps its GameObject when a scene is loaded.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
