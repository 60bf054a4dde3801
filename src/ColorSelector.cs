/*
 * Rotates the board and assigns token colors so that the chosen color always lands on player1,
 * with the other three following in the fixed cycle Blue, Yellow, Green, Red. SetColor picks one
 * of four layouts. Each layout turns bordRectTransform about Z and gives every view holder a color
 * plus the matching turn indicator sprite through SetTokenImage.
 */
using System;
using Ludo.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ColorSelector : MonoBehaviour
{
    /// <summary>
    /// Global handle assigned in Awake; a second instance would replace the first.
    /// </summary>
    public static ColorSelector Instance;

    public RectTransform bordRectTransform;
    public Sprite blueIndicator;
    public Sprite greenIndicator;
    public Sprite yellowIndicator;
    public Sprite redIndicator;

    public LudoPlayerViewHolder player1;
    public LudoPlayerViewHolder player2;
    public LudoPlayerViewHolder player3;
    public LudoPlayerViewHolder player4;

    private void Awake()
    {
        Instance = this;
    }

    public void SetColor(Ludo.Data.Color color)
    {
        // Example: Red turns the board 90 degrees and gives player1 Red, player2 Blue, player3
        // Yellow and player4 Green, so the cycle starts at Red.
        switch (color)
        {
            case Ludo.Data.Color.Green:
                bordRectTransform.rotation = Quaternion.Euler(0f, 0f, 180f);
                SetTokenImage(player1, Ludo.Data.Color.Green, greenIndicator);
                SetTokenImage(player2, Ludo.Data.Color.Red, redIndicator);
                SetTokenImage(player3, Ludo.Data.Color.Blue, blueIndicator);
                SetTokenImage(player4, Ludo.Data.Color.Yellow, yellowIndicator);
                break;
            case Ludo.Data.Color.Yellow:
                bordRectTransform.rotation = Quaternion.Euler(0f, 0f, -90f);
                SetTokenImage(player4, Ludo.Data.Color.Blue, blueIndicator);
                SetTokenImage(player1, Ludo.Data.Color.Yellow, yellowIndicator);
                SetTokenImage(player2, Ludo.Data.Color.Green, greenIndicator);
                SetTokenImage(player3, Ludo.Data.Color.Red, redIndicator);
                break;
            case Ludo.Data.Color.Blue:
                bordRectTransform.rotation = Quaternion.Euler(0f, 0f, 0f);
                SetTokenImage(player3, Ludo.Data.Color.Green, greenIndicator);
                SetTokenImage(player4, Ludo.Data.Color.Red, redIndicator);
                SetTokenImage(player1, Ludo.Data.Color.Blue, blueIndicator);
                SetTokenImage(player2, Ludo.Data.Color.Yellow, yellowIndicator);
                break;
            case Ludo.Data.Color.Red:
                bordRectTransform.rotation = Quaternion.Euler(0f, 0f, 90f);
                SetTokenImage(player2, Ludo.Data.Color.Blue, blueIndicator);
                SetTokenImage(player3, Ludo.Data.Color.Yellow, yellowIndicator);
                SetTokenImage(player4, Ludo.Data.Color.Green, greenIndicator);
                SetTokenImage(player1, Ludo.Data.Color.Red, redIndicator);
                break;
            default:
                // Any value other than the four colors throws before the board or any player is
                // touched.
                throw new ArgumentOutOfRangeException();
        }
    }

    private void SetTokenImage(LudoPlayerViewHolder player, Ludo.Data.Color tokenColor, Sprite indicatorSprite)
    {
        player.SetColor(tokenColor);
        // The indicator object must carry an Image component, whose sprite is swapped to match the
        // assigned color.
        player.turnHighlightIndicator.GetComponent<Image>().sprite = indicatorSprite;
    }
}
