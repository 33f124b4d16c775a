namespace AndroidSevice
{
    /// <summary>
    /// ERPV3II82 中间表的字段片段, 由 ERPV3II82 拼进 INSERT 语句。
    /// 取值按 ERPV3II82 拼接处前后文推得(列名取自同文件读取的列与别名)。
    /// </summary>
    public static class PublicFieldIndex
    {
        /// <summary>BelraTorAndroidDat_InvPrice 的插入列(与 InvID、BelraTorAndroidDat_InvPriceFieldValue、PriceOutTaxPriceLevel1 三个选择项对应)</summary>
        public static readonly string BelraTorAndroidDat_InvPriceField = "InvID,InvNo,PriceOutTaxPriceLevel1";

        /// <summary>BelraTorAndroidDat_InvPrice 插入时 InvID 与价格之间的选择项, 以逗号结尾</summary>
        public static readonly string BelraTorAndroidDat_InvPriceFieldValue = "InvID AS InvNo,";

        /// <summary>各级价格表(AndroidDat_InvPrice1 到 3)的插入列: 存货、价格、级别</summary>
        public static readonly string AndroidDat_InvPriceField = "InvID,Price,PriceLevel";

        /// <summary>BelraTorAndroidDat_Voucher 的列定义, 以逗号结尾(列取自 Voucher 导出的列)</summary>
        public static readonly string BelraTorAndroidDat_VoucherSQLField = "VchCode INTEGER NULL,VchCodeDesc TEXT NULL,SrialLength INTEGER NULL,scType INTEGER NULL,";

        /// <summary>BelraTorAndroidDat_VoucherEntry 的列定义, 以逗号结尾(列取自 Voucher_Code 导出的列)</summary>
        public static readonly string BelraTorAndroidDat_VoucherEntrSQLeField = "VchCode INTEGER NULL,VchFaceCode TEXT NULL,ChildOrder INTEGER NULL,VchCodeDesc TEXT NULL,";

        /// <summary>BelraTorAndroidDat_PO(供应商)的列定义, 以逗号结尾</summary>
        public static readonly string BelraTorAndroidDat_POField = "POID TEXT NULL,PODesc TEXT NULL,POAbbName TEXT NULL,PODes TEXT NULL,";

        /// <summary>BelraTorAndroidDat_CO(客户)的列定义, 以逗号结尾</summary>
        public static readonly string BelraTorAndroidDat_COField = "COID TEXT NULL,CODesc TEXT NULL,COAbbName TEXT NULL,CODes TEXT NULL,";

        /// <summary>BelraTorAndroidDat_DO(部门)的列定义, 以逗号结尾</summary>
        public static readonly string BelraTorAndroidDat_DOField = "DOID TEXT NULL,DODesc TEXT NULL,DOAbbName TEXT NULL,DODes TEXT NULL,";

        /// <summary>BelraTorAndroidDat_Inventory 的选择项(不以逗号结尾, 其后接 Note1 到 Note10)</summary>
        public static readonly string BelraTorAndroidDat_InventorySQLField = "InvID,InvNo,InvName";
    }
}
