/*
 * Builds downloadable SQLite snapshot files from a SQL Server database reached through a
 * DbHelperSQL, and also returns product photo rows. Each build method first creates an empty
 * SQLite file under a timestamped name. An exporter chosen by EditionName and then a shared
 * DbTable export fill that file. The file is then renamed to a fixed name and compressed by
 * ZipFile into the file name returned to the caller, or the method returns 不能更新 on failure. The
 * full and dealer builds coordinate through the static ObjectLock and through the WZranding stamp
 * and MessageWay flag in Pub_Dbname; the picture build uses none of these.
 */
using Maticsoft.DBUtility;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.Configuration;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Web;
using AndroidSevice.DAL.服装;
using AndroidSevice.DAL.辉煌;
using AndroidSevice.DAL.财贸;
using AndroidSevice.DAL.分销;
using AndroidSevice.DAL.食品;
using AndroidSevice.DAL.千方;
using AndroidSevice.DAL.汽配;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 更新文件
    /// </summary>
    public class UpdateRalmevelDatabase
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance in the process.
        /// UpdateRalmevelDatabases holds it for its whole run, UpdateRalmevelDatabaseDealers only
        /// around its stamp check, and UpdateRalmevelPicDatabases never takes it.
        /// </summary>
        private static object ObjectLock = new object();

        /// <summary>
        /// 生成随机数
        /// </summary>
        /// <returns></returns>
        public string FnameRandom()
        {
            DateTime date1 = DateTime.Now;//当前日期
           // The result is the local time down to milliseconds and only serves to give each
           // working file a distinct name; hh is the hour on the 12-hour clock.
           string strDate = string.Format("{0:yyyy-MM-dd_hh-mm-ss-fff}",date1);
            return strDate;

        }


        /// <summary>
        /// 更新文件
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public string UpdateRalmevelDatabases(string DbName, string EditionName, DbHelperSQL stock)
        {
            // Holding the lock for the whole method lets only one full build run at a time. A
            // second caller blocks until the first has finished and written its stamp, so that
            // caller's one-minute check below sees the fresh build.
            lock (ObjectLock)
            {
                string filevalue = "";
                // 100 stands for no recent build, so when no stamp is found the one-minute
                // shortcut below is skipped.
                double minutes = 100;

                string sqlstr = "select WZranding from Pub_Dbname where Ischange=1";
                // Only the first Pub_Dbname row with Ischange=1 counts; with no such row filevalue
                // stays empty.
                DataTable Copydt = stock.Query(sqlstr).Tables[0];
                if (Copydt.Rows.Count > 0)
                {
                    try
                    {
                        // A DBNull stamp converts to an empty string, which is also treated as no
                        // previous build.
                        filevalue = Copydt.Rows[0][0].ToString();

                    }
                    catch { }
                }

                // Now is cut to whole seconds by formatting and reparsing, matching the seconds
                // precision of the stored stamp.
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (filevalue.Length > 0)
                {
                    // Example: a stamp of 10:00:00 and a current time of 10:00:45.300 give 0.75
                    // minutes. A stamp that Convert.ToDateTime can't parse throws here, outside
                    // any try block.
                    TimeSpan timespan = Convert.ToDateTime(now) - Convert.ToDateTime(filevalue);
                    minutes = timespan.TotalMinutes;
                }
                // A build finished less than a minute ago is reused, so the caller gets the
                // existing DbName.sqlite name and nothing is rebuilt. In the 0.75-minute example
                // this returns at once; at 10:01:00 the difference is exactly 1 and a new build
                // starts.
                if (minutes < 1)
                {
                    return DbName + ".sqlite";
                }

                // 不能更新 is the failure result returned by every early exit below. Iscloum gets
                // indexes 1 through 10 set to true while index 0 stays false, and the same array
                // goes to the edition exporter.
                string path = "不能更新"; bool[] Iscloum = new bool[11];
                //10个栏位
                for (int i = 1; i < 11; i++) { Iscloum[i] = true; }


                //停止之前启用用户
                string messageway = "select MessageWay from Pub_Dbname where Ischange=1";
                DataTable Excudt = stock.Query(messageway).Tables[0];
                if (Excudt.Rows.Count > 0)
                {
                    // When MessageWay is "1" no build happens. Every Pub_OnLine row is set to
                    // IsOpen=0 and the caller receives 不能更新.sqlite, which differs from the plain
                    // failure result only by its extension.
                    if (Excudt.Rows[0][0].ToString() == "1")
                    {
                        sqlstr = "update Pub_OnLine set IsOpen=0";
                        stock.ExecuteSql(sqlstr);
                        path = path + ".sqlite";
                        return path;
                    }
                }

                // DbPathPath must be at least 12 characters long, or the Substring below throws.
                string path0 = System.Configuration.ConfigurationManager.AppSettings["DbPathPath"];

                // The exporters get path1, which is the whole setting plus the file name. The
                // direct File and FileInfo calls use pathfile, the setting minus its first 12
                // characters, plus the same name.
                string pathfile = path0.Substring(12, path0.Length - 12);
                // The timestamp keeps this build's working file apart from the published
                // DbName.zdat and DbName.sqlite until the swap at the end.
                string pathname = DbName + FnameRandom() + ".zdat";
                string path1 = path0 + pathname;

                // The empty SQLite file must exist before the exporters below write into it
                // through path1.
                DbTable.CreateSqliteDb(pathfile + pathname);
                Belrator_Register woo = new Belrator_Register();

                string Register1 = "";
                // GetConnectionStr reads HttpContext.Current, so this method has to run inside a
                // web request. In both branches Register1 becomes the RegisterCode app setting, or
                // RegisterDefault when that setting is missing or empty, and is written into every
                // Pub_SysFace row.
                if (!string.IsNullOrEmpty(GetConnectionStr()))
                {
                    if (EditionName.ToString().Contains("EditionKeyword"))
                    {
                        Register1 = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["RegisterCode"]) ? Convert.ToString(ConfigurationManager.AppSettings["RegisterCode"]) : "RegisterDefault";
                    }
                    else
                    {
                        Register1 = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["RegisterCode"]) ? Convert.ToString(ConfigurationManager.AppSettings["RegisterCode"]) : "RegisterDefault";
                    }
                    sqlstr = " update Pub_SysFace set Register='" + Register1 + "' ";
                    stock.ExecuteSql(sqlstr);
                }
                else
                {
                    if (EditionName.ToString().Contains("EditionKeyword"))
                    {
                        Register1 = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["RegisterCode"]) ? Convert.ToString(ConfigurationManager.AppSettings["RegisterCode"]) : "RegisterDefault";
                    }
                    else
                    {
                        Register1 = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["RegisterCode"]) ? Convert.ToString(ConfigurationManager.AppSettings["RegisterCode"]) : "RegisterDefault";
                    }
                    sqlstr = " update Pub_SysFace set Register='" + Register1 + "' ";
                    stock.ExecuteSql(sqlstr);
                }


                // Each case runs its edition's price-type step and then its basic-info step,
                // returning 不能更新 as soon as either reports false. It then exports that edition's
                // data into path1; that export's own result isn't checked. An EditionName that
                // matches no case goes straight to the shared export.
                switch (EditionName)
                {
                    #region //数据版本

                    case "财贸大众专业版":
                        if (!CMBV111PLUSPLUS.Belrator_PriceType_CMBV111(stock)) { return path; }
                        if (!CMBV111PLUSPLUS.Belrator_BasicInfoData_CMBV111(stock)) { return path; }
                        CMBV111PLUSPLUS.SQLServerReadToSQLite_CMBV111(stock, Iscloum, path1,EditionName);
                        break;

                    case "财贸大众基础版":

                        if (!CMBV13.Belrator_PriceType_CMBV13(stock)) { return path; }
                        if (!CMBV13.Belrator_BasicInfoData_CMBV13(stock)) { return path; }
                        CMBV13.SQLServerReadToSQLite_CMBV13(stock, Iscloum, path1,EditionName);
                        break;

                    case "财贸大众量贩版":

                        if (!CMBV145.Belrator_PriceType_CMBV145(EditionName,stock)) { return path; }
                        if (!CMBV145.Belrator_BasicInfoData_CMBV145(stock)) { return path; }
                        CMBV145.SQLServerReadToSQLite_CMBV145(stock, Iscloum, path1,EditionName);
                        break;

                    case "财贸大众门店BC版":
                        if (!CMBV88.Belrator_PriceType_CMBV88(stock)) { return path; }
                        if (!CMBV88.Belrator_BasicInfoData_CMBV88(stock)) { return path; }
                        CMBV88.SQLServerReadToSQLite_CMBV88(stock, Iscloum, path1,EditionName);
                        break;

                    case "财贸大众门店专业版":
                        if (!CMBV111.Belrator_PriceType_CMBV111(stock)) { return path; }
                        if (!CMBV111.Belrator_BasicInfoData_CMBV111(stock)) { return path; }
                        CMBV111.SQLServerReadToSQLite_CMBV111(stock, Iscloum, path1,EditionName);
                        break;

                    case "分销王标准版":
                        if (!ERPV3II60.Belrator_PriceType_ERPV3II60(stock)) { return path; }
                        if (!ERPV3II60.Belrator_BasicInfoData_ERPV3II60(stock)) { return path; }
                        ERPV3II60.SQLServerReadToSQLite_ERPV3II60(stock, Iscloum, path1,EditionName);
                        break;

                    case "分销王进销存版":
                        if (!ERPV3II82.Belrator_PriceType_ERPV3II82(stock)) { return path; }
                        if (!ERPV3II82.Belrator_BasicInfoData_ERPV3II82(stock)) { return path; }
                        ERPV3II82.SQLServerReadToSQLite_ERPV3II82(stock, Iscloum, path1,EditionName);
                        break;
                    case "分销王移动进销存":

                        if (!ERPA8Top90.Belrator_PriceType_ERPV3II90(EditionName,stock)) { return path; }
                        if (!ERPA8Top90.Belrator_BasicInfoData_ERPV3II90(stock,EditionName)) { return path; }
                        ERPA8Top90.SQLServerReadToSQLite_ERPV3II90(EditionName, stock, Iscloum, path1, EditionName);
                        break;

                    case "ERPA8标准版":
                        if (!ERPA8Top82.Belrator_PriceType_ERPV3II82(stock)) { return path; }
                        if (!ERPA8Top82.Belrator_BasicInfoData_ERPV3II82(stock)) { return path; }
                        ERPA8Top82.SQLServerReadToSQLite_ERPV3II82(stock, Iscloum, path1,EditionName);
                        break;
                    case "ERPA8专业版":
                        if (!ERPV3II90.Belrator_PriceType_ERPV3II90(EditionName, stock)) { return path; }
                        if (!ERPV3II90.Belrator_BasicInfoData_ERPV3II90(stock)) { return path; }
                        ERPV3II90.SQLServerReadToSQLite_ERPV3II90(EditionName, stock, Iscloum, path1, EditionName);
                        break;

                    case "FoodTopV81":
                        if (!FoodTopV81.Belrator_PriceType_FoodTopV81(stock)) { return path; }
                        if (!FoodTopV81.Belrator_BasicInfoData_FoodTopV81(stock)) { return path; }
                        FoodTopV81.SQLServerReadToSQLite_FoodTopV81(stock, Iscloum, path1,EditionName);
                        break;
                    case "PELTEZA":
                        if (!PELTEZA.Belrator_PriceType_PELTEZA(stock)) { return path; }
                        if (!PELTEZA.Belrator_BasicInfoData_PELTEZA(stock)) { return path; }
                        PELTEZA.SQLServerReadToSQLite_PELTEZA(stock, Iscloum, path1,EditionName);
                        break;
                    case "FoodT64":
                        if (!FoodTop64.Belrator_PriceType_FoodTopV64(stock)) { return path; }
                        if (!FoodTop64.Belrator_BasicInfoData_FoodTopV64(stock)) { return path; }
                        FoodTop64.SQLServerReadToSQLite_FoodTop64(stock, Iscloum, path1,EditionName);
                        break;
                    case "QPTopV40":

                        if (!QPTopV40.Belrator_PriceType_QPTopV40(EditionName, stock)) { return path; }
                        if (!QPTopV40.Belrator_BasicInfoData_QPTopV40(stock,1)) { return path; }
                        QPTopV40.SQLServerReadToSQLite_QPTopV40(EditionName, stock, Iscloum, path1,EditionName);
                        break;
/********************************************
    进销存系列
 ***********************************************/

                    case "进销存商贸版":
                        // The 进销存 and HH一代版 cases pass an extra 1 to their basic-info step. The
                        // CMBV145, ERPA8Top90, ERPV3II90 and QPTopV40 steps also receive
                        // EditionName.
                        if (!FZNetII66.Belrator_PriceType_FZNetII66(stock)) { return path; }
                        if (!FZNetII66.Belrator_BasicInfoData_FZNetII66(stock, 1)) { return path; }
                        FZNetII66.SQLServerReadToSQLite_FZNetII66(stock, Iscloum, path1,EditionName);
                        break;
                    case "进销存增强版":
                        if (!FZNetII81.Belrator_PriceType_FZNetII81(stock)) { return path; }
                        if (!FZNetII81.Belrator_BasicInfoData_FZNetII81(stock,1)) { return path; }
                        FZNetII81.SQLServerReadToSQLite_FZNetII81(stock, Iscloum, path1,EditionName);
                        break;
                    case "进销存专业版":
                        if (!FZSIIV54.Belrator_PriceType_FZSIIV54(stock)) { return path; }
                        if (!FZSIIV54.Belrator_BasicInfoData_FZSIIV54(stock,1)) { return path; }
                        FZSIIV54.SQLServerReadToSQLite_FZSIIV54(stock, Iscloum, path1,EditionName);
                        break;

                    /********************************************
                      辉煌系列
                     ***********************************************/


                    case "HH一代版标准版":
                        if (!HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101(stock)) { return path; }
                        if (!HHIITOPJ1011.Belrator_BasicInfoData_HHIIOrTop101(stock,1)) { return path; }
                        HHIITOPJ1011.SQLServerReadToSQLite_HHIIOrTop101(stock, Iscloum, path1,EditionName);
                        break;
                    case "HH2005JC2005J45":
                        if (!HH2005J45.Belrator_PriceType_HH2005J45(stock)) { return path; }
                        if (!HH2005J45.Belrator_BasicInfoData_HH2005J45(stock)) { return path; }
                        HH2005J45.SQLServerReadToSQLite_HH2005J45(stock, Iscloum, path1,EditionName);
                        break;
                    case "HH注册用户专业版91原HH366V81":
                        if (!HH366V81.Belrator_PriceType_HH366系列81(stock)) { return path; }
                        if (!HH366V81.Belrator_BasicInfoData_HH366系列81(stock)) { return path; }
                        HH366V81.SQLServerReadToSQLite_HH366系列81(stock, Iscloum, path1,EditionName);
                        break;
                    case "HH注册用户专家版92原HHII92":
                        if (!HHII92.Belrator_PriceType_HH366系列92(stock)) { return path; }
                        if (!HHII92.Belrator_BasicInfoData_HH366系列92(stock)) { return path; }
                        HHII92.SQLServerReadToSQLite_HH366系列92(stock, Iscloum, path1,EditionName);
                        break;
                    case "HH注册用户高级版91原HH2008V60":
                        if (!HH2008V60.Belrator_PriceType_HH2008V60(stock)) { return path; }
                        if (!HH2008V60.Belrator_BasicInfoData_HH2008V60(stock)) { return path; }
                        HH2008V60.SQLServerReadToSQLite_HH2008V60(stock, Iscloum, path1,EditionName);
                        break;
                    #endregion

                }


                // The new file is published only when the shared export reports success. Otherwise
                // the working file stays under its timestamped name, the stamp is not touched, and
                // 不能更新 is returned.
                if (DbTable.SQLServerReadToSQLite_Public(EditionName, stock, ".sqlite", path1))
                {


                    //删除用户连接
                    string fileshutdown = "update Pub_SysFace set ZendSRUI=0";
                    // ZendSRUI is cleared on every Pub_SysFace row before the files are swapped.
                    stock.ExecuteSql(fileshutdown);

                    string err = string.Empty;
                    try
                    {
                        // The old published files are removed first so the rename and the zip
                        // below don't meet existing files. File.Delete does nothing when the file
                        // isn't there.
                        System.IO.File.Delete(pathfile + DbName + ".zdat");//删除已生成的文件
                        System.IO.File.Delete(pathfile + DbName + ".sqlite");//删除已生成的文件

                        FileInfo fi = new FileInfo(pathfile + pathname);

                        // MoveTo fails if the target exists, which is why the deletes come first.
                        // Path.Combine with one argument returns that argument unchanged.
                        fi.MoveTo(Path.Combine(pathfile + DbName + ".zdat"));

                        // The published DbName.sqlite is a zip archive whose single entry is named
                        // DbName.zdat, not a bare SQLite file. If zipping fails, 不能更新 is returned
                        // and DbName.zdat is left in place.
                        if (!ZipFile(pathfile + DbName + ".zdat", pathfile + DbName + ".sqlite", out err))
                        {
                            return path;
                        }

                        // The stamp is written only after a successful zip, so a call within the
                        // next minute reuses this file. A failure at any earlier point keeps the
                        // previous stamp.
                        string fileshutdown1 = "update Pub_Dbname set WZranding='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where ischange=1";

                        stock.ExecuteSql(fileshutdown1);

                        // Success returns only the file name, without its directory.
                        path = DbName + ".sqlite";

                    }
                    catch (Exception ex)
                    {
                        // A failed delete or move returns the failure result 不能更新.
                        path = "不能更新";
                    }
                }


                // Reached with 不能更新 when the shared export failed, or with DbName.sqlite after a
                // full success.
                return path;
            }
        }


        /// <summary>
        /// 分销商库更新
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public string UpdateRalmevelDatabaseDealers(string DbName, string EditionName, DbHelperSQL stock)
        {
            // Same failure result and column array as in UpdateRalmevelDatabases.
            string path = "不能更新"; bool[] Iscloum = new bool[11];
            //10个栏位
            for (int i = 1; i < 11; i++) { Iscloum[i] = true; }

            string filevalue = "";

            // The static lock covers the reads and the stamp update across all instances. The
            // export below runs outside it.
            lock (ObjectLock)
            {


                string sqlstr = "select WZranding from Pub_Dbname where Ischange=1";
                DataTable Copydt = stock.Query(sqlstr).Tables[0];
                if (Copydt.Rows.Count > 0)
                {
                    try
                    {
                        // As in the full build, a missing row or a DBNull stamp leaves filevalue
                        // empty.
                        filevalue = Copydt.Rows[0][0].ToString();
                       
                    }
                    catch { }
                }

                string firstselect = "select isnull(ZendSRUI,0) from Pub_Dbname where Ischange=1";
                DataTable Sysdt = stock.Query(firstselect).Tables[0];

                if (Sysdt.Rows.Count > 0)
                {
                    try
                    {
                        string noy = Sysdt.Rows[0][0].ToString();

                    }
                    catch
                    {
                        
                    }

                }



            // Unlike UpdateRalmevelDatabases, the stamp is written before the export starts and claims
            // a ten-minute window. With a stamp of 10:00:00, a call at 10:09:59 gives 9.98 minutes
            // and returns 不能更新 without building. An empty stamp counts as no build in progress.
            if (filevalue == "")
            {
                string sqlUpdateVersion = "update Pub_Dbname set WZranding='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where Ischange=1";
                stock.ExecuteSql(sqlUpdateVersion);
            }
            else
            {
                // Now is cut to whole seconds before the subtraction. A stamp that can't be parsed
                // throws here; the lock statement still releases the lock.
                TimeSpan timespan = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) - Convert.ToDateTime(filevalue);
                if (timespan.TotalMinutes < 10)
                {
                    return path;
                }
                else
                {
                    // Writing the new stamp claims the next ten minutes for this call. Any later
                    // early return leaves the stamp in place: the MessageWay stop, a false edition
                    // step, a failed export or zip, or an exception. Other calls then keep getting
                    // 不能更新 until a successful build clears the stamp or ten minutes pass.
                    string sqlUpdateVersion = "update Pub_Dbname set WZranding='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where Ischange=1";
                    stock.ExecuteSql(sqlUpdateVersion);
                }

            }



            }

            //停止之前启用用户
            string messageway = "select top 1 MessageWay from Pub_Dbname where Ischange=1";
            // Here the MessageWay check comes after the stamp has been written and reads only the
            // top row. On "1" it closes every Pub_OnLine row and returns 不能更新.sqlite.
            DataTable Excudt = stock.Query(messageway).Tables[0];
            if (Excudt.Rows.Count > 0)
            {
                if (Excudt.Rows[0][0].ToString() == "1")
                {
                    string sqlstr = "update Pub_OnLine set IsOpen=0";
                    stock.ExecuteSql(sqlstr);
                    path = path + ".sqlite";
                    return path;
                }
            }

           
            string path0 = System.Configuration.ConfigurationManager.AppSettings["DbPathPath"];

            // The same 12-character requirement on DbPathPath applies. The working file name ends
            // in temp.sqlite here instead of .zdat.
            string pathfile = path0.Substring(12, path0.Length - 12);
            string pathname = DbName + FnameRandom() + "temp.sqlite";
            string path1 = path0 + pathname;

            //创建数据文件
            DbTable.CreateSqliteDb(pathfile + pathname);
            Belrator_Register woo = new Belrator_Register();


            string Register1 = "";
            // When GetConnectionStr returns a folder name, GetPCMACaddress receives it. Both
            // branches blank Register on every Pub_SysFace row, and only this branch blanks
            // EnaLink as well.
            if (!string.IsNullOrEmpty(GetConnectionStr()))
            {
                Register1 = woo.MD5Encrypt("SWA" + woo.GetPCMACaddress(GetConnectionStr()).ToString().Trim(), "32");

                string sqlPingName = " update Pub_SysFace set EnaLink='',Register=''";
                stock.ExecuteSql(sqlPingName);

            }
            else
            {

                Register1 = woo.MD5Encrypt("SWA" + woo.GetPCMACaddress().ToString().Trim(), "32");

                string sqlPingName = " update Pub_SysFace set   Register=''";
                stock.ExecuteSql(sqlPingName);


            }



            //determine edition

            switch (EditionName)
            {
                #region

                // The same editions and steps as the switch in UpdateRalmevelDatabases, listed in
                // a different order. A name matching no case goes straight to the dealer export.
                case "进销存商贸版":
                    if (!FZNetII66.Belrator_PriceType_FZNetII66(stock)) { return path; }
                    if (!FZNetII66.Belrator_BasicInfoData_FZNetII66(stock, 1)) { return path; }
                    FZNetII66.SQLServerReadToSQLite_FZNetII66(stock, Iscloum, path1,EditionName);
                    break;
                case "进销存增强版":
                    if (!FZNetII81.Belrator_PriceType_FZNetII81(stock)) { return path; }
                    if (!FZNetII81.Belrator_BasicInfoData_FZNetII81(stock, 1)) { return path; }
                    FZNetII81.SQLServerReadToSQLite_FZNetII81(stock, Iscloum, path1,EditionName);
                    break;
                case "进销存专业版":
                    if (!FZSIIV54.Belrator_PriceType_FZSIIV54(stock)) { return path; }
                    if (!FZSIIV54.Belrator_BasicInfoData_FZSIIV54(stock, 1)) { return path; }
                    FZSIIV54.SQLServerReadToSQLite_FZSIIV54(stock, Iscloum, path1,EditionName);
                    break;





                case "HH一代版标准版":
                    if (!HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101(stock)) { return path; }
                    if (!HHIITOPJ1011.Belrator_BasicInfoData_HHIIOrTop101(stock, 1)) { return path; }
                    HHIITOPJ1011.SQLServerReadToSQLite_HHIIOrTop101(stock, Iscloum, path1,EditionName);
                    break;
                case "HH2005JC2005J45":
                    if (!HH2005J45.Belrator_PriceType_HH2005J45(stock)) { return path; }
                    if (!HH2005J45.Belrator_BasicInfoData_HH2005J45(stock)) { return path; }
                    HH2005J45.SQLServerReadToSQLite_HH2005J45(stock, Iscloum, path1,EditionName);
                    break;
                case "HH注册用户专业版91原HH366V81":
                    if (!HH366V81.Belrator_PriceType_HH366系列81(stock)) { return path; }
                    if (!HH366V81.Belrator_BasicInfoData_HH366系列81(stock)) { return path; }
                    HH366V81.SQLServerReadToSQLite_HH366系列81(stock, Iscloum, path1,EditionName);
                    break;
                case "HH注册用户专家版92原HHII92":
                    if (!HHII92.Belrator_PriceType_HH366系列92(stock)) { return path; }
                    if (!HHII92.Belrator_BasicInfoData_HH366系列92(stock)) { return path; }
                    HHII92.SQLServerReadToSQLite_HH366系列92(stock, Iscloum, path1,EditionName);
                    break;
                case "HH注册用户高级版91原HH2008V60":
                    if (!HH2008V60.Belrator_PriceType_HH2008V60(stock)) { return path; }
                    if (!HH2008V60.Belrator_BasicInfoData_HH2008V60(stock)) { return path; }
                    HH2008V60.SQLServerReadToSQLite_HH2008V60(stock, Iscloum, path1,EditionName);
                    break;

                case "财贸大众专业版":
                    if (!CMBV111PLUSPLUS.Belrator_PriceType_CMBV111(stock)) { return path; }
                    if (!CMBV111PLUSPLUS.Belrator_BasicInfoData_CMBV111(stock)) { return path; }
                    CMBV111PLUSPLUS.SQLServerReadToSQLite_CMBV111(stock, Iscloum, path1,EditionName);
                    break;

                case "财贸大众基础版":

                    if (!CMBV13.Belrator_PriceType_CMBV13(stock)) { return path; }
                    if (!CMBV13.Belrator_BasicInfoData_CMBV13(stock)) { return path; }
                    CMBV13.SQLServerReadToSQLite_CMBV13(stock, Iscloum, path1,EditionName);
                    break;

                case "财贸大众量贩版":

                    if (!CMBV145.Belrator_PriceType_CMBV145(EditionName,stock)) { return path; }
                    if (!CMBV145.Belrator_BasicInfoData_CMBV145(stock)) { return path; }
                    CMBV145.SQLServerReadToSQLite_CMBV145(stock, Iscloum, path1,EditionName);
                    break;

                case "财贸大众门店BC版":
                    if (!CMBV88.Belrator_PriceType_CMBV88(stock)) { return path; }
                    if (!CMBV88.Belrator_BasicInfoData_CMBV88(stock)) { return path; }
                    CMBV88.SQLServerReadToSQLite_CMBV88(stock, Iscloum, path1,EditionName);
                    break;

                case "财贸大众门店专业版":
                    if (!CMBV111.Belrator_PriceType_CMBV111(stock)) { return path; }
                    if (!CMBV111.Belrator_BasicInfoData_CMBV111(stock)) { return path; }
                    CMBV111.SQLServerReadToSQLite_CMBV111(stock, Iscloum, path1,EditionName);
                    break;

                case "分销王标准版":
                    if (!ERPV3II60.Belrator_PriceType_ERPV3II60(stock)) { return path; }
                    if (!ERPV3II60.Belrator_BasicInfoData_ERPV3II60(stock)) { return path; }
                    ERPV3II60.SQLServerReadToSQLite_ERPV3II60(stock, Iscloum, path1,EditionName);
                    break;

                case "分销王进销存版":
                    if (!ERPV3II82.Belrator_PriceType_ERPV3II82(stock)) { return path; }
                    if (!ERPV3II82.Belrator_BasicInfoData_ERPV3II82(stock)) { return path; }
                    ERPV3II82.SQLServerReadToSQLite_ERPV3II82(stock, Iscloum, path1,EditionName);
                    break;
                case "分销王移动进销存":
                    if (!ERPA8Top90.Belrator_PriceType_ERPV3II90(EditionName, stock)) { return path; }
                    if (!ERPA8Top90.Belrator_BasicInfoData_ERPV3II90(stock,EditionName)) { return path; }
                    ERPA8Top90.SQLServerReadToSQLite_ERPV3II90(EditionName, stock, Iscloum, path1, EditionName);
                    break;

                case "ERPA8标准版":
                    if (!ERPA8Top82.Belrator_PriceType_ERPV3II82(stock)) { return path; }
                    if (!ERPA8Top82.Belrator_BasicInfoData_ERPV3II82(stock)) { return path; }
                    ERPA8Top82.SQLServerReadToSQLite_ERPV3II82(stock, Iscloum, path1,EditionName);
                    break;
                case "ERPA8专业版":
                    if (!ERPV3II90.Belrator_PriceType_ERPV3II90(EditionName, stock)) { return path; }
                    if (!ERPV3II90.Belrator_BasicInfoData_ERPV3II90(stock)) { return path; }
                    ERPV3II90.SQLServerReadToSQLite_ERPV3II90(EditionName, stock, Iscloum, path1, EditionName);
                    break;

                case "FoodTopV81":
                    if (!FoodTopV81.Belrator_PriceType_FoodTopV81(stock)) { return path; }
                    if (!FoodTopV81.Belrator_BasicInfoData_FoodTopV81(stock)) { return path; }
                    FoodTopV81.SQLServerReadToSQLite_FoodTopV81(stock, Iscloum, path1,EditionName);
                    break;
                case "PELTEZA":
                    if (!PELTEZA.Belrator_PriceType_PELTEZA(stock)) { return path; }
                    if (!PELTEZA.Belrator_BasicInfoData_PELTEZA(stock)) { return path; }
                    PELTEZA.SQLServerReadToSQLite_PELTEZA(stock, Iscloum, path1,EditionName);
                    break;
                case "FoodT64":
                    if (!FoodTop64.Belrator_PriceType_FoodTopV64(stock)) { return path; }
                    if (!FoodTop64.Belrator_BasicInfoData_FoodTopV64(stock)) { return path; }
                    FoodTop64.SQLServerReadToSQLite_FoodTop64(stock, Iscloum, path1,EditionName);
                    break;
                case "QPTopV40":

                    if (!QPTopV40.Belrator_PriceType_QPTopV40(EditionName, stock)) { return path; }
                    if (!QPTopV40.Belrator_BasicInfoData_QPTopV40(stock, 1)) { return path; }
                    QPTopV40.SQLServerReadToSQLite_QPTopV40(EditionName, stock, Iscloum, path1,EditionName);



                    break;
                #endregion

            }

            // The dealer variant of the shared export decides whether anything is published.
            if (DbTable.SQLServerReadToSQLite_PublicDealers(EditionName, stock, ".sqlite", path1))
            {

                //删除重载的系统菜单
                string sqltm = "delete from Sys_Cache";
                // Every Sys_Cache row is deleted once the dealer export succeeds, before the file
                // swap.
                stock.ExecuteSql(sqltm);


                string err = string.Empty;
                try
                {
                    // The old DbNametemp.sqlite and DbName.sqlite are removed so the rename and
                    // the zip can create them again.
                    System.IO.File.Delete(pathfile + DbName + "temp.sqlite");//删除已生成的文件
                    System.IO.File.Delete(pathfile + DbName + ".sqlite");//删除已生成的文件
                   
                    FileInfo fi = new FileInfo(pathfile + pathname);

                    // The working file is renamed to DbNametemp.sqlite and then zipped into
                    // DbName.sqlite, so the archive's only entry carries that temp name.
                    fi.MoveTo(Path.Combine(pathfile + DbName + "temp.sqlite"));

                    if (!ZipFile(pathfile + DbName + "temp.sqlite", pathfile + DbName + ".sqlite", out err))
                    {
                        return path;
                    }

                    // Clearing WZranding releases the ten-minute claim, so the next call can build
                    // at once. The full build does the opposite and writes its finish time.
                    string fileshutdown1 = "update Pub_Dbname set WZranding=''  where  ischange=1";

                    stock.ExecuteSql(fileshutdown1);
                    // Success returns only the bare file name DbName.sqlite.
                    path = DbName + ".sqlite";
           
                }
                catch (Exception ex)
                {
                    // As in UpdateRalmevelDatabases, a failed delete or move returns 不能更新.
                    path = "不能更新";
                }
            }

            // Returns 不能更新 when the dealer export failed; the WZranding claim stays set in that
            // case.
            return path;
        }


        /// <summary>
        /// 获取数据库配置文件
        /// </summary>
        /// <returns></returns>
        private string GetConnectionStr()
        {
            // MapPath gives physical directories. Trailing backslashes are trimmed so LastIndexOf
            // finds the separator before the last folder name.
            string str = HttpContext.Current.Server.MapPath("/bin").TrimEnd('\\');
            
            string str1 = HttpContext.Current.Server.MapPath("/").TrimEnd('\\');

            int iend = str.LastIndexOf("\\");
            int iend1 = str1.LastIndexOf("\\");
            
            // Example: with /bin mapped to C:\site\bin and / mapped to C:\site, path is "bin" and
            // path1 is "site".
            string path = str.Substring(iend + 1);
 
            string path1 = str1.Substring(iend1+1);
             
            // The comparison ignores case and surrounding spaces. Differing names return the bin
            // folder's name, as "bin" in the example above; equal names return an empty string,
            // which sends callers to their else branch.
            if (path.ToUpper().Trim() != path1.ToUpper().Trim())
            {
                return path;
            }
            else
            {
                return "";
            } 
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable GetPTypeImage(string dbname, string EditionName, DbHelperSQL stock, string ptypeid, string nubcount)
        {
            // ptypeid must parse as a number, and nubcount must be either the value -8888 or a
            // number. Otherwise an empty DataTable with no columns is returned and no query runs.
            // Only values that pass IsNumber reach the SQL text below.
            if (!IsNumber(ptypeid) || (!(nubcount == "-8888") && !IsNumber(nubcount)))
                return new DataTable();

            //【去除冗余】
            string RedunDancy = "";
            // -8888 means no PtypeNumber filter, so every photo row for the Pid comes back. Any
            // other numeric nubcount keeps only rows whose PtypeNumber is greater.
            if (!(nubcount == "-8888"))
                RedunDancy = "and PtypeNumber >" + nubcount + "";




            // Example: ptypeid "12" with nubcount "3" selects rows with Pid 12 and PtypeNumber
            // above 3. With nubcount "-8888" the only condition is Pid 12.
            string sqlGetImage = "select * from Goods_Photo where Pid=" + ptypeid + "" + RedunDancy;

            DataTable imagedt = stock.Query(sqlGetImage).Tables[0];

            return imagedt;

        }

        private static bool IsNumber(string value)
        {
            decimal number;
            // Accepts an optional leading sign and one decimal point with invariant-culture
            // digits, so "-1.5" and "+7" pass. "", " 5", "1,000" and "1e3" fail, and so does any
            // value outside the decimal range.
            return decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number);
        }


        #region Pic


        /// <summary>
        /// 更新图片文件
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public string UpdateRalmevelPicDatabases(string DbName, string EditionName, DbHelperSQL stock)
        {
            // Unlike the other two builds, this one checks no stamp, takes no lock and has no
            // per-edition step. It goes straight from an empty picture database to the shared
            // picture export.
            string path = "不能更新"; bool[] Iscloum = new bool[11];
            //10个栏位
            for (int i = 1; i < 11; i++) { Iscloum[i] = true; }


            string path0 = System.Configuration.ConfigurationManager.AppSettings["DbPathPath"];

            // Same 12-character requirement on DbPathPath as in the other builds.
            string pathfile = path0.Substring(12, path0.Length - 12);
            string pathname = DbName + FnameRandom() + "temp.sqlite";
            string path1 = path0 + pathname;


            // CreateSqliteDbPic makes the empty file that the picture export fills through path1.
            DbTable.CreateSqliteDbPic(pathfile + pathname);

            // A false result returns 不能更新 and leaves the timestamped working file in place.
            if (!DbTable.SQLServerReadToSQLitePic_Public(EditionName, stock, ".sqlite", path1))
            {
                return path;
            }
            else
            {
                string err = string.Empty;
                try
                {
                    // The old temp file and the old DbNamePic.sqlite are removed first so the
                    // rename and the zip can recreate them.
                    System.IO.File.Delete(pathfile + DbName + "temp.sqlite");//删除已生成的文件
                    System.IO.File.Delete(pathfile + DbName + "Pic.sqlite");//删除已生成的文件

                    FileInfo fi = new FileInfo(pathfile + pathname);

                    // The working file is renamed to DbNametemp.sqlite and then zipped into
                    // DbNamePic.sqlite, so the temp name is the archive's only entry.
                    fi.MoveTo(Path.Combine(pathfile + DbName + "temp.sqlite"));

                    if (!ZipFile(pathfile + DbName + "temp.sqlite", (pathfile + DbName + "Pic.sqlite"), out err))
                    {
                        return path;
                    }
                    // Success returns the bare file name DbNamePic.sqlite.
                    path = DbName + "Pic.sqlite";

                }
                catch (Exception ex)
                {
                    // A failed delete or move returns the failure result 不能更新.
                    path = "不能更新";
                }
            }

            return path;
        }

        #endregion

        #region ZIP压缩/解压

        /// <summary>
        /// 创建zip压缩
        /// </summary>
        /// <param name="FilePath">待压缩的文件，路径为绝对路径</param>
        /// <param name="zipFilePath">生成zip文件，路径为绝对路径</param>
        /// <param name="err">错误信息描述</param>
        /// <returns>压缩是否成功</returns>
        public bool ZipFile(string FilePath, string zipFilePath, out string err)
        {
            err = "";
            // Only an empty string is rejected here. Any other bad path fails inside the try and
            // is reported through err.
            if (FilePath == string.Empty)
            {
                err = "目录不能为空";
                return false;
            }
            try
            {
                // File.Create makes or overwrites zipFilePath before the source file is opened.
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath)))
                {
                    // Level 9 is the strongest compression the library offers.
                    s.SetLevel(9);
                    byte[] buffer = new byte[4096];
                    // The entry takes only the file name of FilePath, without its directories, and
                    // the current time as its timestamp.
                    ZipEntry entry = new ZipEntry(Path.GetFileName(FilePath));
                    entry.DateTime = DateTime.Now;
                    s.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(FilePath))
                    {
                        int sourceBytes;
                        // The loop copies 4096 bytes at a time. The final Read returns 0, and the
                        // matching zero-byte Write adds nothing before the loop ends. Example: a
                        // 10000-byte file is copied as 4096, 4096, 1808 and then 0 bytes.
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            s.Write(buffer, 0, sourceBytes);
                        }
                        while (sourceBytes > 0);
                    }
                    // Finish writes the zip's closing directory; without it the archive can't be
                    // read.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing source file, ends with its message in err and
                // a false result.
                err = ex.Message;
                return false;
            }
            return true;
        }

        #endregion

    }
}
