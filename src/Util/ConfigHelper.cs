using System.Configuration;

namespace DataCapture_MA.Util
{
    public class ConfigHelper
    {
        /// <summary>
        /// The appSettings value of App.config, or null when the key is missing.
        /// </summary>
        public static string GetConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
