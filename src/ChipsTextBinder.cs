/*
 * Shows the main wallet balance in a TextMeshPro label with a rupee sign. The label refreshes on
 * enable and whenever a "sync_profile" network variable arrives. _coins holds the amount last
 * shown, so ShowCoinsAddEffect can count up from it to the new ProfileData.MainWallet.
 */
using System;
using System.Threading.Tasks;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;

public class ChipsTextBinder : MonoBehaviour, IAnySFSObjectVarListener
{
    private TextMeshProUGUI _chipsText;

    private float _coins;

    void Start()
    {
        _chipsText = GetComponent<TextMeshProUGUI>();
        // Adding this component as a listener on a new network entity routes object variables to
        // OnAnySFSObjectVar, which ignores every key but "sync_profile".
        var anyVarEntity = Contexts.sharedInstance.network.CreateEntity();
        anyVarEntity.AddAnySFSObjectVarListener(this);
        SetValue();
    }

    private void OnEnable()
    {
        // On first activation OnEnable runs before Start, while the label is still null, so Start
        // does the first refresh instead.
        if(_chipsText != null)
            SetValue();
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, ISFSObject value)
    {
        if (!key.Equals("sync_profile"))
        {
            return;
        }

        ProfileData.Bind(value);

        // The profile is still bound here, but skipping SetValue keeps _coins at the old amount,
        // so a later ShowCoinsAddEffect has a difference to animate.
        if (value.GetBool("collectable")) return; // Poping
        
        SetValue();
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            _coins = ProfileData.MainWallet;
            _chipsText.text = $"₹{_coins}";
        }
    }
    

    public async void ShowCoinsAddEffect()
    {
        if (!ProfileData.Initialized || ProfileData.MainWallet == _coins) return;
        // For example, a wallet of 100 with 60 shown gives a difference of 40, which counts up in
        // 20 steps of 2.
        var coinsDiff = ProfileData.MainWallet - _coins;
        float step;
        step = coinsDiff / 20f;

        var constants = SingletonScriptableObject<GameConstants>.Instance;

        await Task.Delay(TimeSpan.FromMilliseconds(constants.collectDelayInMills));

        for (int i = 0; i < 20; i++)
        {
            _coins += step;
            _chipsText.text = $"{_coins}";
            await Task.Delay(TimeSpan.FromMilliseconds(constants.collectStepDelayInMills));
        }

        // Sets the exact wallet value after the stepped float additions.
        _coins = ProfileData.MainWallet;
        _chipsText.text = $"₹{_coins}";
    }
}
