// Replacement for the SmartFox client API (Sfs2X.Util): ConfigData connection settings.
namespace Sfs2X.Util
{
    public class ConfigData
    {
        public string Host { get; set; } = "localhost";
        public int Port { get; set; } = 9933;
        public string Zone { get; set; }
        public bool Debug { get; set; }

        public ConfigData Copy()
        {
            return (ConfigData)MemberwiseClone();
        }
    }
}
