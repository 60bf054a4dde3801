/*
 * Serializable withdrawal history entry with all-string fields, bound into one WithdrawalRecords
 * row.
 */
using System;

[Serializable]
public class WithdrawalHistoryData
{
    public string mode;
    public string amount;
    public string status;
    public string created_at;
}
