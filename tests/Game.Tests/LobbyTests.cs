/*
 * These tests drive the lobby scene end to end through Host script commands such as click, set,
 * open, wait, scene, rest and sfs push, and check the UI with Host.Show, which returns text fields
 * in quotes and GameObjects as active or inactive. Lobby starts the host, logs in as a guest and
 * pushes a profile built from the Profile template. The tests then read what reached the backends:
 * RestLog for HTTP requests and SfsRequests for control commands. Program.RestBackend.SetResponse,
 * ClearResponse and "rest" replace backend answers, and NativeGallery.ImagePath is reset to null
 * after each picture upload so later tests see an empty gallery. Asynchronous results are awaited
 * with Host.WaitFor before they are asserted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The Dashboard's jobs: sections, profile and wallet, settings, account, wallet dialogs, lists and rewards.
public class LobbyTests
{
    /// <summary>
    /// Profile JSON template with three placeholders. MOBILE sits inside quotes, while PAN and BANK
    /// are unquoted, so PushProfile must replace them with numbers to keep the JSON valid. The
    /// template ends in a closing brace, which RejectedBankShowsItsReason trims off to append a
    /// field. Wallets are main 120, win 75 and extra 10, so the lobby total reads 205.
    /// </summary>
    const string Profile = "{\"profileId\":\"p1\",\"numeric_id\":1001,\"displayName\":\"Ravi\",\"imageUrl\":\"\",\"mainWallet\":120,"
        + "\"winWallet\":75,\"extraWallet\":10,\"email\":\"ravi@example.com\",\"mobile\":\"MOBILE\",\"otp_verified\":true,"
        + "\"pan_status\":PAN,\"bank_status\":BANK,\"email_verified\":true,\"total_match\":10,\"total_win\":4,"
        + "\"rummy_total_match\":2,\"rummy_total_win\":1,\"notificationCount\":3,\"referral_code\":\"RAVI01\"}";

    /// <summary>
    /// Builds the sfs push command for sync_profile. Replace swaps each placeholder for its value,
    /// for example PushProfile("", 1, 2) gives "mobile":"", "pan_status":1 and "bank_status":2.
    /// </summary>
    static string PushProfile(string mobile, int pan, int bank)
    {
        // The lowercase "pan_status" and "bank_status" keys do not match the uppercase
        // placeholders, so only the bare values are replaced.
        return "sfs push @ sync_profile " + Profile.Replace("MOBILE", mobile).Replace("PAN", pan.ToString()).Replace("BANK", bank.ToString());
    }

    // Logs in as a guest and lets the server push the profile.
    static void Lobby(string mobile = "9876543210")
    {
        // The host is started before the guest login, and the profile push comes after the login,
        // so the client already has a session to apply the profile to.
        Host.Start();
        Host.LoginAsGuest();
        // The 0.3-second wait lets the client handle the push before a test reads wallets or
        // names.
        Host.Run(PushProfile(mobile, 0, 0), "wait 0.3");
    }

    // What a tap on a menu button does in the scene: shows the dialog's object; then runs until the backend's answer is shown,
    // or a second for a dialog that asks the backend nothing.
    static void Open(string type, Func<bool> loaded = null)
    {
        // "open" shows the dialog's GameObject, as a menu button would.
        Host.Run("open " + type);
        if (loaded == null)
        {
            // Without a predicate there is nothing to wait on, so one second is the fixed time
            // allowed for the dialog to settle.
            Host.Run("wait 1");
        }
        else
        {
            // With a predicate, waiting ends as soon as the backend's answer is on screen, so the
            // caller's asserts run against loaded data.
            Host.WaitFor(loaded);
        }
    }

    /// <summary>
    /// Returns the server's text output for the "requests 30" operator command, and tests search it
    /// with Contains for the control strings the client sent.
    /// </summary>
    static string SfsRequests()
    {
        return SfsServer.OperatorCommands.Execute(SfsServer.Server.Instance, "requests 30");
    }

    /// <summary>
    /// Every recorded REST request in one newline-joined string, so a single Contains can match the
    /// method, path and form fields of any request in the run.
    /// </summary>
    static string RestLog => string.Join("\n", Program.RestBackend.Requests.Select(r => r.ToString()));

    /// <summary>
    /// Writes a 2x2 PNG to a fixed temp path and returns the path, so each call overwrites the same
    /// file; tests point NativeGallery.ImagePath at it to act as the picked image.
    /// </summary>
    static string Picture()
    {
        var path = Path.Combine(Path.GetTempPath(), "lobby-test.png");
        var texture = new Texture2D(2, 2);
        File.WriteAllBytes(path, texture.EncodeToPNG());
        return path;
    }

    /// <summary>
    /// Checks switching sections, the online count, a closed section and the exit confirmation.
    /// </summary>
    [Fact]
    public void SectionsAndOnlineCount()
    {
        Lobby();
        // The sfs fake command adds one more user to "The Lobby", so with the guest the online
        // count reads 2.
        Host.Run("click DashboardUI.changeCurrentModeType Poker", "sfs fake \"The Lobby\" Asha", "wait 0.3");
        Assert.Equal("Poker", Host.Show("DashboardUI._currentSelectedDashboardType"));
        Assert.Equal("\"2\"", Host.Show("OnlinePlayerTextBinder._onlinePlayerText"));
        // Setting ludo_status to 0 with a message makes the Ludo section refuse the switch, so the
        // selected type stays Poker and the message appears in the alert.
        GameDefaults.game_settings.ludo_status = 0;
        GameDefaults.game_settings.ludo_message = "Ludo is closed";
        Host.Run("click DashboardUI.changeCurrentModeType Ludo");
        Assert.Equal("Poker", Host.Show("DashboardUI._currentSelectedDashboardType"));
        Assert.Equal("\"Ludo is closed\"", Host.Show("AlertDialog.messageText"));
        Assert.Equal("active", Host.Show("DashboardUI.responsiblePlayDialog"));
        // Confirming exit must set EngineHost.QuitRequested.
        Host.Run("click DashboardUI.OnExitYesClick");
        Assert.True(EngineHost.QuitRequested);
    }

    /// <summary>
    /// Wallet and name binders fill from the pushed profile, and opening the profile detail asks
    /// the server to reload it.
    /// </summary>
    [Fact]
    public void WalletAndProfileFromSyncProfile()
    {
        Lobby();
        // Main wallet 120 and win wallet 75 are shown as they arrive, and the total of 205 is 120
        // + 75 + 10 extra.
        Assert.Equal("\"₹120\"", Host.Show("ChipsTextBinder._chipsText"));
        Assert.Equal("\"₹205\"", Host.Show("TotalWalletTextBinder._chipsText"));
        Assert.Equal("\"₹75\"", Host.Show("WinChipsTextBinder._chipsText"));
        Assert.Equal("\"Ravi\"", Host.Show("UserNameTextBinder._nameText"));
        Open("ProfileDetailDialog");
        Assert.Contains("control.sync_profile_reload \"The Lobby\"", SfsRequests());
    }

    /// <summary>
    /// Reloading the Dashboard scene and logging in again must neither throw nor pile up listener
    /// entities from the old scene.
    /// </summary>
    [Fact]
    public void DashboardListenersGoWithTheScene()
    {
        Lobby();
        // The group holds every network entity carrying one of the three listener components, so
        // its count measures the listeners currently registered.
        var listeners = Contexts.sharedInstance.network.GetGroup(NetworkMatcher.AnyOf(NetworkMatcher.AnySFSObjectVarListener,
            NetworkMatcher.AnyPingPongCommandListener, NetworkMatcher.AnyUserCountListener));
        // The count is taken after the first load, and the reload must end at the same number.
        var count = listeners.count;
        var exceptions = Host.ExceptionsWhile(() =>
        {
            // Logging out from settings returns to the Login scene, so a second guest login and
            // profile push are needed to rebuild the Dashboard.
            Host.Run("scene Dashboard", "wait 0.5", "click SettingDialog.OnLogoutClick", "wait 0.5");
            Host.LoginAsGuest();
            Host.Run(PushProfile("9876543210", 0, 0), "sfs fake \"The Lobby\" Asha", "wait 0.3");
        });
        Assert.Empty(exceptions);
        // An equal count means listeners registered by the old scene were removed when the new one
        // registered its own.
        Assert.Equal(count, listeners.count);
        // An online count of "2" after the reload shows the new scene's user-count listener is
        // working.
        Assert.Equal("\"2\"", Host.Show("OnlinePlayerTextBinder._onlinePlayerText"));
    }

    /// <summary>
    /// Covers the notification and sound toggles of SettingDialogNew and the music and language
    /// settings of SettingDialog.
    /// </summary>
    [Fact]
    public void SettingsSwitches()
    {
        Lobby();
        Open("SettingDialogNew");
        // The dialog applies the saved settings again a second after it starts.
        Host.Run("wait 0.5", "set SettingDialogNew.notificationToggle true", "click SettingDialogNew.OnToggleNotification",
            "set SettingDialogNew.soundToggle false", "click SettingDialogNew.OnToggleSound", "wait 1.5");
        // The profile update is sent over HTTP, so the test waits for it in the log before
        // asserting.
        Host.WaitFor(() => RestLog.Contains("POST /profile_update token= push_status=True"));
        Assert.Contains("POST /profile_update token= push_status=True", RestLog);
        Assert.Equal(0, PlayerPrefs.GetInt("_notification"));
        // Turning the sound toggle off must mute the AudioListener.
        Assert.Equal(0f, AudioListener.volume);
        // The sound switch turned music off; the music switch of the other screen reads and writes the
        // same key, so one tap turns it on, and AudioService sees it on the next load.
        Open("SettingDialog");
        Host.Run("click SettingDialog.OnMusicClick");
        Assert.Equal("\"Music Off\"", Host.Show("SettingDialog.musicText"));
        // The language is set to index 2, then the scene reload checks that both music and
        // language survive it.
        Host.Run("set SettingDialog.languageSelectionDropdown 2", "click SettingDialog.OnLanguageValueChanged 2", "scene Dashboard");
        // The music volume after the reload is the value AudioService reads back from the key the
        // music switch wrote.
        Assert.Equal("0.5", Host.Show("DashboardController.musicAudioSource.volume"));
        Open("SettingDialog");
        // The dropdown shows the saved index when the dialog opens again.
        Assert.Equal("2", Host.Show("SettingDialog.languageSelectionDropdown.value"));
    }

    /// <summary>
    /// SettingDialogNew reapplies saved settings shortly after it opens, and that must not raise
    /// the music volume from 0.
    /// </summary>
    [Fact]
    public void MusicThatIsOffStaysOffWhenTheSettingsOpen()
    {
        Lobby();
        Assert.Equal("0", Host.Show("DashboardController.musicAudioSource.volume"));
        Open("SettingDialogNew");
        // Half a second lets the dialog's start-up reapplying run before the volume is checked
        // again.
        Host.Run("wait 0.5");
        Assert.Equal("0", Host.Show("DashboardController.musicAudioSource.volume"));
    }

    /// <summary>
    /// Logging out from the settings dialog, from the profile dialog and from LogoutHandler each
    /// lands on the Login scene.
    /// </summary>
    [Fact]
    public void LogOutThreeWays()
    {
        Lobby();
        Host.Run("click SettingDialog.OnLogoutClick", "wait 0.5");
        Assert.Equal("Login", Host.Scene);
        Host.LoginAsGuest();
        Host.Run("click ProfileDialog.OnLogoutClick", "wait 0.5");
        Assert.Equal("Login", Host.Scene);
        Host.LoginAsGuest();
        // A language index set before the last logout must survive it.
        PlayerPrefs.SetInt("LocalizeIndex", 1);
        Host.Run("click LogoutHandler.Action_LogOut", "wait 0.5");
        Assert.Equal("Login", Host.Scene);
        // After the logout the server holds no users, so the session has been closed on the server
        // side too.
        Assert.Empty(SfsServer.Server.Instance.Users);
        Assert.Equal(1, PlayerPrefs.GetInt("LocalizeIndex"));
        // The responciblePlayDialog key reads 0 after the logout.
        Assert.Equal(0, PlayerPrefs.GetInt("responciblePlayDialog"));
    }

    /// <summary>
    /// Linking Apple fails with a toast, while linking Facebook succeeds and hides the Facebook
    /// button.
    /// </summary>
    [Fact]
    public void LinkFacebookOrApple()
    {
        // A Facebook account linked elsewhere (by an earlier test's log-in) refuses the link; start with none.
        var accounts = typeof(Firebase.Auth.FirebaseAuth).GetField("accounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        ((System.Collections.IDictionary)accounts.GetValue(Firebase.Auth.FirebaseAuth.DefaultInstance)).Clear();
        // The reflection step above must run before the login, since the accounts dictionary it
        // clears is what decides whether a link is refused.
        Lobby();
        Open("ProfileDialog");
        Assert.Equal("active", Host.Show("ProfileDialog.facebookLoginButton"));
        Host.Run("click DashboardUI.LinkAppleClick");
        Assert.Equal("\"Apple sign-in is not available on this device.\"", Host.Show("Toast.messageText"));
        // Disabling and re-enabling the component makes Unity run its OnDisable and OnEnable
        // again, and the asserts read the dialog after that pass.
        Host.Run("click DashboardUI.LinkFacebookClick", "wait 0.5", "set ProfileDialog.enabled false", "set ProfileDialog.enabled true");
        Assert.Equal("inactive", Host.Show("ProfileDialog.facebookLoginButton"));
        Assert.Equal("\"Logout to switch other account!\"", Host.Show("ProfileDialog.dialogTitleText"));
    }

    /// <summary>
    /// Picking a gallery image for the profile uploads it as a file field and then asks the server
    /// to reload the profile.
    /// </summary>
    [Fact]
    public void ProfilePictureUpload()
    {
        Lobby();
        // ImagePath has to be set before the gallery click so the picker returns this file.
        NativeGallery.ImagePath = Picture();
        Host.Run("click UpdateProfilePic.OnPicUpdateClick", "click SelectImageUI.onGalleryClick");
        Host.WaitFor(() => RestLog.Contains("POST /profile_update token= profile_pic=<file pic.png"));
        // Reset to null so later tests find an empty gallery, which KycUploadOfPanThenBank relies
        // on for its no-picture case.
        NativeGallery.ImagePath = null;
        Assert.Contains("POST /profile_update token= profile_pic=<file pic.png", RestLog);
        Assert.Contains("control.sync_profile_reload", SfsRequests());
    }

    /// <summary>
    /// The test starts with an empty mobile so the phone update flow is reachable, and walks
    /// through local validation, SMS code entry and the final update.
    /// </summary>
    [Fact]
    public void PhoneNumberChangeWithCode()
    {
        Lobby(mobile: "");
        Open("PhoneNumberUpdateDialog");
        // A five-digit number fails the dialog's own check, so nothing is sent.
        Host.Run("set PhoneNumberUpdateDialog._phoneNumberText 98765", "click PhoneNumberUpdateDialog.onSubmit");
        Assert.Equal("\"Please check the entered data\"", Host.Show("PhoneNumberUpdateDialog.txtsignupinfo"));
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured because the SMS verification code is only printed there.
        Console.SetOut(output);
        Host.Run("set PhoneNumberUpdateDialog._phoneNumberText 9123456789", "click PhoneNumberUpdateDialog.onSubmit", "wait 1");
        // The console is restored before any assert, so a failing assert still prints normally.
        Console.SetOut(console);
        // Takes the six characters after the marker text, for example "SMS verification code
        // 123456 ..." gives "123456".
        var code = output.ToString().Split("SMS verification code ")[1].Substring(0, 6);
        Assert.Equal("active", Host.Show("SmsVerification.panel"));
        // A wrong code keeps the verification panel in use and produces a toast containing
        // "invalid".
        Host.Run("set SmsVerification.codeInput 000000", "click SmsVerification.OnCodeSubmit", "wait 0.5");
        Assert.Contains("invalid", Host.Show("Toast.messageText"));
        Host.Run("set SmsVerification.codeInput " + code, "click SmsVerification.OnCodeSubmit");
        // The update request is asynchronous, so the test waits for the confirmation alert before
        // reading the log.
        Host.WaitFor(() => Host.Show("AlertDialog.messageText") == "\"Phone number updated\"");
        Assert.Contains("POST /number_update token= number=9123456789", RestLog);
        Assert.Equal("\"Phone number updated\"", Host.Show("AlertDialog.messageText"));
        // On success the phone number dialog closes.
        Assert.Equal("inactive", Host.Show("PhoneNumberUpdateDialog.gameObject"));
    }

    /// <summary>
    /// An HTTP failure in either phone request must hide the loading overlay and show the status
    /// code.
    /// </summary>
    [Fact]
    public void PhoneNumberRequestsThatFailShowTheError()
    {
        Lobby(mobile: "");
        Open("PhoneNumberUpdateDialog");
        // Forces a 500 for the number check, which runs before any SMS is sent.
        Program.RestBackend.SetResponse("check_number", 500, "{}");
        Host.Run("set PhoneNumberUpdateDialog._phoneNumberText 9988776655", "click PhoneNumberUpdateDialog.onSubmit");
        Host.WaitFor(() => Host.Show("Loading.panel") == "inactive");
        Assert.Equal("inactive", Host.Show("Loading.panel"));
        Assert.Contains("500", Host.Show("Toast.messageText"));
        // After the failure the edit icon is active again.
        Assert.Equal("active", Host.Show("PhoneNumberUpdateDialog.edit_icon_profile"));

        // The check override is cleared so the second submit gets through the check and fails only
        // at number_update.
        Program.RestBackend.ClearResponse("check_number");
        Program.RestBackend.SetResponse("number_update", 503, "{}");
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // The number from the first attempt is still in the field, so submitting again needs no
        // new input.
        Host.Run("click PhoneNumberUpdateDialog.onSubmit", "wait 1");
        Console.SetOut(console);
        var code = output.ToString().Split("SMS verification code ")[1].Substring(0, 6);
        Host.Run("set SmsVerification.codeInput " + code, "click SmsVerification.OnCodeSubmit");
        // Waiting on the toast rather than a fixed time covers the asynchronous request.
        Host.WaitFor(() => Host.Show("Toast.messageText").Contains("503"));
        Assert.Contains("503", Host.Show("Toast.messageText"));
        Assert.Equal("inactive", Host.Show("Loading.panel"));
    }

    /// <summary>
    /// PAN must be uploaded before bank upload is offered.
    /// </summary>
    [Fact]
    public void KycUploadOfPanThenBank()
    {
        Lobby();
        Open("AccountVerification");
        // With both statuses at 0, bank upload starts out disabled and PAN upload is available.
        Assert.Equal("active", Host.Show("AccountVerification.bankDisableDescriptionText"));
        Assert.Equal("active", Host.Show("Button#panUpload.gameObject"));
        Assert.Equal("inactive", Host.Show("Button#bankUpload.gameObject"));
        // Leaving the gallery without a picture closes the picker and uploads nothing.
        Host.Run("click AccountVerification.OnPanSelectClick", "click SelectImageUI.onGalleryClick", "wait 0.3");
        // Closing the gallery with no picture hides the picker, and the log check below shows no
        // upload was sent.
        Assert.Equal("inactive", Host.Show("SelectImageUI.popupUI"));
        Assert.DoesNotContain("kyc_document", RestLog);
        NativeGallery.ImagePath = Picture();
        Host.Run("click AccountVerification.OnPanSelectClick", "click SelectImageUI.onGalleryClick");
        // The upload is asynchronous, so the test waits for the confirmation alert.
        Host.WaitFor(() => Host.Show("AlertDialog.messageText") == "\"Document uploaded\"");
        NativeGallery.ImagePath = null;
        Assert.Contains("POST /kyc_document type=pan token= document=<file kyc.png", RestLog);
        Assert.Equal("\"Document uploaded\"", Host.Show("AlertDialog.messageText"));
        // After the upload PAN shows in progress and the bank section opens up.
        Assert.Equal("active", Host.Show("AccountVerification.panVerificationInProgressText"));
        Assert.Equal("inactive", Host.Show("AccountVerification.bankDisableDescriptionText"));
        Assert.Equal("inactive", Host.Show("Button#panUpload.gameObject"));
        Assert.Equal("active", Host.Show("Button#bankUpload.gameObject"));
    }

    /// <summary>
    /// A rejection message in the profile is shown under the rejected bank status.
    /// </summary>
    [Fact]
    public void RejectedBankShowsItsReason()
    {
        Lobby();
        // TrimEnd removes the template's closing brace so bank_message can be appended before a
        // new one; pan is 1 and bank is 2.
        Host.Run(PushProfile("9876543210", 1, 2).TrimEnd('}') + ",\"bank_message\":\"Blurry image\"}", "wait 0.3");
        Open("AccountVerification");
        // The expected text puts "Rejected" and the server's bank_message on two lines.
        Assert.Equal("\"Rejected\nBlurry image\"", Host.Show("AccountVerification.bankDescriptionText"));
        Assert.Equal("active", Host.Show("AccountVerification.bankDescriptionText.gameObject"));
        Assert.Equal("active", Host.Show("Button#bankUpload.gameObject"));
    }

    /// <summary>
    /// Withdrawal first needs a phone number and then verified documents, and only then checks the
    /// amount against the win wallet.
    /// </summary>
    [Fact]
    public void WithdrawalChecksThenRequest()
    {
        Lobby(mobile: "");
        // With an empty mobile the alert's OK button leads to the phone number dialog.
        Host.Run("click WithdrawalUIDialog.onBankButtonClick", "click AlertDialog.OnOkButtonClick");
        Assert.Equal("active", Host.Show("PhoneNumberUpdateDialog.gameObject"));
        // With pan 3 and bank 1 the same click leads to account verification instead.
        Host.Run(PushProfile("9876543210", 3, 1), "wait 0.3",
            "click WithdrawalUIDialog.onBankButtonClick", "click AlertDialog.OnOkButtonClick");
        Assert.Equal("active", Host.Show("AccountVerification.gameObject"));
        // With pan 3 and bank 3 the bank transfer dialog opens directly, without an alert.
        Host.Run(PushProfile("9876543210", 3, 3), "wait 0.3",
            "click WithdrawalUIDialog.onBankButtonClick");
        Assert.Equal("active", Host.Show("BankTransferDialog.gameObject"));
        // 80 is more than the win wallet of 75, so the request is refused with a balance alert.
        Host.Run("set BankTransferDialog.inpbankamount 80", "click BankTransferDialog.OnWithDrawClick", "wait 0.3");
        Assert.StartsWith("\"Your winning balance", Host.Show("AlertDialog.messageText"));
        // 60 fits within 75, so the request is sent with amount=60 and payment_type=bank.
        Host.Run("set BankTransferDialog.inpbankamount 60", "click BankTransferDialog.OnWithDrawClick");
        Host.WaitFor(() => Host.Show("AlertDialog.messageText") == "\"Withdrawal request placed successfully.\"");
        Assert.Contains("POST /withdrawal_request token= amount=60 payment_type=bank", RestLog);
        Assert.Equal("\"Withdrawal request placed successfully.\"", Host.Show("AlertDialog.messageText"));
    }

    /// <summary>
    /// After a failed request the error reaches the toast and the withdraw button is usable again.
    /// </summary>
    [Fact]
    public void FailedWithdrawalRequestShowsTheErrorAndFreesTheButton()
    {
        Lobby();
        Host.Run(PushProfile("9876543210", 3, 3), "wait 0.3", "click WithdrawalUIDialog.onBankButtonClick");
        // The override is set after the dialog opens and before the click, so only the withdrawal
        // request fails.
        Program.RestBackend.SetResponse("withdrawal_request", 500, "{}");
        Host.Run("set BankTransferDialog.inpbankamount 60", "click BankTransferDialog.OnWithDrawClick");
        Host.WaitFor(() => Host.Show("Toast.messageText").Contains("500"));
        Assert.Contains("500", Host.Show("Toast.messageText"));
        // "True" means the button was re-enabled after the failure.
        Assert.Equal("True", Host.Show("BankTransferDialog.withdrawButton.enabled"));
    }

    /// <summary>
    /// FindObjectsOfTypeAll also returns inactive objects, so closed dialogs can be reached; the
    /// object whose name equals the type name is chosen, and First throws when there is none.
    /// </summary>
    static T Find<T>() where T : Component
    {
        return Resources.FindObjectsOfTypeAll<T>().First(x => x.gameObject.name == typeof(T).Name);
    }

    /// <summary>
    /// Withdrawal history and transactions load from the default REST answers, and a transaction
    /// row opens its details.
    /// </summary>
    [Fact]
    public void WithdrawalHistoryAndTransactions()
    {
        Lobby();
        Open("WithdrawalHistoryDialog", () => Host.Show("WithdrawalRecords.textAmount") == "\"₹10\"");
        Assert.Equal("\"₹10\"", Host.Show("WithdrawalRecords.textAmount"));
        // The predicate waits until a row holds the amount, since rows fill only when the request
        // returns.
        Open("MyTransactionDialog", () => Find<MyTransactionDialog>().TransacationElements.Any(row => row.txtCreditDebit.text == "₹10"));
        var row = Find<MyTransactionDialog>().TransacationElements[0];
        Assert.Equal("₹10", row.txtCreditDebit.text);
        // Invoking onClick directly runs the row's own listener without going through a Host
        // command.
        row.btnView.onClick.Invoke();
        Host.Run("wait 0.3");
        Assert.Equal("active", Host.Show("TrasnsactionDetails.gameObject"));
        Assert.Equal("\"BONUS\"", Host.Show("TrasnsactionDetails.txttransType"));
    }

    /// <summary>
    /// Amounts written with a dot must be read the same way under a comma-decimal culture.
    /// </summary>
    [Fact]
    public void TransactionAmountsReadAsTheServerWritesThemOnAnyDevice()
    {
        Lobby();
        // "rest" replaces the transactions_history answer with a single row.
        Host.Run("rest transactions_history {\"status\":1,\"message\":\"\",\"data\":[{\"status\":\"S\",\"txn_amount\":\"-5.00\",\"txn_main_amount\":\"-5.00\","
            + "\"txn_win_amount\":\"0.00\",\"extra_Cash\":\"2.00\",\"txn_type\":\"G\",\"payment_mode\":\"\",\"created_at\":\"1767225600000\"}]}");
        // Under de-DE the dot is a group separator, so reading "-5.00" with the current culture
        // could give -500 instead of -5.
        Host.InCulture("de-DE", () =>
        {
            Open("MyTransactionDialog", () => Find<MyTransactionDialog>().TransacationElements.Count > 0);
            // The details are opened inside the culture block so they are filled under de-DE as
            // well.
            Find<MyTransactionDialog>().TransacationElements[0].btnView.onClick.Invoke();
        });
        Assert.Equal("₹-5", Find<MyTransactionDialog>().TransacationElements[0].txtCreditDebit.text);
        Assert.Equal("\"₹-5\"", Host.Show("TrasnsactionDetails.txttrnasamount"));
        Assert.Equal("\"₹-5\"", Host.Show("TrasnsactionDetails.txttransmainamount"));
        // Only extra_Cash feeds the extra amount, 2.00 shown as ₹2.
        Assert.Equal("\"₹2\"", Host.Show("TrasnsactionDetails.txttransextraamount"));
    }

    /// <summary>
    /// Ludo, poker and rummy histories each come from their own endpoint, and rummy rows are reused
    /// between loads.
    /// </summary>
    [Fact]
    public void LudoPokerAndRummyGameHistory()
    {
        Lobby();
        Host.Run("rest game/poker/history {\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"P7\",\"fees\":\"20\",\"pl\":\"-20\",\"created_at\":\"1767225600000\"}]}");
        // Ludo uses the default answer, whose first room is 100001.
        Open("GameHistoryDialog", () => Host.Show("GameHistoryDialog.RecordsElement.txtgamecode").StartsWith("[\"100001\""));
        Open("GameHistoryDialogofPoker", () => Host.Show("GameHistoryDialogofPoker.RecordsElement.txtgamecode").StartsWith("[\"P7\""));
        Assert.Equal("100001", Find<GameHistoryDialog>().RecordsElement[0].txtgamecode.text);
        Assert.Equal("P7", Find<GameHistoryDialogofPoker>().RecordsElement[0].txtgamecode.text);
        // The last game the server sends is shown first; rows left over from a longer list are hidden.
        Open("GameHistoryDialogofRummy", () => Host.Show("GameHistoryDialogofRummy.RecordsElement.txtgamecode") == "[\"100002\", \"100001\"]");
        // The row array is kept, and the second load is checked through the same row objects.
        var rummy = Find<GameHistoryDialogofRummy>().RecordsElement;
        Assert.Equal(new[] { "100002 ₹-20", "100001 ₹8" }, rummy.Select(r => r.txtgamecode.text + " " + r.txtwinlossamount.text));
        Host.Run("close GameHistoryDialogofRummy", "rest rummy/game_history {\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"R9\",\"fees\":\"5\",\"pl\":\"0\",\"created_at\":\"0\"}]}");
        // After a one-row answer, R9 fills the first row and the leftover second row is hidden.
        Open("GameHistoryDialogofRummy", () => rummy[0].txtgamecode.text == "R9");
        Assert.Equal("R9", rummy[0].txtgamecode.text);
        Assert.False(rummy[1].gameObject.activeSelf);
    }

    /// <summary>
    /// A longer list after a shorter one must reactivate the rows hidden before and add rows as
    /// needed.
    /// </summary>
    [Fact]
    public void RowsHiddenByAShorterLoadShowAgain()
    {
        Lobby();
        Open("GameHistoryDialogofRummy", () => Host.Show("GameHistoryDialogofRummy.RecordsElement.txtgamecode") == "[\"100002\", \"100001\"]");
        Host.Run("close GameHistoryDialogofRummy", "rest rummy/game_history {\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"RM-7101\",\"fees\":\"5\",\"pl\":\"1\",\"created_at\":\"0\"}]}");
        // The one-row answer hides the second row of the default two.
        Open("GameHistoryDialogofRummy", () => Host.Show("GameHistoryDialogofRummy.RecordsElement.txtgamecode").StartsWith("[\"RM-7101\""));
        Host.Run("close GameHistoryDialogofRummy", "rest rummy/game_history {\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"RM-7201\",\"fees\":\"5\",\"pl\":\"1\",\"created_at\":\"0\"},"
            + "{\"room\":\"RM-7202\",\"fees\":\"5\",\"pl\":\"0\",\"created_at\":\"0\"},{\"room\":\"RM-7203\",\"fees\":\"5\",\"pl\":\"-5\",\"created_at\":\"0\"}]}");
        // Three rows all active shows the hidden row came back and a third was added.
        Open("GameHistoryDialogofRummy", () => Host.Show("GameHistoryDialogofRummy.RecordsElement.Parent") == "[active, active, active]");
        Assert.Equal("[active, active, active]", Host.Show("GameHistoryDialogofRummy.RecordsElement.Parent"));
        // The referral list follows the same rule: two rows from the default answer, both hidden
        // for empty data, and both shown again for two records.
        Open("ReferralDialog", () => Host.Show("ReferralDialog.RefralElements.Parent") == "[active, active]");
        Host.Run("close ReferralDialog", "rest referral_records {\"status\":1,\"message\":\"\",\"data\":[]}");
        Open("ReferralDialog", () => Host.Show("ReferralDialog.RefralElements.Parent") == "[inactive, inactive]");
        Host.Run("close ReferralDialog", "rest referral_records {\"status\":1,\"message\":\"\",\"data\":[{\"name\":\"Kiran\"},{\"name\":\"Devi\"}]}");
        Open("ReferralDialog", () => Host.Show("ReferralDialog.RefralElements.Parent") == "[active, active]");
        Assert.Equal("[active, active]", Host.Show("ReferralDialog.RefralElements.Parent"));
    }

    /// <summary>
    /// A decimal result keeps its fraction: 42.5 is shown as ₹42.5, not rounded.
    /// </summary>
    [Fact]
    public void LudoHistoryShowsADecimalResult()
    {
        Lobby();
        Host.Run("rest game_history {\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"100009\",\"fees\":\"10\",\"pl\":\"42.5\",\"created_at\":\"0\"}]}");
        Open("GameHistoryDialog", () => Host.Show("GameHistoryDialog.RecordsElement.txtwinlossamount") == "[\"₹42.5\"]");
        Assert.Equal("[\"₹42.5\"]", Host.Show("GameHistoryDialog.RecordsElement.txtwinlossamount"));
    }

    // A list whose request fails hides the loading overlay and shows the error.
    [Fact]
    public void ListsThatFailToLoadHideTheOverlayAndShowTheError()
    {
        Lobby();
        var lists = new[] { ("GameHistoryDialog", "game_history"), ("GameHistoryDialogofPoker", "game/poker/history"),
            ("GameHistoryDialogofRummy", "rummy/game_history"), ("LeaderboardDialog", "game/ludo/leader_board"), ("ReferralDialog", "referral_records") };
        foreach (var (dialog, path) in lists)
        {
            // An empty body with status 500 for this dialog's path.
            Program.RestBackend.SetResponse(path, 500, "");
            // Clearing the toast first keeps the wait below from matching the previous dialog's
            // 500 message.
            Find<Toast>().messageText.text = "";
            Open(dialog, () => Host.Show("Toast.messageText").Contains("500"));
            // Joining the dialog name into both strings makes a failure report which dialog broke.
            Assert.Equal(dialog + " inactive \"HTTP/1.1 500 Internal Server Error\"", dialog + " " + Host.Show("Loading.panel") + " " + Host.Show("Toast.messageText"));
            // Closing the dialog lets the next pass open a fresh one.
            Host.Run("close " + dialog);
        }
    }

    /// <summary>
    /// Fees and results written with a dot must be parsed the same way under fr-FR.
    /// </summary>
    [Fact]
    public void HistoriesReadDottedAmountsInACommaLocale()
    {
        Lobby();
        string game = "{\"status\":1,\"message\":\"\",\"data\":[{\"room\":\"R1\",\"fees\":\"10.50\",\"pl\":\"2.5\",\"created_at\":\"0\"}]}";
        // The same one-row answer is set for all three history endpoints.
        Host.Run("rest rummy/game_history " + game, "rest game/poker/history " + game, "rest game_history " + game);
        Host.InCulture("fr-FR", () =>
        {
            Open("GameHistoryDialogofRummy", () => Host.Show("GameHistoryDialogofRummy.RecordsElement.txtgamecode").StartsWith("[\"R1\""));
            Open("GameHistoryDialogofPoker", () => Host.Show("GameHistoryDialogofPoker.RecordsElement.txtgamecode").StartsWith("[\"R1\""));
            Open("GameHistoryDialog", () => Host.Show("GameHistoryDialog.RecordsElement.txtgamecode").StartsWith("[\"R1\""));
            // Under fr-FR the rummy and poker fees of 10.50 are shown as ₹10,5.
            Assert.Equal("[\"₹10,5\"]", Host.Show("GameHistoryDialogofRummy.RecordsElement.txtmatchamount"));
            Assert.Equal("[\"₹10,5\"]", Host.Show("GameHistoryDialogofPoker.RecordsElement.txtmatchamount"));
            // The Ludo result is expected as ₹2.5, with a dot, even under fr-FR.
            Assert.Equal("[\"₹2.5\"]", Host.Show("GameHistoryDialog.RecordsElement.txtwinlossamount"));
        });
    }

    /// <summary>
    /// LeaderboardDialog fills from REST, while UILeaderboard asks the server over SFS and fills
    /// from the pushed answer.
    /// </summary>
    [Fact]
    public void BothLeaderboards()
    {
        Lobby();
        Open("LeaderboardDialog", () => Host.Show("LeaderboardDialog.LeaderboardElements.textName").StartsWith("[\"Player\""));
        Assert.Equal("Player", Find<LeaderboardDialog>().LeaderboardElements[0].textName.text);
        // The three top-player items must read ranks 1 to 3 with the expected names.
        Assert.Equal(new[] { "1 Player", "2 Asha", "3 Ravi" }, Find<LeaderboardDialog>().listOfTopPlayer
            .Select(top => top.GetComponent<LeaderboardItem>()).Select(top => top.textIndex.text + " " + top.textName.text));
        Open("UILeaderboard");
        Assert.Contains("control.leaderboard", SfsRequests());
        // The push's value is a JSON array inside a JSON string, hence the doubled escaping.
        Host.Run("sfs push @ leaderboard {\"value\":\"[{\\\"userName\\\":\\\"Asha\\\",\\\"points\\\":90},{\\\"userName\\\":\\\"Ravi\\\",\\\"points\\\":40}]\"}", "wait 0.3");
        var rows = Find<UILeaderboard>().leaderboardContent.GetComponentsInChildren<LeaderboardItemView>();
        // Rows are ranked in the order received: 90 points first, then 40.
        Assert.Equal(new[] { "1 Asha 90", "2 Ravi 40" }, rows.Select(r => r.playerRankText.text + " " + r.playerNameText.text + " " + r.playerScoreText.text));
    }

    /// <summary>
    /// A collected task shows as redeemed, and a finished but uncollected one offers a collect
    /// button that sends its key and reward.
    /// </summary>
    [Fact]
    public void DailyTasksAndCollect()
    {
        Lobby();
        Open("DailyTaskManager");
        Assert.Contains("control.get_daily_task", SfsRequests());
        // The first task is completed and collected, the second is completed at 3 of 3 and not yet
        // collected.
        Host.Run("sfs push @ get_daily_task {\"value\":\"[{\\\"taskKey\\\":\\\"login\\\",\\\"description\\\":\\\"Log in\\\",\\\"progress\\\":1,\\\"target\\\":1,\\\"completed\\\":true,\\\"collected\\\":true,\\\"reward\\\":10},"
            + "{\\\"taskKey\\\":\\\"win3\\\",\\\"description\\\":\\\"Win 3 games\\\",\\\"progress\\\":3,\\\"target\\\":3,\\\"completed\\\":true,\\\"collected\\\":false,\\\"reward\\\":50}]\"}", "wait 0.3");
        var rows = Find<DailyTaskManager>().dailyTaskContent.GetComponentsInChildren<DailyTaskItem>();
        Assert.Equal(2, rows.Length);
        Assert.True(rows[0].redeemedText.activeSelf);
        Assert.Equal("3/3", rows[1].progressText.text);
        Assert.True(rows[1].collectButton.gameObject.activeSelf);
        rows[1].collectButton.onClick.Invoke();
        Host.Run("wait 0.3");
        // Collecting sends the task key and its reward of 50.
        Assert.Contains("control.collect_task_reward \"The Lobby\" {\"taskKey\":\"win3\",\"reward\":50", SfsRequests());
    }

    /// <summary>
    /// The spin button stays disabled while the wheel turns and is usable again about four seconds
    /// after the click.
    /// </summary>
    [Fact]
    public void SpinWheelCreditsItsReward()
    {
        Lobby();
        Open("SpinWheelController");
        Host.Run("click SpinWheelController.OnSpinButtonClick", "wait 0.5");
        Assert.Equal("False", Host.Show("SpinWheelController.startSpinButton.interactable"));
        Host.Run("wait 3.5");
        Assert.Equal("True", Host.Show("SpinWheelController.startSpinButton.interactable"));
        // The reward is credited by sending add_coins to the server.
        Assert.Contains("control.add_coins \"The Lobby\" {\"coins\":", SfsRequests());
    }

    /// <summary>
    /// A show_collect push opens the claim dialog with the pushed coin count.
    /// </summary>
    [Fact]
    public void CollectCoinsPopup()
    {
        Lobby();
        Host.Run("sfs push @ show_collect {\"coins\":25}", "wait 0.3");
        Assert.Equal("active", Host.Show("AcceptCoinsDialog.panel"));
        Assert.Equal("\"25\"", Host.Show("AcceptCoinsDialog.coinsText"));
        Host.Run("click AcceptCoinsDialog.OnClaimButtonClick", "wait 0.3");
    }

    /// <summary>
    /// Notification rows come from offer_history, and a failed status in the answer shows the empty
    /// state.
    /// </summary>
    [Fact]
    public void NotificationsAndOffers()
    {
        Lobby();
        Host.Run("click NotificationScreen.onShow");
        // Rows are created asynchronously, so the test waits until at least three exist.
        Host.WaitFor(() => Find<NotificationScreen>().container.GetComponentsInChildren<MyNotificationRecords>().Length >= 3);
        Assert.Equal("active", Host.Show("NotificationScreen.Canvas"));
        Assert.Equal("inactive", Host.Show("NotificationScreen.NoDataObj"));
        var rows = Find<NotificationScreen>().container.GetComponentsInChildren<MyNotificationRecords>();
        Assert.Equal(new[] { "Double bonus", "₹10 coupon" }, rows.Take(2).Select(r => r.textTitle.text));
        Assert.Equal("Welcome", rows[2].textDetail.text);
        // The third row is a plain message with no view button.
        Assert.False(rows[2].btnView.activeSelf);
        // The offer opens the public table picker on its lowest fee; the coupon goes to the payment stand-in, which answers unpaid.
        rows[0].btnView.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal("active", Host.Show("UIPlayOnline.Canvas"));
        // The offer opens the table picker at an entry of 50.
        Assert.Equal("\"50\"", Host.Show("UIPlayOnline.entryAmountText"));
        rows[1].btnView.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal("\"Payment not completed.\"", Host.Show("Toast.messageText"));
        Assert.Contains("GET /offer/offer_history", RestLog);
        // The count binder shows notificationCount 3 from the profile.
        Assert.Equal("\"3\"", Host.Show("NotificationTextBinder._notificationCountText"));
        // A status of 0 in the answer leaves the list empty, and the no-data object is shown.
        Host.Run("rest offer/offer_history {\"status\":0,\"message\":\"\"}", "click NotificationScreen.onShow");
        Host.WaitFor(() => Host.Show("NotificationScreen.NoDataObj") == "active");
        Assert.Equal("active", Host.Show("NotificationScreen.NoDataObj"));
    }

    /// <summary>
    /// An empty title falls back to the coupon's coupon_title, and the title stays visible.
    /// </summary>
    [Fact]
    public void CouponWithoutATitleShowsItsCouponTitle()
    {
        Lobby();
        Host.Run("rest offer/offer_history {\"status\":1,\"message\":\"\",\"data\":[{\"title\":\"\",\"description\":\"Top up\",\"section_type\":\"coupon\","
            + "\"coupon_code\":\"C10\",\"coupon_value\":10,\"coupon_title\":\"₹10 coupon\"}]}", "click NotificationScreen.onShow");
        Host.WaitFor(() => Find<NotificationScreen>().container.GetComponentsInChildren<MyNotificationRecords>().Length == 1);
        var row = Find<NotificationScreen>().container.GetComponentsInChildren<MyNotificationRecords>()[0];
        Assert.Equal("₹10 coupon", row.textTitle.text);
        Assert.True(row.textTitle.gameObject.activeSelf);
    }

    /// <summary>
    /// The default character is selected, a locked one needs 100 coins to unlock, and an unlocked
    /// one can then be selected.
    /// </summary>
    [Fact]
    public void ShopSelectsOrUnlocks()
    {
        Lobby();
        Open("LudoShop");
        Assert.Equal("active", Host.Show("LudoShopItem#boy.selectedText"));
        Assert.Equal("\"Unlock\"", Host.Show("LudoShopItem#girl.buttonText"));
        // With 50 coins the 100-coin unlock is refused and the not-enough-chips panel opens.
        ProfileData.MainWallet = 50;
        Host.Run("click LudoShopItem#girl.OnButtonClick");
        Assert.Equal("active", Host.Show("LudoShop.notEnoughChipsPanel"));
        ProfileData.MainWallet = 120;
        // With 120 coins the unlock request carries coins 100 and the item's category and
        // subcategory.
        Host.Run("click LudoShopItem#girl.OnButtonClick", "wait 0.3");
        Assert.Contains("control.unlock_item \"The Lobby\" {\"coins\":100,\"category\":\"Character\",\"subcategory\":\"Girl\"", SfsRequests());
        // The item reads Select only after the server confirms with an unlock_item push.
        Host.Run("sfs push @ unlock_item {\"category\":\"Character\",\"subcategory\":\"Girl\"}", "wait 0.3");
        Assert.Equal("\"Select\"", Host.Show("LudoShopItem#girl.buttonText"));
        Host.Run("click LudoShopItem#girl.OnButtonClick");
        Assert.Equal("Girl", PlayerPrefs.GetString("Character"));
        // Selecting hides the chosen item's button, saves the choice under Character and offers
        // Select on the previously selected item.
        Assert.Equal("inactive", Host.Show("LudoShopItem#girl.button"));
        Assert.Equal("\"Select\"", Host.Show("LudoShopItem#boy.buttonText"));
    }

    /// <summary>
    /// The referral list fills from REST, a shorter answer hides extra rows, and sharing sends the
    /// profile's referral code.
    /// </summary>
    [Fact]
    public void ReferralListAndShare()
    {
        Lobby();
        // The second record has no matches field.
        Host.Run("rest referral_records {\"status\":1,\"message\":\"\",\"data\":[{\"name\":\"Friend\",\"numeric_id\":\"1002\",\"matches\":\"4\",\"amount\":\"10\"},{\"name\":\"Asha\",\"numeric_id\":\"1003\",\"amount\":\"10\"}]}");
        Open("ReferralDialog", () => Host.Show("ReferralDialog.RefralElements.txtplayernameid") == "[\"Friend\", \"Asha\"]");
        Assert.Equal("\"Friend\"", Host.Show("ReferralRecords.txtplayernameid"));
        Assert.Equal("\"4\"", Host.Show("ReferralRecords.txtmatches"));
        // Reopened with one referral, the second row is hidden.
        var rows = Find<ReferralDialog>().RefralElements;
        Assert.Equal("Asha", rows[1].txtplayernameid.text);
        Host.Run("close ReferralDialog", "rest referral_records {\"status\":1,\"message\":\"\",\"data\":[{\"name\":\"Friend\",\"numeric_id\":\"1002\",\"amount\":\"10\"}]}");
        Open("ReferralDialog", () => !rows[1].gameObject.activeSelf);
        Assert.False(rows[1].gameObject.activeSelf);
        var output = new StringWriter();
        var console = Console.Out;
        // Share text and clipboard writes are only visible on the console, so it is captured.
        Console.SetOut(output);
        Host.Run("click ReferralDialog.onReferralButtonClick", "click UIMainMenu.OnShareButtonClick", "click ReferralDialog.onCodeClick");
        Console.SetOut(console);
        // The shared text includes the profile's referral_code.
        Assert.Contains("referral code RAVI01 to get", output.ToString());
        Assert.Contains("Set Text At AndroidBoard: RAVI01", output.ToString());
        Assert.Contains("Download: https://play.example/store/apps/details?id=game.ludo", output.ToString());
        Host.Run("click Preference.OnWhatsappShareButtonClick", "wait 0.3");
        // A WhatsApp share is reported to the server as app_share with type whatsapp.
        Assert.Contains("control.app_share \"The Lobby\" {\"type\":\"whatsapp\"", SfsRequests());
    }

    /// <summary>
    /// Support numbers and email come from settings, and each button opens its URL in the order
    /// clicked.
    /// </summary>
    [Fact]
    public void SupportAndLegalLinks()
    {
        Lobby();
        Open("Preference");
        Assert.Equal("\"919800000000\"", Host.Show("ContectUsNumberBinder.Text"));
        Assert.Equal("\"support@game.example\"", Host.Show("EmailTextBinder.Text"));
        Assert.Equal("\"18001200000\"", Host.Show("TollFreeTextBinder.Text"));
        Host.Run("click Preference.OnRateUsButtonClick", "click Preference.OnSupportButtonClick", "click OpenBrowserConstant.OnButtonClick",
            "tap OpenBrowser#whatsAppSupport", "tap OpenBrowser#tollFree", "tap OpenBrowser#rummyGuide");
        // Application.OpenedUrls records every opened URL in order, one for each of the six clicks
        // and taps above.
        Assert.Equal(new[] { "https://play.example/store/apps/details?id=game.ludo", "mailto:support@game.example", "https://game.example/terms",
            "https://api.whatsapp.com/send?phone=919800000000&text=I%20want%20to%20know%20about%20your%20services&source=&data=%23",
            "tel://18001200000", "https://game.example/rummy-guide" }, Application.OpenedUrls);
        // The rummy guide button is shown.
        Assert.Equal("active", Host.Show("RummyGuideButtonSet.guideButton"));
    }

    /// <summary>
    /// The custom ad's image is fetched from the settings answer and shown, and a tap opens the
    /// ad's link.
    /// </summary>
    [Fact]
    public void CustomAdBanner()
    {
        Lobby();
        // A texture width of 1 means the downloaded image has replaced the banner's initial
        // texture.
        Host.WaitFor(() => Host.Show("NetworkRawImage#adBanner.texture.width") == "1");
        Assert.Contains("GET /setting/custom_ads", RestLog);
        Assert.Contains("GET /images/custom_ad.png -> 200", RestLog);
        Assert.Equal("1", Host.Show("NetworkRawImage#adBanner.texture.width"));
        // The ad text is hidden once the image is shown.
        Assert.Equal("inactive", Host.Show("CustomAdBinder.adTxt"));
        Find<CustomAdBinder>().button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal("https://ads.example/offer", Application.OpenedUrls.Last());
    }

    /// <summary>
    /// A waiting_count push fills the online player screen's list.
    /// </summary>
    [Fact]
    public void WaitingPlayers()
    {
        Lobby();
        Host.Run("click OnlinePlayerScreen.Show", "sfs push @ waiting_count {\"data\":\"[{\\\"players\\\":2,\\\"roomFee\\\":10,\\\"count\\\":3}]\"}", "wait 0.3");
        Assert.Equal("active", Host.Show("OnlinePlayerScreen.canvasObj"));
        Assert.Equal("inactive", Host.Show("OnlinePlayerScreen.NoData"));
        // The count is read from the parsed data, not from the screen text.
        Assert.Equal(3, Find<OnlinePlayerScreen>().currentOnlinePlayersData[0].count);
    }

    /// <summary>
    /// Creating a Ludo private table after a Rummy one must start a Ludo game.
    /// </summary>
    [Fact]
    public void PrivateLudoTableAfterARummyOneStartsLudo()
    {
        Lobby();
        // The Rummy table is created first so the Ludo flow that follows starts from that state.
        Host.Run("click RummyUIPlayWithFriends.OnCreatePrivateTableClick");
        Host.WaitFor(() => Host.Show("JoinOwnRoomDialog.gameObject") == "active");
        // Closing the join dialog, choosing a game type and setting 2 players sets up a Ludo table
        // request.
        Host.Run("close JoinOwnRoomDialog", "click GameTypeSelectionDialog.SelectGameType cricket", "click GameVariation.showPlayWithFriends",
            "set Dropdown#players 2", "click UIPlayWithFriends.OnPlayerSelect Dropdown#players", "click UIPlayWithFriends.OnCreatePrivateTableClick");
        Host.WaitFor(() => Host.Show("JoinOwnRoomDialog.gameObject") == "active");
        Host.Run("click JoinOwnRoomDialog.JoinRoom", "wait 1");
        // Joining must load the Ludo scene, not a Rummy one.
        Assert.Equal("Ludo", Host.Scene);
    }
}
