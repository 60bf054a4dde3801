/*
 * Shows the guide button at start only when the game settings' rummy_guide_status is 1.
 */
using UnityEngine;

public class RummyGuideButtonSet : MonoBehaviour
{
    [SerializeField] private GameObject guideButton;

    private void Start()
    {
        updateData();
    }

    private void updateData()
    {
        guideButton.SetActive(GameDefaults.game_settings.rummy_guide_status == 1);
    }
}
