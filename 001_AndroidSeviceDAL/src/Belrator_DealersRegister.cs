/*
 * Reads and writes the Belrator_DealersRegister and Belrator_Registerlife tables through a
 * DbHelperSQL passed into every method, building each SQL statement as text with string arguments
 * passed through SqlValue. Register is the central path: it checks the device id's rows and latest
 * Registerlife marker, reads the registration switch, level end date and last registration time
 * from the database, and then reports a status text or binds the device through ifbang, ifbangding
 * and InsertUser. The class holds no fields, so all shared state lives in the database and calls
 * need no set order. Separate helpers DES-encrypt and decrypt text to and from hex, and build a
 * machine string from a registry value plus adapter addresses.
 */
using System;
using System.Linq;
using System.Text;
using AndroidSevice.Model;
using AndroidSevice.Common;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using Maticsoft.DBUtility;
using System.Net.NetworkInformation;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_DealersRegister
    /// </summary>
    public class Belrator_DealersRegister
    {
        #region  BasicMethod

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and concatenating null into the statement adds
        /// nothing.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets user, phone type and phone number on the row with this Guid and stamps UseTime with
        /// local time as yyyy-MM-dd HH:mm:ss; true only when at least one row was affected.
        /// </summary>
        public bool UpdateUser(Maticsoft.DBUtility.DbHelperSQL stock, string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
        {
            string strSql = "update Belrator_DealersRegister set " + "USEPEOPLE='" + SqlValue(USEPEOPLE) + "'" + ",PhoneType='" + SqlValue(PHONETYPE) + "'" + ",PhoneTel='" + SqlValue(PHONETEL) + "'" + ",UseTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" + " where Guid='" + SqlValue(GUID) + "'";
            return stock.ExecuteSql(strSql) > 0 ? true : false;
        }

        /// <summary>
        /// Returns rows not marked 停用 whose UsePeople is still null; Register reads the Imie column
        /// of the first such row as its quota number.
        /// </summary>
        public DataTable GetData(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            string strSql = "SELECT * FROM Belrator_DealersRegister WHERE isstop<>'停用' and UsePeople is null";
            dt = stock.Querytest(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// Reads IfRegister from the first row not marked 停用; the text "1" gives false and any
        /// other value gives true.
        /// </summary>
        public bool GetRegisterr(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string IfRegister = "";
            string txt = "Select top 1 IfRegister from Belrator_DealersRegister where isstop<>'停用'";
            IfRegister = stock.sqltonametext(txt, 0);
            return IfRegister == "1" ? false : true;
        }

        /// <summary>
        /// Each argument is trimmed, so none may be null; only non-blank ones add an AND filter.
        /// With all four blank the query returns the first 停用 row of the table. Note that name
        /// filters username, type Phonetype, tel Phonetel and imie Imie.
        /// </summary>
        public DataTable GetisstopUserRegister(Maticsoft.DBUtility.DbHelperSQL stock, string imie, string name, string type, string tel)
        {
            string aa = "";
            if (name.Trim() != "")
            {
                aa = aa + " and username='" + SqlValue(name.Trim()) + "'";
            }
            if (type.Trim() != "")
            {
                aa = aa + " and Phonetype='" + SqlValue(type.Trim()) + "'";
            }
            if (tel.Trim() != "")
            {
                aa = aa + " and Phonetel='" + SqlValue(tel.Trim()) + "'";
            }
            if (imie.Trim() != "")
            {
                aa = aa + " and Imie='" + SqlValue(imie.Trim()) + "'";
            }
            // "where 1=1" lets every optional clause start with " and " without tracking which one
            // comes first.
            string strSql = "select top 1 * from Belrator_DealersRegister where 1=1 " + aa + " and isstop='停用'";
            DataTable dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// Moves the device's 降级 rows back to 使用; any non-negative ExecuteSql result counts as
        /// success, so a device with no 降级 row still returns true.
        /// </summary>
        public bool UpdateOne(Maticsoft.DBUtility.DbHelperSQL stock, string imie)
        {
            bool ifsu = false;
            string strSql = "update Belrator_DealersRegister SET isstop='使用' where Imie='" + SqlValue(imie) + "' and isstop='降级'";
            int result = stock.ExecuteSql(strSql);
            if (result >= 0)
            {
                ifsu = true;
            }
            else
            {
                ifsu = false;
            }
            return ifsu;
        }

        /// <summary>
        /// Stores UpID on the row with this Guid; as in UpdateOne, zero affected rows still returns
        /// true and only a negative result gives false.
        /// </summary>
        public bool UpdateUserUpID(Maticsoft.DBUtility.DbHelperSQL stock, string Guid, string upid)
        {
            string strSql = "update Belrator_DealersRegister set " + "UpID='" + SqlValue(upid) + "'" + " where Guid='" + SqlValue(Guid) + "'";
            return stock.ExecuteSql(strSql) < 0 ? false : true;
        }

        /// <summary>
        /// Runs the same query as GetData and returns its first table.
        /// </summary>
        public DataTable GetDataa(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            string strSql = "SELECT * FROM Belrator_DealersRegister WHERE isstop<>'停用' and UsePeople is null";
            dt = stock.Querytest(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// Counts rows not marked 停用 and returns the number as text; Register parses it as an int
        /// and compares it with the quota from GetData.
        /// </summary>
        public string GetZhuceCount(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string username = "";
            string txt = "Select count(*) from Belrator_DealersRegister where isstop<>'停用'";
            username = stock.Query(txt).Tables[0].Rows[0][0].ToString();
            return username;
        }

        /// <summary>
        /// Multiplies (byte + 1) over all 16 bytes of a new Guid in a long, which wraps on overflow
        /// in the default unchecked context, then subtracts the current tick count, so the decimal
        /// text may be negative: a product of 5000 with 6000 ticks gives "-1000". Register uses the
        /// result as the Guid of new rows.
        /// </summary>
        private string CreateNumberGuid()
        {
            long tk = 1;
            Guid g = System.Guid.NewGuid();
            byte[] ba = g.ToByteArray();
            foreach (Byte b in ba)
            {
                tk = tk * (b + 1);
            }
            return string.Format("{0}", tk - DateTime.Now.Ticks);
        }

        /// <summary>
        /// Returns registertime of the row not marked 停用 with IfRegister=1 whose Guid sorts last,
        /// or an empty string when none matches; Register parses this text as a date.
        /// </summary>
        public string GetShiyong(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string username = "";
            string txt = "Select top 1 registertime from Belrator_DealersRegister where isstop<>'停用' and IfRegister=1 order by Guid desc";
            DataTable dt = stock.Querytest(txt).Tables[0];
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0][0].ToString();
            }
            return username;
        }

        /// <summary>
        /// Returns the whole Belrator_Registerlife table.
        /// </summary>
        public DataTable GetUserLife(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string strSql = @"select * from Belrator_Registerlife";
            DataTable dt = stock.Querytest(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// True only when the newest Registerlife row for this device, by StartTime descending,
        /// holds exactly the marker text 说明已经过了7天了; no row or any other value gives false.
        /// </summary>
        public bool iflizhi(Maticsoft.DBUtility.DbHelperSQL stock, string Phonenum)
        {
            bool ifsetsuc = false;
            string strSql = "select top 1 StartTime from Belrator_Registerlife where Imie='" + SqlValue(Phonenum) + "' order by starttime desc";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "说明已经过了7天了")
                ifsetsuc = true;
            return ifsetsuc;
        }

        /// <summary>
        /// 设置用户验证
        /// </summary>
        /// <returns></returns>
        public string  Register(Maticsoft.DBUtility.DbHelperSQL stock, string IfUpdate, string Phonenum, string PhoneType, string PhoneTel, string logihnid, string loginname, string UsePeople)//电话号、时间
        {
            // Returns one of 权限已停用, 权限已过期, 权限已开通, 名额已满 or 失败, or an empty string when an exception
            // is swallowed below. A device that already has rows and whose latest Registerlife
            // marker is the seven-day text is refused at once with 权限已停用.
            string retuenstr = "";
            string username = "";
            string runtime = "";
            string SIM = "";
            if (ifbangg(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) && iflizhi(stock, Phonenum))//imei已经绑定过
            {
                retuenstr = "权限已停用";
            }
            else
            {
                // Only when GetRegister reports registration open, meaning the settings row's
                // IfRegister is not "1", are the end date, last registration time and quota
                // loaded; otherwise runtime, username and SIM stay empty.
                if (GetRegister(stock))//注册是否开启
                {
                    string ss = GetIfISSTOP(stock);//是否开启等级使用权限

                    // runtime is GaiBianTime from the settings row; empty selects the fixed 15-day
                    // branch below, any other value is parsed as an end date.
                    runtime = GetIfRegister(stock);//查询等级使用权限：时间

                    username = GetShiyong(stock);//获取已使用注册：时间
                    DataTable rs = GetData(stock);
                    if (rs.Rows.Count > 0)
                    {
                        rs.Rows[0]["LoginID"].ToString();
                        // SIM holds the quota number, taken from the Imie column of the first
                        // unassigned row.
                        SIM = rs.Rows[0]["Imie"].ToString();
                    }
                }
                // The first else below pairs with the inner if and the second with this one. With
                // no end date, access lasts 15 whole days from username's time: registered on the
                // 1st, now the 17th at noon gives 16.5 days, truncated to 16 > 15, so 权限已过期; the
                // 16th at noon gives 15, so binding goes on.
                if (runtime=="")
                if ((int)(DateTime.Now - DateTime.Parse(username.ToString())).TotalDays > 15)//达到注册的权限时间
                {
                    retuenstr = "权限已过期";
                }
                else
                {
                    
                    // ifbang refreshes the device's 停用 rows when it has any row, or inserts a row
                    // with this number as Guid; InsertUser runs only if ifbang returns false, with
                    // a fresh number.
                    string ll = CreateNumberGuid();
                    if (ifbang(stock, ll, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))//有则返回说明这个imei已经绑定过
                    {
                        retuenstr = "权限已开通";
                    }
                    else
                    {
                        ll = CreateNumberGuid();
                        if (InsertUser(stock, ll, logihnid, loginname, Phonenum, PhoneType, PhoneTel, "", UsePeople))
                        {
                            retuenstr = "权限已开通";
                        }
                        else
                        {
                            retuenstr = "失败";
                        }
                    }
                }
                else
                {

                    // Today's date at midnight is compared with the end date, so access stays open
                    // through the end date itself and expires from the following day.
                    DateTime dt = DateTime.Now; ;
                    DateTime dt1 = DateTime.Parse(dt.ToString("yyyy-MM-dd"));
                    string s = runtime;
                    DateTime dt2 = DateTime.Parse(s);
                    if (DateTime.Compare(dt1, dt2) > 0)
                    {
                        retuenstr = "权限已过期";
                    }
                    else
                    {
                        try
                        {
                            // If GetZhuceCount throws, zhuce stays empty; int.Parse then throws on
                            // the empty text and the outer catch leaves the result empty.
                            string zhuce = "";
                            string ss = "";
                            try
                            {
                                zhuce = GetZhuceCount(stock);
                                ss = SIM;
                            }
                            catch { }

                            // A free slot exists while the quota exceeds the active count: quota
                            // 10 with 9 or 10 active rows binds the device, 10 with 11 gives 名额已满.
                            // The greater and equal branches run the same steps.
                            if (int.Parse(ss) > int.Parse(zhuce))
                            {
                                try
                                {
                                    // A device that already has a 停用 row is refreshed through
                                    // ifbang and reported 权限已开通 whatever ifbang returns; a new
                                    // device gets a row whose isstop is the number plus '#', so it
                                    // is not 停用 and GetZhuceCount counts it next time.
                                    if (ifbangding(stock, Phonenum))//先查询过没有绑定过
                                    {
                                        string ll = CreateNumberGuid();
                                        if (ifbang(stock, ll, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))//有则返回说明这个imei已经绑定过
                                        {
                                        }
                                        retuenstr = "权限已开通";
                                    }
                                    else
                                    {
                                        string ll = CreateNumberGuid();
                                        string isstop = ll + "#";
                                        if (InsertUser(stock, ll, logihnid, loginname, Phonenum, PhoneType, PhoneTel, isstop, UsePeople))
                                        {
                                            retuenstr = "权限已开通";
                                        }
                                        else
                                        {
                                            retuenstr = "失败";
                                        }
                                    }
                                }
                                catch (Exception) { }
                            }
                            else if (int.Parse(ss) == int.Parse(zhuce))
                            {
                                if (ifbangding(stock, Phonenum))//先查询过没有绑定过
                                {
                                    string ll = CreateNumberGuid();
                                    if (ifbang(stock, ll, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))//有则返回说明这个imei已经绑定过
                                    {
                                    }
                                    retuenstr = "权限已开通";
                                }
                                else
                                {
                                    string ll = CreateNumberGuid();
                                    string isstop = ll + "#";
                                    if (InsertUser(stock, ll, logihnid, loginname, Phonenum, PhoneType, PhoneTel, isstop, UsePeople))
                                    {
                                        retuenstr = "权限已开通";
                                    }
                                    else
                                    {
                                        retuenstr = "失败";
                                    }
                                }
                            }
                            else
                            {
                                retuenstr = "名额已满";
                            }

                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            return retuenstr;
        }

        /// <summary>
        /// Inserts a registration row with today's date as yyyy-MM-dd in RegisterTime, IfRegister 1
        /// and an empty IFUPDATECODE. A blank isstop, after trimming, omits the column so the table
        /// supplies it; otherwise the given text is written. isstop must not be null. True only
        /// when a row was affected.
        /// </summary>
        public bool InsertUser(Maticsoft.DBUtility.DbHelperSQL stock, string Guid, string Loginid, string UserName, string Imie, string PhoneType, string PhoneTel, string isstop, string UsePeople)
        {
            string strSql = "";
            DateTime dt = DateTime.Now;
            string nt = dt.ToString("yyyy-MM-dd");
            strSql = "";
            if (isstop.Trim() == "")
            {
                strSql = "INSERT INTO Belrator_DealersRegister(Guid,LoginID,UserName,Imie,PhoneType,PhoneTel,UsePeople,RegisterTime,IfRegister,IFUPDATECODE) VALUES("
                    + "'" + SqlValue(Guid) + "','" + SqlValue(Loginid) + "','" + SqlValue(UserName) + "','" + SqlValue(Imie) + "','" + SqlValue(PhoneType) + "','" + SqlValue(PhoneTel) + "','" + SqlValue(UsePeople) + "','" + nt + "',"
                + "1,'')";
            }
            else
            {
                strSql = "INSERT INTO Belrator_DealersRegister(Guid,LoginID,UserName,Imie,PhoneType,PhoneTel,isstop,UsePeople,RegisterTime,IfRegister,IFUPDATECODE) VALUES("
                   + "'" + SqlValue(Guid) + "','" + SqlValue(Loginid) + "','" + SqlValue(UserName) + "','" + SqlValue(Imie) + "','" + SqlValue(PhoneType) + "','" + SqlValue(PhoneTel) + "','" + SqlValue(isstop) + "','" + SqlValue(UsePeople) + "','" + nt + "',"
                   + "1,'')";
            }

            return stock.ExecuteSql(strSql) > 0 ? true : false;
        }

        /// <summary>
        /// Returns every row for this device id, whatever its isstop state.
        /// </summary>
        public DataTable Getifbang(Maticsoft.DBUtility.DbHelperSQL stock, string imie)
        {

            string strSql = "SELECT * FROM Belrator_DealersRegister WHERE Imie='" + SqlValue(imie) + "'";
            DataTable dt = stock.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// Writes imie into imie, the guid argument into LoginID and the loginid argument into
        /// UserName of Belrator_Registerlife; true only when ExecuteSql reports more than zero
        /// rows.
        /// </summary>
        public bool update(Maticsoft.DBUtility.DbHelperSQL stock, string imie, string guid, string loginid)
        {
            bool ifsetsuc = false;
            string strSql = "UPDATE Belrator_Registerlife set imie='" + SqlValue(imie) + "',LoginID='" + SqlValue(guid) + "',UserName='" + SqlValue(loginid) + "' where Guid=";

            int result = stock.ExecuteSql(strSql);
            if (result > 0)
                ifsetsuc = true;
            return ifsetsuc;
        }

        /// <summary>
        /// True when the device id has at least one row marked 停用.
        /// </summary>
        public bool ifbangding(Maticsoft.DBUtility.DbHelperSQL stock, string imie)
        {
            bool ifbangdings = false;
            string strSql = "SELECT count(*) FROM Belrator_DealersRegister WHERE Imie='" + SqlValue(imie) + "' and isstop='停用'";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0)
                ifbangdings = true;
            return ifbangdings;
        }

        /// <summary>
        /// Counts the device's rows in any state and returns true when the count is above zero;
        /// Register uses this with iflizhi to refuse devices already bound.
        /// </summary>
        public bool ifbangg(Maticsoft.DBUtility.DbHelperSQL stock, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel)
        {
            bool ifbangding = false;
            string strSql = "SELECT count(*) FROM Belrator_DealersRegister WHERE Imie='" + SqlValue(imie) + "' order by starttime desc";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0)
                ifbangding = true;
            return ifbangding;
        }

        /// <summary>
        /// With existing rows for the device, only those marked 停用 get the new login, user, phone
        /// data and today's UseTime; with none, a row is inserted using guid. Any non-negative
        /// ExecuteSql result returns true, so an update touching no rows, when the device has only
        /// non-停用 rows, still reports bound.
        /// </summary>
        public bool ifbang(Maticsoft.DBUtility.DbHelperSQL stock, string guid, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel)
        {
            bool ifbangding = false;
            string strSql = "SELECT count(*) FROM Belrator_DealersRegister WHERE Imie='" + SqlValue(imie) + "'";
            DataTable dt = stock.Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    string txt = "UPDATE Belrator_DealersRegister SET LoginID='" + SqlValue(Loginid) + "',"
                      + "UserName='" + SqlValue(UserName) + "',"
                      + "UsePeople='" + SqlValue(UsePeople) + "',"
                      + "PhoneType='" + SqlValue(PhoneType) + "',"
                      + "PhoneTel='" + SqlValue(PhoneTel) + "',"
                      + "UseTime='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'"

                      + " WHERE Imie='" + SqlValue(imie) + "' and isstop='停用'";
                    int re = (stock.ExecuteSql(txt));
                    if (re >= 0)
                    {
                        ifbangding = true;
                    }
                }
                else
                {

                    strSql = "INSERT INTO Belrator_DealersRegister(Guid,LoginID,UserName,Imie,PhoneType,PhoneTel,UsePeople,RegisterTime,IfRegister,IFUPDATECODE) VALUES("
                        + "'" + SqlValue(guid) + "','" + SqlValue(Loginid) + "','" + SqlValue(UserName) + "','" + SqlValue(imie) + "','" + SqlValue(PhoneType) + "','" + SqlValue(PhoneTel) + "','" + SqlValue(UsePeople) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',"
                        + "1,'')";
                    int re = (stock.ExecuteSql(strSql));
                    if (re >= 0)
                    {
                        ifbangding = true;
                    }
                }
            }

            return ifbangding;
        }

        /// <summary>
        /// Despite its name this encrypts with DES using the .NET defaults, CBC mode with PKCS7
        /// padding; the key and IV are both the ASCII bytes of sKey, which must be 8 bytes or the
        /// setter throws. The text is encoded with the system default encoding and each cipher byte
        /// is written as two uppercase hex digits, so an 8-byte input pads to 16 bytes and yields
        /// 32 characters.
        /// </summary>
        public string MD5Encrypt(string CDKEY, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            des.IV = System.Text.Encoding.ASCII.GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            byte[] sInputbyte = System.Text.Encoding.Default.GetBytes(CDKEY);
            cs.Write(sInputbyte, 0, sInputbyte.Length);
            cs.FlushFinalBlock();

            StringBuilder sbDecrypted = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                sbDecrypted.AppendFormat("{0:X2}", b);
            }
            sbDecrypted.ToString();
            return sbDecrypted.ToString();
        }

        /// <summary>
        /// Starts from the value named nmslbb under HKCU\Software, which CreateSubKey opens or
        /// creates, then appends physical addresses of Ethernet and Wi-Fi adapters. Exceptions are
        /// swallowed at both levels, so the result is whatever was built before the failure,
        /// possibly empty.
        /// </summary>
        public string GetPCMACaddress()
        {
            string Str_MAC = "";
            try
            {
                RegistryKey soft = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software");
                if (soft != null)
                {
                    object obj = soft.GetValue("nmslbb");
                    if (obj == null)
                        Str_MAC = Str_MAC ?? "";
                    else if (obj.ToString() != "")
                        Str_MAC += obj.ToString();
                }
                string _strKey = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\";
                string _strOut = string.Empty;
                try
                {
                    NetworkInterface[] fNetworkInterface = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface n in fNetworkInterface)
                    {
                        if ((n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) && n.GetPhysicalAddress().ToString().Length != 0)
                        {
                            // Each adapter's Connection key is looked up under its Id inside the
                            // network class key, read-only.
                            string _strInstanceId = _strKey + n.Id + @"\Connection";
                            RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                            RegistryKey _skey = localMachine.OpenSubKey(_strInstanceId, false);
                            if (_skey != null)
                            {
                                string _strValue = _skey.GetValue("Name", "").ToString();
                                int _iMediaSubType = Convert.ToInt32(_skey.GetValue("MediaSubType", 0));
                                // Only adapters whose connection Name is longer than three
                                // characters and contains 虚拟 add their address.
                                if (_strValue.Length > 3 && _strValue.IndexOf("虚拟") >= 0)
                                    _strOut += n.GetPhysicalAddress().ToString();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Dashes are stripped from the collected addresses before they are appended.
                Str_MAC += _strOut.Replace("-", "");
            }
            catch
            {
            }
            return Str_MAC;
        }

        /// <summary>
        /// Reverses MD5Encrypt: each pair of hex digits becomes one byte, with a trailing odd digit
        /// ignored, then it DES-decrypts with sKey as key and IV and decodes with the default
        /// encoding, so MD5Decrypt(MD5Encrypt(t, k), k) returns t. A wrong key or damaged text
        /// usually surfaces as an exception from FlushFinalBlock.
        /// </summary>
        public string MD5Decrypt(string CDKEY, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = new byte[CDKEY.Length / 2];
            for (int x = 0; x < CDKEY.Length / 2; x++)
            {
                int i = (Convert.ToInt32(CDKEY.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            des.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            des.IV = System.Text.Encoding.ASCII.GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            StringBuilder sbDecrypted = new StringBuilder();
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }
        /// <summary>
        /// 是否开启等级使用权限
        /// </summary>
        /// <returns></returns>
        public string GetIfISSTOP(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // Reads the trimmed isstop of the Registerlife row whose StartTime is the marker 不变状态,
            // or an empty string when no such row exists; that row serves as the settings row for
            // GetIfRegister and GetRegister too.
            string username = "";
            string txt = "select isstop from Belrator_Registerlife WHERE StartTime='不变状态'";
            DataTable dt = stock.Querytest(txt).Tables[0];
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0][0].ToString().Trim();
            }
            return username;
        }
        /// <summary>
        /// 查询等级使用权限：时间
        /// </summary>
        /// <returns></returns>
        public string GetIfRegister(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // Reads GaiBianTime from the 不变状态 settings row, or an empty string if absent; Register
            // treats a non-empty value as the access end date.
            string username = "";
            string txt = "select GaiBianTime from Belrator_Registerlife WHERE StartTime='不变状态'";
            DataTable dt = stock.Querytest(txt).Tables[0];
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0][0].ToString().Trim();
            }
            return username;
        }

        /// <summary>
        /// Reads IfRegister from the 不变状态 settings row; "1" gives false, meaning registration
        /// closed, and any other value gives true.
        /// </summary>
        public bool GetRegister(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            string IfRegister = "";
            string txt = "Select IfRegister from Belrator_Registerlife WHERE StartTime='不变状态'";
            IfRegister = stock.sqltonametext(txt, 0);
            return IfRegister == "1" ? false : true;
        }

        #region 省市更改

        /// <summary>
        /// A row with this Guid returns true without writing; an empty count result returns false.
        /// Otherwise inserts with this mapping: type to PhoneType, pcid to LoginID, Cusercode to
        /// Usevillage, Company to UserName, Sheng to Usecity, Shi to Usecounty, Person to
        /// UsePeople, Tel to PhoneTel, Usercount to Imie, PayFor to Permissions and banben to
        /// Banben.
        /// </summary>
        public bool Updatep(Maticsoft.DBUtility.DbHelperSQL stock, string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person
            , string Tel, string Usercount, string PayFor, string banben)
        {
            StringBuilder strSql = new StringBuilder();
            string txt = "Select count(*)  from Belrator_DealersRegister where Guid ='" + SqlValue(uniqueid) + "'";
            DataTable dd = stock.Querytest(txt).Tables[0];
            if (dd.Rows.Count > 0)
            {
                if (int.Parse(dd.Rows[0][0].ToString()) > 0)
                    return true;
            }
            else
                return false;
            strSql.Append("Insert into   Belrator_DealersRegister(PhoneType,Guid,LoginID,Usevillage,UserName,Usecity,Usecounty,UsePeople,PhoneTel,Imie,Permissions,Banben) values ('"
                + SqlValue(type) + "','" + SqlValue(uniqueid) + "','" + SqlValue(pcid) + "','" + SqlValue(Cusercode) + "','" + SqlValue(Company) + "','" + SqlValue(Sheng) + "','" + SqlValue(Shi) + "','"
                + SqlValue(Person) + "','" + SqlValue(Tel) + "','" + SqlValue(Usercount) + "','" + SqlValue(PayFor) + "','" + SqlValue(banben) + "')");
            // The insert goes through ExecuteSqltest and succeeds only when it reports more than
            // zero affected rows.
            return stock.ExecuteSqltest(strSql.ToString()) > 0 ? true : false;
        }

        #endregion

        #endregion  BasicMethod
    }
}
