/*
 * Pairs a user's index, name and chips string with the UI object and texts that show them.
 */
using TMPro;
using UnityEngine;

[System.Serializable]
public struct userDetail
{
    public int index;
    public string userName;
    public string userChips;

    public GameObject obj;
    public TextMeshProUGUI nameTxt;
    public TextMeshProUGUI chipsTxt;
}
