/*
 * Each frame, loads the Login scene if the stored connection is missing, null or disconnected,
 * unless Login is already active. _isLoadingScene makes that load happen at most once per system
 * instance.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;



public class DisconnectedSystem : IExecuteSystem
{
    private readonly Contexts _contexts;

    bool _isLoadingScene = false;
    public DisconnectedSystem(Contexts contexts)
    {
        _contexts = contexts;
    }
    public void Execute()
    {
        if (_isLoadingScene)
            return;
        
        if(SceneManager.GetActiveScene().name == "Login")
            return;
        
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null &&
            _contexts.network.connection.value.IsConnected)
        {
            return;
        }
        
        _isLoadingScene = true;
        SceneManager.LoadScene("Login");

    }
}
