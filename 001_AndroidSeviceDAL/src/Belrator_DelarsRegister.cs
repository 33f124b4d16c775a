/*
 * Builds SQL text by string concatenation and runs it through the DbHelperSQL instance passed into
 * each call; the class itself holds no state. The queries cover three tables and one view:
 * I_User_agnetend_Apply (application rows with Isverificat and Istop flags),
 * I_User_agnetend_Applyre_look (registered users that are listed, paged, counted, updated and
 * deleted) and [System] (a global Istop flag), with a views_ view used for paging. Most methods
 * narrow their rows by VirualName when one is given, and every text value is passed through
 * EscapeSql before it is spliced into a quoted literal. Reads return the first DataTable of the
 * result, and writes turn the affected-row count into a bool. Two separate methods build a machine
 * identifier, one from the registry and network adapters and one from ipconfig output, and
 * MD5Encrypt produces a hex string from DES encryption.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.IO;
using AndroidSevice.Model;
using Maticsoft.DBUtility;
using Microsoft.Win32;
using System.Web;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_DelarsRegister
    /// </summary>
    public class Belrator_DelarsRegister
    {
        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal, e.g. O'Neil
            // becomes O''Neil. A null argument returns null, which string concatenation then
            // treats as empty, so the literal becomes ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region 计划任务插入和程序更改时判断是否停机

        #region 得到所有用户
        /// <summary>
        /// 得到所有用户
        /// </summary>
        public DataTable GetAll(DbHelperSQL stock, string VirualName)
        {
            // The parameter is rebuilt into a whole clause and spliced into the query, so it must
            // carry its own leading space and keyword.
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " WHERE VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = "";
            string sql = "select * from I_User_agnetend_Apply " + VirualName + "  order by add_date desc";
            // Only the first table of the DataSet from Querytest is used; rows come newest
            // add_date first.
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;

        }
        #endregion
        #region 判断System表中Istop字段是否是停机状态
        /// <summary>
        /// 得到Istop字段状态
        /// </summary>
        public bool GetRegister(DbHelperSQL stock)
        {
            string sql = "";
            string str = "SELECT Istop FROM [System]  ";
            // sqltonametext gets the query and index 0 and returns text. Only the exact text "0"
            // means not stopped (false); any other result, including an empty string, reads as
            // stopped (true).
            sql = stock.sqltonametext(str, 0);

            //用于判断
            return (sql == "0" ? false : true);
        }
        #endregion

        #region 发起信号判断

        /// <summary>
        ///  发起信号判断
        /// </summary>
        public string GetTijiao(DbHelperSQL stock, string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " WHERE VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = "";
            string str = "";
            //查询用户是否提交请求过
            string sql = "select * from I_User_agnetend_Apply  " + VirualName + "  and Isverificat=0";
            // Each branch re-runs the same query instead of reusing the first result; the value
            // checked is the first column of the first row.
            if (stock.Querytest(sql).Tables[0].Rows.Count > 0)
            {
                // The result is "1" or "0" when that cell holds exactly that text. Any other value
                // gives an empty string, and so does having no matching row.
                if (stock.Querytest(sql).Tables[0].Rows[0][0].ToString() == "1")
                    str = "1";
                else if (stock.Querytest(sql).Tables[0].Rows[0][0].ToString() == "0")
                    str = "0";
                else
                    str = "";
            }
            return str;

        }
        #endregion

        #region 管理员确认反馈信息
        /// <summary>
        ///  管理员确认反馈信息
        /// </summary>
        public DataTable GetAllRegisterInfo(DbHelperSQL stock, string VirualName)
        {

            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " WHERE VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = "";
            // Uses the same VirualName clause as GetAll, but reads I_User_agnetend_Applyre_look,
            // newest add_date first.
            string str = "select * from I_User_agnetend_Applyre_look " + VirualName + " order by add_date desc";
            DataTable ds = stock.Querytest(str).Tables[0];
            return ds;
        }
        #endregion
        #region 管理员不予确认
        /// <summary>
        /// 得判断权限标识
        /// </summary>
        public DataTable GetRegisterID(DbHelperSQL stock, string VirualName)
        {
            
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " WHERE VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " WHERE VirualName" ;
            // Returns every column of the matching I_User_agnetend_Applyre_look rows with no
            // ordering.
            string str = "select * from I_User_agnetend_Applyre_look " + VirualName + "";
            return stock.Querytest(str).Tables[0];

        }
        #endregion

        #region 管理员确认 提交方案

        /// <summary>
        ///管理员确认 提交方案
        /// </summary>
        public bool UpdateGetRegisterID(DbHelperSQL stock, string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben,string id,string virtualname)
        {
            string str = "";
            if (!string.IsNullOrEmpty(virtualname))
                str = " WHERE VirualName='" + EscapeSql(virtualname) + "'";
            else
                str = " WHERE VirualName";
            //根据指令更新数据
            string sql = "update I_User_agnetend_Apply set Istop=0 ,Isverificat=1,Usercode='" + EscapeSql(Cusercode) + "',Company='" + EscapeSql(Company) + "',Sheng='" + EscapeSql(Sheng) + "',Shi='" + EscapeSql(Shi) + "'," +
                "RegisterType='" + EscapeSql(RegisterType) + "',Person='" + EscapeSql(Person) + "',Tel='" + EscapeSql(Tel) + "',Usercount='" + EscapeSql(Usercount) + "',PayFor='" + EscapeSql(Payfor) + "',banben='" + EscapeSql(banben) + "'" +
              "where I_User_agnetend_Apply_Id='" + EscapeSql(id) + "'" + str + "";

            // The update sets Istop to 0 and Isverificat to 1 along with the submitted fields for
            // the row with this I_User_agnetend_Apply_Id. Any non-negative result from
            // ExecuteSqltest counts as success, so an update that touches no rows still returns
            // true.
            return (stock.ExecuteSqltest(sql) >= 0 ? true : false);
        }
        #endregion 
        #region 管理员已经提交方案
        /// <summary>
        /// 管理员已经提交方案
        /// </summary>
        public DataTable GetRegisterIDIstop(DbHelperSQL stock,string virtualname)
        {
            string str = "";
            if (!string.IsNullOrEmpty(virtualname))
                str = " and VirualName='" + EscapeSql(virtualname) + "'";
            else
                str = " and VirualName";
            // Lists applications that already have Isverificat=1; the VirualName condition starts
            // with "and" because WHERE is already in the text.
            string sql = "select * from I_User_agnetend_Apply where Isverificat=1  "+str+"";
            return stock.Querytest(sql).Tables[0];
        }
        #endregion

        #endregion

        #region 计划任务删除时判断时候有此此电脑


        #region 获取电脑标识
        /// <summary>
        /// 获取电脑标识
        /// </summary>
        public string GetPCMACaddress()
        {
            // The identifier is built up in order: first a registry value, then the addresses of
            // qualifying adapters.
            string combinedMAC = "";

            // The outer catch swallows every failure, so the method returns whatever it had
            // gathered before the error, possibly an empty string.
            try
            {

                #region 后台方法判断PC标识
                //正在使用ID
                RegistryKey RKey = Registry.CurrentUser.CreateSubKey(new Guid().ToString());
                // CreateSubKey opens the current-user subkey, or creates it when it is absent. The
                // value with the same Guid-string name is read, and if it is non-empty it starts
                // the identifier.
                if (RKey != null)
                {
                    object o = RKey.GetValue(new Guid().ToString());
                    if (o == null)
                        combinedMAC = combinedMAC == null ? "" : combinedMAC;
                    else if (o.ToString() != "")
                        combinedMAC = combinedMAC + o.ToString();
                }
                //补充数据
                string MacResult = new Guid().ToString();
                string AdapterString = string.Empty;
                // Adapter errors are caught here on their own, so the registry part already
                // gathered survives a failure in this loop.
                try
                {
                    //Net网络属性信息
                    System.Net.NetworkInformation.NetworkInterface[] i = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                    //遍历进行信息过滤
                    foreach (System.Net.NetworkInformation.NetworkInterface c in i)
                        if ((c.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet || c.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211) && (c.GetPhysicalAddress().ToString().Length > 0))
                        {
                            // The adapter's Id is joined to the MacResult prefix to form a path
                            // under HKEY_LOCAL_MACHINE ending in "\Connection", which is opened
                            // read-only. Only Ethernet and Wireless80211 adapters with a non-empty
                            // physical address reach this point.
                            string subkey = MacResult + c.Id + "\\Connection";
                            RegistryKey rk = Registry.LocalMachine.OpenSubKey(subkey, false);
                            if (rk != null)
                            {
                                //判断是否需要进行过滤vm,vpn等
                                string name = rk.GetValue("Name", "").ToString();
                                int mediaSubType = Convert.ToInt32(rk.GetValue("MediaSubType", 0));

                                // An adapter contributes only if its registry Name is longer than
                                // three characters and contains "局域". Qualifying addresses are
                                // appended in enumeration order with no separator.
                                if (name.Length > 3 && name.IndexOf("局域") >= 0)
                                {
                                    // PhysicalAddress.ToString gives bare hex digits, e.g.
                                    // 001A2B3C4D5E.
                                    AdapterString += c.GetPhysicalAddress().ToString();

                                }
                            }
                        }
                }
                //捕捉错误
                catch (Exception) { }
                // The adapter addresses follow the registry value; the Replace removes that label
                // text wherever it occurs.
                combinedMAC += AdapterString.Replace("物理地址: ", "");
                #endregion

            }
            catch { }

            return combinedMAC;
        }


        #endregion

        #region Android PC删除
        //打印出网卡上的物理地址：

        /// <summary>
        /// 获取PC机网卡Mac地址
        /// </summary>
        public string GetPCMACaddress(string virtualname)
        {
            string result = "";
            string newmac = "";
            // With no virtual name the parameterless identifier is returned, and ipconfig is never
            // started.
            if (string.IsNullOrEmpty(virtualname))
                return GetPCMACaddress();
            // Runs "ipconfig /all" hidden and without a shell; turning off the shell is what
            // allows standard output to be redirected and read.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = new System.Diagnostics.ProcessStartInfo("ipconfig", "/all");
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            // ReadToEnd blocks until ipconfig closes its output. The text is lowercased and
            // stripped of line breaks, tabs and spaces, so labels become runs such as
            // "physicaladdress".
            string str = p.StandardOutput.ReadToEnd().ToLower().Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", "");
            // Removing '-' and '.' turns dashed address notation such as 00-1a-2b-3c-4d-5e into
            // plain hex digits.
            str = str.Replace("-", "").Replace(".", "").Replace("\n", "").Replace("\n", "");
            // Splitting on '}' cuts the flattened output into segments. Only segments that contain
            // "wirelesslanadapter" are processed.
            string[] infos = str.Split(new char[] { '}' });
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].Contains("wirelesslanadapter"))
                {
                    result = infos[i] + "";
                    // The pattern matches six colon-separated hex pairs, or three dot-separated
                    // groups of four hex digits. Matches are removed from the segment, and then
                    // the "physicaladdress" label text is removed.
                    Regex reg = new Regex(@"(?i)(?<=[^0-9a-fA-F])([0-9a-fA-F]{2}([:]|$)){6}|([0-9a-fA-F]{4}([.]|$)){3}", RegexOptions.IgnoreCase);
                    result = reg.Replace(result, "").Replace("physicaladdress", "").Replace(" ", "");
                    if (result.Contains("physicaladdress"))
                    {
                        // The cut starts two characters before the label and keeps the rest of the
                        // segment; the label itself is then dropped and the remainder is
                        // collected.
                        int index = result.IndexOf("physicaladdress");
                        index = index - 2;
                        int index2 = result.Length;
                        result = result.Substring(index, index2 - index);
                        result = result.Replace("physicaladdress", "");
                        newmac += result;
                    }
                }
            }

            // The virtual name is appended after a backslash. For example, collected text "x" and
            // virtualname "site1" give "x\site1", and with nothing collected the result is
            // "\site1".
            newmac = newmac + "\\" + virtualname;
            return newmac;
        }
        #endregion

        #endregion

        #region 管理用户

        #region 管理员端获取人数
        /// <summary>
        /// 管理员端获取人数
        /// </summary>
        public DataTable GetRegisterIDByDesc(DbHelperSQL stock)
        {
            // Unfiltered: returns every row of I_User_agnetend_Applyre_look for every VirualName.
            string str = "select * from I_User_agnetend_Applyre_look";
            return stock.Querytest(str).Tables[0];

        }
        #endregion
        #region 获取截止日期
        /// <summary>
        /// 得到截止日期
        /// </summary>
        public DataTable GetUserLife(DbHelperSQL stock, string VirualName)
        {
         
            // Returns the matching I_User_agnetend_Applyre_look rows unsorted, unlike
            // GetAllRegisterInfo, which orders them by add_date.
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " WHERE VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " WHERE VirualName";
            //取得截止日期
            string sql = "select * from I_User_agnetend_Applyre_look" + VirualName + "";
            DataTable ds = stock.Querytest(sql).Tables[0];
            return ds;

        }

        #endregion


        #region 获取详细客户信息
        /// <summary>
        /// 获取客户详细信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataBy(DbHelperSQL stock, string virualname)
        {
            // The fragment has no WHERE keyword because the query text below already ends in
            // "where".
            if (!string.IsNullOrEmpty(virualname))
                virualname = " VirualName='" + EscapeSql(virualname) + "'";
            else
                virualname = " VirualName";
            //把所有是用户的好友都取出来
            string sql = "select * from I_User_agnetend_Applyre_look  where" + virualname + " ";
            DataTable dt = stock.Querytest(sql).Tables[0];
            return dt;

            
        }
        #endregion


        #region 获取代理注册所有用户详情
        /// <summary>
        /// 获取代理注册所有用户详情
        /// </summary>
        public DataTable GetUserRegisterInfo(DbHelperSQL stock, string imie, string name, string type, string tel, int pageSize, int pIndex, ref int recordCount,string order, string virualname)
        {
            
            // Each non-empty search term adds its own condition of the form and (... like
            // '%term%'), trimmed and escaped. Name matches either Cusercode or Company; for
            // example " Acme " adds and (Cusercode like '%Acme%' or Company like '%Acme%').
            string str = "";

            //关键词
            str = "";
            //根据查询条件判断做逻辑判断
            if (!string.IsNullOrEmpty(name))
                str = str + "  and (Cusercode like '%" + EscapeSql(name.Trim()) + "%'  or  Company like '%" + EscapeSql(name.Trim()) + "%')";
            if (!string.IsNullOrEmpty(type))
                str = str + "  and (Type like  '%" + EscapeSql(type.Trim()) + "%')";
            if (!string.IsNullOrEmpty(tel))
                str = str + "  and (Tel like  '%" + EscapeSql(tel.Trim()) + "%')";

            // The imie term is matched against the uniqueid column.
            if (!string.IsNullOrEmpty(imie))
                str = str + "  and (uniqueid like  '%" + EscapeSql(imie.Trim()) + "%')";
            if (!string.IsNullOrEmpty(virualname))
                virualname = " VirualName='" + EscapeSql(virualname) + "'";
            else
                virualname = " VirualName";
           
            //取得总记录数
            string sqlstr = "select count(Id) from  [I_User_agnetend_Applyre_look] where" + virualname + "" + str;
            // The total for the pager comes from the base table with the same filters, while the
            // page rows come from the views_ view below. int.Parse of the single cell fills
            // recordCount.
            DataTable dataTable = stock.Query(sqlstr).Tables[0];
            recordCount = int.Parse(dataTable.Rows[0][0].ToString());

            //声明PageNum存储查询结果
            object[] PageNum = new object[13];
            // Pages by exclusion: the query takes the TOP pageSize rows whose ID is not among the
            // first pageSize*(pIndex-1) IDs. With pageSize 10 and pIndex 3 the subquery skips 20
            // IDs and the outer query returns rows 21 to 30; pIndex 1 gives TOP 0, so nothing is
            // excluded.
            PageNum[0] = @"select TOP  ";
            PageNum[1] =  pageSize;
            PageNum[2] =  " *   from [views_I_User_agnetend_Applyre_look] where ";
           PageNum[3] = virualname;
           PageNum[4] =" And ID Not in( select TOP ";
           PageNum[5] = pageSize * (pIndex - 1);
            PageNum[6] = @" ID from [views_I_User_agnetend_Applyre_look] where ";
           PageNum[7] = virualname;
           PageNum[8] =  " ";
           // The search terms appear twice, inside the subquery and again after it closes, so the
           // excluded IDs and the returned rows are filtered the same way.
           PageNum[9] = str;
           // The subquery orders by isstop and BanBen. The outer query adds add_date, so the
           // leading sort keys match and the skipped IDs line up with the earlier pages.
           PageNum[10] = @"  ORDER BY isstop, BanBen asc ) ";
           PageNum[11] = str;
           PageNum[12] = @" ORDER  BY isstop, BanBen,add_date asc";//升序  ASC 降序  DESC

           // String.Concat formats the numeric parts with ToString and joins all 13 parts into one
           // statement.
           sqlstr= String.Concat(PageNum);
            return   stock.Query(sqlstr.ToString()).Tables[0];
         
        }
        #endregion

        #region 更新
        /// <summary>
        /// 修改ID
        /// </summary>
        public bool UpdateUserUpID(DbHelperSQL stock, string Guid, string upid, string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " and VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " and VirualName";
            //更新ID
            string sqlstr = "update [I_User_agnetend_Applyre_look] set upid='" + EscapeSql(upid) + "' where Id='" + EscapeSql(Guid) + "' " + VirualName + "";

            // Any non-negative return from ExecuteSql is reported as success, including when no
            // row changed.
            return (stock.ExecuteSql(sqlstr) >= 0 ? true : false);
        }
        #endregion

        #region 更新userone
        /// <summary>
        /// 更新ID
        /// </summary>
        public bool UpdateOne(DbHelperSQL stock,string imie,string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " and VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " and VirualName";
            bool result = false;

            //修改userone为0
            string sql = "update [I_User_agnetend_Applyre_look] set userone=0 where IMIE='" + EscapeSql(imie) + "'" + VirualName + "";
            // Clears userone to 0 on rows whose IMIE matches. As above, the result is true
            // whenever n is not negative.
            int n = stock.ExecuteSql(sql);

            if (n >= 0)
                result = true;
            else
                result = false;
            return result;
        }
        #endregion

        #region 更新deleted为0或1
        /// <summary>
        /// 更新deleted为0或1
        /// </summary>
        public bool deleted(DbHelperSQL stock,string Guid,string deleted,string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " and VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " and VirualName";
            //更新deleted
            string sqlstr = "update [I_User_agnetend_Applyre_look] set deleted='" + EscapeSql(deleted) + "' where Id='" + EscapeSql(Guid) + "' " + VirualName + "";

            // Writes the deleted text exactly as given, e.g. "0" or "1", to the row with this Id.
            return (stock.ExecuteSql(sqlstr) >= 0 ? true : false);
        }

        #endregion

        #region 统计完成 从统计表更新全部
        /// <summary>
        /// 统计完成 从统计表更新全部
        /// </summary>
        public bool Updatep(DbHelperSQL stock,string type,string uniqueid,string pcid,string Cusercode,string Company,string Sheng,string Shi,string Person,string Tel,string Usercount,string PayFor,string banben )
        {
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            //查询用户
            string sql = "select COUNT(Id) from [I_User_agnetend_Applyre_look] where uniqueid='" + EscapeSql(uniqueid) + "'";
            // Counts the existing rows for this uniqueid. If one exists, the method returns true
            // without changing it.
            DataTable ds = stock.Querytest(sql).Tables[0];
            // If the count query returns no row at all, result stays false.
            if (ds.Rows.Count > 0)
            {
                if (int.Parse(ds.Rows[0][0].ToString()) > 0)
                    result = true;//更新过记录
                else
                {
                    //没有记录就插入
                    strSql.Append(@"insert into [I_User_agnetend_Applyre_look](Istop,type,uniqueid,PCID,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,PayFor,banben) 
values('0','" + EscapeSql(type) + "','" + EscapeSql(uniqueid) + "','" + EscapeSql(pcid) + "','" + EscapeSql(Cusercode) + "','" + EscapeSql(Company) + "','" + EscapeSql(Sheng) + "','" + EscapeSql(Shi) + "','" + EscapeSql(Person) + "','" + EscapeSql(Tel) + "','" + EscapeSql(Usercount) + "','" + EscapeSql(PayFor) + "','" + EscapeSql(banben) + "')");
                    // The new row is inserted with Istop '0'. Success here needs ExecuteSqltest to
                    // report more than zero rows.
                    result = stock.ExecuteSqltest(strSql.ToString()) > 0 ? true : false;

                }
            }
            return result;
            
        }

        #endregion

        #region 更新所有记录
        /// <summary>
        /// 更新所有记录
        /// </summary>
        public bool Update(DbHelperSQL stock,Model.Belrator_DealersRegister model,string virualname)
        {
            string str = "";
            if (!string.IsNullOrEmpty(virualname))
                str = " WHERE VirualName='" + EscapeSql(virualname) + "'";
            else
                str = " WHERE VirualName";


            //更新数据
            StringBuilder strSql = new StringBuilder();
            // Each column assignment ends in a comma and holds either a quoted, escaped value or
            // SQL null when the model property is null.
            strSql.Append("update [I_User_agnetend_Applyre_look] set ");
            if (model.RegisterTime != null)
                strSql.Append("zyy_Belrator_RegisterTime='" + EscapeSql(model.RegisterTime) + "',");
            else
                strSql.Append("zyy_Belrator_RegisterTime=null,");
            if (model.RegisterEndTime != null)
                strSql.Append("zyy_Belrator_RegisterEndTime='" + EscapeSql(model.RegisterEndTime) + "',");
            else
                strSql.Append("zyy_Belrator_RegisterEndTime=null,");
            if (model.RegisterUsercount != null)
                strSql.Append("zyy_Belrator_RegisterUsercount='" + EscapeSql(model.RegisterUsercount) + "',");
            else
                strSql.Append("zyy_Belrator_RegisterUsercount=null,");
            if (model.RegisterHardWareInfo != null)
            {
                strSql.Append("zyy_Belrator_RegisterHardWareInfo='" + EscapeSql(model.RegisterHardWareInfo) + "',");
            }
            else
            {
                strSql.Append("zyy_Belrator_RegisterHardWareInfo=null,");
            }
            if (model.Type != null)
                strSql.Append("Type='" + EscapeSql(model.Type) + "',");
            else
                strSql.Append("Type=null,");
            if (model.IsStop != null)
                strSql.Append("IsStop='" + EscapeSql(model.IsStop) + "',");
            else
                strSql.Append("IsStop=null,");
            // The last comma is always the one after the IsStop assignment, because that clause is
            // appended last. Escaped values may contain commas, but none come after it, so
            // removing it closes the SET list correctly.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are matched on PCID using model.Pchardware, and the VirualName fragment follows
            // that condition.
            strSql.Append(" where PCID='" + EscapeSql(model.Pchardware) + "'" + str);
            int result = stock.ExecuteSqltest(strSql.ToString());
            // Unlike the updates that accept zero, this method returns true only when at least one
            // row was affected.
            if (result > 0)
                return true;
            else
                return false;
        }
        #endregion
        #region 获取代理注册个数
        /// <summary>
        /// 获取代理注册个数
        /// </summary>

        public int GetUserRegisterCount(DbHelperSQL stock, string VirualName)
        {
          
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " where  VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " where VirualName";
            int count = 0;
            //取得总记录数
            string sqlstr = "select COUNT(*) from [I_User_agnetend_Applyre_look]" + VirualName + "";
            // COUNT(*) comes back in a single cell; int.Parse throws if that text is not numeric.
            DataTable dt = stock.Query(sqlstr).Tables[0];
            //返回列表行数
            count = int.Parse(dt.Rows[0][0].ToString());
              return count;
            
        }
        #endregion


        #region  判断删除用户的可行性，1为正确，0错误失败

        /// <summary>
        /// 判断删除用户的可行性，1为正确，0错误失败
        /// </summary>
        public bool deleteinfo(DbHelperSQL stock, string pcid, string uniqueid, string VirualName)
        {
            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " and VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " and VirualName";
            //直接删除的成功率
            string sqlstr = "delete from I_User_agnetend_Applyre_look where uniqueid='" + EscapeSql(uniqueid) + "'" + VirualName + "";

            // Deletes by uniqueid within the VirualName scope, and returns true only when at least
            // one row was removed.
            return (stock.ExecuteSqltest(sqlstr.ToString()) > 0 ? true : false);
            

        }

        #endregion
        #endregion

        #region 清除用户管理用户名单
        /// <summary>
        /// 清除用户管理用户名单
        /// </summary>
        public bool DelAllUser(DbHelperSQL stock, string VirualName)
        {
          

            if (!string.IsNullOrEmpty(VirualName))
                VirualName = " Where VirualName='" + EscapeSql(VirualName) + "'";
            else
                VirualName = " WHERE VirualName";
            // Rows whose zyy_ID is 'admin' are kept. The method returns true only when something
            // was deleted.
            string sql = "delete from [I_User_agnetend_Applyre_look]" + VirualName + " and zyy_ID <>'admin'";
            return (stock.ExecuteSql(sql) > 0 ? true : false);
        }

        #endregion

        #region  下载加密类型

        #region 加密方法
        /// <summary>
        /// 加密方法 MD5Encrypt
        /// </summary>
        /// <param name="CDKEY"></param>
        /// <param name="sKey"></param>
        public string MD5Encrypt(string CDKEY, string sKey)
        {
            // Encrypts with DES; it does not hash. CDKEY is turned into bytes with the system
            // default encoding, and the key and IV are both the ASCII bytes of sKey.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(CDKEY);

            // DES takes an 8-byte key and an 8-byte IV, so sKey must be exactly eight ASCII
            // characters; any other length makes these assignments throw.
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The provider's default CBC mode and PKCS7 padding apply. FlushFinalBlock must run
            // before ToArray so that the padded last block is written into ms.
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each cipher byte becomes two lowercase hex digits. A 3-byte input pads to one
                // 8-byte block and gives 16 characters; an 8-byte input pads to 16 bytes and gives
                // 32.
                ret.AppendFormat("{0:x2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }
        #endregion
        #endregion

    }
}
