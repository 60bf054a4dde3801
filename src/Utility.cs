public static class Utility
{
    /// <summary>
    /// KYC states of ProfileData.PanStatus and BankStatus as the server sends them; 3 is verified,
    /// the value WithdrawalUIDialog requires for both.
    /// </summary>
    public enum Verification
    {
        Unverified = 0,
        InProgress = 1,
        Rejected = 2,
        Verified = 3
    }
}
