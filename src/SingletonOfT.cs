using UnityEngine;

/// <summary>
/// Generic MonoBehaviour singleton. Instance is the live object of type T in the loaded scenes; when
/// none exists one is made on a new GameObject that survives scene loads. After application quit
/// starts, Instance is null so nothing new is made while objects are being torn down.
/// </summary>
public abstract class Singleton<T> : Singleton where T : MonoBehaviour
{
    private static T _instance;

    /// <summary>
    /// True while the instance is one made on demand rather than one placed in a scene.
    /// </summary>
    private static bool _instanceIsMade;

    public static T Instance
    {
        get
        {
            if (Quitting)
            {
                return null;
            }

            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                _instanceIsMade = false;
            }

            if (_instance == null)
            {
                var holder = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(holder);
                _instance = holder.AddComponent<T>();
                _instanceIsMade = true;
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first live instance wins and a later copy removes itself, except that an instance placed
    /// in a scene, with its inspector settings, replaces one made on demand.
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance == null || _instance == this)
        {
            _instance = this as T;
        }
        else if (_instanceIsMade)
        {
            var made = _instance.gameObject;
            _instance = this as T;
            _instanceIsMade = false;
            Destroy(made);
        }
        else
        {
            Destroy(this);
        }
    }
}
