using UnityEngine;
using Xunit;

// The engine stand-in running the project's own components: Awake/Start/Update, Invoke, coroutines, scene loads.
public class EngineTests
{
    [Fact]
    public void ToastHidesThreeSecondsAfterItsLatestMessage()
    {
        Host.Start();
        Toast.Instance.ShowError("first");
        Host.Run("wait 2");
        Toast.Instance.ShowSuccess("second");
        Host.Run("wait 2");
        Assert.True(Toast.Instance.panel.activeSelf);
        Assert.Equal("second", Toast.Instance.messageText.text);
        Host.Run("wait 1.5");
        Assert.False(Toast.Instance.panel.activeSelf);
    }

    // DontDestroyOnLoad keeps the first watcher; the copy each Login scene brings destroys itself in Start.
    [Fact]
    public void OneConnectivityWatcherLivesAcrossSceneLoads()
    {
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        var watcher = CheckInternet.Instance;
        Host.LoginAsGuest();
        Assert.Equal("Dashboard", Host.Scene);
        Assert.True(watcher);

        Host.Run("scene Login");
        Assert.Same(watcher, CheckInternet.Instance);
        Assert.Same(watcher, Assert.Single(UnityEngine.Object.FindObjectsOfType<CheckInternet>()));
    }
}
