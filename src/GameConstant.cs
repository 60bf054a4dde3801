/// <summary>
/// Named keys for legal, about and social pages, with ordinal values 0 to 8.
/// </summary>
[System.Serializable]
public enum GameConstant
{
    TermCondition, PrivacyPolicy, AboutUs, Telegram, Facebook, Instagram, Twitter, RefundReturnsPolicy, ResponsiblePlay
}
