// Stand-in for Unity Localization (UnityEngine.Localization.Settings): locales, the selected locale and string tables, loaded from a JSON data file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.Localization.Settings
{
    public class LocalizationSettings
    {
        private static readonly LocalizationSettings instance = new LocalizationSettings();
        private static string dataPath;
        private static LocalesProvider locales;
        private static LocalizedStringDatabase stringDatabase;
        private static Locale selectedLocale;

        private LocalizationSettings()
        {
        }

        /// <summary>
        /// The localization data file. Defaults to the file named by the environment variable
        /// GAME_LOCALIZATION_FILE, else Resources/Localization.json beside the program. Setting it
        /// drops the data loaded so far.
        /// </summary>
        public static string DataPath
        {
            get
            {
                if (!string.IsNullOrEmpty(dataPath)) return dataPath;
                var fromEnvironment = Environment.GetEnvironmentVariable("GAME_LOCALIZATION_FILE");
                if (!string.IsNullOrEmpty(fromEnvironment)) return fromEnvironment;
                return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.json");
            }
            set
            {
                dataPath = value;
                locales = null;
                stringDatabase = null;
                selectedLocale = null;
            }
        }

        public static LocalizationSettings Instance
        {
            get { return instance; }
        }

        public static ILocalesProvider AvailableLocales
        {
            get
            {
                Load();
                return locales;
            }
        }

        public static LocalizedStringDatabase StringDatabase
        {
            get
            {
                Load();
                return stringDatabase;
            }
        }

        public static AsyncOperationHandle<LocalizationSettings> InitializationOperation
        {
            get
            {
                Load();
                // Load runs synchronously before the handle is made, so a missing or malformed
                // data file throws here instead of failing an asynchronous operation as in Unity.
                return new AsyncOperationHandle<LocalizationSettings>(instance);
            }
        }

        public static event Action<Locale> SelectedLocaleChanged;

        /// <summary>
        /// Until something selects a locale, the first locale in the data file is selected.
        /// </summary>
        public static Locale SelectedLocale
        {
            get
            {
                Load();
                return selectedLocale;
            }
            set
            {
                Load();
                if (ReferenceEquals(selectedLocale, value)) return;
                selectedLocale = value;
                SelectedLocaleChanged?.Invoke(value);
            }
        }

        public Locale GetSelectedLocale()
        {
            return SelectedLocale;
        }

        private static void Load()
        {
            if (locales != null) return;
            var path = DataPath;
            if (!File.Exists(path))
            {
                // Unity Localization loads locales and tables from its own assets; this stub reads
                // one JSON file and throws when that file is absent.
                throw new FileNotFoundException("Localization data file not found (set LocalizationSettings.DataPath or GAME_LOCALIZATION_FILE)", path);
            }

            var data = JsonConvert.DeserializeObject<LocalizationData>(File.ReadAllText(path));
            var list = new List<Locale>();
            foreach (var localeName in data?.locales ?? new List<string>())
            {
                list.Add(new Locale(localeName));
            }

            var tables = new Dictionary<string, StringTable>();
            if (data?.tables != null)
            {
                foreach (var table in data.tables)
                {
                    tables[table.Key] = new StringTable(table.Value ?? new Dictionary<string, string>());
                }
            }

            locales = new LocalesProvider(list);
            stringDatabase = new LocalizedStringDatabase(tables);
            selectedLocale = list.Count > 0 ? list[0] : null;
        }

        private sealed class LocalizationData
        {
            public List<string> locales;
            public Dictionary<string, Dictionary<string, string>> tables;
        }
    }

    public interface ILocalesProvider
    {
        List<Locale> Locales { get; }
    }

    internal sealed class LocalesProvider : ILocalesProvider
    {
        internal LocalesProvider(List<Locale> locales)
        {
            Locales = locales;
        }

        public List<Locale> Locales { get; }
    }

    public class LocalizedStringDatabase
    {
        private readonly Dictionary<string, StringTable> tables;

        internal LocalizedStringDatabase(Dictionary<string, StringTable> tables)
        {
            this.tables = tables;
        }

        // A table name the data file does not hold gives null.
        public StringTable GetTable(string tableName)
        {
            if (tableName == null) return null;
            return tables.TryGetValue(tableName, out var table) ? table : null;
        }
    }
}
