/*
 * Plays one sound at a time through a single AudioSource. It looks the sound up by SoundType and
 * mutes it when the stored preference is not 1.
 */
using UnityEngine;

public class LudoCricketSoundManager : Singleton<LudoCricketSoundManager>
{
    public AudioSource audioSource;
    public Sounds sounds;
    
    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    
    
    /// <summary>
    /// A missing preference key counts as on, since the default is 1.
    /// </summary>
    private static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;

    private void Start()
    {
        audioSource.volume = IsMusicOn ? 1 : 0;
    }

    public void Play(SoundType soundType, float lastSeconds = 0f)
    {
        Sound sound = sounds.list.Find(sound => sound.soundType.Equals(soundType));
        if (sound == null)
        {
            return;
        }

        // The current clip is stopped first, so a new sound cuts off any sound still playing.
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        // Each sound plays at its own volume, or muted while sound effects are off.
        audioSource.volume = IsMusicOn ? sound.volume : 0;
        audioSource.pitch = sound.pitch;
        audioSource.clip = sound.clip;
        audioSource.Play();
    }
}
