using UnityEngine;

public class RotateObj : MonoBehaviour
{
    public float _Speed=1;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about Z at _Speed degrees per second, independent of frame rate. A negative speed
        // reverses it.
        transform.Rotate(Vector3.forward * Time.deltaTime * _Speed);
    }
}
