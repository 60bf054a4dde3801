/*
 * Plain data for one player's result row, filled by LastHandManager and passed to
 * PlayerResultItem.Bind.
 */
using Rummy;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerResult
{
	public string playerName;
	public string points;
	public bool isWinner;
	public string winningAmount;
	public string playerCards;
    public bool isDrop;
}
