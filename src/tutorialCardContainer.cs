/*
 * Inspector-serialized references to one tutorial card's object, background image and description
 * text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct tutorialCardContainer
{
    public GameObject obj;
    public Image imageBackground;
    public TextMeshProUGUI textDescription;
}
