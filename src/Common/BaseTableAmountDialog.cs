using UnityEngine;

namespace Common
{
    /// <summary>
    /// The table amount dialog; in withdraw mode it opens for a player whose chips ran out.
    /// </summary>
    public abstract class BaseTableAmountDialog : MonoBehaviour
    {
        public GameObject panel;
        protected bool _withdraw;

        public virtual void Start()
        {
            panel.SetActive(false);
        }

        protected abstract float GetMyChips();

        public void ShowDialog()
        {
            panel.SetActive(true);
        }
    }
}
