/*
 * Exposes a static flag that becomes true once the application starts quitting.
 */
using UnityEngine;


public abstract class Singleton : MonoBehaviour
{
    public static bool Quitting { get; private set; }
    
    private void OnApplicationQuit()
    {
        Quitting = true;
    }
}
