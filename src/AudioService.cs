/*
 * Plays music and sound effects through two Unity audio sources on one shared instance, finding
 * each sound by type in a Sounds list. Initialize must run before Play or PlayDelay, which use the
 * stored list and sources. The on/off preferences are reread from PlayerPrefs on each call.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Audio;

public class AudioService {
    public static readonly AudioService Singleton = new AudioService();

    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::off";

    private Sounds _sounds;
    private AudioSource _musicAudioSource;
    private AudioSource _soundEffectAudioSource;

    /// <summary>
    /// Effects default to on (1) and music to off (0) when the preference is unset; only a stored 1
    /// counts as on.
    /// </summary>
    private static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;
    private static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn, 0) == 1;

    public void Initialize(Sounds sounds, AudioSource musicAudioSource, AudioSource soundEffectAudioSource) {
        _sounds = sounds;
        _musicAudioSource = musicAudioSource;
        _soundEffectAudioSource = soundEffectAudioSource;
        _musicAudioSource.volume = IsMusicOn ? 0.5f : 0;
    }

    public void Play(SoundType soundType, float lastSeconds = 0) {
        var sound = _sounds.list.Find(sound => sound.soundType == soundType);
        if (sound == null) return;
        // Effects stop here when switched off, but music still starts and is only muted.
        if (!sound.isMusic && !IsSoundEffectOn) return;

        if (sound.isMusic) {
            if (_musicAudioSource.isPlaying) {
                _musicAudioSource.Stop();
            }

            _musicAudioSource.clip = sound.clip;
            _musicAudioSource.volume = IsMusicOn ? sound.volume : 0;
            _musicAudioSource.pitch = sound.pitch;
            _musicAudioSource.loop = true;
            _musicAudioSource.Play();
        }
        else {
            if (lastSeconds > 0) {
                // A 10 s clip with lastSeconds 3 starts at 10 - 3 - 2 = 5 s.
                _soundEffectAudioSource.time = (sound.clip.length - lastSeconds) - 2;
            }
            else {
                _soundEffectAudioSource.time = lastSeconds;
            }
            _soundEffectAudioSource.volume = sound.volume;
            _soundEffectAudioSource.pitch = sound.pitch;
            _soundEffectAudioSource.clip = sound.clip;
            _soundEffectAudioSource.Play();
        }
    }

    /// <summary>
    /// The caller cannot await this; preferences are read only after the delay.
    /// </summary>
    public async void PlayDelay(SoundType soundType, float delay = 0, float lastSeconds = 0) {
        await Task.Delay(TimeSpan.FromSeconds(delay));
        Play(soundType, lastSeconds);
    }

    public void PauseMusic(bool isPause) {
        if (_musicAudioSource == null) return;

        if (isPause) {
            _musicAudioSource.volume = 0;
        }
        else {
            // Unpausing uses a fixed 0.5, not the current sound's volume.
            _musicAudioSource.volume = IsMusicOn ? 0.5f : 0;
        }
    }
}
