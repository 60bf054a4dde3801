/*
 * On click, sends a SmartFoxServer request that sets the room variable "dealerImageNumber" to this
 * component's dealerNumber, so the dealer choice is shared through the server's room state.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;

public class DealerChangeHandler : MonoBehaviour
{
    public int dealerNumber;
    
    public void OnClick()
    {
        var sfs = Contexts.sharedInstance.network.connection.value;
        List<RoomVariable> roomVariables = new List<RoomVariable>();
        RoomVariable roomVariable = new SFSRoomVariable("dealerImageNumber", dealerNumber);
        roomVariables.Add(roomVariable);
        sfs.Send(new SetRoomVariablesRequest(roomVariables));
    }
}
