using UnityEngine;

namespace Common.Language
{
    /// <summary>
    /// Texts of the LanguageList asset (Resources/LanguageList) in the language chosen in the
    /// settings, which is kept in PlayerPrefs.
    /// </summary>
    public static class LanguageManager
    {
        private const string PrefLanguage = "pref::language";

        /// <summary>
        /// English until a language is chosen.
        /// </summary>
        public static Language GetLanguage()
        {
            return (Language)PlayerPrefs.GetInt(PrefLanguage, (int)Language.English);
        }

        public static void SetLanguage(Language language)
        {
            PlayerPrefs.SetInt(PrefLanguage, (int)language);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The text for key in the current language, else in English, else defaultValue.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            return Find(key) ?? defaultValue;
        }

        /// <summary>
        /// Translates a text that is itself a key, such as a server action name; unknown texts come
        /// back unchanged.
        /// </summary>
        public static string Convert(string text)
        {
            return Find(text) ?? text;
        }

        private static string Find(string key)
        {
            // Loaded on each lookup, so an asset supplied after the first lookup is still seen.
            var languageList = Resources.Load<LanguageList>("LanguageList");
            if (string.IsNullOrEmpty(key) || languageList == null || languageList.list == null)
            {
                return null;
            }

            var element = languageList.list.Find(x => x.key == key);
            if (element.values == null)
            {
                return null;
            }

            var language = GetLanguage();
            var value = element.values.Find(x => x.language == language).value;
            if (string.IsNullOrEmpty(value))
            {
                value = element.values.Find(x => x.language == Language.English).value;
            }

            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
