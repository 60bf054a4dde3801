/*
 * Pairs a pot number with a float amount, both zero by default.
 */
using UnityEngine;
namespace Poker {
    public struct PotWin
    {
        public int number;
        public float amount;
    }
}
