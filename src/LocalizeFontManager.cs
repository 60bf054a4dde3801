/*
 * Tracks the selected locale and supplies fonts and translated strings that match it. The first
 * instance becomes the static Instance and survives scene loads. Start restores the locale index
 * saved in PlayerPrefs, falling back to the first locale, then loads one fixed string table.
 * GetStringFor looks keys up in that table unless the locale is English. FontChange and
 * TxtFontChange pick a font by locale name.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using UnityEngine.UI;

    public class LocalizeFontManager : MonoBehaviour
    {
        public static LocalizeFontManager Instance;
        [SerializeField] private TMP_FontAsset default_TMP_Font;
        [SerializeField] private TMP_FontAsset hindi_TMP_Font;
        [SerializeField] private Font defaultFont;
        [SerializeField] private Font hindiFont; 
        public Locale currentLocal;
        private List<KeyValuePair<long, StringTableEntry>> stringEntryList;
        public StringTable stringTable;

        protected void Awake()
        {
            if (Instance != null) return;
            Instance = this;
            DontDestroyOnLoad(this);
        }

        IEnumerator Start()
        {
            var index = PlayerPrefs.GetInt("LocalizeIndex", -1);
            // -1 means nothing was saved, so the first available locale is used. A saved index
            // beyond the locale list throws.
            index = (index == -1 ? 0 : index);
            LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[index];
            currentLocal = LocalizationSettings.SelectedLocale;
            // The table name is fixed, so GetStringFor reads this table whatever locale is
            // selected.
            var LoadingOperation = LocalizationSettings.StringDatabase.GetTable("LocalizeTable_hi-IN");

            yield return LoadingOperation;
            if (LoadingOperation !=null)
            {
                stringTable = LoadingOperation;
            }
        }
        

        public string GetStringFor(string key)
        {
            // English locales return the key itself, so keys double as English text. For other
            // locales, a key missing from the table also returns the key. stringTable is only set
            // once Start's load has finished.
            if (currentLocal.LocaleName.ToLower().Contains("english")) return key;
            string value = key;

            if(stringTable.GetEntry(key) != null)
            {
                value = stringTable.GetEntry(key).Value;
            }

            return value;
        }

        private void OnEnable()
        {
            currentLocal = LocalizationSettings.Instance.GetSelectedLocale(); //Get the current Locale from our Unity "Localization Setting"
            LocalizationSettings.SelectedLocaleChanged += onLanguageChange; //Add onLanguageChange function to the SelectedLocaleChange event
        }

        private void OnDisable()
        {
            LocalizationSettings.SelectedLocaleChanged -= onLanguageChange; //Remove onLanguageChange function from the SelectedLocaleChange event
        }

        public void onLanguageChange(Locale locale)
        {
            currentLocal = locale; // when language is changed then set the new locale
        }
        

        public void FontChange(TextMeshProUGUI textPro)
        {
            if (textPro != null && currentLocal != null)
            {
                // A locale whose name contains neither "hindi" nor "english" leaves the font
                // unchanged.
                if (currentLocal.LocaleName.ToLower().Contains("hindi"))
                    textPro.font = hindi_TMP_Font;
                else if (currentLocal.LocaleName.ToLower().Contains("english"))
                    textPro.font = default_TMP_Font;
            }
        }

        public void TxtFontChange(Text text)
        {
            if (text != null && currentLocal != null)
            {
                if (currentLocal.LocaleName.ToLower().Contains("hindi"))
                    text.font = hindiFont;
                else if (currentLocal.LocaleName.ToLower().Contains("english"))
                    text.font = defaultFont;
            }
        }
    }
