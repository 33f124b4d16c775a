/*
 * Handles device registration and licensing records by building SQL text and running it through
 * the DbHelperSQL instance passed into every method, together with a few values kept under the
 * current user's registry. The class holds no state of its own, so methods share only the database
 * and that registry key. Register is the main path: it checks whether the device is already bound,
 * reads the license end date and seat count from the newest Belrator_Register row or from the
 * registry, decrypts them with MD5Decrypt, and compares them with today and with the
 * active-license count. It then updates the existing binding through ifbang or adds a row through
 * InsertUser, and returns a "TRUE|..." or "FALSE|..." string. Most other methods append a suffix
 * built from a virtual-name argument to a table name or to a compared value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Web;
using Maticsoft.DBUtility;//Please add references
using System.IO;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Text.RegularExpressions;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// Has no fields, so each call depends only on its arguments, the database reached through
    /// stock, and the HKCU registry; the same instance can serve any number of calls in any order.
    /// </summary>
    public class Belrator_Register
    {
        /// <summary>
        /// 禁用用户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="Guid"></param>
        /// <param name="deleted"></param>
        /// <returns></returns>
        public bool deleted(DbHelperSQL stock, string Guid, string deleted, string VirualName)
        {
            // Builds the value compared with the Virual column: "A" becomes "_FinanceA", and null
            // or empty becomes "_Finance". The result is appended to the statement as-is, outside
            // quotes.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_Finance" + VirualName + "";
            }
            else
            {
                VirualName = "_Finance";
            }
            string strsql = "update Belrator_Register set IsStop='" + deleted + "' where UniqueKeyId='" + Guid + "' and Virual=" + VirualName + "";
            // Sets IsStop to the given flag for the rows with this key. Any non-negative row count
            // counts as success, so an update that matches zero rows still returns true.
            return stock.ExecuteSql(strsql) < 0 ? false : true;
        }

        /// <summary>
        /// 禁用用户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="tel"></param>
        /// <param name="pageSize"></param>
        /// <param name="pIndex"></param>
        /// <param name="recordCount"></param>
        /// <param name="order"></param>
        public DataTable GetisstopUserRegister(DbHelperSQL stock, string imie, string name, string type, string tel, int pageSize, int pIndex, ref int recordCount, string order, string virual)
        {
            // cond collects the optional LIKE filters. Each non-empty argument is trimmed and
            // matched as a substring, so a call with every filter empty returns all rows that pass
            // the fixed conditions.
            string cond = "";
            string cond2 = "";

            if (!string.IsNullOrEmpty(name))
            {
                cond += " and _Register.LoginUserName like '%" + name.Trim() + "%' ";
            }
            if (!string.IsNullOrEmpty(type))
            {
                cond += " and _Register.Type like '%" + type.Trim() + "%' ";
            }
            if (!string.IsNullOrEmpty(tel))
            {
                cond += " and _Register.PhoneTel like '%" + tel.Trim() + "%' ";
            }
            if (!string.IsNullOrEmpty(imie))
            {
                cond += " and _Register.Imie like '%" + imie.Trim() + "%' ";
            }
            // cond2 keeps only register rows whose key differs from the joined UserRegister key;
            // with a virtual name it also requires that VirtualName match.
            if (!string.IsNullOrEmpty(virual))
            {
                cond2 = " and _Register.UniqueKeyId<>table2.UniqueKeyId and table2.VirtualName=" + virual + "";
            }
            else
            {
                cond2 = " and _Register.UniqueKeyId<>table2.UniqueKeyId ";
            }
            // The count uses the same conditions as the page query: LastTime at least 10 calendar
            // days before today and IsStop '0'. A row last seen 9 days ago is left out, and one
            // seen 10 days ago is counted.
            string sql = "select count(1) from Belrator_Register as _Register left join (select * from UserRegister) as table2 on _Register.uniquekeyid=table2.UniqueKeyId and _Register.IMEI=table2.IMEI where DateDiff(\"d\",_Register.LastTime,GetDate())>=10 and _Register.IsStop='0' " + cond + " " + cond2 + ";";
            DataTable dt = stock.Query(sql).Tables[0];
            // The count comes back as one cell, and its text is parsed into recordCount so the
            // caller can work out the number of pages.
            recordCount = int.Parse(dt.Rows[0][0].ToString());

            // Pages with "top N where ID not in (top N*(pIndex-1))" under the same ordering. With
            // pageSize 20 and pIndex 3, the 40 highest IDs are skipped and the next 20 returned.
            // pIndex 1 gives "top 0", so nothing is skipped. pIndex must be at least 1, because 0
            // would make the skip count negative.
            string sql1 = "select top " + pageSize + " _Register.* from Belrator_Register as _Register left join (select * from UserRegister) as table2 on _Register.uniquekeyid=table2.UniqueKeyId and _Register.IMEI=table2.IMEI where _Register.ID not in (select top " + (pageSize * (pIndex - 1)) + " _Register.ID from Belrator_Register as _Register left join (select * from UserRegister) as table2 on _Register.uniquekeyid=table2.UniqueKeyId and _Register.IMEI=table2.IMEI where DateDiff(\"d\",_Register.LastTime,GetDate())>=10 and _Register.IsStop='0' " + cond2 + " " + cond + " order by _Register.ID desc) and DateDiff(\"d\",_Register.LastTime,GetDate())>=10 and _Register.IsStop='0' " + cond2 + " " + cond + " order by _Register.ID desc";
            return stock.Query(sql1.ToString()).Tables[0];
        }

        public DataTable GetRegister(DbHelperSQL stock, string where)
        {

            // where is appended right after the table name, so it must bring its own leading space
            // and WHERE keyword. An empty string returns the whole table.
            string sql = "select * from Belrator_Register" + where + " ";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }

        public DataTable GetRegisterID(DbHelperSQL stock, string VirualName)
        {
            // The suffix is appended to the table name: "X" selects from UserRegister_LicenseX,
            // and empty selects from UserRegister_License. Rows come back with the latest
            // LimitTIme first.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_License";
            }

            string sql = " select * from UserRegister" + VirualName + " order by LimitTIme desc ";
            return stock.Querytest(sql).Tables[0];
        }


        /// <summary>
        /// 更新用户的详情
        /// </summary>
        /// <returns></returns>
        public bool UpdateUser(DbHelperSQL stock, string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
        {
            // Also stamps LastTime with the current local time as "yyyy-MM-dd HH:mm:ss". Unlike
            // deleted, this returns true only when at least one row changed.
            string strsql = "update belrator_Register set UsePeople='" + USEPEOPLE + "',PhoneType='" + PHONETYPE + "',PhoneTel='" + PHONETEL + "',LastTime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where UniqueKeyId='" + GUID + "' ";
            return stock.ExecuteSql(strsql) > 0 ? true : false;
        }

        public DataTable GetData(DbHelperSQL stock)
        {
            DataTable list = new DataTable();
            // Returns the 10 newest rows by id. Register reads only row 0, which is the row with
            // the highest id.
            string sql = "select top 10 * from  Belrator_Register order by id desc ";
            list = stock.Querytest(sql).Tables[0];
            return list;
        }

        public bool GetRegisterr(DbHelperSQL stock)
        {
            string strgetdbtest = "Virual";
            // Asks the helper for text from the newest row. The initial value is always
            // overwritten, and an empty result means false. The code is the same as
            // GetRegister(stock).
            string strsql = "select top 1 * from  Belrator_Register order by id desc ";
            strgetdbtest = stock.sqltonametext(strsql, 0);
            return strgetdbtest == "" ? false : true;
        }

        public DataTable GetisstopUserRegister(DbHelperSQL stock, string imie, string name, string type, string tel, string virualname)
        {
            string virual = "";
            // Trim is called on each filter directly, so a null argument throws
            // NullReferenceException; callers pass empty strings to skip a filter.
            if (name.Trim() != "")
            {
                virual += " and _Register.LoginUserName like '%" + name.Trim() + "%' ";
            }
            if (type.Trim() != "")
            {
                virual += " and _Register.Type like '%" + type.Trim() + "%' ";
            }
            if (tel.Trim() != "")
            {
                virual += " and _Register.PhoneTel like '%" + tel.Trim() + "%' ";
            }
            if (imie.Trim() != "")
            {
                virual += " and _Register.Imie like '%" + imie.Trim() + "%' ";
            }
            // Pieces are joined in order: the base select, the LIKE filters, the key comparison
            // against UserRegister with its VirtualName, and then newest-first ordering.
            string[] data = new string[]{"select * from belrator_Register",
             virual," and _Register.UniqueKeyId<>UserRegister.UniqueKeyId and UserRegister.VirtualName=",
             virualname,
             "  order by id desc ",
            };
            string strsql = string.Concat(data);

            DataTable dt = stock.Query(strsql).Tables[0];
            return dt;
        }



        /// <summary>
        /// 修改授权人数
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <param name="VirualName"></param>
        /// <returns></returns>
        public bool UpdateOne(DbHelperSQL stock, string imie, string VirualName)
        {
            // Builds the Virual value: "A" becomes "_LicenseA", and empty becomes "_License".
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_License";
            }
            bool getboo = false;
            // Removes every UserRegister binding for this IMEI that carries the given Virual
            // value.
            string sql = "delete from UserRegister where IMEI='" + imie + "' and Virual=" + VirualName + "";

            int dt = stock.ExecuteSql(sql);
            // Any non-negative count is success, so deleting zero rows still returns true.
            if (dt >= 0)
            {
                getboo = true;
            }
            else
            {
                getboo = false;
            }
            return getboo;
        }

        /// <summary>
        /// 通过ID更新用户注册码
        /// </summary>
        /// <param name="Guid"></param>
        /// <param name="upid"></param>
        /// <returns></returns>
        public bool UpdateUserUpID(DbHelperSQL stock, string Guid, string upid, string VirualName)
        {
            // The Guid argument is matched against the IMEI column, and upid is written into
            // LicenseStr of BelratorUser. A virtual name "A" gives the VirtualName value
            // "_LicenseA".
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_License";
            }
            string[] data = new string[]{"update BelratorUser set LicenseStr='",
             upid,
             "' where IMEI='",
             Guid,
             "' and VirtualName=",
             VirualName,
             ""
            };
            string strsql = string.Concat(data);

            int dt = stock.ExecuteSql(strsql);
            // Succeeds on any non-negative row count, including zero.
            return dt < 0 ? false : true;
        }

        public DataTable GetDataa(DbHelperSQL stock)
        {
            DataTable list = new DataTable();
            // Same query as GetData: the 10 rows with the highest id, newest first.
            string sql = "select top 10 * from  Belrator_Register order by id desc ";
            list = stock.Querytest(sql).Tables[0];
            return list;
        }

        /// <summary>
        /// 获取最大授权人数
        /// </summary>
        public string GetZhuceCount(DbHelperSQL stock)
        {
            string zhuCount = "";
            // Counts the UserRegister rows whose limittime is still in the future. Register parses
            // this text with int.Parse and compares it with the allowed seat count.
            string strBand = "select count(*) from UserRegister where limittime>getdate()";
            zhuCount = stock.Query(strBand).Tables[0].Rows[0][0].ToString();
            return zhuCount;
        }

        private string RandomPassword()
        {
            // Multiplies (byte + 1) over the 16 bytes of a new Guid, so a byte of 0 adds a factor
            // of 1 and a byte of 255 adds 256. In the default unchecked context the long product
            // wraps around. The current Ticks value is then subtracted, and the result is
            // formatted as lowercase hex; a negative result prints as its 16-digit
            // two's-complement form.
            long n = 1;
            Guid newguid = Guid.NewGuid();
            byte[] ba = newguid.ToByteArray();
            foreach (byte b in ba)
                n *= ((int)b + 1);
            return string.Format("{0:x}", n - DateTime.Now.Ticks);
        }


        /// <summary>
        /// 获取用户时长
        /// </summary>
        /// <returns></returns>
        public string GetShiyong(DbHelperSQL stock)
        {
            // Returns the first column of the newest row, or an empty string when the table is
            // empty. Register decrypts this value as a date.
            string a = "";
            string sql = "select top 1 * from Belrator_Register order by id desc";
            DataTable dt = stock.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                a = dt.Rows[0][0].ToString();
            }
            return a;
        }

        /// <summary>
        /// 获取所有用户时长信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserLife(DbHelperSQL stock)
        {
            string sql = "select * from Belrator_Register order by ID desc";
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;
        }

        public bool iflizhi(DbHelperSQL stock, string Phonenum)
        {
            bool getisr = false;
            // Counts the active (deleted '0') register rows for this IMEI.
            string sql = "select count(*) from Belrator_Register where IMEI='" + Phonenum + "' and deleted='0'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Only a count of exactly "1" gives true; zero or two or more matching rows give
                // false.
                if (dt.Rows[0][0].ToString() == "1")
                {
                    getisr = true;
                }
            }
            return getisr;
        }


        public string Register(DbHelperSQL stock, string IfUpdate, string Phonenum, string PhoneType, string PhoneTel,
            string logihnid, string loginname, string UsePeople)
        {
            // backStr stays empty on some paths below, and an empty string is what Register
            // returns after a swallowed exception or an unfinished branch.
            string backStr = "";
            string stopreg = "";
            string usecount = "";
            string registtime = "";
            string registCount = "";
            // Both checks must pass: the device has an active UserRegister binding, and exactly
            // one active Belrator_Register row exists for it. Then "TRUE|exist" is returned
            // without changing anything.
            if (ifbangg(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) && iflizhi(stock, Phonenum))
            {
                backStr = "TRUE|exist";
                return backStr;
            }

            // When the newest register row yields text, the license values come from the database;
            // otherwise they come from the HKCU registry values.
            if (GetRegister(stock) == true)
            {
                // The returned IsStop value is not kept.
                GetIfISSTOP(stock);

                // stopreg is the end-date text of the newest row. An empty value later selects the
                // trial branch.
                stopreg = GetIfRegister(stock);
                usecount = GetShiyong(stock);
                DataTable list = GetData(stock);
                // RegisterTime and RegisterCount are read from GetData's first row, which is the
                // same newest row.
                if (list.Rows.Count > 0)
                {
                    registtime = list.Rows[0]["RegisterTime"].ToString();
                    registCount = list.Rows[0]["RegisterCount"].ToString();
                }
                else
                {
                  
                    // Falls back to the registry when the table query returns no rows. GetValue
                    // gives null for a missing value, and calling ToString on that null throws out
                    // of Register, because this part is not inside a try block.
                    RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                    if (myKey != null)
                    {
                        object IsUse = myKey.GetValue("lqgzaer");
                        if (IsUse.ToString() == "")
                        {
                            stopreg = "";
                        }
                        else
                        {
                            stopreg = IsUse.ToString();
                        }
                        object IsCustomer = myKey.GetValue("bsefdz");
                        // The result of this ToString call is not used.
                        IsCustomer.ToString();
                        object IsZhuti = myKey.GetValue("bidjhb");
                        if (IsZhuti.ToString() == "")
                        {
                            usecount = "";
                        }
                        else
                        {
                            usecount = IsZhuti.ToString();
                        }
                        object IsCusCode = myKey.GetValue("RegisterTime");
                        if (IsCusCode.ToString() == "")
                        {
                            registtime = "";
                        }
                        else
                        {
                            registtime = IsCusCode.ToString();
                        }
                        object IsOtherCode = myKey.GetValue("RegisterCount");
                        if (IsOtherCode.ToString() == "")
                        {
                            registCount = "";
                        }
                        else
                        {
                            registCount = IsOtherCode.ToString();
                        }
                    }
                    myKey.Close();
                }
            }
            else
            {
                // Same registry reads as above, used when GetRegister finds no newest row at all.
                RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                if (myKey != null)
                {
                    object IsUse = myKey.GetValue("lqgzaer");
                    if (IsUse.ToString() == "")
                    {
                        stopreg = "";
                    }
                    else
                    {
                        stopreg = IsUse.ToString();
                    }
                    object IsCustomer = myKey.GetValue("bsefdz");
                    IsCustomer.ToString();
                    object IsZhuti = myKey.GetValue("bidjhb");
                    if (IsZhuti.ToString() == "")
                    {
                        usecount = "";
                    }
                    else
                    {
                        usecount = IsZhuti.ToString();
                    }
                    object IsCusCode = myKey.GetValue("RegisterTime");
                    if (IsCusCode.ToString() == "")
                    {
                        registtime = "";
                    }
                    else
                    {
                        registtime = IsCusCode.ToString();
                    }
                    object IsOtherCode = myKey.GetValue("RegisterCount");
                    if (IsOtherCode.ToString() == "")
                    {
                        registCount = "";
                    }
                    else
                    {
                        registCount = IsOtherCode.ToString();
                    }
                }
                myKey.Close();
            }
            // The trial branch. usecount is decrypted with the first fixed key into a start date,
            // and TotalDays is truncated. A start 15.9 days ago gives 15 and passes, while 16 days
            // gives "FALSE|overdone".
            if (stopreg == "")
            {
                if ((int)(DateTime.Now - DateTime.Parse(MD5Decrypt(usecount.ToString(), "KEY_PH01"))).TotalDays > 15)
                {
                    backStr = "FALSE|overdone";
                    return backStr;
                }
                else
                {
                    // First tries to refresh an existing binding through ifbang, passing a new
                    // random value encrypted with the second key. ifbang returns false when no
                    // binding exists.
                    string getstr = RandomPassword();
                    if (ifbang(stock, MD5Encrypt(getstr, "KEY_PH02"), IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))
                    {
                        backStr = "TRUE|SUCCESS";
                        return backStr;
                    }
                    else
                    {
                        // With no binding, a fresh random key is made and a new register row is
                        // inserted with an empty isstop, so the IsStop column is left out of that
                        // insert.
                        getstr = RandomPassword();
                        if (InsertUser(stock, MD5Encrypt(getstr, "KEY_PH02"), logihnid, loginname, Phonenum, PhoneType, PhoneTel, "", UsePeople) == true)
                        {
                            backStr = "TRUE|SUCCESS";
                            return backStr;
                        }
                        else
                        {
                            backStr = "FALSE|failure";
                            return backStr;
                        }
                    }
                }
            }
            else
            {
                // The licensed branch. duibitime is today's date with the time dropped by
                // formatting and parsing. stopreg is decrypted with the third key into the end
                // date. A later today means "FALSE|overdone", and the end day itself still passes.
                DateTime nowtime = DateTime.Now;
                DateTime duibitime = DateTime.Parse(nowtime.ToString("yyyy-MM-dd"));
                string jiemi = MD5Decrypt(stopreg, "KEY_PH03");
                DateTime dtStopreg = DateTime.Parse(jiemi);
                if (System.DateTime.Compare(duibitime, dtStopreg) > 0)
                {
                    backStr = "FALSE|overdone";
                    return backStr;
                }
                else
                {
                    // Any exception below is swallowed, so Register then returns the empty
                    // backStr.
                    try
                    {
                        string getRegisnum = "";
                        string getNum = "";
                        try
                        {
                            // The decrypted count text is split on '_', and element 1 is the
                            // allowed seat count. A decrypt failure or a missing element falls
                            // into the catch, which retries with the RegisterCount value from the
                            // registry.
                            string[] RegisCountDecrypt = MD5Decrypt(registCount, "KEY_PH04").Split('_');
                            getRegisnum = GetZhuceCount(stock);
                            getNum = RegisCountDecrypt[1];
                        }
                        catch
                        {
                            RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                            if (myKey != null)
                            {
                                object getregiscount = myKey.GetValue("RegisterCount");
                                if (getregiscount.ToString() != "")
                                {
                                    string RegisCountDecrypt = MD5Decrypt(getregiscount.ToString(), "KEY_PH04");
                                    string[] RegisCountDecryt = RegisCountDecrypt.Split('_');
                                    getNum = RegisCountDecryt[1];
                                    getRegisnum = GetZhuceCount(stock);
                                }
                            }
                        }
                        // The decrypted text is not kept. Its only effect is to throw, and so end
                        // in the outer catch, when registtime does not decrypt.
                        MD5Decrypt(registtime, "KEY_PH05");
                        // Free seats remain when the allowed count is greater than the number of
                        // active licenses, for example 10 allowed and 7 active.
                        if (int.Parse(getNum) > int.Parse(getRegisnum))
                        {
                            try
                            {
                                // For a device that is already bound, the binding is refreshed
                                // (its result is ignored). The method then succeeds either because
                                // the registry already holds a non-blank value named after the
                                // phone number, or after it stores one.
                                if (ifbangding(stock, Phonenum))
                                {
                                    string newimieid = RandomPassword();
                                    ifbang(stock, MD5Encrypt(newimieid, "KEY_PH02"), IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel);
                                    bool isRReg = false;
                                    RegistryKey reg;
                                    reg = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
                                    RegistryKey findreg;
                                    findreg = reg.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                    if (findreg != null)
                                    {
                                        object value = findreg.GetValue(Phonenum);
                                        if (value == null)
                                        {
                                            isRReg = false;

                                        }
                                        else
                                        {
                                            string valuestr = value.ToString();
                                            if (valuestr.Trim() == "")
                                            {
                                                isRReg = false;
                                            }
                                            else
                                            {
                                                isRReg = true;
                                            }
                                        }
                                        findreg.Close();
                                    }
                                    else
                                    {
                                        // When the registry key is missing, it is created so that
                                        // the later write-back can open it.
                                        RegistryKey regokey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                                        regokey.Close();
                                    }
                                    if (isRReg)
                                    {
                                        backStr = "TRUE|SUCCESS";
                                        return backStr;
                                    }
                                    RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                    if (regkey != null)
                                    {
                                        // Stores the phone number, encrypted with the sixth key,
                                        // under a value named after the phone number itself. Later
                                        // calls use this entry to tell whether the device has been
                                        // seen before.
                                        regkey.SetValue(Phonenum, MD5Encrypt(Phonenum, "KEY_PH06"));
                                        regkey.Close();
                                    }
                                    backStr = "TRUE|SUCCESS";
                                    return backStr;

                                }
                                else
                                {
                                    // For an unbound device, a new binding is made only when the
                                    // registry already records the phone number. Otherwise the
                                    // number is just recorded, and the method returns an empty
                                    // string through the return below.
                                    bool isRReg = false;
                                    RegistryKey reg;
                                    reg = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
                                    RegistryKey findreg;
                                    findreg = reg.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                    if (findreg != null)
                                    {
                                        object value = findreg.GetValue(Phonenum);
                                        if (value == null)
                                        {
                                            isRReg = false;

                                        }
                                        else
                                        {
                                            string valuestr = value.ToString();
                                            if (valuestr.Trim() == "")
                                            {
                                                isRReg = false;
                                            }
                                            else
                                            {
                                                isRReg = true;
                                            }
                                        }
                                        findreg.Close();
                                    }
                                    else
                                    {
                                        RegistryKey regokey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                                        regokey.Close();
                                    }
                                    if (isRReg)
                                    {
                                        string newimieid = RandomPassword();
                                        if (ifbang(stock, MD5Encrypt(newimieid, "KEY_PH02"), IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))
                                        {
                                            backStr = "TRUE|SUCCESS";
                                            return backStr;
                                        }
                                        else
                                        {
                                            newimieid = RandomPassword();
                                            // The IsStop value for the new row is the random key
                                            // plus "_Finance", encrypted with the seventh key.
                                            string randNum = newimieid + "_Finance";
                                            if (InsertUser(stock, MD5Encrypt(newimieid, "KEY_PH02"), logihnid, loginname, Phonenum, PhoneType, PhoneTel, MD5Encrypt(randNum, "KEY_PH07"), UsePeople) == true)
                                            {
                                                backStr = "TRUE|SUCCESS";
                                                return backStr;
                                            }
                                            else
                                            {
                                                backStr = "FALSE|failure";
                                                return backStr;
                                            }
                                        }
                                    }
                                    else
                                    {

                                        RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                        if (regkey != null)
                                        {
                                            regkey.SetValue(Phonenum, MD5Encrypt(Phonenum, "KEY_PH06"));
                                            regkey.Close();
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // Reached after a swallowed exception or after the branch that only
                            // records the phone number; backStr is empty in those cases.
                            return backStr;
                        }
                        // The seats are exactly full. A bound device still succeeds. For an
                        // unbound device ifbang finds no binding, so a number recorded earlier
                        // leads to "FALSE|failure", and a first sighting only records the number
                        // and returns an empty string.
                        if (int.Parse(getNum) == int.Parse(getRegisnum))
                        {
                            if (ifbangding(stock, Phonenum))
                            {
                                bool isRReg = false;
                                RegistryKey reg;
                                reg = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
                                RegistryKey findreg;
                                findreg = reg.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                if (findreg != null)
                                {
                                    object value = findreg.GetValue(Phonenum);
                                    if (value == null)
                                    {
                                        isRReg = false;

                                    }
                                    else
                                    {
                                        string valuestr = value.ToString();
                                        if (valuestr.Trim() == "")
                                        {
                                            isRReg = false;
                                        }
                                        else
                                        {
                                            isRReg = true;
                                        }
                                    }
                                }
                                else
                                {
                                    RegistryKey regokey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                                    regokey.Close();
                                }
                                if (isRReg)
                                {
                                    backStr = "TRUE|SUCCESS";
                                    return backStr;
                                }
                                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                if (regkey != null)
                                {
                                    regkey.SetValue(Phonenum, MD5Encrypt(Phonenum, "KEY_PH06"));
                                    regkey.Close();
                                }
                                backStr = "TRUE|SUCCESS";
                                return backStr;
                            }
                            else
                            {
                                bool isRReg = false;
                                RegistryKey reg;
                                reg = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
                                RegistryKey findreg;
                                findreg = reg.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                if (findreg != null)
                                {
                                    object value = findreg.GetValue(Phonenum);
                                    if (value == null)
                                    {
                                        isRReg = false;

                                    }
                                    else
                                    {
                                        string valuestr = value.ToString();
                                        if (valuestr.Trim() == "")
                                        {
                                            isRReg = false;
                                        }
                                        else
                                        {
                                            isRReg = true;
                                        }
                                    }
                                }
                                else
                                {
                                    RegistryKey regokey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                                    regokey.Close();
                                }
                                if (isRReg)
                                {
                                    string getstr = RandomPassword();
                                    if (ifbang(stock, MD5Encrypt(getstr, "KEY_PH02"), IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel))
                                    {
                                        backStr = "TRUE|SUCCESS";
                                        return backStr;
                                    }
                                    else
                                    {
                                        backStr = "FALSE|failure";
                                        return backStr;
                                    }
                                }
                                else
                                {

                                    RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
                                    if (regkey != null)
                                    {
                                        regkey.SetValue(Phonenum, MD5Encrypt(Phonenum, "KEY_PH06"));
                                        regkey.Close();
                                    }
                                }

                            }
                        }
                        else
                        {
                            // More active licenses than allowed seats gives "FALSE|failure".
                            backStr = "FALSE|failure";
                            return backStr;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return backStr;
        }




        /// <summary>
        /// 插入用户的详情
        /// </summary>
        /// <returns></returns>
        public bool InsertUser(DbHelperSQL stock, string Guid, string Loginid, string UserName,
            string Imie,
            string PhoneType,
            string PhoneTel,
            string isstop, string UsePeople)
        {
            // Two statements differ only in whether IsStop is written. A blank isstop leaves that
            // column to the table default. isstop must not be null, because Trim is called on it.
            string strsql = "";
            DateTime a = DateTime.Now;
            // RegisterTime is set to the current local time as text, and deleted is always
            // inserted as '0'.
            string LastTime = a.ToString("yyyy-MM-dd HH:mm:ss");
            if (isstop.Trim() == "")
            {
                strsql = "Insert into belrator_Register(UniqueKeyId,LoginUserId,LoginUserName,Imie,PhoneType,PhoneTel,UsePeople,RegisterTime,deleted) values(" +
                     "'" + Guid + "'," +
                     "'" + Loginid + "'," +
                     "'" + UserName + "'," +
                     "'" + Imie + "'," +
                     "'" + PhoneType + "'," +
                     "'" + PhoneTel + "'," +
                     "'" + UsePeople + "'," +
                      "'" + LastTime + "'," +
                     "'0')";
            }
            else
            {
                strsql = "Insert into belrator_Register(UniqueKeyId,LoginUserId,LoginUserName,Imie,PhoneType,PhoneTel,IsStop,UsePeople,RegisterTime,deleted) values(" +
                    "'" + Guid + "'," +
                    "'" + Loginid + "'," +
                    "'" + UserName + "'," +
                    "'" + Imie + "'," +
                    "'" + PhoneType + "'," +
                    "'" + PhoneTel + "'," +
                    "'" + isstop + "'," +
                    "'" + UsePeople + "'," +
                        "'" + LastTime + "'," +
                    "'0')";
            }
            // True only when the insert reports at least one affected row.
            return stock.ExecuteSql(strsql) > 0 ? true : false;

        }

        public DataTable Getifbang(DbHelperSQL stock, string imie)
        {

            // Returns every active register row for the IMEI, in the order the database gives.
            string strsql = "select * from belrator_Register where IMEI='" + imie + "' and deleted='0'";
            DataTable getdt = stock.Query(strsql).Tables[0];
            return getdt;
        }

        public bool update(DbHelperSQL stock, string imie, string guid, string loginid)
        {
            bool IsUpdate = false;
            string strsql = "update belrator_Register set Imie='" + imie + "',UniqueKeyId='" + guid + "',LoginUserId='" + loginid + "'";
            // True when the update reports at least one changed row.
            int getIsUpdate = stock.ExecuteSql(strsql);
            if (getIsUpdate > 0)
                IsUpdate = true;
            return IsUpdate;
        }

        public bool ifbangding(DbHelperSQL stock, string imie)
        {
            bool bang = false;
            // True when at least one active UserRegister binding exists for the IMEI.
            string strsql = "select count(*) from UserRegister where IMEI='" + imie + "' and Deleted='0' ";
            DataTable dt = stock.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0)
            {
                bang = true;
            }
            return bang;
        }

        public bool ifbangg(DbHelperSQL stock, string IfUpdate, string imie, string Loginid, string UserName,
             string UsePeople,
             string PhoneType,
             string PhoneTel)
        {
            bool bang = false;
            // Same check as ifbangding: true when the IMEI has at least one active UserRegister
            // binding.
            string strsql = "select count(*) from UserRegister where IMEI='" + imie + "' and Deleted='0' ";
            DataTable dt = stock.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0)
            {
                bang = true;
            }
            return bang;
        }

        public bool ifbang(DbHelperSQL stock, string guid, string IfUpdate, string imie, string Loginid, string UserName,
            string UsePeople,
            string PhoneType,
            string PhoneTel)
        {
            bool bang = false;
            // Updates only when an active binding exists. A count of zero returns false, and
            // Register then falls back to InsertUser.
            string strsql = "select count(*) from UserRegister where IMEI='" + imie + "' and Deleted='0'";
            DataTable dt = stock.Query(strsql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    // Increments UpateRegisterCout, overwrites the login id and name, stores
                    // UsePeople in History, replaces the phone type and number, and stamps
                    // LastTime with the current local time.
                    string strsql1 = "Update  UserRegister set UpateRegisterCout=UpateRegisterCout+1,LoginUserId=" +
                        "'" + Loginid + "'," +
                        "LoginUserName=" +
                        "'" + UserName + "'," +
                        " History=" +
                        "'" + UsePeople + "'," +
                            " PhoneType=" +
                        "'" + PhoneType + "'," +
                            " PhoneTel=" +
                        "'" + PhoneTel + "'," +
                        "LastTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                        "where IMEI='" + imie + "' and Deleted='0' ";
                    int getdatas = stock.ExecuteSql(strsql1);
                    // Any non-negative row count from the update means success.
                    if (getdatas >= 0)
                    {
                        bang = true;
                    }
                }
            }
            return bang;
        }
        public string MD5Encrypt(string CDKEY, string sKey)
        {
            // Encrypts with DES in the provider's default CBC mode with PKCS7 padding. The ASCII
            // bytes of sKey serve as both key and IV, so sKey must be exactly 8 characters or the
            // assignment throws.
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            // The input is read with Encoding.Default, so MD5Decrypt must use the same encoding to
            // get the original text back.
            byte[] bytes = Encoding.Default.GetBytes(CDKEY);
            provider.Key = Encoding.ASCII.GetBytes(sKey);
            provider.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream stream2 = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write);
            stream2.Write(bytes, 0, bytes.Length);
            // FlushFinalBlock writes the padded last block; without it the last partial block
            // would be missing from the output.
            stream2.FlushFinalBlock();
            StringBuilder builder = new StringBuilder();
            // Each ciphertext byte becomes two uppercase hex digits. A 5-byte input pads to 8
            // bytes and gives 16 characters, and an 8-byte input pads to 16 bytes and gives 32
            // characters.
            foreach (byte num in stream.ToArray())
            {
                builder.AppendFormat("{0:X2}", num);
            }
            return builder.ToString();
        }


        /// <summary>
        /// 获取机器码 
        /// </summary>
        public string GetPCMACaddress()
        {
            // The machine string is the LogPixels value from the current user's Internet Explorer
            // Main key, followed by the physical addresses of qualifying Ethernet or Wi-Fi
            // adapters. CreateSubKey opens the key, or creates it when missing.
            string temp = "";
            try
            {
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main");
                if (regkey != null)
                {
                    object getvalue = regkey.GetValue("LogPixels");
                    if (getvalue != null)
                    {
                        if (getvalue.ToString() != "")
                        {
                            temp += getvalue.ToString();
                        }
                    }
                }



                // The adapter's Id is inserted into this path to locate its Linkage entry under
                // the local machine hive.
                string MAC = "HKEY_LOCAL_MACHINE//SYSTEM//CurrentControlSet//Control//Class//";

                string RMAC = string.Empty;
                try
                {
                    NetworkInterface[] fNetworkInterface = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface adapter in fNetworkInterface)
                    {

                        // Only Ethernet and Wireless80211 adapters that report a non-empty
                        // physical address are considered.
                        if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet || adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                            && adapter.GetPhysicalAddress().ToString().Length != 0)
                        {
                            string siteReg = MAC + adapter.Id + @"//Linkage";
                            RegistryKey mKey = Registry.LocalMachine.OpenSubKey(siteReg, false);
                            if (mKey != null)
                            {
                                string strPnpInstanceID = mKey.GetValue("PnpInstanceID", "").ToString();
                                // The adapter is kept only when its PnpInstanceID is longer than 3
                                // characters and contains "PCI".
                                if (strPnpInstanceID.Length > 3 && strPnpInstanceID.IndexOf("PCI") >= 0)
                                    RMAC += adapter.GetPhysicalAddress().ToString();
                            }
                        }
                    }
                }
                catch (Exception)
                { }

                // PhysicalAddress.ToString already has no dashes; removing them keeps the result
                // as plain hex in either case.
                temp += RMAC.Replace("-", "");

            }
            catch
            {
            }
            return temp;
        }




        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="CDKEY"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public string MD5Decrypt(string CDKEY, string sKey)
        {
            // Reverses MD5Encrypt. Each pair of hex characters becomes one byte, so "0A" gives 10,
            // and an odd trailing character is ignored because the length is halved.
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            byte[] buffer = new byte[CDKEY.Length / 2];
            for (int i = 0; i < (CDKEY.Length / 2); i++)
            {
                int num2 = Convert.ToInt32(CDKEY.Substring(i * 2, 2), 0x10);
                buffer[i] = (byte)num2;
            }
            // The key and IV must match those used for encryption. A wrong key or corrupt input
            // usually makes FlushFinalBlock throw CryptographicException, and Register relies on
            // that to reach its catch blocks.
            provider.Key = Encoding.ASCII.GetBytes(sKey);
            provider.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write);
            stream2.Write(buffer, 0, buffer.Length);
            stream2.FlushFinalBlock();
            // Decodes with Encoding.Default to match the encoding MD5Encrypt used.
            return Encoding.Default.GetString(stream.ToArray());
        }

        /// <summary>
        /// 获取是否禁用
        /// </summary>
        /// <returns></returns>
        public string GetIfISSTOP(DbHelperSQL stock)
        {
            string a = "";
            // The query has no ORDER BY, so which row supplies the returned IsStop value is up to
            // the database.
            string sql = "select IsStop from Belrator_Register";
            DataTable dt = stock.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                a = dt.Rows[0][0].ToString().Trim();
            }
            return a;
        }

        /// <summary>
        /// 获取注册截止时间
        /// </summary>
        /// <returns></returns>
        public string GetIfRegister(DbHelperSQL stock)
        {
            string a = "";
            // Orders by id descending and reads only the first row, so this is the newest row's
            // RegisterEndTime, trimmed, or an empty string when the table is empty.
            string sql = "select RegisterEndTime from belrator_Register order by id desc";
            DataTable dt = stock.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                a = dt.Rows[0][0].ToString().Trim();
            }
            return a;
        }


        public bool GetRegister(DbHelperSQL stock)
        {
            string strgetdbtest = "Virual";
            // Register uses this to choose between database values and the registry fallback. A
            // non-empty text from the newest row means true.
            string strsql = "select top 1 * from  Belrator_Register order by id desc ";
            strgetdbtest = stock.sqltonametext(strsql, 0);
            return strgetdbtest == "" ? false : true;
        }

        /// <summary>
        /// 获取所有用户图表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserLife(DbHelperSQL stock, string VirualName)
        {

            // The suffix goes on the BelratorUser table name: "X" gives BelratorUser_LicenseX,
            // while empty gives BelratorUser_Finance.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_Finance";
            }
            string sql = "select * from BelratorUser" + VirualName;
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="type"></param>
        /// <param name="uniqueid"></param>
        /// <param name="pcid"></param>
        /// <param name="Cusercode"></param>
        /// <param name="Company"></param>
        /// <param name="Sheng"></param>
        /// <param name="Shi"></param>
        /// <param name="Person"></param>
        /// <param name="Tel"></param>
        /// <param name="Usercount"></param>
        /// <param name="PayFor"></param>
        /// <param name="banben"></param>
        /// <returns></returns>
        public bool Updatep(DbHelperSQL stock, string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname)
        {
            string virual = "";
            // Builds the Virual value for the existence check: "A" gives "_LicenseA", and empty
            // gives "_License".
            if (!string.IsNullOrEmpty(virualname))
            {
                virual = "_License" + virualname + "";
            }
            else
            {
                virual = "_License";
            }
            StringBuilder strSQL = new StringBuilder();
            bool fl = false;
            // If a hardware row with this key already exists, fl becomes true and nothing is
            // written.
            string strgive = "select count(1) from RegisterHardWare where Uniquekeyid='" + uniqueid + "' and Virual=" + virual;
            DataTable dt = stock.Querytest(strgive).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    fl = true;
                }
                else
                {
                    // Inserts 13 positional values without a column list, so their order must
                    // match the column order of RegisterHardWare. The last value is the raw
                    // virtual name, not the suffixed one.
                    strSQL.Append("Insert into RegisterHardWare values(");
                    strSQL.Append("'" + type + "',");
                    strSQL.Append("'" + uniqueid + "',");
                    strSQL.Append("'" + pcid + "',");
                    strSQL.Append("'" + Cusercode + "',");
                    strSQL.Append("'" + Company + "',");

                    strSQL.Append("'" + Sheng + "',");
                    strSQL.Append("'" + Shi + "',");
                    strSQL.Append("'" + Person + "',");
                    strSQL.Append("'" + Tel + "',");
                    strSQL.Append("'" + Usercount + "',");
                    strSQL.Append("'" + PayFor + "',");
                    strSQL.Append("'" + banben + "',");
                    strSQL.Append("'" + virualname + "')");

                    // True only when the insert reports a row; false also results when the count
                    // query returns no rows at all.
                    fl = stock.ExecuteSqltest(strSQL.ToString()) > 0 ? true : false;
                }
            }


            return fl;
        }

        public bool UpdateGetRegisterID(DbHelperSQL stock, string Cusercode, string Company, string Sheng, string Shi, string RegisterType,
        string Person, string Tel, string Usercount, string Payfor, string banben, string id, string virtualname)
        {
            if (!string.IsNullOrEmpty(virtualname))
            {
                virtualname = "_License" + virtualname + "";
            }
            else
            {
                virtualname = "_License";
            }
            // Overwrites ten Register* columns of the UserRegister rows whose IMEI equals id and
            // whose Virual matches the suffixed name; any non-negative count is success.
            string strsql = "update UserRegister set RegisterCusercode='" + Cusercode + "'," +
                "RegisterCompany='" + Company + "'," +
                "RegisterSheng='" + Sheng + "'," +
                "RegisterShi='" + Shi + "'," +
                "RegisterType='" + RegisterType + "'," +
                "RegisterPerson='" + Person + "'," +
                "RegisterTel='" + Tel + "'," +
                "RegisterUsercount='" + Usercount + "'," +
                "RegisterPayfor='" + Payfor + "'," +
                "Registerbanben='" + banben + "' where IMEI='" + id + "' and Virual=" + virtualname + "";
            return stock.ExecuteSqltest(strsql) < 0 ? false : true;
        }

        /// <summary>
        /// 获取禁用或者未授权的用户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="virtualname"></param>
        /// <returns></returns>
        public DataTable GetRegisterIDIstop(DbHelperSQL stock, string virtualname)
        {
            string virual = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                virual = "_License" + virtualname + "";
            }
            else
            {
                virual = "_License";
            }
            // The suffix is appended to the RegisterHardWare table name, and register rows are
            // joined with hardware rows on the unique key.
            string sql = "select RegisterHardWare.PCID,RegisterHardWare.Uniquekeyid from Belrator_Register ,RegisterHardWare" + virual + " where Belrator_Register.UniqueKeyId=RegisterHardWare.Uniquekeyid and Belrator_Register.UniqueKeyId<>UserRegister.UniqueKeyId ";
            return stock.Querytest(sql).Tables[0];


        }

        /// <summary>
        /// 获取机器码 
        /// </summary>
        public string GetPCMACaddress(string virtualname)
        {
            string PCID = "";
            string Mac = "";
            // A non-empty virtual name switches to reading adapter data from wmic; otherwise this
            // delegates to the parameterless overload.
            if (!string.IsNullOrEmpty(virtualname))
            {
                Process p = new Process();
                p.StartInfo = new ProcessStartInfo("wmic", "nic where PhysicalAdapter=true get MACAddress");
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // Reads all of wmic's output, lowercases it, and strips label words so that later
                // matching works on lowercase text.
                string info = p.StandardOutput.ReadToEnd().ToLower().Replace("network interface card info", "").Replace("serial#", "").Replace("active:", "").Replace("manufacturer:", "");
                info = info.Replace("model:", "").Replace("multipath:", "").Replace("controller ", "").Replace("macaddress", "");
                // The text is split on '}', and only chunks containing "physical=true" are
                // examined.
                string[] Reinfo = info.Split('}');
                for (int i = 0; i < Reinfo.Length; i++)
                {
                    if (Reinfo[i].Contains("physical=true"))
                    {
                        PCID = Reinfo[i] + "}";
                        // Removes every run of Unicode punctuation, along with the word
                        // "controller" and the closing brace.
                        Regex r = new Regex(@"\p{P}+", RegexOptions.IgnoreCase);//去掉 
                        PCID = r.Replace(PCID, "").Replace("controller", "").Replace("}", "");
                        if (PCID.Contains("macaddress"))
                        {
                            // Takes the text from two characters before the marker to the end,
                            // then drops the marker itself.
                            int service = PCID.IndexOf("macaddress");
                            service = service - 2;
                            int length = PCID.Length;
                            PCID = PCID.Substring(service, length - service);
                            PCID = PCID.Replace("macaddress", "");
                            Mac += PCID;
                        }
                    }
                }
                // Appends "_" and the virtual name, so the name "X" gives a result ending in "_X".
                Mac = Mac + "_" + virtualname;
                return Mac;
            }
            else
            {
                return GetPCMACaddress();
            }


        }

        /// <summary>
        /// 获取所有注册的机器码
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetAll(DbHelperSQL stock)
        {
            // Returns the PCID column of every registered hardware row.
            string strsql = "select PCID from RegisterHardWare";
            DataTable dt = stock.Querytest(strsql).Tables[0];
            return dt;
        }


        public DataTable GetAllRegisterInfo(DbHelperSQL stock, string virtualname)
        {
            // Chooses the table suffix: "X" gives RegisterHardWare_LicenseX, and empty gives
            // RegisterHardWare_Finance.
            string VIRTUAL = "";
            if (!string.IsNullOrEmpty(virtualname))
            {
                VIRTUAL = "_License" + virtualname + "";
            }
            else
            {
                VIRTUAL = "_Finance";
            }
            // A left outer join keeps every hardware row and adds LicenseUser data only where both
            // the person and the phone number match.
            string sql = "select Cusercode,Company,RegisterHardWare.Sheng,RegisterHardWare.Shi,RegisterHardWare.Type,Person,Tel,Usercount,banben,Payfor,Flog,UpdateCount from RegisterHardWare" + VIRTUAL + " left outer join (select Person,TEL,Sheng,Shi from LicenseUser)  as CRMUser on CRMUser.Person=RegisterHardWare.Person and CRMUser.TEL=RegisterHardWare.Tel ";
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 通过虚拟机获取授权
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="virualname"></param>
        /// <returns></returns>
        public DataTable GetDataBy(DbHelperSQL stock, string virualname)
        {
            // Chooses the table suffix: "X" reads USerRegister_LicenseX, and empty reads
            // USerRegister_License; the newest id comes first.
            if (!string.IsNullOrEmpty(virualname))
            {
                virualname = "_License" + virualname + "";
            }
            else
            {
                virualname = "_License";
            }
            string sql = "select * from USerRegister" + virualname + " Order by id desc";
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;
        }


        public bool Update(DbHelperSQL stock, Model.Belrator_DealersRegister model, string virualname)
        {
            if (!string.IsNullOrEmpty(virualname))
            {
                virualname = "_License" + virualname + "";
            }
            else
            {
                virualname = "_License";
            }
            // Each listed property is written as a quoted value when set and as SQL null when not
            // set, so every call overwrites all six columns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update belrator_Register set ");
            if (model.RegisterTime != null)
                strSql.Append("RegisterTime='" + model.RegisterTime + "',");
            else
                strSql.Append("RegisterTime=null,");
            if (model.RegisterEndTime != null)
                strSql.Append("RegisterEndTime='" + model.RegisterEndTime + "',");
            else
                strSql.Append("RegisterEndTime=null,");
            if (model.RegisterUsercount != null)
                strSql.Append("RegisterUsercount='" + model.RegisterUsercount + "',");
            else
                strSql.Append("RegisterUsercount=null,");
            if (model.RegisterHardWareInfo != null)
            {
                strSql.Append("RegisterHardWareInfo='" + model.RegisterHardWareInfo + "',");
            }
            else
            {
                strSql.Append("RegisterHardWareInfo=null,");
            }
            if (model.Type != null)
                strSql.Append("Type='" + model.Type + "',");
            else
                strSql.Append("Type=null,");
            if (model.IsStop != null)
                strSql.Append("IsStop='" + model.IsStop + "',");
            else
                strSql.Append("IsStop=null");
            // Removes the last comma in the text; when IsStop is set, that is the comma ending its
            // piece, so the SET list ends cleanly before WHERE.
            int loat = strSql.ToString().LastIndexOf(",");
            strSql.Remove(loat, 1);

            // Matches rows by Pchardware and the suffixed Virual value, and returns true only when
            // at least one row changed.
            strSql.Append(" where  Pchardware='" + model.Pchardware + "' and Virual=" + virualname);
            int rows = stock.ExecuteSqltest(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 获取用户授权数
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="VirualName"></param>
        /// <returns></returns>
        public int GetUserRegisterCount(DbHelperSQL stock, string VirualName)
        {

            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_License";
            }
            int count = 0;
            // Counts the hardware rows with a non-empty Pchardware for the suffixed Virual value;
            // int.Parse expects a numeric first cell.
            string strsql = "select count(1) from RegisterHardWare where Virual=" + VirualName + " and Pchardware<>''";
            DataTable dt = stock.Query(strsql).Tables[0];
            count = int.Parse(dt.Rows[0][0].ToString());
            return count;
        }

        /// <summary>
        /// 按UUID删除注册的机器信息
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <returns></returns>
        public bool deleteinfo(DbHelperSQL stock, string pcid, string uniqueid, string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "_License" + VirualName + "";
            }
            else
            {
                VirualName = "_License";
            }
            // Deletes by unique key and suffixed Virual value. The return is true only when at
            // least one row was removed.
            string[] data = new string[]{"delete from RegisterHardWare where Uniquekeyid='",
             uniqueid,
             "' and Virual=",
             VirualName,
             ""
            };
            string strgive = string.Concat(data);


            return stock.ExecuteSqltest(strgive.ToString()) > 0 ? true : false;
        }

        public bool DelAllUser(DbHelperSQL stock, string VirualName)
        {
            // Builds the table name itself: "X" gives UserRegister_LicenseX.
            if (!string.IsNullOrEmpty(VirualName))
            {
                VirualName = "UserRegister_License" + VirualName + "";
            }
            else
            {
                VirualName = "UserRegister_License";
            }
            // Sets LimitTime to one day before now on every row of that table, so each row fails a
            // "limittime > getdate()" test such as the one in GetZhuceCount.
            string strsql = "update " + VirualName + " set LimitTime = dateadd(day,-1,getdate())";
            return stock.ExecuteSql(strsql) > 0 ? true : false;
        }
    }
}
