using UnityEngine;

namespace OBTATIA
{
    /// <summary>
    /// String preferences over PlayerPrefs that report whether a key was stored; a missing key reads
    /// as an empty string. PlayerPrefs.DeleteAll clears these keys too.
    /// </summary>
    public static class PlayerPrefsX
    {
        public static bool GetString(string key, out string value)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                value = "";
                return false;
            }

            value = PlayerPrefs.GetString(key);
            return true;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value ?? "");
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
