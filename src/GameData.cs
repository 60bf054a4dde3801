/*
 * Holds the settings for the next game as static fields that other code reads when a match starts.
 * Each Play, PassAndPlay and ReconnectGame entry point first calls Reset, which clears only the
 * mode flags, codes and GameType. Each then sets just the fields its mode uses. Values such as
 * PlayerCount, EntryFee, Points, blinds, limits and PrivateCode therefore keep whatever an earlier
 * call left unless overwritten.
 */
using System.Collections.Generic;
using Ludo.Data;
using UnityEngine;

public static class GameData
{
    public static bool Reconnect;
    public static bool PrivateRoom;
    public static string PrivateCode;
    public static int PlayerCount;
    public static float EntryFee;
    public static bool Offline = false;
    public static bool Robot = false;
    public static float Points;
    public static float SmallBlinds;
    public static float BigBlinds;
    public static float MinLimit;
    public static float MaxLimit;
    public static List<string> offlineNames;

    public static bool isTournament;
    public static string tournamentRoomCode;
    public static string tournamentLobbyCode;
    public static string tournamentWinAmount;
    public static string tournamentStartTime;
    
    public static string GameType;

    public static Ludo.Data.Color SelectedColor = Ludo.Data.Color.Blue;

    public static void PlayWithRobot(int playerCount, string gameType)
    {
        PassAndPlay(playerCount, gameType);
        // Robot must be set after PassAndPlay, because PassAndPlay sets it to false.
        Robot = true;
    }

    /// <summary>
    /// Both pass-and-play and robot games run on this device, with the offline systems.
    /// </summary>
    public static void PassAndPlay(int playerCount, string gameType, List<string> names = null)
    {
        Reset();
        Offline = true;
        Robot = false;
        PlayerCount = playerCount;
        // Null when no names are passed.
        offlineNames = names;
        GameType = gameType;
        EntryFee = 0;
    }

    public static void PlayWithFriend(string privateCode, int playerCount, int selectedEntryAmount, string gameType = "")
    {
        Reset();
        PrivateRoom = true;
        PrivateCode = privateCode;
        EntryFee = selectedEntryAmount;
        PlayerCount = playerCount;
        GameType = gameType;
    }

    public static void PlayOnline(int playerCount, int fee, string gameType)
    {
        Reset();
        PrivateRoom = false;
        PlayerCount = playerCount;
        EntryFee = fee;
        GameType = gameType;
    }

    public static void PlayRummyOnline(float points)
    {
        Reset();
        Points = points;
    }

    public static void PlayPokerOnline(float smallBlinds, float bigBlinds)
    {
        Reset();
        SmallBlinds = smallBlinds;
        BigBlinds = bigBlinds;
        SetLimits(smallBlinds);
    }

    public static void SetLimits(float smallBlinds)
    {
        // Both limits scale the small blind: a small blind of 10 gives MinLimit 40 and MaxLimit
        // 200.
        MinLimit = smallBlinds * 4;
        MaxLimit = smallBlinds * 20;
    }

    public static void ReconnectGame(bool isPrivateRoom, string gameType)
    {
        Reset();
        // Reconnect keeps the previous PlayerCount and EntryFee, since Reset does not touch them.
        Reconnect = true;
        PrivateRoom = isPrivateRoom;
        GameType = gameType;
    }

    public static void PlayTournament(int playerCount, int fee, string roomCode, float winAmount, string startTime)
    {
        Reset();
        Debug.LogError($"GameData : PlayTournament call.. ");
        PlayerCount = playerCount;
        EntryFee = fee;
        isTournament = true;
        tournamentRoomCode = roomCode;
        // The float is stored as text, so 500 becomes "500".
        tournamentWinAmount = winAmount.ToString();
        tournamentStartTime = startTime;
    }

    /// <summary>
    /// There is no Reset here, so the room code, win amount and start time from PlayTournament
    /// carry over between rounds.
    /// </summary>
    public static void StartTournamentRound(int playerCount, int fee)
    {
        Debug.LogError($"GameData : PlayTournament call.. ");
        PlayerCount = playerCount;
        EntryFee = fee;
        isTournament = true;
    }

    /// <summary>
    /// Counts, fees, names, points, blinds, limits, PrivateCode and SelectedColor are not reset
    /// here.
    /// </summary>
    private static void Reset()
    {
        Debug.LogError($"GameData : reset call.. ");
        Reconnect = false;
        Robot = false;
        Offline = false;
        PrivateRoom = false;
        isTournament = false;
        tournamentRoomCode = string.Empty;
        GameType = "";
    }
}
