/*
 * Token colours and token states, each numbered in the order listed.
 */
using UnityEngine;

namespace Ludo.Data
{
    public enum Color
    {
        Green, Yellow, Blue, Red
    }

    public enum TokenState
    {
        Idle, Hint, Move, Cut, Win
    }
}
