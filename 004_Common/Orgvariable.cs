/*
 * Holds eleven SRM database version names as string constants, each value equal to its name; all
 * of them differ, so any mix can serve as case labels in one switch.
 */
namespace AndroidSevice
{
    /// <summary>
    /// SRM 仓储版本名称常量, BillPosting 按 editionname 分支时使用。
    /// 原值未知: 每个常量的值即其名称。
    /// </summary>
    public static class Orgvariable
    {
        public const string MaticsoftSrmDatabase = "MaticsoftSrmDatabase";
        public const string PrivovelCarDatabase = "PrivovelCarDatabase";
        public const string ElvevoPrivovelDatabase = "ElvevoPrivovelDatabase";
        public const string HuizhouPrivovelDatabase = "HuizhouPrivovelDatabase";
        public const string SmallSrmDatabase = "SmallSrmDatabase";
        /// <summary>
        /// RenrobexSrmCarDatabase and RenrobexSrmAndroidCarDatabase differ only by Android, and
        /// matching is exact, so neither one matches the other.
        /// </summary>
        public const string RenrobexSrmCarDatabase = "RenrobexSrmCarDatabase";
        public const string SytalinSrmDatabase = "SytalinSrmDatabase";
        public const string QuateVikSrmDatabase = "QuateVikSrmDatabase";
        public const string ElroDorSrmDatabase = "ElroDorSrmDatabase";
        public const string AldatixVideoSrmDatabase = "AldatixVideoSrmDatabase";
        public const string RenrobexSrmAndroidCarDatabase = "RenrobexSrmAndroidCarDatabase";
    }
}
