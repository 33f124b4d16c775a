using Maticsoft.DBUtility;

namespace AndroidSevice
{
    /// <summary>
    /// 工具类
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 数据包(SQLite)后处理
        /// </summary>
        public static class Offer
        {
            /// <summary>
            /// 在已填充的数据包 connectstr 上执行 sql 中的 UPDATE 语句(如按 TZ_Freight_Base 修正 TZ_ClientUnit),
            /// 成功时为 true。stock、viewName、EditionName 不参与执行。
            /// </summary>
            public static bool Ag_VW_TZ_ClientUnit_Modify(DbHelperSQL stock, string sql, string viewName, string connectstr, string EditionName)
            {
                if (string.IsNullOrEmpty(sql) || string.IsNullOrEmpty(connectstr))
                    return false;
                return DbHelperSQLite.ExecuteLSql(sql, connectstr) >= 0;
            }
        }
    }
}
