using System;
using UnityEngine;

/// <summary>
/// One entry of Sounds: music loops on the music source, anything else plays once as an effect.
/// </summary>
[Serializable]
public class Sound
{
    public SoundType soundType;
    public bool isMusic;
    public AudioClip clip;
    public float volume = 1f;
    public float pitch = 1f;
}
