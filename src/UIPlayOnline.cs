using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Entry-fee and player-count picker for joining a public Ludo table.
/// </summary>
public class UIPlayOnline : MonoBehaviour
{
    public static UIPlayOnline Instance;

    public GameObject Canvas;

    public TextMeshProUGUI entryAmountText;

    public Button ButtonPlus;
    public Button ButtonMinus;

    /// <summary>
    /// Entry fees offered, lowest first, set in the inspector.
    /// </summary>
    public List<int> entryAmounts = new List<int>();

    private int _amountIndex;

    private int _playerCount = 2;

    private string _gameType = "";

    void Awake()
    {
        Instance = this;
    }

    public void onShow(bool isPublic)
    {
        _gameType = GameData.GameType;
        // Opened without a variant chosen (e.g. from an offer), the variant comes from the
        // selection dialog as GameVariation does it.
        if (string.IsNullOrEmpty(_gameType))
        {
            _gameType = GameTypeSelectionDialog.Instance.gameType == "classic" ? "s6_classic" : "s6_cricket";
        }

        _playerCount = 2;
        // Goes back to the first fee every time the screen opens.
        _amountIndex = 0;
        Canvas.SetActive(true);
        OnAmountSelect();
    }

    /// <summary>
    /// Opens on the lowest fee that reaches the offer's lower limit, or on the highest fee when none
    /// does.
    /// </summary>
    public void onShowForOffer(int lowerLimit, bool isPublic)
    {
        onShow(isPublic);
        var index = entryAmounts.FindIndex(x => x >= lowerLimit);
        _amountIndex = index < 0 ? Mathf.Max(0, entryAmounts.Count - 1) : index;
        OnAmountSelect();
    }

    public void TwoPlayerToggle(bool isOn)
    {
        // Toggle groups also fire for the toggle being switched off.
        if (!isOn) return;
        _playerCount = 2;
    }

    public void FourPlayerToggle(bool isOn)
    {
        if (!isOn) return;
        _playerCount = 4;
    }

    public void OnAmountPlus()
    {
        _amountIndex = Mathf.Min(_amountIndex + 1, Mathf.Max(0, entryAmounts.Count - 1));
        OnAmountSelect();
    }

    public void OnAmountMinus()
    {
        _amountIndex = Mathf.Max(_amountIndex - 1, 0);
        OnAmountSelect();
    }

    private void OnAmountSelect()
    {
        ButtonPlus.interactable = _amountIndex < entryAmounts.Count - 1;
        ButtonMinus.interactable = _amountIndex > 0;
        entryAmountText.text = entryAmounts.Count == 0 ? "0" : entryAmounts[_amountIndex].ToString();
    }

    public void PlayNowClick()
    {
        if (!ProfileData.Initialized)
        {
            Toast.Instance.ShowError("Some thing went wrong! Try again.");
            return;
        }

        var fee = entryAmounts.Count == 0 ? 0 : entryAmounts[_amountIndex];
        if (ProfileData.TotalWalletAmount < fee)
        {
            AlertDialog.Instance.Show("Alert", "Min Amount Required to Play is ₹" + fee.ToString(), () => { });
            return;
        }

        Loading.Instance.Show("Loading..");
        GameData.PlayOnline(_playerCount, fee, _gameType);
        if (GameData.GameType.Contains("classic"))
            SceneManager.LoadScene("Ludo_Classic");
        else
            SceneManager.LoadScene("Ludo");
    }
}
