/*
 * Boots the dashboard scene. Start sets up the network and audio services, builds and initializes
 * DashboardSystems, then starts the music. Each frame runs Execute then Cleanup, destruction tears
 * the systems down, and quitting disconnects any live connection.
 */
using UnityEngine;

public class DashboardController : MonoBehaviour
{
    private DashboardSystems _systems;

    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;
    
    void Start()
    {
        var contexts = Contexts.sharedInstance;
        NetworkEntityService.Singleton.Initialize(contexts);
        AudioService.Singleton.Initialize(sounds, musicAudioSource, soundEffectAudioSource);
        _systems = new DashboardSystems(contexts);
        _systems.Initialize();
        AudioService.Singleton.Play(SoundType.DashboardMusic);
    }

    void Update()
    {
        _systems.Execute();
        _systems.Cleanup();
    }

    private void OnDestroy()
    {
        _systems.DeactivateReactiveSystems();
        _systems.ClearReactiveSystems();
        _systems.TearDown();
    }

    private void OnApplicationQuit()
    {
        // The connection is null if the player quits before one was made.
        if (Contexts.sharedInstance.network.connection.value != null)
        {
            Contexts.sharedInstance.network.connection.value.Disconnect();
        }
    }
}
