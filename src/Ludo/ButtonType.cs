/*
 * Button identifiers in the Ludo namespace, with ordinal values 0 and 1.
 */
using UnityEngine;
namespace Ludo {
    public enum ButtonType
    {
        BackToLobby,
        ChangeTable,
    }}
