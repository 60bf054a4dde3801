/*
 * Logs a screen-view analytics event for the active scene when the system is constructed, not in
 * Initialize; Initialize only writes a log line.
 */
using Entitas;
using Firebase.Analytics;
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitializeLoginConnectionSystem : IInitializeSystem
{
    private Contexts _contexts;

    public InitializeLoginConnectionSystem(Contexts contexts)
    {
        _contexts = contexts;

        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventScreenView,
            new Parameter(FirebaseAnalytics.ParameterScreenName, SceneManager.GetActiveScene().name));
    }

    public void Initialize()
    {
        Debug.LogError("Initialize..");
    }
}
