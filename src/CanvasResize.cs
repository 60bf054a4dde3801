using UnityEngine;

public class CanvasResize : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
        
        // On screens taller than 1.9:1 (e.g. 2340x1080, about 2.17), the scaler shifts 0.15 toward
        // matching width.
        if ((float)Screen.height / Screen.width > 1.9f)
        {
            float m = GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight;
            GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = m - 0.15f;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
