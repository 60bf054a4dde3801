/*
 * Fills one hand history row with the game id, win or loss, points and chip result. Each is a
 * localized label followed by a space and the value.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HandHistoryItemView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI txtGameId;
    [SerializeField] private TextMeshProUGUI txtResult;
    [SerializeField] private TextMeshProUGUI txtPoints;
    [SerializeField] private TextMeshProUGUI txtChips;
    
    public void Bind(HandHistory history)
    {
        txtGameId.text = LocalizeFontManager.Instance.GetStringFor("GameID:") + string.Format(" {0}", history.handId);
        // is_winner picks the localized "Win" or "Lost" word.
        txtResult.text = LocalizeFontManager.Instance.GetStringFor("Result:") + " " + (history.is_winner ? LocalizeFontManager.Instance.GetStringFor("Win") : LocalizeFontManager.Instance.GetStringFor("Lost"));
        txtPoints.text = LocalizeFontManager.Instance.GetStringFor("Point:") + string.Format(" {0}", history.points);
        // Shows the pl field; for example, pl -25 gives the Chips label plus " -25".
        txtChips.text = LocalizeFontManager.Instance.GetStringFor("Chips:") + string.Format(" {0}", history.pl);
    }
}
