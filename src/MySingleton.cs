using UnityEngine;

/// <summary>
/// A manager that lives across scenes; the copy made when Main loads again removes itself.
/// </summary>
public class MySingleton<T> : MonoBehaviour where T : MySingleton<T>
{
    public static T Instance;

    void Awake()
    {
        if (Instance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = (T)this;
        DontDestroyOnLoad(gameObject);
    }
}
