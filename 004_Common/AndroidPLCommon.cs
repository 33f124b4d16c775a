/*
 * Holds thirty brand names as string constants whose values equal their names, so all are distinct
 * and can share one switch without duplicate case labels. Being const, the values are compiled
 * into the code that uses them, so a change takes effect only once those callers are rebuilt.
 */
namespace AndroidSevice.Common
{
    /// <summary>
    /// 品牌(版本)名称常量, Belrator_User.PLTJData 按 editionname 分支时使用。
    /// 原值未知: 每个常量的值即其名称。
    /// </summary>
    public static class AndroidPLCommon
    {
        public const string Cyvilor = "Cyvilor";
        /// <summary>
        /// Switch matching is exact and case-sensitive: "kappa" would not match this constant's
        /// value "Kappa".
        /// </summary>
        public const string Kappa = "Kappa";
        public const string Privavio = "Privavio";
        public const string Anta = "Anta";
        public const string Syrevia = "Syrevia";
        public const string Gardero = "Gardero";
        public const string Talmefen = "Talmefen";
        public const string Syvorix = "Syvorix";
        public const string Lotto = "Lotto";
        public const string Pegasus = "Pegasus";
        public const string Pritero = "Pritero";
        public const string Leke = "Leke";
        public const string DT = "DT";
        public const string Sports = "Sports";
        public const string Alvibex = "Alvibex";
        public const string Belle = "Belle";
        public const string Q9 = "Q9";
        public const string IDE = "IDE";
        public const string Garvato = "Garvato";
        public const string Gs = "Gs";
        public const string Hw = "Hw";
        public const string Torvatix = "Torvatix";
        public const string Gap = "Gap";
        public const string Tre = "Tre";
        public const string Regal = "Regal";
        public const string Evdarel = "Evdarel";
        public const string Welsator = "Welsator";
        /// <summary>
        /// Renaming a constant leaves its value as it was unless both are edited, so the name and
        /// the value must be kept in step.
        /// </summary>
        public const string Lining = "Lining";
        public const string Evberex = "Evberex";
        public const string Alvilio = "Alvilio";
    }
}
