/*
 * Switches a slot on or off by setting the button's interactable flag and the Image on the same
 * GameObject together, so a hidden slot is neither drawn by that Image nor clickable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeenPatti
{
    public class SlotView : MonoBehaviour
    {
        public int number;
        public Button button;
        public int actualNumber;

        public void Hide()
        {
            button.interactable = false;
            GetComponent<Image>().enabled = false;
        }

        public void Show()
        {
            button.interactable = true;
            GetComponent<Image>().enabled = true;
        }
    }
}
