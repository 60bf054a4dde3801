using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host program's scenes and servers afresh, and types its console commands.
public static class Host
{
    static bool loggedIn;

    public static void Start()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-playerprefs.json"));
        PlayerPrefs.DeleteAll();
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Program.Start(AppContext.BaseDirectory);
        loggedIn = false;
        SfsServer.Server.Instance.UserLoggedIn += user => loggedIn = true;
        // A new process starts with the network service online, whatever the last game left.
        NetworkEntityService.Singleton.Initialize(Contexts.sharedInstance);
        Program.Run("frames 2");
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    // Runs the clock until the condition holds, for at most five seconds or the seconds given.
    public static void WaitFor(Func<bool> condition, int seconds = 5)
    {
        for (int i = 0; i < seconds * 5 && !condition(); i++)
        {
            Run("wait 0.2");
        }
    }

    // The exceptions that the game logs while the body runs.
    public static System.Collections.Generic.List<string> ExceptionsWhile(Action body)
    {
        var exceptions = new System.Collections.Generic.List<string>();
        Application.LogCallback seen = (text, trace, type) => { if (type == LogType.Exception) exceptions.Add(text); };
        Application.logMessageReceived += seen;
        try
        {
            body();
        }
        finally
        {
            Application.logMessageReceived -= seen;
        }
        return exceptions;
    }

    // Runs the body as on a device set to that culture, such as one that writes decimals with a comma.
    public static void InCulture(string name, Action body)
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
        try
        {
            body();
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }

    public static string Show(string path)
    {
        return Program.Show(path);
    }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // Runs the clock until the server has logged the user in, for at most ten seconds.
    public static void WaitForLogin()
    {
        WaitFor(() => loggedIn, 10);
    }

    // Once the user is logged in, lets the server put the user into the lobby: the Dashboard loads.
    public static void EnterLobby()
    {
        WaitForLogin();
        Run("wait 0.2",
            "sfs join @ default \"The Lobby\"",
            "sfs push @ room_joined {\"rejoined\":false}");
        WaitFor(() => Scene == "Dashboard");
        Run("wait 1");
    }

    // Logs in as a guest and lets the server put the user into the lobby.
    public static void LoginAsGuest(string name = "Ravi")
    {
        loggedIn = false;
        Run("set LoginInputController.guestNameInputField " + name,
            "click LoginInputController.OnLoginWithAnonymousClick");
        EnterLobby();
    }
}
