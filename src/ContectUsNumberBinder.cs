using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ContectUsNumberBinder : MonoBehaviour
{
    private Text _emailText;


    // Start is called before the first frame update
    void Start()
    {
        _emailText = GetComponent<Text>();
        SetValue();
    }

    private void OnEnable()
    {
        if(_emailText != null)
            SetValue();
    }

    void SetValue()
    {
        if (ProfileData.Initialized)
        {
            
            _emailText.text = GameDefaults.WHATSUPNO;
        }
    }
}
