using UnityEngine;

/// <summary>
/// Lets the player choose the Ludo variant, "classic" or "cricket". The Ludo scene reads the choice
/// through Instance after the dashboard is gone; the object keeps its value after its scene is
/// unloaded.
/// </summary>
public class GameTypeSelectionDialog : MonoBehaviour
{
    private static GameTypeSelectionDialog _instance;

    public string gameType = "classic";

    /// <summary>
    /// When no dialog ever woke, for example when a reconnect goes straight into a Ludo scene, a
    /// hidden one is made that takes the variant from GameData.GameType.
    /// </summary>
    public static GameTypeSelectionDialog Instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                var holder = new GameObject(nameof(GameTypeSelectionDialog));
                DontDestroyOnLoad(holder);
                var dialog = holder.AddComponent<GameTypeSelectionDialog>();
                dialog.gameType = GameData.GameType != null && GameData.GameType.Contains("cricket") ? "cricket" : "classic";
                _instance = dialog;
            }

            return _instance;
        }
    }

    void Awake()
    {
        // The last dialog to wake holds the choice.
        _instance = this;
    }

    /// <summary>
    /// Button handler; the argument is "classic" or "cricket".
    /// </summary>
    public void SelectGameType(string type)
    {
        gameType = type;
    }
}
