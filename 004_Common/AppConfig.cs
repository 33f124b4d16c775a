using System.Configuration;

namespace AndroidSevice.Common
{
    /// <summary>
    /// 配置项(appSettings)
    /// </summary>
    public static class AppConfig
    {
        /// <summary>ERP 数据库名 (appSettings "ERPDB")</summary>
        public static string ERPDB
        {
            get { return ConfigurationManager.AppSettings["ERPDB"]; }
        }

        /// <summary>ERP 云产品库数据库名 (appSettings "ERPCloudDB")</summary>
        public static string ERPCloudDB
        {
            get { return ConfigurationManager.AppSettings["ERPCloudDB"]; }
        }
    }
}
