/*
 * Holds seven database version names as string constants, each value equal to its name, so each is
 * a distinct case label that is matched exactly and case-sensitively.
 */
namespace AndroidSevice
{
    /// <summary>
    /// 数据库版本名称常量, GetStockMXReport 按 editionname 分支时使用。
    /// 原值未知: 每个常量的值即其名称。
    /// </summary>
    public static class DbVersion
    {
        public const string Base = "Base";
        public const string Multitenant = "Multitenant";
        public const string Pre_Sales = "Pre_Sales";
        public const string Polyester_Policies = "Polyester_Policies";
        public const string Code = "Code";
        public const string MyCompere = "MyCompere";
        public const string Chain_Out = "Chain_Out";
    }
}
