using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The clips a scene can play, one entry per SoundType, set in the inspector.
/// </summary>
[CreateAssetMenu(fileName = "Sounds", menuName = "ScriptableObjects/Sounds", order = 1)]
public class Sounds : ScriptableObject
{
    public List<Sound> list;
}
