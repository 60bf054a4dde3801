/*
 * On Start, clears the label and stays empty if GameData.tournamentStartTime is null or empty.
 * Otherwise it converts the value with FromUnixTime and shows the day, month and short time.
 */
using System;
using TMPro;
using UnityEngine;

public class TournamentTimeHandler : MonoBehaviour {
    public TextMeshProUGUI textStartTime;
    DateTime StartUnixTime;


    private string startDate = "";
    private string startTime = "";

    // Start is called before the first frame update
    void Start() {
        textStartTime.text = "";
        if(string.IsNullOrEmpty(GameData.tournamentStartTime)) {
            return;
        }
        DateTime StartUnixTime
        = ExtensionMethods.FromUnixTime(GameData.tournamentStartTime);
        // Puts the day and the abbreviated month on separate lines, and "t" gives the culture's
        // short time pattern.
        startDate = StartUnixTime.ToString("dd\nMMM");
        startTime = StartUnixTime.ToString("t");
        textStartTime.text = "Tournament Start Time \n " + startDate + " " + startTime;
    }
}
