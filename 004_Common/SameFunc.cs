using System;

namespace AndroidSevice
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class SameFunc
    {
        /// <summary>
        /// 整理角色权限条件 " AND (AutoID IN (...))", 以便接在 v_TradeWater a 的 WHERE 之后:
        /// 开头未限定的 AutoID 在该查询中有歧义, 改为按类别 a.classid 过滤(权限表 Proid 即
        /// Sys_ModelProList 的类别号, GetCostReport 以其 ProID 与 classid 比较); 空条件返回 ""。
        /// </summary>
        public static string FomatSearch(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return "";
            string condition = filter.Trim();
            const string head = "AND (";
            if (!condition.StartsWith(head, StringComparison.OrdinalIgnoreCase))
                return " " + condition;
            string rest = condition.Substring(head.Length).TrimStart();
            const string column = "AutoID";
            if (rest.StartsWith(column, StringComparison.OrdinalIgnoreCase)
                && (rest.Length == column.Length || !(char.IsLetterOrDigit(rest[column.Length]) || rest[column.Length] == '_')))
            {
                rest = "a.classid" + rest.Substring(column.Length);
            }
            return " AND (" + rest;
        }
    }
}
