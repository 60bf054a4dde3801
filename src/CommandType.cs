/*
 * Names the commands the client can issue. Each member carries a System.ComponentModel Description
 * attribute holding a dotted "control." string, which code can read back through reflection to get
 * the command text.
 */
using System.ComponentModel;

/// <summary>
/// Ordinal values follow declaration order, so inserting a member here shifts the number of every
/// member after it.
/// </summary>
public enum CommandType
{
    [Description("control.place_bet")]
    PlaceBet,
    [Description("control.chips")]
    Chips,
    [Description("control.join_lobby")]
    JoinLobby,
    [Description("control.sync_profile")]
    SyncProfile,
    [Description("control.sync_profile_reload")]
    SyncProfileReload,
    [Description("control.add_coins")]
    AddCoins,
    [Description("control.leaderboard")]
    Leaderboard,
    [Description("control.get_daily_task")]
    DailyTask,
    [Description("control.collect_task_reward")]
    CollectTaskReward,
    [Description("control.watch_rewarded_ad")]
    WatchRewardedAd,
    [Description("control.app_share")]
    AppShare,
    [Description("control.roll_dice")]
    RollDice,
    [Description("control.move_token")]
    MoveToken,
    [Description("control.start_private_game")]
    StartPrivateGame,
    [Description("control.send_emoji")]
    SendEmoji,
    /// <summary>
    /// The member name's casing differs from its neighbours, but only the Description text needs to
    /// match the command string.
    /// </summary>
    [Description("control.sit_out")]
    SIT_OUT,
    [Description("control.unlock_item")]
    UnlockItem,
    /// <summary>
    /// The command text comes from the description, not the member name, so SelectSeat yields
    /// control.join_room.
    /// </summary>
    [Description("control.join_room")]
    SelectSeat,
    [Description("control.withdraw")]
    Withdraw,
    [Description("control.card_group_update")]
    CardGroupUpdate,
    [Description("control.discard_card")]
    DiscardCard,
    [Description("control.declare")]
    Declare,
    [Description("control.drop")]
    Drop,
    [Description("control.request_card")]
    RequestCard,
    /// <summary>
    /// The description string for this member is control.sync_roomplayer, not a form of its member
    /// name.
    /// </summary>
    [Description("control.sync_roomplayer")]
    SyncTournamentRoomPlayer,
    [Description("control.send_tips")]
    SendTips,

}
