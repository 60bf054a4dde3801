using UnityEngine;

/// <summary>
/// Base of a screen panel that opens and closes by showing or hiding its panel object, so the
/// component itself keeps running while closed. Without a panel object the own GameObject is used.
/// The subclass assigns Instance in its Awake.
/// </summary>
public abstract class Panel<T> : MonoBehaviour where T : Panel<T>
{
    public static T Instance;

    public GameObject panel;

    private GameObject Target => panel != null ? panel : gameObject;

    public bool IsOpen => Target.activeSelf;

    public void Open()
    {
        Target.SetActive(true);
    }

    public void Close()
    {
        Target.SetActive(false);
    }
}
