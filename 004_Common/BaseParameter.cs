namespace AndroidSevice.Common
{
    /// <summary>
    /// 基础参数
    /// </summary>
    public static class BaseParameter
    {
        /// <summary>
        /// HH2008V60 基础数据下载的 SQLite 目标表名, 与各次填充的源表同名。
        /// 下标 1、2、7、12、13 无调用方使用, 为空。
        /// </summary>
        public static readonly string[,] CS02 = new string[1, 15]
        {
            {
                "PriceType", "", "", "Store", "Store_Ex", "StoreType", "StoreTypeRule", "",
                "BusinessPartner", "Trader", "Commodity", "CommodityTrader", "", "", "CommodityBrand"
            }
        };
    }
}
