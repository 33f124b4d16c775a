namespace AndroidSevice.Common.JsonClass
{
    /// <summary>
    /// 返回结果项
    /// </summary>
    public class ReturnList
    {
        /// <summary>结果</summary>
        public string Success { get; set; }

        /// <summary>消息类型</summary>
        public string MsgType { get; set; }

        /// <summary>详细信息</summary>
        public string Detail { get; set; }
    }
}
