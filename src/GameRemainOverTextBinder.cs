/*
 * Registers on a new ludo entity as the remaining-over listener. In title mode it shows "Over
 * Remaining", or "Final Over" when the value is "1"; in value mode it shows the value itself.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Animations;

public class GameRemainOverTextBinder : MonoBehaviour, IAnyLudoRemaingOverListener
{
    TextMeshProUGUI gameOverBallText;
    public bool isTitle;

    void Start()
    {
        gameOverBallText = GetComponent<TextMeshProUGUI>();
        var gameEntity = Contexts.sharedInstance.ludo.CreateEntity();
        gameEntity.AddAnyLudoRemaingOverListener(this);
    }

    public void OnAnyLudoRemaingOver(LudoEntity entity, string value)
    {
        if (isTitle)
        {
            gameOverBallText.text = "Over Remaining";
            if (value == "1")
            {
                gameOverBallText.text = "Final Over";
            }
        }
        else
        {
            gameOverBallText.text = value ?? "";
        }
        // The parent Animator's "TrSlot" trigger fires whenever the shown text differs from value,
        // which in title mode happens unless value equals the title text.
        if (gameOverBallText.text != value)
        {
            gameOverBallText.transform.parent.GetComponent<Animator>().SetTrigger("TrSlot");
        }
    }
}
