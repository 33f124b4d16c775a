/*
 * Holds the edition names as string constants, plus two read-only strings, for other classes to
 * compare with; nothing here changes at run time. The const members are compiled into every
 * caller, so a changed value only takes effect once those callers are rebuilt. superMgr and join
 * below are static readonly instead, so they are read at run time and cannot serve as case labels.
 */
namespace AndroidSevice
{
    /// <summary>
    /// 版本(客户)名称常量, Belrator_Powers 按 EditionName 分支时使用。
    /// 原值未知: 每个常量的值即其名称, 保证 case 标签互不相同。
    /// </summary>
    public static class filterconvert
    {
        /// <summary>
        /// A switch on these compares the whole string ordinally and case-sensitively, so galsario
        /// matches this label but Galsario, or galsario with a trailing space, falls to the default
        /// branch.
        /// </summary>
        public const string galsario = "galsario";
        public const string syratro = "syratro";
        public const string qywtest = "qywtest";
        public const string ZalmeRen = "ZalmeRen";
        public const string Briratra = "Briratra";
        public const string AndrIOSKaPian = "AndrIOSKaPian";
        public const string KapianER = "KapianER";
        public const string DorlaLioOnLineTest = "DorlaLioOnLineTest";
        public const string aixiaerweima = "aixiaerweima";
        public const string garreto = "garreto";
        public const string garretoERweima = "garretoERweima";
        public const string TALROVEX = "TALROVEX";
        public const string PELVONIA = "PELVONIA";
        public const string brarenix = "brarenix";
        public const string brarenixEM30 = "brarenixEM30";
        public const string peltevik = "peltevik";
        public const string DorbeBex = "DorbeBex";
        public const string elroviotest = "elroviotest";
        public const string torriren = "torriren";
        public const string dorlario = "dorlario";
        public const string hianaip = "hianaip";
        public const string talrira = "talrira";
        public const string ixneza = "ixneza";
        public const string Rendarel = "Rendarel";
        public const string galriMexTest = "galriMexTest";
        public const string velvotor = "velvotor";
        public const string zenvelix = "zenvelix";
        public const string veldaFen = "veldaFen";
        public const string fendedex = "fendedex";
        public const string belverix = "belverix";
        public const string taiWanadvantech = "taiWanadvantech";
        public const string seldevan = "seldevan";
        public const string privivan = "privivan";
        public const string CaltaTix = "CaltaTix";
        public const string dornetra = "dornetra";
        public const string torrario = "torrario";
        public const string renterio = "renterio";
        public const string DrataBex = "DrataBex";
        /// <summary>
        /// Names that share a stem are separate labels: DrataBexEM30 never falls into the DrataBex
        /// case, and DratabexS17 differs from DrataBex in the case of one letter as well as in its
        /// suffix.
        /// </summary>
        public const string DrataBexEM30 = "DrataBexEM30";
        public const string DratabexS17 = "DratabexS17";
        public const string obteMexInvestment = "obteMexInvestment";
        public const string calreDor = "calreDor";
        public const string syrivikBlood = "syrivikBlood";
        public const string evnerix = "evnerix";
        public const string cyanogen = "cyanogen";
        public const string NorveVex = "NorveVex";
        public const string LANNONOR = "LANNONOR";

        /// <summary>超级管理员的 UserId (原值未知, 取其名称)</summary>
        public static readonly string superMgr = "superMgr";
        /// <summary>与 Wool_Powers.execType 比较的取值 (原值未知, 取其名称)</summary>
        public static readonly string join = "join";
    }
}
