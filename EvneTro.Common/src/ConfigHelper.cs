using System.Configuration;

namespace EvneTro.Common
{
    /// <summary>
    /// web.config 读取
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// appSettings 的值，不存在时返回 ""
        /// </summary>
        public static string GetConfigString(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
    }
}
