namespace AndroidSevice
{
    /// <summary>
    /// 表名定义
    /// </summary>
    public static class DatabaseTableDefine
    {
        /// <summary>各级价格表名前缀, 后接级别 1 到 3 (字段见 PublicFieldIndex.AndroidDat_InvPriceField)</summary>
        public static readonly string AndroidDat_InvPriceStr = "AndroidDat_InvPrice";
    }
}
