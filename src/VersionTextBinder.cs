/*
 * Writes the application version, prefixed with "v", into the attached text at Start.
 */
using TMPro;
using UnityEngine;

public class VersionTextBinder : MonoBehaviour
{
    private void Start()
    {
        GetComponent<TextMeshProUGUI>().text = string.Format("v{0}", Application.version);
    }
}
