/*
 * Groups Inspector-assigned scene references under Header labels for audio and views, and defines
 * the set of sound cues the game can play.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Language;

[System.Serializable]
public struct Refs
{
    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;

    [Header("View Refs")]
    public GameObject waitingForPlayerPanel;
    public GameObject noInternetPanel;
    public List<GameObject> privateWaitingPlayers;
    public UnityEngine.UI.Button startPrivateGameButton;
    public CountDownView countDownView;
    public LudoCharacterData ludoCharacterData;
}

/// <summary>
/// Unity serializes enum fields by ordinal, so inserting a member shifts every later value and
/// changes what existing serialized fields point to.
/// </summary>
public enum SoundType
{
    CharacterSelect, ButtonClick, PopUpOpen, CollectCoins, GameWin, OpponentWin, PlayerTurn, TimerAlert, TokenReachHome, FriendJoinRoom, Countdown, ClockTick, BackgroundMusic, DiceSix, DiceOther, WheelTick, DiceRoll, TokenMove, TokenKill, GameWinLudo, SafePositionLudo,
    DashboardMusic, OwnTurn, BeQuick, TurnParticleSound, PlayerPack,

    FourRun, SixRun, Out,
    GamePlayBackground,
    NoBall, WideBall,
    GameWon, GameLost, Win, Lose
}
