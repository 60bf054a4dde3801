using UnityEngine;

public class InitalLocalizetionChanger : MonoBehaviour
{
    public GameObject canvas;


    // Start is called before the first frame update
    void Start()
    {
        // -1 means no language has ever been chosen, so the language picker canvas is shown.
        if (PlayerPrefs.GetInt("LocalizeIndex",-1)==-1)
        {
            canvas.SetActive(true);
        }
        else
        {
            canvas.SetActive(false);
        }
    }
}
