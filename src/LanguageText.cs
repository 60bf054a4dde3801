/*
 * Sets its TextMeshProUGUI text once in Start to LanguageManager's string for key, passing
 * defaultValue along. Later language changes do not update it.
 */
using Common.Language;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

    public class LanguageText : MonoBehaviour
    {
        private TextMeshProUGUI _text;
        public string key;
        public string defaultValue;

        void Start()
        {
            _text = GetComponent<TextMeshProUGUI>();
            _text.SetText(LanguageManager.GetString(key, defaultValue));
        } 
    }
