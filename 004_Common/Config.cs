/*
 * Holds twenty edition names as string constants in the nested class version, each value equal to
 * its name, so all are distinct case labels. Unlike the neighbouring constant classes it sits in
 * the AndroidSevice.DBUtility namespace, which callers need in order to reach it.
 */
namespace AndroidSevice.DBUtility
{
    /// <summary>
    /// 配置常量
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 版本名称常量, GetATypeTotalReport 与中文版本名同组分支时使用。
        /// 原值未知: 每个常量的值即其名称(与中文名不同, 标签不重复)。
        /// </summary>
        public static class version
        {
            /// <summary>
            /// Retail, Supermarket, Clothing, Stock, Accounting and Cartel each have a Pro, an
            /// Entry and an Upgrade member.
            /// </summary>
            public const string Retail_Pro = "Retail_Pro";
            public const string Retail_Entry = "Retail_Entry";
            public const string Retail_Upgrade = "Retail_Upgrade";
            public const string Supermarket_Pro = "Supermarket_Pro";
            public const string Supermarket_Entry = "Supermarket_Entry";
            public const string Supermarket_Upgrade = "Supermarket_Upgrade";
            public const string Clothing_Pro = "Clothing_Pro";
            public const string Clothing_Entry = "Clothing_Entry";
            public const string Clothing_Upgrade = "Clothing_Upgrade";
            /// <summary>
            /// Clothing alone adds a trial member, and Acco_Entry stands alone, with no Pro or
            /// Upgrade member.
            /// </summary>
            public const string Clothing_trial = "Clothing_trial";
            public const string Acco_Entry = "Acco_Entry";
            public const string Stock_Pro = "Stock_Pro";
            public const string Stock_Entry = "Stock_Entry";
            public const string Stock_Upgrade = "Stock_Upgrade";
            public const string Accounting_Pro = "Accounting_Pro";
            public const string Accounting_Entry = "Accounting_Entry";
            public const string Accounting_Upgrade = "Accounting_Upgrade";
            public const string Cartel_Pro = "Cartel_Pro";
            public const string Cartel_Entry = "Cartel_Entry";
            public const string Cartel_Upgrade = "Cartel_Upgrade";
        }
    }
}
