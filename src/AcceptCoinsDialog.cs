/*
 * Shows a coin-collection popup when the network layer reports a "show_collect" object variable.
 * The coin count comes from that variable's "coins" int, and the open sound plays. The claim
 * handler only plays a coin-fly particle effect from the collect button to the dashboard's coins
 * target.
 */
using System;
using TMPro;
using UnityEngine;

public class AcceptCoinsDialog : MonoBehaviour, IAnySFSObjectVarListener
{
    public GameObject panel;
    public TextMeshProUGUI coinsText;
    public GameObject collectButton;
    void Start()
    {
        var networkEntity = Contexts.sharedInstance.network.CreateEntity();
        networkEntity.AddAnySFSObjectVarListener(this);
    }

    private void ShowDialog()
    {
        AudioService.Singleton.Play(SoundType.PopUpOpen);
        panel.SetActive(true);
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, Sfs2X.Entities.Data.ISFSObject value)
    {
        if (!key.Equals("show_collect"))
        {
            return;
        }

        var coins = value.GetInt("coins");
        coinsText.text = coins.ToString();
        ShowDialog();
    }

    public void OnClaimButtonClick()
    {
        ParticleManager.Instance.PlayCoinsMove(collectButton.transform.position, DashboardUI.Instance.coinsTarget.transform.position);
    }
}
