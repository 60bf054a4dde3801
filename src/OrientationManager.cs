/*
 * Sets screen orientation per scene. On Start it shows a cover canvas and waits briefly. It then
 * sets landscape for the listed scenes and portrait for the rest, and hides the canvas. The static
 * loaders switch to landscape first and load the scene after a delay.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OrientationManager : MonoBehaviour
{
    public GameObject canvas;

    private static readonly List<string> LandscapeScenes = new List<string>()
    {
        "Rummy",
        "RummyTutorial",
        "Poker"
    };

    async void Start()
    {
        await ResolutionChange();
    }

    async Task ResolutionChange()
    {
        canvas.SetActive(true);

        // Short wait before orientation is checked; the 0.5 passed below is the settle delay in
        // seconds.
        await Task.Delay(System.TimeSpan.FromSeconds(0.4));

        if (LandscapeScenes.Contains(SceneManager.GetActiveScene().name))
        {
            await SetModeAsync(ScreenOrientation.LandscapeLeft, 0.5f, HideLoading);
        }
        else
        {
            await SetModeAsync(ScreenOrientation.Portrait, 0.5f, HideLoading);
        }
    }

    void HideLoading()
    {
        canvas.SetActive(false);
    }

    /// <summary>
    /// The returned task is discarded, so callers do not observe failures from the load.
    /// </summary>
    public static void LoadPoker()
    {
        LoadSceneInLandscape("Poker");
    }

    public static void LoadRummy()
    {
        LoadSceneInLandscape("Rummy");
    }

    public static void LoadRummyTutorial()
    {
        LoadSceneInLandscape("RummyTutorial");
    }

    private static async Task LoadSceneInLandscape(string sceneName, int delay = 1)
    {
        await SetModeAsync(ScreenOrientation.LandscapeLeft, delay, () => { SceneManager.LoadScene(sceneName); });
    }

    private static async Task SetModeAsync(ScreenOrientation screenOrientation, float delay = 1.0f, System.Action action = null)
    {
        // The delay applies only when the orientation really changes; otherwise the action runs at
        // once. LoadSceneInLandscape's default of 1 becomes a one-second wait.
        if (Screen.orientation != screenOrientation)
        {
            Screen.orientation = screenOrientation;
            await Task.Delay(System.TimeSpan.FromSeconds(delay));
        }

        action?.Invoke();
    }
}
