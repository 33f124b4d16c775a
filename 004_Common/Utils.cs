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

        /// <summary>
        /// 以逗号分隔的编号列表,逐项按整数解析后重新拼接(如 "3, 4" 得 "3,4");非整数项抛出 FormatException。
        /// </summary>
        public static string NumberList(string list)
        {
            string[] nums = (list ?? "").Split(',');
            for (int i = 0; i < nums.Length; i++)
                nums[i] = int.Parse(nums[i].Trim()).ToString();
            return string.Join(",", nums);
        }
    }
}
