namespace AndroidSevice.Common
{
    /// <summary>
    /// 当前登录信息(进程内共享)
    /// </summary>
    public static class database_msg
    {
        /// <summary>操作员ID</summary>
        public static string _operatorId = "";

        /// <summary>登录机构ID ("206015000002" 为总公司)</summary>
        public static string _STypeID = "";

        /// <summary>仓库ID</summary>
        public static string _CKID = "";
    }
}
