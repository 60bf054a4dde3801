/*
 * Keeps a toggle in step with the local player's sit-out state. User changes create SitOut or
 * SitIn clicks, while server updates set the toggle with the listener detached so no click is
 * echoed back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Poker
{
    public class SitOutHandler : MonoBehaviour, IPokerAnyPlayerSitOutListener
    {
        public Toggle toggle;

        private void Start()
        {
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(OnValueChange);

            Contexts.sharedInstance.poker.CreateEntity().AddPokerAnyPlayerSitOutListener(this);
        }

        private void SetSitOut(bool isOn)
        {
            // Detaching while isOn is set stops the change from sending a click back to the
            // server.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.isOn = isOn;
            toggle.onValueChanged.AddListener(OnValueChange);
        }

        private static void OnValueChange(bool value)
        {
            Contexts.sharedInstance.poker.CreateEntity().AddButtonClick(value ? ButtonType.SitOut : ButtonType.SitIn);
        }

        public void OnAnyPlayerSitOut(PokerEntity entity)
        {
            if(!entity.isPlayerSelf) return;

            SetSitOut(entity.isPlayerSitOut);
        }
    }
}
