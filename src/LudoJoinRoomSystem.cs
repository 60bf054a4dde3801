/*
 * Turns a selected boot amount into a room join request for the game server. The system collects
 * ludo entities that gain either a BootAmountSelected or a ReferralCodeCommand component. For a
 * boot amount, it builds an SFSObject from the global GameData settings and sends one of three
 * extension requests over the network context's connection. Private rooms take precedence over
 * robot games, and robot games over public ones. Every collected entity, including referral-only
 * ones, is then flagged for destruction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

public class LudoJoinRoomSystem : ReactiveSystem<LudoEntity>
{
    readonly Contexts _contexts;

    /// <summary>
    /// Extension command names sent to the server, one for each kind of room that can be joined.
    /// </summary>
    const string ReqJoinPublic = "req::join::ludo";
    const string ReqJoinPrivate = "req::join::private";
    const string ReqJoinVsComputer = "req::join::robot";
    

    public LudoJoinRoomSystem(Contexts contexts) : base(contexts.ludo)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        Debug.LogError("LudoJoinRoomSystem : "+entities.Count().ToString());
        // Each entity is handled on its own; one with only a referral code sends nothing and is
        // just flagged for destruction.
        entities.ForEach(entity =>
        {
            var sendObject = new SFSObject();
            
            Debug.LogError("Execute : ludoRoomSystem : " + entity.hasBootAmountSelected.ToString() +" : "+GameData.isTournament.ToString()+" :: "+GameData.GameType + " :: "+GameData.PrivateRoom);
 
            if (entity.hasBootAmountSelected)
            {
                sendObject.PutInt("boot_amount", Convert.ToInt32(GameData.EntryFee));
                sendObject.PutUtfString("game_type", GameData.GameType);
                
                //Tournament
                if (GameData.isTournament)
                {
                    Debug.LogError("Ludo Join : Tournament : tourLobbyID : " + GameData.tournamentLobbyCode);
                    // Tournament fields are added on top of the room fields, so a tournament join
                    // still goes through the private, robot or public branch below.
                    sendObject.PutBool("fromTournament", true);
                    sendObject.PutUtfString("tournament_code", GameData.tournamentRoomCode);
                    sendObject.PutUtfString("tournamentLobbyId", GameData.tournamentLobbyCode);
                }

                // If both PrivateRoom and Robot are set, only the private request is sent and
                // Robot stays set.
                if (GameData.PrivateRoom)
                {
                    sendObject.PutUtfString("private_code", GameData.PrivateCode);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPrivate, sendObject));
                }

                else if (GameData.Robot)
                {
                    // A robot match always asks for two players, whatever PlayerCount holds.
                    sendObject.PutInt("max_players", 2);
                    Debug.LogError("Robot Game Start .... req::join::robot");
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinVsComputer, sendObject));
                    
                    // Both flags are cleared only after the robot request is sent, so a later boot
                    // selection takes the public path unless they are set again.
                    GameData.Robot = false;
                    GameData.Offline = false;
                }
                else
                {
                    // The public room size comes from PlayerCount; for example, 4 sends
                    // max_players 4.
                    sendObject.PutInt("max_players", GameData.PlayerCount);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPublic, sendObject));
                }
            }
            entity.isDestroy = true;
        });
    }

    protected override bool Filter(LudoEntity entity)
    {
        // This rechecks the trigger components, because an entity may lose them between collection
        // and Execute.
        return entity.hasBootAmountSelected || entity.hasReferralCodeCommand;
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
    {
        // AnyOf fires when either component is added, so both join and referral entities reach
        // Execute.
        return context.CreateCollector(LudoMatcher.AnyOf(LudoMatcher.BootAmountSelected, LudoMatcher.ReferralCodeCommand));
    }
}
