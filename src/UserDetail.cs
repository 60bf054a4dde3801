/*
 * Plain serializable classes holding a user's profile, wallet balances, match counts, permission
 * flags and nested Kyc status; [Serializable] lets Unity serializers fill them by field name.
 */
using System;

[Serializable]
public class UserDetail
{
    public string name;
    public string username;
    public string email;
    public string profilepic;
    public bool otp_verified;
    public int numeric_id;
    public bool email_verified;
    public float main_wallet;
    public float win_wallet;
    public string facebook_id;
    public string token;
    public string referral_code;
    public string mobileno;
    public int total_match;
    public int total_win;
    public bool can_refer;
    public bool can_deposit;
    public bool can_withdraw;
    public Kyc kyc;
}
[Serializable]
public class Kyc
{
    public int status;
    public string updated_at;
    public string document;
}
