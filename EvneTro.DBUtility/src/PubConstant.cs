using System.Configuration;

namespace EvneTro.DBUtility
{
    /// <summary>
    /// 数据库连接字符串：取 Web.config appSettings 的 ConnectionString（安装向导写入）
    /// </summary>
    public class PubConstant
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }
    }
}
