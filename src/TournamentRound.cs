/*
 * Plain serializable data for one tournament round and its players. Unity serialization can read
 * and write the public fields. Chips are kept as a string.
 */
using System;
using System.Collections.Generic;
using Rummy;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

[Serializable]
public class TournamentRound {
    public int roundNumber;
    public List<TournamentPlayer> players;
    public bool isGameFinish;
}

[Serializable]
public class TournamentPlayer {
    public string id;
    public string name;
    public string profilePic;
    public string chips;
    public bool isActive;
    public bool winner;
    public bool isPlayerExit;
}
