/*
 * Generic base that gives one shared component of type T. Instance returns the cached one, or else
 * finds one in the scene, or else creates a new object named after T that holds a fresh T. Awake
 * keeps the first instance alive across scene loads and destroys any later one.
 */
using UnityEngine;

public class GenericSingletonClass<T> : MonoBehaviour where T : Component
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject singleton = new GameObject();
                    singleton.name = typeof(T).Name;
                    instance = singleton.AddComponent<T>();
                }
            }
            return instance;
        }
    }
    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = this as T;
        }
        else if (instance != this)
        {
            // The whole duplicate object is destroyed, so any other components on it go with it.
            Destroy(gameObject);
        }
    }
}
