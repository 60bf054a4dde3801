using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class DiscardCard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
