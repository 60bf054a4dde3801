/*
 * Boots the login scene. It stores the connection configs in the shared network context,
 * initialises the socket and audio services, then builds LoginSystems and ticks them every frame.
 * It tears the systems down on destroy and disconnects any open connection on quit.
 */
using UnityEngine;

public class LoginController : MonoBehaviour
{
    LoginSystems _systems;
    public ConnectionConfigs configs;
   
    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;

    void Start()
    {
        // Configs go in first because the login REST calls read
        // contexts.network.connectionConfigs.value.
        var contexts = Contexts.sharedInstance;
        
        // configs
        contexts.network.ReplaceConnectionConfigs(configs);
        
        // socket
        LoginConnectionService.singleton.Initialize(contexts);
        
        // sound
        AudioService.Singleton.Initialize(sounds, musicAudioSource, soundEffectAudioSource);

        // systems
        _systems = new LoginSystems(contexts);
        _systems.Initialize();
    }

    void Update()
    {
        // Skips frames where Start did not get as far as creating the systems.
        if (_systems == null) return;
        _systems.Execute();
        _systems.Cleanup();
    }

    void OnDestroy()
    {
        _systems.DeactivateReactiveSystems();
        _systems.ClearReactiveSystems();
        _systems.TearDown();
    }

    void OnApplicationQuit()
    {
        if (Contexts.sharedInstance.network.hasConnection && Contexts.sharedInstance.network.connection.value != null)
        {
            Contexts.sharedInstance.network.connection.value.Disconnect();
        }
    }
}
