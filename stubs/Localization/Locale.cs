// Stand-in for Unity Localization (UnityEngine.Localization): a locale read from the game's localization data file.
namespace UnityEngine.Localization
{
    public class Locale
    {
        internal Locale(string localeName)
        {
            LocaleName = localeName;
        }

        public string LocaleName { get; }

        public string name
        {
            get { return LocaleName; }
        }

        public override string ToString()
        {
            return LocaleName;
        }
    }
}
