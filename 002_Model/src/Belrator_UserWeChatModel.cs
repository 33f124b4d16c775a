/*
 * Holds one user record of eleven string values. Each public property reads and writes its own
 * private field with no checks or conversion, so every value, including the date in Cfilldt, stays
 * as the text the caller assigned. Unlike some sibling models, this class is not marked
 * Serializable, so formatters that require that attribute will reject it.
 */
namespace AndroidSevice.Model
{
    /// <summary>
    /// 微信用户表
    /// </summary>
    public class Belrator_UserWeChatModel
    {
        /// <summary>
        /// Leaves every field null until a setter runs.
        /// </summary>
        public Belrator_UserWeChatModel()
        { }
        #region Model
        private string _ztdbname;
        public string ZTDBName
        {
            set { _ztdbname = value; }
            get { return _ztdbname; }
        }
        /// <summary>
        /// 帐套名称
        /// </summary>        
        private string _ztname;
        public string ZTName
        {
            set { _ztname = value; }
            get { return _ztname; }
        }


        /// <summary>
        /// 编码
        /// </summary>		
        private string _codenumber;
        public string Codenumber
        {
            set { _codenumber = value; }
            get { return _codenumber; }
        }
        /// <summary>
        /// 系统ID
        /// </summary>		
        private string _sysid;
        public string SysID
        {
            set { _sysid = value; }
            get { return _sysid; }
        }
        /// <summary>
        /// 微信号
        /// </summary>		
        private string _wechatid;
        public string WeChatID
        {
            set { _wechatid = value; }
            get { return _wechatid; }
        }
        /// <summary>
        /// 登录账号用户编号
        /// </summary>		
        private string _loginid;
        public string LoginID
        {
            set { _loginid = value; }
            get { return _loginid; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>		
        private string _mobile;
        public string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        /// <summary>
        /// 姓名
        /// </summary>		
        private string _person;
        public string Person
        {
            set { _person = value; }
            get { return _person; }
        }
        /// <summary>
        /// 状态
        /// </summary>		
        private string _state;
        /// <summary>
        /// State is free text; no set of allowed values is enforced here, so an unknown or empty
        /// state is stored as given.
        /// </summary>
        public string State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        private string _comment;
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        /// <summary>
        /// 录入日期
        /// </summary>		
        private string _cfilldt;
        public string Cfilldt
        {
            set { _cfilldt = value; }
            get { return _cfilldt; }
        }
        #endregion Model

    }
}
