using UnityEngine;
using UnityEngine.UI;

namespace Poker
{
    /// <summary>
    /// The local player's bet buttons; BetButtonsHideShowSystem shows the ones the turn allows.
    /// </summary>
    public class BetPanelHandler : MonoBehaviour
    {
        public Button btnCheck;
        public Button btnCall;
        public Button btnAllIn;
        public GameObject panelRaise;

        public void ShowBetPanel(bool show)
        {
            gameObject.SetActive(show);
        }

        public void ResetPanel()
        {
            btnCheck.gameObject.SetActive(false);
            btnCall.gameObject.SetActive(false);
            btnAllIn.gameObject.SetActive(false);
            panelRaise.SetActive(false);
        }
    }
}
