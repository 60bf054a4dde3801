/*
 * Lazily finds and caches the first loaded asset of type T. If none is loaded, it returns null and
 * searches again on the next access.
 */
using System.Linq;
using UnityEngine;

public abstract class SingletonScriptableObject<T> : ScriptableObject where T :  ScriptableObject
{
    private static T _instance = null;

    public static T Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = Resources.FindObjectsOfTypeAll<T>().FirstOrDefault();
            }

            return _instance;
        }
    }

}
