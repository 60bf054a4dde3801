/*
 * Registers on a new ludo entity as the over-ball listener and shows either the fixed title "Over"
 * or, in value mode, the received value, with null shown as empty text.
 */
using TMPro;
using UnityEngine;

public class GameOverAndBallTextBinder : MonoBehaviour, IAnyLudoOverBallListener
{
    TextMeshProUGUI gameOverBallText;
    public bool isTitle;

    void Start()
    {
        gameOverBallText = GetComponent<TextMeshProUGUI>();
        var gameEntity = Contexts.sharedInstance.ludo.CreateEntity();
        gameEntity.AddAnyLudoOverBallListener(this);
    }

    public void OnAnyLudoOverBall(LudoEntity entity, string value)
    {
        if (isTitle)
        {
            gameOverBallText.text = "Over";
            return;
        }
        gameOverBallText.text = value ?? "";
    }
}
