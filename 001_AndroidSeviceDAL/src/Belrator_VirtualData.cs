/*
 * Data-access helpers for the virtuallocation table, whose rows are mostly matched by IMEI plus
 * the YUNYING operator name. Each method runs SQL text through a caller-supplied DbHelperSQL, and
 * every value is concatenated into the text after passing through SafeSql. Register drives the
 * main flow: it checks binding and IfToken, reads the web_config IfRegister flag and several
 * per-row fields, compares dates and counts, then updates or inserts through ifbang or InsertUser
 * and returns a short code string. Alongside sit DES string helpers that hex-encode their output,
 * a GUID-derived hex id generator, and a Windows registry and network-adapter reader. No state is
 * kept between calls.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Holds no fields, so any instance works the same; all data comes from parameters and the
    /// database.
    /// </summary>
    public class Belrator_VirtualData
    {
        #region 注册

        ///<summary>
        ///修改用户
        /// </summary>
        public bool UpdateUser(DbHelperSQL stock,string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL,string name)
        {
            // Each value has its quotes doubled by SafeSql. The row must match both GUID and
            // YUNYING, so the same GUID under another operator is left unchanged.
            string updatesql = "update  virtuallocation set USEPEOPLE='" + SafeSql(USEPEOPLE) + "',PHONETYPE='" + SafeSql(PHONETYPE) + "',PHONETEL='" + SafeSql(PHONETEL) + "' where GUID='" + SafeSql(GUID) + "' and YUNYING='" + SafeSql(name) + "'";
            // True only when at least one row changed; several later methods accept zero instead.
            return (stock.ExecuteSql(updatesql) > 0) ? true : false;
        }
        /// <summary>
        /// 根据第一手机号和虚拟运营商查询有没有该用户
        /// </summary>
        public DataTable GetData(DbHelperSQL stock, string name)
        {
            DataTable dt = new DataTable();
            // Filters on IMEI alone with no YUNYING condition, so rows for every operator sharing
            // that IMEI are returned.
            string sql = "select GUID,USERNAME,IMEI,PHONETYPE,PHONETEL,LOGIN_TIME,LOGIN_STATE,CREATE_TIME,USEPEOPLE,upid from virtuallocation where IMEI='" + SafeSql(name) + "'";
            dt = stock.Querytest(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查看是否可以注册(获取系统设置的是否允许注册标识)
        /// </summary>
        public bool GetRegisterr(DbHelperSQL stock)
        {
            string value = "";
            string oldvalue = "select value from web_config where name='IfRegister' ";
            value = stock.sqltonametext(oldvalue, 0);
            // Exact comparison with no trimming: only the stored value 否 disables registration,
            // and any other text returned by sqltonametext counts as allowed.
            return (value == "否") ? false : true;
        }
        /// <summary>
        /// Every filter argument is trimmed, so none may be null; a blank or whitespace-only
        /// argument drops its filter.
        /// </summary>
        public DataTable GetisstopUserRegister(DbHelperSQL stock, string imie, string name, string type, string tel, string virtualname)
        {
            string str = "";
            if (name.Trim() != "")
            {
                str += "  and USERNAME='" + SafeSql(name.Trim()) + "' ";
            }
            if (type.Trim() != "")
            {
                str += "  and PHONETYPE='" + SafeSql(type.Trim()) + "' ";
            }
            if (tel.Trim() != "")
            {
                str += " and  PHONETEL='" + SafeSql(tel.Trim()) + "' ";
            }
            if (imie.Trim() != "")
            {
                str += " and  IMEI='" + SafeSql(imie.Trim()) + "' ";
            }
            // The constant 1=1 lets every optional clause begin with "and". Example: name "a" with
            // the other three blank gives "where 1=1 and USERNAME='a' and YUNYING='…'".
            string sql = "select IMEI,USERNAME,PHONETYPE,PHONETEL,LOGIN_TIME,LOGIN_STATE,CREATE_TIME,GUID,LOGINID,ISSTOP,UPID from virtuallocation where 1=1 " + str + " and YUNYING='" + SafeSql(virtualname) + "' ";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 插入用户注册信息
        /// </summary>
        public bool InsertUser(DbHelperSQL stock,string Guid, string Loginid,string UserName, string Imie, string PhoneType,
            string PhoneTel,string isstop, string UsePeople,string virtualname)
        {
            bool issue = false;
            string sqlvalue ="";
            DbHelperSQL d = stock;
            // Whether a row already exists for this IMEI and operator decides between the update
            // path and the insert path.
            DataTable list = d.Query("select * from virtuallocation where IMEI='" + SafeSql(Imie) + "' and YUNYING='" + SafeSql(virtualname) + "' ").Tables[0];
            if (list.Rows.Count > 0)
            {
                int flag = 0;
                // The update path leaves GUID and ISSTOP alone, so the Guid and isstop arguments
                // have no effect here. The current day is written as yyyy-MM-dd text into
                // LONGIN_TIME.
                sqlvalue = " update virtuallocation set LOGINID='" + SafeSql(Loginid) + "',USERNAME='" + SafeSql(UserName) + "',USEPEOPLE='" + SafeSql(UsePeople) + "',PHONETYPE='" + SafeSql(PhoneType) + "',PHONETEL='" + SafeSql(PhoneTel) + "',LONGIN_TIME='" + DateTime.Now.ToString("yyyy-MM-dd") + "' where IMEI='" + SafeSql(Imie) + "' and YUNYING='" + SafeSql(virtualname) + "'";
                // Any non-negative count counts as success, including zero rows changed.
                if (stock.ExecuteSql(sqlvalue) >= 0)
                {
                    flag = 1;
                }
                if (flag != 0)
                {
                    issue = true;
                }
            }
            else
            {
                // With a blank isstop the ISSTOP column is left out of the insert, so the table's
                // default applies; otherwise the given text is stored.
                if (isstop.Trim() == "")
                {
                    sqlvalue = "insert into virtuallocation (YUNYING,LONGIN_TIME,GUID,LOGINID,USERNAME,IMEI,PHONETYPE,PHONETEL,USEPEOPLE,LOGIN_STATE) values ('" + SafeSql(virtualname) + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SafeSql(Guid) + "','" + SafeSql(Loginid) + "','" + SafeSql(UserName) + "','" + SafeSql(Imie) + "','" + SafeSql(PhoneType) + "','" + SafeSql(PhoneTel) + "','" + SafeSql(UsePeople) + "','1') ";
                }
                else
                {
                    sqlvalue = "insert into virtuallocation ( YUNYING,LONGIN_TIME,GUID,LOGINID,USERNAME,IMEI,PHONETYPE,PHONETEL,ISSTOP,USEPEOPLE,LOGIN_STATE) values ('" + SafeSql(virtualname) + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SafeSql(Guid) + "','" + SafeSql(Loginid) + "','" + SafeSql(UserName) + "','" + SafeSql(Imie) + "','" + SafeSql(PhoneType) + "','" + SafeSql(PhoneTel) + "','" + SafeSql(isstop) + "','" + SafeSql(UsePeople) + "','1') ";
                }
                // The insert succeeds only when the affected count is positive.
                issue = (stock.ExecuteSql(sqlvalue) > 0) ? true : false;
            }
            return issue;
        }
        public DataTable Getifbang(DbHelperSQL stock,string imie, string name)
        {
            // Only rows with SFBD='1' are returned, so an empty table means no bound row exists
            // for this IMEI and operator.
            string cxsql = "select SFBD from virtuallocation where IMEI='" + SafeSql(imie) + "' and YUNYING='" + SafeSql(name) + "' and SFBD='1'";
            DataTable dtyzm = stock.Query(cxsql).Tables[0];
            return dtyzm;
        }
        /// <summary>
        /// 将提交用户登陆第一次写入guid
        /// </summary>
        public bool update(DbHelperSQL stock, string imie, string guid, string loginid, string name)
        {
            bool flage = false;
            // Values go in by position: imie is written to GUID, guid to LOGINID, and loginid is
            // matched against USERNAME. Only SFBD='1' rows under this operator are touched.
            string updatesql = "update virtuallocation set GUID='" + SafeSql(imie) + "',LOGINID='" + SafeSql(guid) + "' where USERNAME='" + SafeSql(loginid) + "' and YUNYING='" + SafeSql(name) + "' and SFBD='1'";
            int ls = stock.ExecuteSql(updatesql);
            if (ls > 0)
                flage = true;
            return flage;
        }
        //查看是否绑定接口方-判断依据(imie不为空，SFBD=1,name)
        public bool ifbangding(DbHelperSQL stock, string imie, string name)
        {
            bool flage = false;
            string bd = "select count(*) as zongshu from virtuallocation where  IMEI='" + SafeSql(imie) + "' and yunying='" + SafeSql(name) + "' and SFBD='1'";
            DataTable dtbd = stock.Query(bd).Tables[0];
            // count(*) returns a single row, so the result is true exactly when at least one bound
            // row matches.
            if (dtbd.Rows.Count > 0 && int.Parse(dtbd.Rows[0][0].ToString()) > 0)
                flage = true;
            return flage;
        }
        //如果注册判断当前后台是否已绑定
        public bool ifbang(DbHelperSQL stock, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel, string name)
        {
            bool flage = false;
            // Counts rows by IMEI and operator without checking SFBD or ISSTOP; the IfUpdate
            // argument is not read.
            string bdsql = "select count(*) as zongshu from virtuallocation where IMEI='" + SafeSql(imie) + "' and yunying='" + SafeSql(name) + "'";
            DataTable dtbd = stock.Query(bdsql).Tables[0];
            if (dtbd.Rows.Count > 0)
            {
                if (int.Parse(dtbd.Rows[0][0].ToString()) > 0)
                {
                    // An existing row gets its profile fields overwritten. A non-negative affected
                    // count, even zero, is reported as success.
                    string bdd2sql = " update virtuallocation set LOGINID='" + SafeSql(Loginid) + "',USERNAME='" + SafeSql(UserName) + "',USEPEOPLE='" + SafeSql(UsePeople) + "',PHONETYPE='" + SafeSql(PhoneType) + "',PHONETEL='" + SafeSql(PhoneTel) + "' where IMEI='" + SafeSql(imie) + "' and YUNYING='" + SafeSql(name) + "'";
                    int ls = 0;
                    if (stock.ExecuteSql(bdd2sql) >= 0)
                        ls = 1;
                    if (ls != 0)
                        flage = true;
                }
                else
                {
                    // When no row exists, a fresh GenerateGuid id is inserted with LOGIN_STATE
                    // '1'. Success again only requires a non-negative count.
                    string GUID = GenerateGuid();
                    string bdffsql = " insert into virtuallocation ( GUID,LOGINID,USERNAME,IMEI,PHONETYPE,PHONETEL,USEPEOPLE,LOGIN_TIME,YUNYING,LOGIN_STATE)  values ('" + SafeSql(GUID) + "','" + SafeSql(Loginid) + "','" + SafeSql(UserName) + "','" + SafeSql(imie) + "','" + SafeSql(PhoneType) + "','" + SafeSql(PhoneTel) + "','" + SafeSql(UsePeople) + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SafeSql(name) + "','1') ";
                    int ls1 = 0;
                    if (stock.ExecuteSql(bdffsql) >= 0)
                        ls1 = 1;
                    if (ls1 != 0)
                        flage = true;
                }
            }
            return flage;
        }
        /// <summary>
        /// 加密
        /// </summary>
        public string MD5Encrypt(string CDKEY, string sKey)
        {
            // Despite the name this is DES with the provider's default CBC mode and PKCS7 padding.
            // The ASCII bytes of sKey serve as both key and IV, so sKey must encode to exactly 8
            // bytes or setting Key throws. The plaintext is read with Encoding.Default.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(CDKEY);
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each ciphertext byte becomes two uppercase hex characters. Padding rounds the
                // ciphertext up to whole 8-byte blocks, so a 5-byte input gives 8 bytes and 16 hex
                // characters.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }
        /// <summary>
        /// 解密
        /// </summary>
        public string MD5Decrypt(string CDKEY, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Reverses the hex encoding one pair at a time. An odd final character is dropped, and
            // a non-hex pair makes Convert.ToInt32 throw a FormatException.
            byte[] inputByteArray = new byte[CDKEY.Length / 2];
            for (int x = 0; x < CDKEY.Length / 2; x++)
            {
                int i = (System.Convert.ToInt32(CDKEY.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock checks and removes the padding. A wrong key or damaged hex throws a
            // CryptographicException here, which Register's try block turns into a code.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            // Decodes with Encoding.Default to mirror MD5Encrypt, so both ends must run under the
            // same system code page.
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }

        ///<summary>
        ///绑定guid和时间
        ///</summary>
        private string GenerateGuid()
        {
            // Multiplies (byte + 1) over all 16 GUID bytes in a long, which wraps silently on
            // overflow in the default unchecked context. Subtracting the current tick count and
            // formatting as lowercase hex gives up to 16 characters; a negative result prints in
            // two's complement, so -1 becomes ffffffffffffffff.
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
                i *= ((int)b + 1);
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }
        /// <summary>
        /// 获取电脑mac
        /// </summary>
        public string GetPCMACaddress(string name)
        {
            // The result is the ID value stored under HKCU\SOFTWARE\<name>, if present, followed
            // by the physical addresses of qualifying adapters.
            string MAC = "";
            try
            {
                string path = @"SOFTWARE\" + name;
                // CreateSubKey creates the key when it is missing, so calling this method writes
                // to the current user's registry.
                Microsoft.Win32.RegistryKey activeNode = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path);
                if (activeNode != null)
                {
                    object id = activeNode.GetValue("ID");
                    if (id == null)
                        MAC = MAC + "";
                    else
                    {
                        if (id.ToString() != "")
                            MAC += id.ToString();
                    }
                }
                // Each adapter's settings are looked up under this path by appending the adapter's
                // Id.
                string pathHead = @"SYSTEM\ControlSet001\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}\";
                string pcMAc = string.Empty;  //用于存储特定格式的物理地址（有二进制串组合而成）
                try
                {
                    NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface ni in nics)
                    {
                        // Only Ethernet and Wi-Fi interfaces that report a non-empty physical
                        // address are considered.
                        if ((ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet || ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) && ni.GetPhysicalAddress().ToString().Length != 0)
                        {
                            //拼成注册表项路径
                            string rk = pathHead + ni.Id + @"\";
                            Microsoft.Win32.RegistryKey regNic = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(rk, false);
                            if (regNic != null)
                            {
                                string idd = regNic.GetValue("DriverDesc", "").ToString(); //此项获取网卡名称
                                int numConn = System.Convert.ToInt32(regNic.GetValue("NetCfgInstanceId", 0));
                                // An adapter counts only when its DriverDesc is longer than three
                                // characters and contains "PCI"; interfaces without a matching
                                // registry key are skipped.
                                if (idd.Length > 3 && idd.IndexOf("PCI") >= 0)
                                {
                                    // PhysicalAddress.ToString yields hex digits with no
                                    // separators, so two qualifying adapters produce 24 hex
                                    // characters run together.
                                    pcMAc += ni.GetPhysicalAddress().ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                MAC += pcMAc.Replace(":", "");
            }
            catch { }
            // Both catch blocks swallow their exceptions, so a failure part-way returns whatever
            // was collected, possibly an empty string.
            return MAC;
        }
        /// <summary>
        /// 获取虚拟用户的禁用状态
        /// </summary>
        public string GetIfISSTOP(DbHelperSQL stock, string name)
        {
            string sql = "";
            string value = "";
            // Reads ISSTOP from the first row with LOGIN_STATE '2' for this IMEI, trimmed, or an
            // empty string when no row matches.
            sql = "select ISSTOP from virtuallocation where IMEI='" + SafeSql(name) + "' and LOGIN_STATE='2' ";
            DataTable dt = stock.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
                value = dt.Rows[0][0].ToString().Trim();
            return value;
        }
        //获取虚拟用户的登录时间
        public string GetIfRegister(DbHelperSQL stock, string name)
        {
            string str = "";
            string sql = "";
            // Same pattern as GetIfISSTOP, but returns the LONGIN_TIME column; Register treats the
            // empty result as "no login-state row".
            sql = "select LONGIN_TIME from virtuallocation where IMEI='" + SafeSql(name) + "' and LOGIN_STATE='2' ";
            DataTable dt = stock.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
                str = dt.Rows[0][0].ToString().Trim();
            return str;

        }
        /// <summary>
        /// 查看是否可以注册(获取系统设置的是否允许注册标识)
        /// </summary>
        public bool GetRegister(DbHelperSQL stock)
        {
            string value = "";
            string oldvalue = "select value from web_config where name='IfRegister' ";
            value = stock.sqltonametext(oldvalue, 0);
            // Identical to GetRegisterr: only an exact 否 yields false.
            return (value == "否") ? false : true;
        }
        /// <summary>
        /// 查询如果绑定判断是否已绑定接口方
        /// </summary>
        public bool ifbangg(DbHelperSQL stock, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel, string name)
        {
            bool flage = false;
            // Counts rows not marked stopped. Under SQL three-valued logic a NULL ISSTOP fails
            // <>'1', so such rows are not counted. Only imie and name are used.
            string bdsql = "select count(*) as zongshu from virtuallocation where IMEI='" + SafeSql(imie) + "' and ISSTOP<>'1' and yunying='" + SafeSql(name) + "'";
            DataTable dtbd = stock.Query(bdsql).Tables[0];
            if (dtbd.Rows.Count > 0 && int.Parse(dtbd.Rows[0][0].ToString()) > 0)
                flage = true;
            return flage;
        }

        //查询IfToken字段
        public bool iflizhi(DbHelperSQL stock, string Phonenum, string name)
        {
            bool flage = false;
            string bdsql = "select IfToken from virtuallocation where IMEI='" + SafeSql(Phonenum) + "'  and YUNYING='" + SafeSql(name) + "' ";
            DataTable dtbd = stock.Query(bdsql).Tables[0];
            // Looks only at the first matching row and needs its IfToken text to equal exactly
            // "1".
            if (dtbd.Rows.Count > 0 && dtbd.Rows[0][0].ToString() == "1")
                flage = true;
            return flage;
        }
        #endregion
        public DataTable GetDataa(DbHelperSQL stock, string name)
        {
            DataTable dt = new DataTable();
            // Same query as GetData: IMEI only, no operator filter.
            string sql = "select GUID,USERNAME,IMEI,PHONETYPE,PHONETEL,LOGIN_TIME,LOGIN_STATE,CREATE_TIME,USEPEOPLE,upid from virtuallocation where IMEI='" + SafeSql(name) + "'";
            dt = stock.Querytest(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询虚拟运营商手机号的授权数量
        /// </summary>
        public string GetZhuceCount(DbHelperSQL stock, string name)
        {
            string value = "";
            // Counts the operator's rows with loginid above 1; GetShiyong counts those equal to 1.
            string oldvalue = "select count(*) as zongshu from virtuallocation where loginid>1 and Yunying='" + SafeSql(name) + "'";
            // count(*) always yields one row, so Rows[0] is present.
            value = stock.Query(oldvalue).Tables[0].Rows[0][0].ToString();
            return value;
        }
        /// <summary>
        /// 查询授权个数极限
        /// </summary>
        public string GetShiyong(DbHelperSQL stock, string name)
        {
            string value = "";
            string oldvalue = "select count(*) as zongshu from virtuallocation where Yunying='" + SafeSql(name) + "' and loginid=1 ";
            DataTable dt = stock.Querytest(oldvalue).Tables[0];
            if (dt.Rows.Count > 0)
                value = dt.Rows[0][0].ToString();
            return value;
        }
        //获取虚拟登陆信息的设置到期时间
        public DataTable GetUserLife(DbHelperSQL stock, string name)
        {
            // Returns the table itself, so an empty table means no LOGIN_STATE '2' row for this
            // IMEI.
            string sql = "select LONGIN_TIME from virtuallocation where IMEI='" + SafeSql(name) + "' and LOGIN_STATE='2' ";
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 虚拟用户授权
        /// </summary>
        public string Register(DbHelperSQL stock, string IfUpdate, string Phonenum, string PhoneType, string PhoneTel, string logihnid, string loginname, string UsePeople, string virtualname)
        {
            // Results seen below: 000 when already bound with IfToken set, 004 for an elapsed
            // date, 111 after a bind, update or insert, 222 for a failed insert, 552 when the
            // count check fails, 8444270 when date decryption fails, an empty string, the unparsed
            // oldvalue, or an exception message.
            string value = "";
            try
            {
                string oldvalue = "";
                string ifregister = "";
                string ifshiyong = "";
                //是否允许注册 不允许则按照绑定登陆
                if (ifbangg(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname) && iflizhi(stock, Phonenum, virtualname))
                {
                    // The && short-circuits, so iflizhi runs only after ifbangg finds a
                    // non-stopped row; when both hold, nothing is written.
                    value = "000";
                    return value;
                }
                else
                {
                    // When registration is disabled, ifregister, oldvalue and ifshiyong stay
                    // empty. Flow then enters the ifregister == "" branch, the date parse of ""
                    // throws, and the empty oldvalue is returned.
                    if (GetRegister(stock))
                    {
                        #region 判断是否有新的时间
                        // These helpers receive virtualname as their IMEI argument, so they match
                        // rows whose IMEI equals the operator name.
                        string ifstop = GetIfISSTOP(stock, virtualname);

                        ifregister = GetIfRegister(stock, virtualname);

                        // oldvalue now holds GetShiyong's count text, which the next branch tries
                        // to parse as a date.
                        oldvalue = GetShiyong(stock, virtualname); ;
                        #endregion
                        DataTable dtsee = GetData(stock, virtualname);
                        string logins = "";
                        if (dtsee.Rows.Count > 0)
                        {
                            logins = dtsee.Rows[0]["loginid"].ToString();
                            // ifshiyong takes the first row's CREATE_TIME text; later it is parsed
                            // as an integer and compared with a count.
                            ifshiyong = dtsee.Rows[0]["CREATE_TIME"].ToString();
                        }
                    }
                    //大于授权时间是否绑定 如果绑定则更新授权 如果没有则判断超过15天解除绑定更新授权提交的数据
                    if (ifregister == "")
                    {
                        // Reached when no LOGIN_STATE '2' time was found. If oldvalue does not
                        // parse as a date, for example a count such as "3", the raw text is
                        // returned.
                        TimeSpan qq;
                        try
                        {
                            qq = DateTime.Now - DateTime.Parse(oldvalue.ToString());

                        }
                        catch { return oldvalue.ToString(); }
                        qq = DateTime.Now - DateTime.Parse(oldvalue.ToString());
                        // The cast truncates toward zero: 15.9 days becomes 15 and passes, while
                        // 16.2 days becomes 16 and returns 004.
                        if ((int)qq.TotalDays > 15)
                        {
                            value = "004";
                            return value;
                        }

                        else
                        {
                            // Takes the newest non-empty CREATE_TIME across all operators,
                            // decrypts it with the fixed key and parses it as a date. With no
                            // rows, Rows[0] throws inside the try, so this also returns 8444270.
                            string updatesql = "select CREATE_TIME from virtuallocation where CREATE_TIME<>'' order by CREATE_TIME desc";
                            DataTable cxdt = stock.Query(updatesql).Tables[0];
                            TimeSpan sw;
                            try
                            {
                                sw = DateTime.Now - DateTime.Parse(MD5Decrypt(cxdt.Rows[0][0].ToString(), "1q2w3e4r"));
                            }
                            catch
                            {
                                value = "8444270";
                                return value;
                            }
                            if ((int)qq.TotalDays > 15&&(int)sw.TotalDays>15)
                            {
                                value = "004";
                                return value;
                            }
                            else
                            {
                                //修改绑定数据
                                if (ifbang(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))
                                {
                                    // ifbang updates the existing row or inserts a new one; either
                                    // success ends with 111.
                                    value = "111";
                                    return value;
                                }
                                else
                                {
                                    // The new id is DES-encrypted and hex-encoded before it is
                                    // stored as GUID. A blank isstop is passed, so ISSTOP is not
                                    // written on insert.
                                    string GUID = GenerateGuid();
                                    if (InsertUser(stock, MD5Encrypt(GUID, "!@#$%^&*"), logihnid, loginname, Phonenum, PhoneType, PhoneTel, "", UsePeople, virtualname))
                                    {
                                        value = "111";
                                        return value;
                                    }
                                    else
                                    {
                                        value = "222";
                                        return value;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DateTime dttoday = DateTime.Now;
                        // Both sides are compared by date: today is cut to midnight, so a stored
                        // day before today returns 004, while a stored time later today still
                        // passes.
                        DateTime DD222 = DateTime.Parse(dttoday.ToString("yyyy-MM-dd"));
                        string strstart = ifregister;
                        DateTime DD22 = DateTime.Parse(strstart);
                        if (DateTime.Compare(DD222, DD22) > 0)
                        {
                            value = "004";
                            return value;
                        }
                        //取出后台配置的授权数量
                        //现有授权半数量
                        string strend = ifshiyong;
                        //判断授权个数是否大于授权个数
                        string zhuceshupp = GetZhuceCount(stock, virtualname);
                        // strend holds the CREATE_TIME text taken from the first GetData row. If
                        // it is not an integer, int.Parse throws and the outer catch returns the
                        // exception message.
                        if (int.Parse(strend) > int.Parse(zhuceshupp))
                        {
                            //判断已绑定提交数据
                            if (ifbangding(stock, Phonenum, virtualname))
                            {
                                //获取用户提交的登陆信息查询是否能改变手机号信息的能力
                                try
                                {
                                    if (ifbang(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))
                                    {
                                        // An exception from ifbang is swallowed here, and a false
                                        // result falls through too, so a bound IMEI ends with 111
                                        // either way.
                                        value = "111";
                                        return value;
                                    }
                                }
                                catch
                                {
                                }
                                value = "111";
                                return value;
                            }
                            //判断未绑定更新数据库登陆信息
                            if (ifbang(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel, virtualname))
                            {
                                value = "111";
                                return value;
                            }
                            else
                            {
                                // value is still an empty string at this point, so an unbound IMEI
                                // whose ifbang fails gets an empty result.
                                return value;
                            }
                        }
                        else if ((int.Parse(strend) == int.Parse(zhuceshupp)))
                        {
                            //不能再新增 只能绑定
                            if (ifbangding(stock, Phonenum, virtualname))
                            {
                                // When the counts are equal, both branches return 111 without
                                // writing anything.
                                value = "111";
                                return value;
                            }
                            else
                            {
                                value = "111";
                                return value;
                            }
                        }
                        else
                        {
                            // Reached when the parsed ifshiyong is smaller than the registered
                            // count.
                            value = "552";
                            return value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught earlier returns its message as the result, so callers
                // see it in place of a code string.
                value = ex.Message;
                return value;
            }
        }
        ///<summary>
        ///修改用户
        /// </summary>
        public bool UpdateUserUpID(DbHelperSQL stock, string Guid, string upid, string name)
        {
            // The Guid argument is matched against the Imei column, not GUID.
            string updatesql = "update  virtuallocation set upid='" + SafeSql(upid) + "' where Imei='" + SafeSql(Guid) + "' and YUNYING='" + SafeSql(name) + "'";
            // Any non-negative count is success, so an update that matches no row still returns
            // true.
            return (stock.ExecuteSql(updatesql) < 0) ? false : true;
        }
       
        /// <summary>
        /// 更新手机端用户记录
        /// </summary>
        /// <param name="imie">用户手机号</param>
        public bool UpdateOne(DbHelperSQL stock, string imie, string name)
        {
            bool flage = false;
            // getdate() stamps the database server's clock. Only bound rows (SFBD='1') with a
            // non-empty GUID are touched.
            string updatesql = "update virtuallocation set LOGIN_TIME=getdate() where GUID<>'' and SFBD='1' and IMEI='" + SafeSql(imie) + "' and YUNYING='" + SafeSql(name) + "'";
            int ls = stock.ExecuteSql(updatesql);
            // Zero matched rows still counts as success; only a negative count returns false.
            if (ls >= 0)
                flage = true;
            else
                flage = false;
            return flage;
        }

        private static string SafeSql(string value)
        {
            // Doubles every single quote so the text stays inside its quoted literal, so O'Neil
            // becomes O''Neil. Null is returned as null, and C# string concatenation turns it into
            // empty text in the SQL.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
