/*
 * Reads and writes device registrations for a phone client in two SQL Server tables, Sys_Register
 * (rows keyed by the phone identifier imie) and AllGuidTable (binding rows plus a licence row), by
 * building SQL text and running it through the DbHelperSQL passed into each public method.
 * Register ties most of the rest together: it rejects blacklisted phones, reads the licence date
 * and trial start, then updates or inserts the phone's row through ifbang or InsertUser and
 * returns a status string. The class keeps no state, so its methods can be called in any order.
 * Most string arguments are quoted through SqlText, while GetRegister's where argument is appended
 * as given.
 */
using Maticsoft.DBUtility;//Please add references
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BaseHash;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// Instances hold no fields; every method works only on its arguments and the database.
    /// </summary>
    public class Belrator_Data
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps a value inside the '...' literal it is placed in,
            // so O'Neil becomes O''Neil. Null comes back as null, and string concatenation then
            // turns it into an empty literal ''.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除注册
        /// </summary>
        /// <param name="Guid">修改删除的注册码</param>
        ///   <param name="deleted">默认传入0</param>
        /// <returns>true 正常 false删除失败</returns>
        public Boolean deleted(DbHelperSQL stock, string Guid, string deleted)
        {
            // Any non-negative count from ExecuteSql gives true, so an update that matches no Guid
            // still reports success; only a negative result gives false.
            bool a = false;
            string sql = " update Sys_Register set deleted= '" + SqlText(deleted) + "' where Guid = '" + SqlText(Guid) + "'";
            int rt = stock.ExecuteSql(sql);
            if (rt < 0)
            {
                a = false;
            }
            else
            {
                a = true;
            }
            return a;


        }

        /// <summary>
        /// 获取注册用户列表集带分页
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="tel"></param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pIndex">当前第几页</param>
        /// <param name="recordCount">总条数</param>
        /// <returns></returns>
        public DataTable GetisstopUserRegister(DbHelperSQL stock, string imie, string name, string type, string tel, int pageSize, int pIndex, ref int recordCount, string order)
        {
            // Each non-empty filter adds an "and ... like %value%" clause. The same strWhere goes
            // into the count query and twice into the page query, so the total and the page rows
            // use identical filters.
            var strWhere = "";
            if (!string.IsNullOrEmpty(name))
                strWhere += " and username like'%" + SqlText(name) + "%'";
            if (!string.IsNullOrEmpty(type))
                strWhere += " and phonetype like'%" + SqlText(type) + "%'";
            if (!string.IsNullOrEmpty(tel))
                strWhere += " and TEL like'%" + SqlText(tel) + "%'";
            if (!string.IsNullOrEmpty(imie))
                strWhere += " and imie like'%" + SqlText(imie) + "%'";
            string sql = "select Convert(int,COUNT(ID)) from  Sys_Register where deleted=0 " + strWhere;
            DataTable dtCount = stock.Query(sql).Tables[0];
            // recordCount is the filtered total of non-deleted rows, returned through ref so the
            // caller can work out the number of pages.
            recordCount = int.Parse(dtCount.Rows[0][0].ToString());
            // Paging skips the first pageSize*(pIndex-1) matching ids with a not in subquery and
            // takes the next pageSize rows. With pageSize 10 and pIndex 3 the inner query picks
            // the top 20 ids and the outer returns the next 10; with pIndex 1 it is top 0, which
            // excludes nothing. Neither top has an order by, so row order is whatever the server
            // returns. Lifedate and DateSJ come back as text in style 120, yyyy-mm-dd hh:mi:ss.
            sql = "select top " + pageSize + " * from (select ID,guid,imie,phonetype,TEL,username,isstop,upid,convert(varchar(30),Lifedate,120) as Lifedate,convert(varchar(30),DateSJ,120) as DateSJ,UsePeople from Sys_Register where id not in (select top " + pageSize * (pIndex - 1) + " id from  Sys_Register where deleted=0 " + strWhere + ") and deleted=0 " + strWhere + " )  tmp";
            DataTable dtTemp = stock.Query(sql.ToString()).Tables[0];
            return dtTemp;
        }

        /// <summary>
        /// 获取注册用户列表集（Lifedate注册类型List列表型用到） 
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public DataTable GetRegister(DbHelperSQL stock, string where)
        {
            // where is appended as given, so it must be empty or start with " and " to follow the
            // deleted=0 condition.
            string sql = "select * from Sys_Register where deleted=0 " + where + " ";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;

        }


        /// <summary>
        /// 编辑雇员
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="GUID"></param>
        /// <param name="USEPEOPLE"></param>
        /// <param name="PHONETYPE"></param>
        /// <param name="PHONETEL"></param>
        /// <returns></returns>
        public bool UpdateUser(DbHelperSQL stock, string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
        {
            // DateSJ is stamped with the web server's clock, not the database's. Unlike deleted,
            // this returns true only when at least one row with the GUID was changed.
            string sql = "update Sys_Register set USEPEOPLE='" + SqlText(USEPEOPLE) + "' ,PHONETYPE='" + SqlText(PHONETYPE) + "' ,PHONETEL='" + SqlText(PHONETEL) + "' ,DateSJ='" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "' where GUID= '" + SqlText(GUID) + "'";
            int rt = stock.ExecuteSql(sql);
            if (rt > 0) { return true; } else { return false; }
        }

        /// <summary>
        /// 得到数据库服务器时间
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetData(DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            // Runs through Querytest rather than Query; the single row holds the database server's
            // current time in the Dates column.
            string sql = "select GETDATE() as Dates";
            dt = stock.Querytest(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 检查注册表是否可以访问
        /// </summary>
        /// <param name="stock">stock连接数据库</param>
        /// <returns>查询有返回值为true，否则为false</returns>
        public bool GetRegisterr(DbHelperSQL stock)
        {
            string strTime = "";

            // The query yields one checksum per Sys_Register row; the method only checks whether
            // sqltonametext gives back a non-empty string for column 0.
            string sql = "select binary_checksum(getdate()) from Sys_Register";
            strTime = stock.sqltonametext(sql, 0);

            return strTime == "" ? false : true;
        }

        /// <summary>
        /// 获取注册用户列表集list列表型用到
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="tel"></param>
        /// <returns></returns>
        public DataTable GetisstopUserRegister(DbHelperSQL stock, string imie, string name, string type, string tel)
        {
            var strWhere = "";
            // Trim is called on every filter directly, so none may be null; an empty or blank
            // filter is skipped. Unlike the paged overload, values are trimmed before they go into
            // the like pattern.
            if (name.Trim() != "")
                strWhere += " and username like '%" + SqlText(name.Trim()) + "%' ";
            if (type.Trim() != "")
                strWhere += " and phonetype like '%" + SqlText(type.Trim()) + "%' ";
            if (tel.Trim() != "")
                strWhere += " and TEL like '%" + SqlText(tel.Trim()) + "%' ";

            if (imie.Trim() != "")
                strWhere += " and imie like '%" + SqlText(imie.Trim()) + "%' ";
            // Returns all matching non-deleted rows, with no paging.
            string sql = "select * from Sys_Register where deleted=0 " + strWhere + "  ";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 删除绑定
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <returns></returns>
        public bool UpdateOne(DbHelperSQL stock, string imie)
        {
            bool vb = false;
            // Clearing guid unbinds every row with this imie except rows whose isstop is '停用',
            // which keep their guid. Any non-negative count, including zero, counts as success.
            string sql = "update Sys_Register set guid='' where imie='" + SqlText(imie) + "' and isstop<>'停用'";
            int rt = stock.ExecuteSql(sql);
            if (rt < 0)
            {
                vb = false;
            }
            else
            {
                vb = true;
            }
            return vb;
        }
        /// <summary>
        /// 修改上级id
        /// </summary>
        /// <param name="stock">stock连接数据库</param>
        /// <param name="Guid">注册码</param>
        /// <param name="upid">上级的id值</param>
        /// <returns>执行未出错返回true，否则返回false</returns>
        public bool UpdateUserUpID(DbHelperSQL stock, string Guid, string upid)
        {
            // Returns false only when ExecuteSql reports a negative count; zero matched rows still
            // gives true.
            string sql = "update Sys_Register set upid='" + SqlText(upid) + "' where Guid='" + SqlText(Guid) + "'";
            int rt = stock.ExecuteSql(sql);
            if (rt < 0) { return false; } else { return true; }
        }

        public DataTable GetDataa(DbHelperSQL stock)
        {
            DataTable dt = new DataTable();
            // Same query and result shape as GetData.
            string sql = "select GETDATE() as Dates";
            dt = stock.Querytest(sql).Tables[0];
            return dt;

        }

        /// <summary>
        /// 获取注册用户数量
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public string GetZhuceCount(DbHelperSQL stock)
        {
            string yongZhuCount = "";
            // Counts non-deleted rows whose isstop is not '拉黑'; rows with a NULL isstop fail the
            // <> test in SQL and are not counted either. Register compares this figure with the
            // licensed number of users, and it is returned as text.
            string sql3 = "select count(*) from Sys_Register where isstop<>'拉黑' and Deleted='0'";
            yongZhuCount = stock.Query(sql3).Tables[0].Rows[0][0].ToString();
            return yongZhuCount;
        }

        /// <summary>
        /// Guid
        /// </summary>
        /// <returns></returns>
        private string Guid()
        {
            // Multiplies (byte + 1) over the 16 bytes of a fresh Guid; in the default unchecked
            // context the long wraps silently on overflow. Subtracting DateTime.Now.Ticks and
            // formatting with {0:x} gives a hex string, and a negative difference prints as its
            // 16-digit two's-complement form.
            long i = 1;
            foreach (byte b in System.Guid.NewGuid().ToByteArray())
            {
                i *= ((int)b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 获取试用时间
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public string GetShiyong(DbHelperSQL stock)
        {
            string shiyong = "";
            // The row with code '0' holds the trial start date; only the first such row is read,
            // and the result stays empty when none exists.
            string sql2 = "select  Lifedate from Sys_Register where code='0'";
            DataTable dt2 = stock.Querytest(sql2).Tables[0];
            if (dt2.Rows.Count > 0)
            {
                shiyong = dt2.Rows[0][0].ToString();
            }
            return shiyong;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetUserLife(DbHelperSQL stock)
        {
            // Returns every Lifedate on rows whose imie is '-10', which may be no rows.
            string sql0 = "Select Lifedate from Sys_Register where imie='-10'";
            DataTable dx = stock.Querytest(sql0).Tables[0];
            return dx;
        }

        /// <summary>
        /// 判断是否已拉黑
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public bool iflizhi(DbHelperSQL stock, string Phonenum)
        {
            bool a = false;
            // Only the first non-deleted row for the phone is checked, and its isstop must equal
            // '拉黑' exactly; no row means false.
            string sql = "select isstop from Sys_Register where imie='" + SqlText(Phonenum) + "' and deleted='0'";
            DataTable dab = stock.Query(sql).Tables[0];
            if (dab.Rows.Count > 0)
                if (dab.Rows[0][0].ToString() == "拉黑")
                {
                    a = true;
                }
            return a;
        }
    
        /// <summary>
        /// Returns one of '停用', '未授权', '绑定', '绑定失败' or '激活码错误', or an empty string when an
        /// exception in the licensed branch is swallowed. Registration rows are written along the
        /// way, so a call is not read-only.
        /// </summary>
        public string Register(DbHelperSQL stock, string IfUpdate, string Phonenum, string PhoneType, string PhoneTel, string logihnid, string loginname, string UsePeople)
        {
            string result = "";
            string shiyong = "";
            string Upid = "";//获取上级的id
            string GuiD = null;
            string IfisTop = "";
            // A phone is rejected with '停用' only when it has a non-deleted Sys_Register row and
            // that row's isstop marks it as blacklisted.
            if (ifbangg(stock, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) && iflizhi(stock, Phonenum) == true)
            {
                result = "停用";
                return result;
            }


            // The one-argument GetRegister overload is the table access check. When it fails,
            // IfisTop stays empty and control falls to the trial branch with an empty trial date,
            // where DateTime.Parse throws out of Register.
            if (GetRegister(stock) == true)
            {
                //获取是否停用
                GetIfISSTOP(stock);
                //获取是否注册 过期
                IfisTop = GetIfRegister(stock);
                //获取试用时间
                shiyong = GetShiyong(stock);
                DataTable ndt = GetData(stock);
                if (ndt.Rows.Count > 0)
                {
                    Upid = ndt.Rows[0]["id"].ToString();
                }
            }

            // Trial branch: the int cast truncates the days since the trial date, so 15.9 days
            // gives 15 and passes, while 16.2 gives 16 and returns '未授权'. shiyong must parse as a
            // date, or DateTime.Parse throws out of Register.
            if (IfisTop == "")
            {
                // 试用期超过15天
                if ((int)(System.DateTime.Now - DateTime.Parse(shiyong.ToString())).TotalDays > 15)
                {
                    result = "未授权";
                    return result;                    
                }
                else
                {
                    //获取Guid 单纯做技术处理
                    GuiD = Guid();
                    // ifbang updates the phone's existing rows or inserts a new one, and returns
                    // true except on a negative ExecuteSql result or an empty count result; only
                    // then is InsertUser tried with a fresh Guid.
                    if (ifbang(stock, GuiD, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) == true)
                    {
                        result = "绑定";
                        return result;
                    }
                    else
                    {
                        GuiD = Guid();
                        // An empty isstop makes InsertUser leave that column out of the insert.
                        if (InsertUser(stock, GuiD, logihnid, loginname, Phonenum, PhoneType, PhoneTel, "", UsePeople))
                        {
                            result = "绑定";
                            return result;
                        }
                        else
                        {
                            result = "绑定失败";
                            return result;
                        }
                    }
                }
            }
            else if (IfisTop != "")
            {
                DateTime dt = System.DateTime.Now;
                // Licensed branch: today's date at midnight is compared with the licence date, so
                // a licence dated today, at any hour, still passes, while one dated yesterday
                // gives '未授权'.
                DateTime dt1 = DateTime.Parse(dt.ToString("yyyy-MM-dd 00:00:00"));
                string dt2 = IfisTop;
                DateTime dt3 = DateTime.Parse(dt2);
                if (DateTime.Compare(dt1, dt3) > 0)
                {
                    result = "未授权";
                    return result;
                }
                else
                {
                    try
                    {
                        // yonghCount takes Upid as the licensed user limit, and LifeCount takes
                        // the current count from GetZhuceCount. If either fails to parse,
                        // Int32.Parse throws and the outer catch leaves result empty.
                        string LifeCount = "";
                        string yonghCount = "";
                        try
                        {
                            yonghCount = Upid;
                            LifeCount = GetZhuceCount(stock);
                        }
                        catch
                        {
                        }
                        // Above the limit, the phone is written through ifbang and reported as
                        // '绑定' whether or not it is already bound in AllGuidTable and whatever
                        // ifbang returns. For example, a limit of 5 with 3 counted users binds any
                        // phone.
                        if (Int32.Parse(yonghCount) > Int32.Parse(LifeCount))
                        {
                            if (ifbangding(stock, Phonenum) == true)
                            {

                                GuiD = Guid();
                                if (ifbang(stock, GuiD, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) == true)
                                {

                                }
                                result = "绑定";
                            }
                            else
                            {
                                GuiD = Guid();
                                if (ifbang(stock, GuiD, IfUpdate, Phonenum, logihnid, loginname, UsePeople, PhoneType, PhoneTel) == true)
                                {

                                }
                                result = "绑定";
                            }
                        }
                        else if (Int32.Parse(yonghCount) == Int32.Parse(LifeCount))
                        {
                            // At exactly the limit, only a phone already bound in AllGuidTable
                            // gets '绑定', and no row is written. With a limit of 5 and 5 counted
                            // users, a new phone gets '激活码错误'.
                            if (ifbangding(stock, Phonenum) == true)
                            {
                                result = "绑定";
                            }
                            else
                            {
                                result = "激活码错误";
                            }
                        }
                        else
                        {
                            // Below the limit, for example 5 allowed and 6 counted, every phone
                            // gets '激活码错误'.
                            result = "激活码错误";
                        }
                    }
                    catch (Exception)
                    { }
                }




            }

            // Reached only from the licensed branch; result is still empty if an exception was
            // caught.
            return result;
        }

        /// <summary>
        /// 新增或更新 Sys_Register 表中的注册用户
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="Guid"></param>
        /// <param name="Loginid"></param>
        /// <param name="UserName"></param>
        /// <param name="Imie"></param>
        /// <param name="PhoneType"></param>
        /// <param name="PhoneTel"></param>
        /// <param name="isstop"></param>
        /// <param name="UsePeople"></param>
        /// <returns></returns>
        public bool InsertUser(DbHelperSQL stock, string Guid, string Loginid, string UserName, string Imie, string PhoneType, string PhoneTel, string isstop, string UsePeople)
        {
            // The insert's lifedate and dateSJ both use this one timestamp, formatted to the
            // minute.
            DateTime Lifedate = DateTime.Now;
            string b1 = Lifedate.ToString("yyyy/MM/dd HH:mm");
            bool a = false;
            string sql = "";
            // The phone's lowest-id row is looked up only to choose between update and insert. The
            // update then applies to every row with this imie and stores Loginid in the Guid
            // column, while the Guid argument is used only by the inserts.
            DataTable dt = stock.Query("select *  from Sys_Register where ID=(select Min(id) from Sys_Register where imie='" + SqlText(Imie) + "')").Tables[0];
            if (dt.Rows.Count > 0)
            {
                sql = " update Sys_Register set Guid='" + SqlText(Loginid) + "' ,[username]='" + SqlText(UserName) + "',USEPEOPLE='" + SqlText(UsePeople) + "',PHONETYPE='" + SqlText(PhoneType) + "' ,PHONETEL='" + SqlText(PhoneTel) + "' ,DateSJ='" + DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "' where imie='" + SqlText(Imie) + "'";
                int rt = stock.ExecuteSql(sql);
                // The update path returns true for any non-negative count.
                if (rt < 0)
                {
                    return a;
                }
                else
                {
                    a = true;
                }
                return a;

            }
            else
            {
                // A blank isstop leaves the column out of the insert, so the table supplies its
                // value; isstop must not be null, because Trim is called on it.
                if (isstop.Trim() == "")
                {

                    sql = @"insert into Sys_Register
                               ([Guid]
                               ,[Loginid]
                               ,[username]
                               ,[imie]
                               ,[PHONETYPE]
                               ,[PHONETEL]
                               ,[USEPEOPLE]
                               ,[lifedate]
                               ,[dateSJ])
                         values('" + SqlText(Guid) + "'" + "," + "'" + SqlText(Loginid) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(Imie) + "'" + "," + "'" + SqlText(PhoneType) + "'" + "," + "'" + SqlText(PhoneTel) + "'" + "," + "'" + SqlText(UsePeople) + "'" + "," + "'" + b1 + "'" + "," + "'" + b1 + "'" + " )";
                }
                else
                {
                    sql = @"insert into Sys_Register
                               ([Guid]
                               ,[Loginid]
                               ,[username]
                               ,[imie]
                               ,[PHONETYPE]
                               ,[PHONETEL]
                               ,[isstop]
                               ,[USEPEOPLE]
                               ,[lifedate]
                               ,[dateSJ])
                         values('" + SqlText(Guid) + "'" + "," + "'" + SqlText(Loginid) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(Imie) + "'" + "," + "'" + SqlText(PhoneType) + "'" + "," + "'" + SqlText(PhoneTel) + "'" + "," + "'" + SqlText(isstop) + "'" + "," + "'" + SqlText(UsePeople) + "'" + "," + "'" + b1 + "'" + "," + "'" + b1 + "'" + " )";


                }




            }

            // The insert path succeeds only when at least one row was added.
            int rt1 = stock.ExecuteSql(sql);
            if (rt1 > 0) { a = true; } else { a = false; }
            return a;
        }

        /// <summary>
        /// 根据IMIE在绑定表中查找
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie"></param>
        /// <returns></returns>
        public DataTable Getifbang(DbHelperSQL stock, string imie)
        {
            // Returns every AllGuidTable row for the phone, with no deleted or status filter.
            var sql = "select  * from AllGuidTable where imie='" + SqlText(imie) + "'";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        ///绑定 ,更改AllGuidTable绑定表中最新的一条记录
        /// </summary>
        /// <param name="stock">数据库连接</param>
        /// <param name="imie">手机标识</param>
        /// <param name="guid">做技术处理用的随机数</param>
        /// <param name="loginid">登录账号（手机号码）</param>
        /// <returns>true数据表更新正常 false更新失败</returns>
        public bool update(DbHelperSQL stock, string imie, string guid, string loginid)
        {
            bool a = false;
            // Overwrites the row with the highest id whatever its current imie, so the binding
            // always lands on the newest record; true only when a row changed.
            string sql = "update AllGuidTable set imie='" + SqlText(imie) + "',guiD='" + SqlText(guid) + "',Loginid='" + SqlText(loginid) + "' where id=(select max(id) from AllGuidTable)";
            int rt = stock.ExecuteSql(sql);
            if (rt > 0) a = true;
            return a;
        }

        /// <summary>
        /// 绑定表中是否存在该手机的绑定
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie">手机标识</param>
        /// <returns>存在返回true</returns>
        public bool ifbangding(DbHelperSQL stock, string imie)
        {
            bool a = false;
            // The row with LifeNumber '-10' is excluded; it is the row GetIfRegister reads the
            // licence date from. Any other row with this imie counts as a binding.
            string sql = "select count(id) as counts from AllGuidTable where imie='" + SqlText(imie) + "' and LifeNumber<>'-10'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0 && Int32.Parse(dt.Rows[0][0].ToString()) > 0) a = true;
            return a;

        }

        /// <summary>
        /// 注册表中是否存在该手机的未删除记录
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="imie">手机标识</param>
        /// <returns>存在返回true</returns>
        public bool ifbangg(DbHelperSQL stock, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel)
        {
            bool a = false;
            // Counts only rows with DELETED '0', so a soft-deleted phone is treated as
            // unregistered.
            string sql = "select count(id) as counts from Sys_Register where imie='" + SqlText(imie) + "' and [DELETED]='0'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0 && Int32.Parse(dt.Rows[0][0].ToString()) > 0) a = true;
            return a;

        }

        /// <summary>
        /// When any Sys_Register row, deleted or not, has this imie, all of those rows are updated
        /// with the new details; otherwise a new row is inserted with guid as its Guid. Returns
        /// true unless ExecuteSql reports a negative count or the count query returns no row.
        /// </summary>
        public bool ifbang(DbHelperSQL stock,string guid, string IfUpdate, string imie, string Loginid, string UserName, string UsePeople, string PhoneType, string PhoneTel)
        {
            bool a = false;
            string sql = "select count(id) as counts from Sys_Register where imie='" + SqlText(imie) + "'";
            DataTable dt = stock.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (Int32.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    //修改
                    string sql1 = " update Sys_Register set Guid='" + SqlText(Loginid) + "' ,[username]='" + SqlText(UserName) + "',USEPEOPLE='" + SqlText(UsePeople) + "',PHONETYPE='" + SqlText(PhoneType) + "' ,PHONETEL='" + SqlText(PhoneTel) + "' ,DateSJ='" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "' where imie='" + SqlText(imie) + "'";

                    // As in InsertUser, the update stores Loginid in the Guid column, and guid is
                    // used only for the insert.
                    int aa = stock.ExecuteSql(sql1);
                    if (aa < 0) { return a; } else { a = true; }
                }
                else
                {
                    string sqlAdd = @"insert into Sys_Register
                               ([Guid]
                               ,[Loginid]
                               ,[username]
                               ,[imie]
                               ,[PHONETYPE]
                               ,[PHONETEL]
                               ,[USEPEOPLE]
                               ,[lifedate]
                               ,[dateSJ])
                         values('" + SqlText(guid) + "'" + "," + "'" + SqlText(Loginid) + "'" + "," + "'" + SqlText(UserName) + "'" + "," + "'" + SqlText(imie) + "'" + "," + "'" + SqlText(PhoneType) + "'" + "," + "'" + SqlText(PhoneTel) + "'" + "," + "'" + SqlText(UsePeople) + "'" + "," + "'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "'" + "," + "'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "'" + " )";

                    int rtt = stock.ExecuteSql(sqlAdd);
                    // Zero inserted rows still counts as success here, unlike in InsertUser.
                    if (rtt >= 0) a = true;
                }
            }
            return a;
        }


        /// <summary>
        /// 获取计算机的MAC地址
        /// </summary>
        public string GetPCMACaddress()
        {
            // Builds the result from the value N under HKCU software\webos, which CreateSubKey
            // creates if absent, followed by the addresses of qualifying adapters. Any exception
            // returns whatever was gathered so far, possibly an empty string.
            string name = "";
            try
            {
                // 使用注册表
                Microsoft.Win32.RegistryKey myregistry = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"software\webos\") as Microsoft.Win32.RegistryKey;
                if (myregistry != null)
                {
                    object myobject = myregistry.GetValue("N");
                    if (myobject == null)
                    {
                        name = name ?? "";
                    }
                    else if (myobject.ToString() != "")
                    {
                        name += myobject.ToString();
                    }
                }
                string windir = @"SYSTEM\CurrentControlSet\Control\Class\";

                string st = string.Empty;
                try
                {
                    System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                    foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
                    {
                        // Only Ethernet and Wi-Fi adapters with a non-empty physical address are
                        // examined; each is matched to its registry entry under the network class
                        // key by adapter.Id.
                        if ((adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet || adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211) && adapter.GetPhysicalAddress().ToString().Length != 0)
                        {
                            string fulldir = windir + adapter.Id + @"\Linkage\";
                            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(fulldir, false);

                            if (key != null)
                            {
                                string ss = key.GetValue("UpperBind", "").ToString();

                                Convert.ToInt32(key.GetValue("Rank", 0));
                                // An address is kept only when UpperBind is longer than three
                                // characters and contains VMnetAdapter; several matches are
                                // concatenated in enumeration order.
                                if (ss.Length > 3)
                                {
                                    if (ss.IndexOf("VMnetAdapter") >= 0)
                                        st += adapter.GetPhysicalAddress().ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }

                // PhysicalAddress.ToString already gives hex digits without separators; Replace
                // removes any colons that are still present.
                name += st.Replace(":", "");
            }
            catch
            {

            }
            return name;

        }
        /// <summary>
        /// Returns the trimmed isstop of the lowest-id AllGuidTable row, or an empty string when
        /// the table has no rows.
        /// </summary>
        public string GetIfISSTOP(DbHelperSQL stock)
        {
            string shiyong = "";
            string sql2 = "select  isstop from AllGuidTable where id=(select Min(ID) from AllGuidTable)";
            DataTable dt2 = stock.Querytest(sql2).Tables[0];
            if (dt2.Rows.Count > 0)
            {
                shiyong = dt2.Rows[0][0].ToString().Trim();
            }
            return shiyong;
        }

        /// <summary>
        /// Returns the trimmed Lifedate of the first row with lifenumber -10, or an empty string
        /// when there is none. Register returns '未授权' once today is past this date.
        /// </summary>
        public string GetIfRegister(DbHelperSQL stock)
        {
            string shiyong = "";
            string sql2 = "select  Lifedate from AllGuidTable where lifenumber=-10";
            DataTable dt2 = stock.Querytest(sql2).Tables[0];
            if (dt2.Rows.Count > 0)
            {
                shiyong = dt2.Rows[0][0].ToString().Trim();
            }
            return shiyong;
        }
        /// <summary>
        /// Same check as GetRegisterr: true when the checksum query over Sys_Register yields a
        /// non-empty first value. Register needs this before it reads the licence and trial data.
        /// </summary>
        public bool GetRegister(DbHelperSQL stock)
        {
            string strTime = "";

            string sql3 = "select binary_checksum(getdate()) from Sys_Register";
            strTime = stock.sqltonametext(sql3, 0);

            return strTime == "" ? false : true;
        }

       

    }
}
