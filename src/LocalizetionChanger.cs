/*
 * Fills a legacy Dropdown with the available locales once localization has initialized and
 * preselects the current one. Picking an option switches locale and saves its index under the
 * LocalizeIndex key that LocalizeFontManager reads at start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;
using System.Collections.Generic;


    public class LocalizetionChanger : MonoBehaviour
    {
        public Dropdown dropdown;
        IEnumerator Start()
        {
            // AvailableLocales and SelectedLocale are only reliable after initialization
            // completes.
            yield return LocalizationSettings.InitializationOperation;

            var optionDataList = new List<Dropdown.OptionData>();
            int selectedIndex = 0;

            // Generate list of available Locales
            for (int i = 0; i < LocalizationSettings.AvailableLocales.Locales.Count; ++i)
            {
                var locale = LocalizationSettings.AvailableLocales.Locales[i];
                if (LocalizationSettings.SelectedLocale == locale)
                    selectedIndex = i;
                optionDataList.Add(new Dropdown.OptionData(locale.name));
            }

            dropdown.options = optionDataList;
            // The listener is added after setting the value, so this preselection does not trigger
            // LocaleSelected.
            dropdown.value = selectedIndex;
            dropdown.onValueChanged.AddListener(LocaleSelected);
        }

        static void LocaleSelected(int index)
        {
            LocalizationSettings.SelectedLocale = LocalizationSettings.AvailableLocales.Locales[index];
            PlayerPrefs.SetInt("LocalizeIndex",index);
        }

        public void onSubmit()
        {
            PlayerPrefs.SetInt("LocalizeIndex",dropdown.value);
        }
    }
