/*
 * Opens the result panel when the game state becomes "Result" and closes it for any other state.
 * Start registers a listener entity for state changes. While the panel is open, Update refreshes
 * the last-hand list every frame.
 */
using UnityEngine;
using Rummy;

public class ResultManager : Panel<ResultManager>, IRummyAnyGameStateListener {
    [SerializeField] LastHandManager lastHandManager;
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        RummyEntity listenerEntity = Contexts.sharedInstance.rummy.CreateEntity();
        listenerEntity.AddRummyAnyGameStateListener(this);
    }
    void ShowResult() {
        
        lastHandManager.ShowList();
    }

    public void OnAnyGameState(RummyEntity entity, string value) {
        if (value == "Result") {
            Open();
            ShowResult();
        }
        else {
            Close();
        }
    }

    public void Update() {
        if (IsOpen)
            ShowResult();
    }
}
