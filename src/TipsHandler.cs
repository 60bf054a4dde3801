/*
 * At Start, clears the container and builds one tip chip per amount in the tips list. Each chip is
 * labelled with sprite 0 and its amount, and a click sends that amount to the poker InputManager.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TipsHandler : MonoBehaviour
{
    public TextSetter TipChipsPrefab;
    public Transform Container;
    public List<int> tips;

    public void Start()
    {
        FillTips();
    }

    private void FillTips()
    {
        Container.Clear();
        tips.ForEach(tipAmount =>
        {
            var tipInstantiatedPrefab = Instantiate(TipChipsPrefab);
            tipInstantiatedPrefab.transform.SetParent(Container, false);
            
            tipInstantiatedPrefab.SetText(string.Format("<sprite=0> {0}",tipAmount));
            tipInstantiatedPrefab.GetComponent<Button>().onClick.RemoveAllListeners();
            tipInstantiatedPrefab.GetComponent<Button>().onClick.AddListener(() =>
            {
                // Each lambda captures its own tipAmount, because ForEach passes a fresh parameter
                // for every item.
                Poker.InputManager.Instance.OnSendTipsClick(tipAmount);
            });
        });
    }
}
