/*
 * Holds edition type names nested by group, each a string constant of the form "Group.Member".
 * Numbering runs from 1 to 52 across the groups, with OtherEdition reusing 8 to 11. Both Edition8
 * constants can exist because each lives in its own nested class, and callers must qualify them,
 * as in OtherEdition.Edition8. Being const, the values are compiled into callers, which must be
 * rebuilt after any change.
 */
namespace AndroidSevice.Common
{
    /// <summary>
    /// 版本类型常量(按版本组嵌套), Belrator_btypelode 按 EditionType 分支时使用; StockCreate 见下。
    /// 原值未知: 每个常量的值为"组名.成员名", 各组同名成员(Edition8 到 Edition11)也互不相同。
    /// </summary>
    public static class TableNameDefine
    {
        /// <summary>其他版本</summary>
        public static class OtherEdition
        {
            /// <summary>
            /// Its value is "OtherEdition.Edition8". Dropping the group prefix from the values
            /// would make it equal BusinessExpertEdition.Edition8, and a switch listing both would
            /// then fail to compile with duplicate case labels.
            /// </summary>
            public const string Edition8 = "OtherEdition.Edition8";
            public const string Edition9 = "OtherEdition.Edition9";
            public const string Edition10 = "OtherEdition.Edition10";
            /// <summary>
            /// OtherEdition holds only these four members; there is no OtherEdition.Edition1.
            /// </summary>
            public const string Edition11 = "OtherEdition.Edition11";
        }

        /// <summary>商务专家版</summary>
        public static class BusinessExpertEdition
        {
            /// <summary>
            /// BusinessExpertEdition numbers its members from 1 to 19 and is the only group that
            /// starts at 1.
            /// </summary>
            public const string Edition1 = "BusinessExpertEdition.Edition1";
            public const string Edition2 = "BusinessExpertEdition.Edition2";
            public const string Edition3 = "BusinessExpertEdition.Edition3";
            public const string Edition4 = "BusinessExpertEdition.Edition4";
            public const string Edition5 = "BusinessExpertEdition.Edition5";
            public const string Edition6 = "BusinessExpertEdition.Edition6";
            public const string Edition7 = "BusinessExpertEdition.Edition7";
            /// <summary>
            /// Edition8 to Edition11 here share member names with OtherEdition, so outside both
            /// classes an unqualified Edition8 does not resolve.
            /// </summary>
            public const string Edition8 = "BusinessExpertEdition.Edition8";
            public const string Edition9 = "BusinessExpertEdition.Edition9";
            public const string Edition10 = "BusinessExpertEdition.Edition10";
            public const string Edition11 = "BusinessExpertEdition.Edition11";
            public const string Edition12 = "BusinessExpertEdition.Edition12";
            public const string Edition13 = "BusinessExpertEdition.Edition13";
            public const string Edition14 = "BusinessExpertEdition.Edition14";
            public const string Edition15 = "BusinessExpertEdition.Edition15";
            public const string Edition16 = "BusinessExpertEdition.Edition16";
            public const string Edition17 = "BusinessExpertEdition.Edition17";
            public const string Edition18 = "BusinessExpertEdition.Edition18";
            /// <summary>
            /// Edition19 ends this group, and numbering resumes at 20 in StandardEdition.
            /// </summary>
            public const string Edition19 = "BusinessExpertEdition.Edition19";
        }

        /// <summary>标准版</summary>
        public static class StandardEdition
        {
            /// <summary>
            /// StandardEdition holds the eight numbers 20 to 27; its values carry the
            /// "StandardEdition." prefix, so a caller comparing against "Edition20" alone matches
            /// nothing.
            /// </summary>
            public const string Edition20 = "StandardEdition.Edition20";
            public const string Edition21 = "StandardEdition.Edition21";
            public const string Edition22 = "StandardEdition.Edition22";
            public const string Edition23 = "StandardEdition.Edition23";
            public const string Edition24 = "StandardEdition.Edition24";
            public const string Edition25 = "StandardEdition.Edition25";
            public const string Edition26 = "StandardEdition.Edition26";
            public const string Edition27 = "StandardEdition.Edition27";
        }

        /// <summary>专业版</summary>
        public static class ProessionalEdition
        {
            /// <summary>
            /// ProessionalEdition, spelled as it is here, holds the twenty-five numbers 28 to 52,
            /// making it the largest group.
            /// </summary>
            public const string Edition28 = "ProessionalEdition.Edition28";
            public const string Edition29 = "ProessionalEdition.Edition29";
            public const string Edition30 = "ProessionalEdition.Edition30";
            public const string Edition31 = "ProessionalEdition.Edition31";
            public const string Edition32 = "ProessionalEdition.Edition32";
            public const string Edition33 = "ProessionalEdition.Edition33";
            public const string Edition34 = "ProessionalEdition.Edition34";
            public const string Edition35 = "ProessionalEdition.Edition35";
            public const string Edition36 = "ProessionalEdition.Edition36";
            public const string Edition37 = "ProessionalEdition.Edition37";
            public const string Edition38 = "ProessionalEdition.Edition38";
            public const string Edition39 = "ProessionalEdition.Edition39";
            /// <summary>
            /// Values follow "ProessionalEdition.EditionN" exactly, with no padding: the value of
            /// Edition35 is "ProessionalEdition.Edition35".
            /// </summary>
            public const string Edition40 = "ProessionalEdition.Edition40";
            public const string Edition41 = "ProessionalEdition.Edition41";
            public const string Edition42 = "ProessionalEdition.Edition42";
            public const string Edition43 = "ProessionalEdition.Edition43";
            public const string Edition44 = "ProessionalEdition.Edition44";
            public const string Edition45 = "ProessionalEdition.Edition45";
            public const string Edition46 = "ProessionalEdition.Edition46";
            public const string Edition47 = "ProessionalEdition.Edition47";
            public const string Edition48 = "ProessionalEdition.Edition48";
            public const string Edition49 = "ProessionalEdition.Edition49";
            public const string Edition50 = "ProessionalEdition.Edition50";
            public const string Edition51 = "ProessionalEdition.Edition51";
            /// <summary>
            /// Edition52 is the highest number across all the groups.
            /// </summary>
            public const string Edition52 = "ProessionalEdition.Edition52";
        }

        /// <summary>建表相关名称: sqlmenber 与 ncversion.Name 比较 (原值未知, 值为"组名.成员名")</summary>
        public static class StockCreate
        {
            /// <summary>
            /// The value is "StockCreate.sqlmenber", so ncversion.Name must hold that full string,
            /// prefix included, for the comparison to succeed.
            /// </summary>
            public const string sqlmenber = "StockCreate.sqlmenber";
        }
    }
}
