/*
 * Puts GameDefaults.WHATSUPNO into a legacy UI Text on start and on each later enable, but only
 * once ProfileData is initialized.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ContectUsNumberBinder : MonoBehaviour
{
    private Text _numberText;


    // Start is called before the first frame update
    void Start()
    {
        _numberText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        // OnEnable precedes Start on first activation, so the null check leaves that first write
        // to Start.
        if(_numberText != null)
            SetValue();
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            
            _numberText.text = GameDefaults.WHATSUPNO;
        }
    }
}
