/*
 * Finds and caches the first TextMeshPro text among this object's children when it starts.
 */
using TMPro;
using UnityEngine;

public class CountDownManager : MonoBehaviour
{
    private TextMeshProUGUI countDownNumber;
    void Start()
    {
        countDownNumber = GetComponentInChildren<TextMeshProUGUI>();
    }
}
