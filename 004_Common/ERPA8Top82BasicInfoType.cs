namespace AndroidSevice.Common
{
    /// <summary>
    /// ERPA8Top82 基础数据下载的栏位, 值为 BasicInfoType(bool[11]) 的下标。
    /// 原值未知: 按 ERPA8Top82.SQLServerReadToSQLite_ERPV3II82 中的使用顺序取 1 到 6。
    /// </summary>
    public enum ERPA8Top82BasicInfoType
    {
        价格单 = 1,
        项目品牌 = 2,
        职员 = 3,
        物料 = 4,
        产品 = 5,
        助记 = 6
    }
}
