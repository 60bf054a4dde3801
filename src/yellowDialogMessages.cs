/*
 * A serializable pair of title and detail strings for one dialog message.
 */
using UnityEngine;

[System.Serializable]
public struct yellowDialogMessages
{
    public string TitleString;
    public string DetailString;
}
