/*
 * Global static store for the signed-in player's profile, filled in one step by Bind from a
 * SmartFoxServer object. Bind copies each field and converts the wallet values to float before
 * summing them. It adds the rummy match counts into the overall totals and refreshes
 * AccountVerification if one exists.
 */
using Sfs2X.Entities.Data;

public static class ProfileData
{
    public static bool Initialized;
    public static string USERID;
    public static string DisplayName;
    public static string ProfilePic;
    public static float MainWallet;
    public static float WinWallet;
    public static float ExtraAmount;
    public static float TotalWalletAmount;

    public static string EmailID;
    public static string PhoneNumber;
    public static bool EmailVerified ;
    public static bool OtpVerified ; 
    public static string Name;

    public static string ReferralCode;
    public static int TotalMatch;
    public static int WinMatch;

    public static int RummyTotalMatch;
    public static int RummyWinMatch;

    public static int BankStatus;
    public static int PanStatus;
    
    public static int NotificationCount;

    public static string BankStatusComment;
    public static string PanStatusComment;
    public static string Profile_ID;
    public static void Bind(ISFSObject data)
    {
        Initialized = true;
        Profile_ID = data.GetUtfString("profileId");
        // numeric_id arrives as an int and is stored as text.
        USERID = data.GetInt("numeric_id").ToString();
        DisplayName = data.GetUtfString("displayName");
        ProfilePic = data.GetUtfString("imageUrl");

        // Wallet values go through Convert.ToSingle on the raw data, so the server may send any
        // numeric type.
        MainWallet = System.Convert.ToSingle(data.GetData("mainWallet").Data);
        WinWallet = System.Convert.ToSingle(data.GetData("winWallet").Data);
        ExtraAmount = System.Convert.ToSingle(data.GetData("extraWallet").Data);

        EmailID = data.GetUtfString("email");
        PhoneNumber = data.GetUtfString("mobile");
        OtpVerified = data.GetBool("otp_verified");
        Name = data.GetUtfString("displayName");

        PanStatus = data.GetInt("pan_status");
        BankStatus = data.GetInt("bank_status");
        
        EmailVerified = data.GetBool("email_verified");
        
        TotalMatch = data.GetInt("total_match");
        WinMatch = data.GetInt("total_win");
        
        RummyTotalMatch = data.GetInt("rummy_total_match");
        RummyWinMatch = data.GetInt("rummy_total_win");

        // Totals include rummy: total_match 10 plus rummy_total_match 4 gives TotalMatch 14.
        TotalMatch += RummyTotalMatch;
        WinMatch += RummyWinMatch;
        
        NotificationCount = data.GetInt("notificationCount");

        TotalWalletAmount = MainWallet+WinWallet+ExtraAmount;
        // Optional keys are read only when present; otherwise the value left by any earlier Bind
        // stays.
        if (data.ContainsKey("referral_code"))
        {
            ReferralCode = data.GetUtfString("referral_code");
        }
        if (data.ContainsKey("bank_message"))
        {
            BankStatusComment = data.GetUtfString("bank_message");
        }

        if (data.ContainsKey("pan_message"))
        {
            PanStatusComment = data.GetUtfString("pan_message");
        }
        // Runs last so the verification UI reads fully bound values.
        if (AccountVerification.Instance != null) AccountVerification.Instance.UpdateUi();
    }
}
