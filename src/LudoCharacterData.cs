/*
 * Asset listing all character entries, creatable from Unity's Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class LudoCharacterData : ScriptableObject
{
    public List<LudoCharacter> characters;
}
