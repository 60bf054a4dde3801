/*
 * Login-flow tests drive the running game through Host script commands and read back scene names
 * and widget states. They swap answers on the REST backend and the game server to steer each path:
 * version gate, refused login, social and phone sign-in, sign-up, resumed games, language choice
 * and connectivity loss. Most tests call the local Start first, so every run begins signed out,
 * and use ClickGuest to set off a guest login. Values read through Host.Show come back as
 * "active"/"inactive", "True"/"False" or quoted text, and the assertions compare against those
 * forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void GuestLoginReachesTheDashboard()
    {
        Host.Start();
        Host.LoginAsGuest();
        Assert.Equal("Dashboard", Host.Scene);
    }

    // Firebase keeps its user between starts, as on a phone; each test begins signed out.
    static void Start()
    {
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
    }

    /// <summary>
    /// Shorthand for the program's REST backend: tests queue canned answers per path with
    /// SetResponse and inspect the Requests it logged.
    /// </summary>
    static Backend.RestServer Rest => Program.RestBackend;

    // The shipped app_version answer with some data fields changed.
    static string AppVersion(string fields)
    {
        // Reads the app_version answer file from the backend folder and merges the given object
        // into its "data" node, so only the named keys are replaced and the rest of the answer
        // stays as stored.
        var answer = JObject.Parse(File.ReadAllText(Path.Combine(Rest.Folder, "app_version.json")));
        ((JObject)answer["data"]).Merge(JObject.Parse(fields));
        return answer.ToString();
    }

    static void ClickGuest()
    {
        // Fills the guest name before clicking, then returns without waiting, so callers wait on
        // whatever screen they expect next.
        Host.Run("set LoginInputController.guestNameInputField Ravi", "click LoginInputController.OnLoginWithAnonymousClick");
    }

    [Fact]
    public void VersionCheckStopsAtUpdateOrMaintenance()
    {
        Start();
        // An app_version answer carrying version_code_android 10 and a release note is expected to
        // stop login at the update panel, which shows that note.
        Rest.SetResponse("app_version", AppVersion("{\"version_code_android\":10,\"release_note\":\"Faster dice\"}"));
        ClickGuest();
        Host.WaitFor(() => Host.Show("LoginManager.VersionUI") == "active");
        Assert.Equal("active", Host.Show("LoginManager.VersionUI"));
        Assert.Equal("\"Faster dice\"", Host.Show("LoginManager.txtVersionUpdateMesssage"));

        // With undermaintenance "Y" the maintenance panel shows the note instead.
        Rest.SetResponse("app_version", AppVersion("{\"undermaintenance\":\"Y\",\"note\":\"Back at ten\"}"));
        ClickGuest();
        Host.WaitFor(() => Host.Show("LoginManager.UnderMaintanceUI") == "active");
        Assert.Equal("active", Host.Show("LoginManager.UnderMaintanceUI"));
        Assert.Equal("\"Back at ten\"", Host.Show("LoginManager.txtUnderMaintMesssage"));
        // Neither check lets login go on: no firebase_login request is ever logged and the scene
        // is still Login.
        Assert.DoesNotContain(Rest.Requests, r => r.Path == "firebase_login");
        Assert.Equal("Login", Host.Scene);
    }

    [Fact]
    public void LoginRefusedByTheGameServerHidesTheLoaderAndShowsWhy()
    {
        Start();
        // Every user name now resolves to null on the game server, so the server turns the login
        // down.
        SfsServer.Server.Instance.ResolveUserName = (name, parameters) => null;
        ClickGuest();
        Host.WaitFor(() => Host.Show("Toast.messageText") == "\"Login refused\"");
        Assert.Equal("\"Login refused\"", Host.Show("Toast.messageText"));
        // The loader must be hidden again after the refusal, or it would cover the login screen.
        Assert.Equal("inactive", Host.Show("Loading.panel"));
        Assert.Equal("Login", Host.Scene);
    }

    [Fact]
    public void GoogleAndFacebookLoginReachTheDashboardAndAppleIsHidden()
    {
        Start();
        // The Apple button is expected hidden from the first frame of the login screen.
        Assert.Equal("inactive", Host.Show("LoginInputController.appleLoginButton"));
        Host.Run("click LoginInputController.OnLoginWithGoogleClick");
        Host.EnterLobby();
        Assert.Equal("Dashboard", Host.Scene);
        // A Google sign-in leaves exactly one provider entry, with id google.com.
        Assert.Equal("google.com", AuthManager.Instance.CurrentUser.ProviderData.Single().ProviderId);

        // Signs out and restarts so the Facebook login begins without the Google user.
        Start();
        Host.Run("click LoginInputController.OnLoginWithFacebookClick");
        Host.EnterLobby();
        Assert.Equal("Dashboard", Host.Scene);
        Assert.True(AuthManager.Instance.HasFacebookProvider);
    }

    [Fact]
    public void PhoneLoginRefusesAWrongCodeAndCountsDownTheResend()
    {
        Start();
        var console = Console.Out;
        var output = new StringWriter();
        // Console output is captured while the code is requested, because the SMS sender prints
        // the code there; it is restored at once so later output goes to the real console.
        Console.SetOut(output);
        Host.Run("set LoginWithPhoneNumber.PhoneNumberInput 9876543210", "click LoginWithPhoneNumber.OnLoginClick", "wait 2");
        Console.SetOut(console);
        var label = SmsVerification.Instance.btnOtpResend.GetComponentInChildren<UnityEngine.UI.Text>();
        Assert.Equal("\"Code is sent to 98765xxxxx\"", Host.Show("SmsVerification.otp_messate_txt"));
        // After about two seconds the label counts down from sixty, so it reads RESEND followed by
        // a number in the fifties.
        Assert.Matches(@"RESEND \(5\d\)", label.text);
        Assert.Equal("False", Host.Show("SmsVerification.btnOtpResend.interactable"));

        // A code of all zeros is refused with a toast and leaves no signed-in user.
        Host.Run("set SmsVerification.codeInput 000000", "click SmsVerification.OnCodeSubmit", "wait 0.5");
        Assert.Equal("\"The SMS verification code is invalid.\"", Host.Show("Toast.messageText"));
        Assert.Null(AuthManager.Instance.CurrentUser);

        // Setting timerCount to 59 leaves one second, so the one-second wait ends the countdown
        // and the button is enabled again with a bare RESEND label.
        Host.Run("set SmsVerification.timerCount 59", "wait 1");
        Assert.Equal("RESEND", label.text);
        Assert.Equal("True", Host.Show("SmsVerification.btnOtpResend.interactable"));

        // Pulls the six-digit code from the captured output; the number it was sent to carries a
        // prefix in front of the ten digits typed.
        var code = Regex.Match(output.ToString(), @"code (\d{6}) sent to \+919876543210").Groups[1].Value;
        Host.Run("set SmsVerification.codeInput " + code, "click SmsVerification.OnCodeSubmit");
        Host.EnterLobby();
        Assert.Equal("Dashboard", Host.Scene);
    }

    [Fact]
    public void SignUpNeedsBothTogglesThenLogsInWithTheBonus()
    {
        Start();
        // Login status 2 sends the user to the sign-up panel instead of the lobby.
        Rest.SetResponse("firebase_login", "{\"status\":2,\"message\":\"\"}");
        ClickGuest();
        Host.WaitFor(() => Host.Show("LoginManager.SignUP") == "active");
        Assert.Equal("active", Host.Show("LoginManager.SignUP"));

        // The checks run in order: the T&C toggle first, then the age toggle, and no
        // firebase_signup request is sent until both are on.
        Host.Run("set SignUPController.inpsignusername ravi_k", "click SignUPController.Action_SignUp");
        Assert.Equal("\"Please Select T&C\"", Host.Show("SignUPController.txtsignupinfo"));
        Host.Run("set SignUPController.tglSinupT_C true", "click SignUPController.Action_SignUp");
        Assert.Equal("\"Please select the checkbox to confirm age\"", Host.Show("SignUPController.txtsignupinfo"));
        Assert.DoesNotContain(Rest.Requests, r => r.Path == "firebase_signup");

        Host.Run("set SignUPController.tglAge true", "click SignUPController.Action_SignUp");
        Host.EnterLobby();
        // The sign-up request carries the typed user name in its username field.
        Assert.Equal("ravi_k", Rest.Requests.Single(r => r.Path == "firebase_signup").Field("username"));
        Assert.Equal("Dashboard", Host.Scene);
        Assert.Equal("active", Host.Show("DashboardUI.welcomeBonusDialog"));
        Assert.Contains("₹50", Host.Show("DashboardUI.welcomeBonusText"));
        // IsSignup is expected back at 0 once the welcome bonus has been shown.
        Assert.Equal(0, PlayerPrefs.GetInt("IsSignup"));
    }

    [Fact]
    public void SignUpRefusedByTheServerShowsItsMessage()
    {
        Start();
        Rest.SetResponse("firebase_login", "{\"status\":2,\"message\":\"\"}");
        // A sign-up answer with status 0 shows its message in the alert dialog and keeps the user
        // on the Login scene.
        Rest.SetResponse("firebase_signup", "{\"status\":0,\"message\":\"Username taken\"}");
        ClickGuest();
        Host.WaitFor(() => Host.Show("LoginManager.SignUP") == "active");
        Host.Run("set SignUPController.tglSinupT_C true", "set SignUPController.tglAge true", "click SignUPController.Action_SignUp");
        Host.WaitFor(() => Host.Show("AlertDialog.messageText") == "\"Username taken\"");
        Assert.Equal("\"Username taken\"", Host.Show("AlertDialog.messageText"));
        Assert.Equal("Login", Host.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("IsSignup"));
    }

    [Fact]
    public void ResumedGameOpensTheSceneOfItsVariation()
    {
        Start();
        ClickGuest();
        Host.WaitForLogin();
        // A room_joined push with rejoined true opens the scene for its game_variation, here
        // classic to Ludo_Classic, and sets the reconnect flag.
        Host.Run("sfs push @ room_joined {\"rejoined\":true,\"game_variation\":\"classic\"}", "wait 1");
        Assert.Equal("Ludo_Classic", Host.Scene);
        Assert.True(GameData.Reconnect);
        Assert.Equal("classic", GameData.GameType);
    }

    [Fact]
    public void ResumedTournamentOrOtherVariationOpensItsScene()
    {
        Start();
        ClickGuest();
        // Clearing the tournament start time checks that resuming a tournament with no start time
        // set raises no exception.
        GameData.tournamentStartTime = null;
        Host.WaitForLogin();
        // TournamentLobby true opens the Tournament scene even though the variation is classic.
        var exceptions = Host.ExceptionsWhile(() => Host.Run("sfs push @ room_joined {\"rejoined\":true,\"game_variation\":\"classic\",\"TournamentLobby\":true}", "wait 1"));
        Assert.Equal("Tournament", Host.Scene);
        Assert.True(GameData.isTournament);
        Assert.Empty(exceptions);

        Start();
        ClickGuest();
        Host.WaitForLogin();
        // The variation quick has no scene of its own and opens the plain Ludo scene.
        Host.Run("sfs push @ room_joined {\"rejoined\":true,\"game_variation\":\"quick\"}", "wait 1");
        Assert.Equal("Ludo", Host.Scene);
    }

    [Theory]
    [InlineData(2, "Hindi (India) (hi-IN)")]
    [InlineData(0, "English (en)")]
    public void FirstStartAsksForTheLanguageAndKeepsTheChoice(int choice, string locale)
    {
        Start();
        Assert.Equal("active", Host.Show("InitalLocalizetionChanger.canvas"));
        Host.Run("set LocalizetionChanger.dropdown " + choice, "click LocalizetionChanger.onSubmit");
        // The choice is saved under LocalizeIndex, which is what keeps the first-start picker from
        // showing again.
        Assert.Equal(choice, PlayerPrefs.GetInt("LocalizeIndex"));

        // Reloading Login shows the saved choice holding: the picker stays hidden and the stored
        // locale is current.
        Host.Run("scene Login");
        Assert.Equal("inactive", Host.Show("InitalLocalizetionChanger.canvas"));
        Assert.Equal(locale, Host.Show("LocalizeFontManager.currentLocal"));
    }

    [Fact]
    public void ConnectivityWatchShowsThePanelAndReloadsWhenBack()
    {
        // The host reads this variable as the reachability state, so the game starts believing it
        // is offline.
        Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "NotReachable");
        try
        {
            Start();
            Host.Run("wait 0.5");
            Assert.Equal("active", Host.Show("CheckInternet.NetfailedUI"));
            Host.Run("click InternetConnectivityChecker.CheckInternet", "wait 1.5");
            Assert.Equal("False", Host.Show("InternetConnectivityChecker.isConnected"));
            Assert.Equal("\"No internet connection!!\n\"", Host.Show("LoginInputController.statusText"));
        }
        finally
        {
            // Cleared in finally so that a failed assertion cannot leave later tests offline.
            Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
        }
        // Keeps the current LoginManager so a fresh instance afterwards proves the scene was
        // reloaded once the network came back.
        var before = UnityEngine.Object.FindObjectOfType<LoginManager>();
        Host.WaitFor(() => Host.Show("CheckInternet.NetfailedUI") == "inactive" && !ReferenceEquals(before, UnityEngine.Object.FindObjectOfType<LoginManager>()));
        Assert.Equal("inactive", Host.Show("CheckInternet.NetfailedUI"));
        Assert.NotSame(before, UnityEngine.Object.FindObjectOfType<LoginManager>());
    }
}
