/*
 * Exposes three connection strings from appSettings and a fixed set of table names for the SQLite
 * export. Each property reads AppSettings on every access and yields null for a missing key rather
 * than throwing.
 */
using System.Configuration;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// 数据库连接字符串与常量
    /// </summary>
    public class PubConstant
    {
        /// <summary>
        /// 业务数据库(ERP)连接字符串: appSettings "ConnectionString"
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>
        /// 注册数据库连接字符串: appSettings "ConnectionStringTest" (Querytest / ExecuteSqltest)
        /// </summary>
        public static string ConnectionStringTest
        {
            get { return ConfigurationManager.AppSettings["ConnectionStringTest"]; }
        }

        /// <summary>
        /// 本地SQLite文件连接字符串: appSettings "SQLiteConnectionString"
        /// </summary>
        public static string SQLiteConnectionString
        {
            // DbHelperSQLite copies this value once into its connectionString field, so later
            // reads here don't change that field.
            get { return ConfigurationManager.AppSettings["SQLiteConnectionString"]; }
        }

        /// <summary>
        /// SQLite导出使用的表名
        /// </summary>
        public static class TableName
        {
            /// <summary>
            /// These are static fields, not constants, so they are writable at run time and can't
            /// serve as switch case labels; each value equals its member name.
            /// </summary>
            public static string SMHH366婚庆系列81 = "SMHH366婚庆系列81";
            public static string BasicRoute = "BasicRoute";
            public static string SMMyTradeMP = "SMMyTradeMP";
            public static string SMBillSetupDetail = "SMBillSetupDetail";
            public static string LSIndexSetup = "LSIndexSetup";
            public static string Sys_Software = "Sys_Software";
            public static string BillSetup = "BillSetup";
            public static string BasicBusinessType = "BasicBusinessType";
            public static string BasicEmployee = "BasicEmployee";
            public static string BasicGoods = "BasicGoods";
        }
    }
}
