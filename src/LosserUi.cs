/*
 * Shows one player's name, amount and picture on a result row, colouring the amount by its sign.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LosserUI : MonoBehaviour
{
    public GameObject Parent;
    public Text txtName;
    public Text txtWinamount;
    public Color winTextColor = Color.green;
    public Color loseTextColor = Color.red;
    public RawImage ProfilePic;

    public void SetAmount(int amount)
    {//Text Green and Red color set 
        txtWinamount.text = string.Format("₹{0}", amount);
        // Zero counts as a loss: 0 shows "₹0" in loseTextColor.
        txtWinamount.color = amount > 0 ? winTextColor : loseTextColor;
    }
}
