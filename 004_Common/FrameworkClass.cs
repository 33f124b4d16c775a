namespace AndroidSevice
{
    /// <summary>
    /// 单据类别列表, GetCostReport 去掉末尾逗号后放入 IN (...)。
    /// 原值未知: 值为各自名称加逗号。
    /// </summary>
    public static class FrameworkClass
    {
        /// <summary>销售出库类别 (classid) 列表, 以逗号结尾</summary>
        public static readonly string SaleOut = "SaleOut,";

        /// <summary>销售发票类型 (buytype) 列表, 以逗号结尾</summary>
        public static readonly string SaleInvo = "SaleInvo,";
    }
}
