/*
 * Button identifiers in the Poker namespace, with ordinal values 0 to 9.
 */
using UnityEngine;

namespace Poker {
    public enum ButtonType
    {
        BackToLobby,
        SitOut,
        SitIn,
        ChangeTable,
        SendTips,
        AllIn,
        Fold,
        Check,
        Call,
        Raise,
    }
}
