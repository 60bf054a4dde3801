using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    /// <summary>
    /// Picks the chips to bring to the table, between the table's limits less the chips already
    /// there and at most what the wallet holds. For an empty seat it asks the server for that seat;
    /// in withdraw mode, opened for a player whose chips ran out, the amount tops the chips up.
    /// </summary>
    public abstract class BaseTableAmountDialog : MonoBehaviour
    {
        public GameObject panel;
        public Slider sliderAmount;
        public TextMeshProUGUI txtAmount;
        protected bool _withdraw;

        public virtual void Start()
        {
            panel.SetActive(false);
            sliderAmount.onValueChanged.AddListener(value => txtAmount.text = value.ToString("N0"));
        }

        protected abstract float GetMyChips();

        public void ShowDialog()
        {
            float chips = GetMyChips();
            float min = GameData.MinLimit - chips;
            float max = Mathf.Min(GameData.MaxLimit - chips, ProfileData.TotalWalletAmount);
            // For example blinds 5/10 with 3 chips left allow 17 to 97, if the wallet holds 97.
            if (max < min || max <= 0)
            {
                _withdraw = false;
                AlertDialog.Instance.Show(LocalizeFontManager.Instance.GetStringFor("Failed"), LocalizeFontManager.Instance.GetStringFor("Not enough amount"), () => { });
                return;
            }

            sliderAmount.wholeNumbers = true;
            sliderAmount.minValue = Mathf.Max(0, (float)System.Math.Ceiling(min));
            sliderAmount.maxValue = (float)System.Math.Floor(max);
            sliderAmount.value = sliderAmount.minValue;
            txtAmount.text = sliderAmount.value.ToString("N0");
            panel.SetActive(true);
        }

        public void OnConfirmClick()
        {
            SFSObject data = new SFSObject();
            data.PutFloat("amount", sliderAmount.value);
            if (_withdraw)
            {
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.Withdraw, data);
            }
            else
            {
                data.PutInt("slot", FindObjectOfType<BaseSlotManager>().SelectedSlot);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SelectSeat, data);
            }
            OnCloseClick();
        }

        public void OnCloseClick()
        {
            _withdraw = false;
            panel.SetActive(false);
        }
    }
}
