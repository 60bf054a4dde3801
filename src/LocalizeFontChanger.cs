/*
 * Keeps the font of a legacy Text or a TextMeshProUGUI on the same object matched to the selected
 * locale. While enabled it listens for locale changes and also applies the font at once, leaving
 * the font choice to LocalizeFontManager.Instance.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;


    public class LocalizeFontChanger : MonoBehaviour
    {
        private TextMeshProUGUI _textMeshPro;
        private Text _txt;

        private void OnEnable()
        {
            if (GetComponent<TextMeshProUGUI>() != null)
            {
                _textMeshPro = GetComponent<TextMeshProUGUI>();
            }

            if (GetComponent<Text>() != null)
            {
                _txt = GetComponent<Text>();
            }

            LocalizationSettings.SelectedLocaleChanged += onLanguageChange;
            // Applies the font immediately on enable instead of waiting for a locale change; the
            // locale argument is ignored.
            onLanguageChange(null);
        }

        private void OnDisable()
        {
            LocalizationSettings.SelectedLocaleChanged -= onLanguageChange;
        }

        public void onLanguageChange(UnityEngine.Localization.Locale locale)
        {
            updateFont();
        }

        void updateFont()
        {
            // If the manager does not exist yet, the font stays as it is until the next locale
            // change or re-enable.
            if (LocalizeFontManager.Instance == null) return;
            // When both components exist, only the legacy Text is changed.
            if (_txt != null)
            {
                LocalizeFontManager.Instance.TxtFontChange(_txt);
            }
            else
            {
                if (_textMeshPro != null)
                {
                    LocalizeFontManager.Instance.FontChange(_textMeshPro);
                }
            }
        }
    }
