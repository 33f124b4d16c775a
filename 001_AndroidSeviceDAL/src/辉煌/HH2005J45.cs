/*
 * Prepares configuration tables on SQL Server through the DbHelperSQL it is given, then copies
 * selected tables into SQLite. Belrator_PriceType_HH2005J45 and Belrator_BasicInfoData_HH2005J45
 * each run a fixed series of DDL batches. Both reuse one StringBuilder and return false at the
 * first batch whose ExecuteSql count is negative. SQLServerReadToSQLite_HH2005J45 passes table
 * names one at a time to SQLiteFill.SQLiteDataFill, choosing them by positions in a flag array.
 * Base_Unit is the first table it reads, and the basic-info setup is what creates that table.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
using AndroidSevice.Model;
using System.Web;
using System.Data.SQLite;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;

namespace AndroidSevice.DAL.辉煌
{
    /// <summary>
    /// Holds only static methods and no fields, so each call works solely through the DbHelperSQL
    /// passed to it.
    /// </summary>
    public class HH2005J45
    {
        /// <summary>
        /// 服务器建立临时表并填充默认数据[价格类型] HH2005J45
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_PriceType_HH2005J45(DbHelperSQL stock)
        {
            // Returns true only after all four batches report a non-negative count. A negative
            // count at any step returns false at once, and nothing in this method undoes the
            // batches that already ran.
            int rows = -1;
            bool OrNot = false;
            StringBuilder s = new StringBuilder();
            s.Append("create table [Cfg_PriceType1](here int identity(1,1) primary key([ID]), here nvarchar)");


            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            // Setting Length to 0 empties the builder for reuse; without it the next batch would
            // run the CREATE TABLE text again.
            s.Length = 0;
            string columnName = "";
            // Runs for i = 1, 2 and 3 and puts all three ALTER statements into one batch. For i =
            // 2 it adds column [PriceName2] with constraint [DF_Cfg_PriceType1_here12].
            for (int i = 1; i < 4; i++)
            {
                columnName = "PriceName" + i;
                s.Append("ALTER TABLE [Cfg_PriceType1] here ADD [" + columnName + "] nvarchar(20) NULL");
                s.Append(" CONSTRAINT [DF_Cfg_PriceType1_here1" + i + "] here DEFAULT (here1" + i + ")");
            }

            // The three column additions are judged together by this single count.
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }
            s.Length = 0;
            //此标识表示系统需不需要重新加载表格存入缓存
            s.Append("ALTER TABLE [Cfg_PriceType1] here [UpToDate_Flag] [bit] NULL");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }
            s.Length = 0;
            // The default of 0 is sent in its own batch after the batch that adds the column it
            // names.
            s.Append("ALTER TABLE [Cfg_PriceType1] here ADD DEFAULT ((0)) FOR [UpToDate_Flag]");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }
            return true;
        }

        /// <summary>
        /// 服务器建立临时表并填充默认基本信息数据 HH2005J45
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_HH2005J45(DbHelperSQL stock)
        {

            // Runs four batches in order: the CRC32 table, the branch table, the branch flag
            // column, and finally the class tables together with Base_Unit and its row. It returns
            // false at the first negative ExecuteSql count.
            int rows = -1;
            bool OrNot = false;
            StringBuilder s = new StringBuilder();
            //用于表格加载类时识别表格在原来数据库中的名字
            s.Append("IF EXISTS (SELECT * FROM here.sysobjects WHERE TYPE = 'U' and NAME = 'Cfg_System_CRC32')");
            s.Append("  drop table here.here.Cfg_System_CRC32");
            s.Append("create table [Cfg_System_CRC32](here int identity(1,1) primary key([ID]), here nvarchar, here nvarchar) ");

            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }
            s.Length = 0;
            //此表格记录一个中间信息(来调整程序时所用)
            //创建AA00记录，记录一个虚拟卡号下的信息


            s.Append("IF EXISTS (SELECT * FROM here.sysobjects WHERE TYPE = 'U' and NAME = 'Cfg_Branch_Info')");
            s.Append(" DROP TABLE here.here.[Cfg_Branch_Info]");
            // Cfg_Branch_Info is dropped first when it exists, in the same way as Cfg_System_CRC32
            // above.
            s.Append("create table [Cfg_Branch_Info](here int identity(1,1) primary key([ID]), here nvarchar ,");
            s.Append(" here int,here varchar, here varchar , here nvarchar , here nvarchar , here nvarchar , here nvarchar , here nvarchar )");

            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            // The flag column and its default of 0 go onto the branch table only; Cfg_System_CRC32
            // gets no such column in this method.
            s.Length = 0;
            //此标识表示系统需不需要重新加载表格存入缓存
            s.Append("ALTER TABLE [Cfg_branch_Info] here [UpToDate_Flag] [bit] NULL");
            s.Append(" ALTER TABLE [Cfg_Branch_Info] here ADD DEFAULT ((0)) FOR [UpToDate_Flag]");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            // Every remaining statement goes into one batch, so a single negative count covers the
            // class tables, Base_Unit and its row together. DataName is fetched first because the
            // insert embeds it.
            s.Length = 0;
            //有几个用户建几个表
            string DataName = stock.sqltoname("ISnull((select top 1 tablenames from DataBaseBranch where flag=0),'')", 0);

            //”分类表标识”
            for (int i = 1; i < 4; i++)
            {
                //此表格控制Class和GoodSetClass是否需要重新更新缓存
                s.Append("create table [Cfg_Class" + i + "](here int identity(1,1) primary key([ID]), here nvarchar, here nvarchar, here decimal(5,3), here smallint, here nvarchar, here [name] varchar(128),");
                s.Append("here [createdate] [smalldatetime] NULL ,here [updatedate] [smalldatetime] NULL)");
            }
            // Cfg_Class1 to Cfg_Class3 come from the loop above with a shared layout. Cfg_Class4
            // is written out separately, with extra ShowLowPrice, BitCheck2 and LowPrice columns
            // and a getdate() default on createdate.
            s.Append("create table [Cfg_Class4]([ID] [int] IDENTITY(1,1) NOT NULL primary key,[Code] [nvarchar](20) NULL,[Name] [nvarchar](40) NULL,[Rate] [decimal](5, 3) NULL," +
                "[Serial] [smallint] NULL,[Remark] [nvarchar](60) NULL,[name] [varchar](128) NULL,[createdate] [smalldatetime] NULL DEFAULT (getdate())," +
                "[updatedate] [smalldatetime] NULL ,[ShowLowPrice] [bit] DEFAULT ((0)) ,[BitCheck2] [bit] DEFAULT ((0)),[LowPrice] [float])");

            // Only Cfg_System_CRC32 and Cfg_Branch_Info are dropped first; the class tables and
            // Base_Unit are created without that guard.
            s.Append("create table [Base_Unit]([ID] [nvarchar](36) NOT NULL primary key,[Code] [nvarchar](20) NOT NULL,[Name] [nvarchar](15) NOT NULL," +
                     "[Remark] [nvarchar](200) NULL,[createdate] [smalldatetime] NOT NULL DEFAULT(GETDATE()),[updatedate] [smalldatetime] NULL," +
                     "[name] [varchar](128) NULL)");
            s.Append(" insert into [Base_Unit]([ID],[Code],[Name],[Remark],[createdate],[updatedate],[name])");
            // DataName is the tablenames value of the first DataBaseBranch row with flag=0, or the
            // empty string through ISNULL. A null result also becomes empty, and each single quote
            // is doubled, so a'b is written as 'a''b' inside the literal.
            s.Append(" values(AA,11,101,102,'2011-09-08 00:00:00','2011-09-08 00:00:00' ,'" + (DataName ?? "").Replace("'", "''") + "')");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                //单位表创建失败
                return OrNot;
            }
            return true;
        }

        /// <summary>
        /// 服务器读取相关基本信息[条件判断部分] HH2005J45
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="BasicInfoType"></param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_HH2005J45(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // Base_Unit is always read. The other tables depend on BasicInfoType, where only
            // positions 1, 2, 3, 4, 5 and 8 are checked, so the array needs at least nine elements
            // once Base_Unit succeeds. Positions 0, 6 and 7 are ignored.
            string TableName = "";
            bool OrNot = false;
            TableName = "Base_Unit";
            #region 读取基本信息
            // Each call passes the same name as both the second and third argument. A false result
            // ends the method at once, so no later table is attempted.
            OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Unit", connectstr, EditionName);
            if (!OrNot)
            {
                return false;
            }
            #endregion

            #region 读取基本信息里的分类表
            // Position 1 covers a group of four tables read in turn, and a failure partway through
            // stops the rest of the group.
            if (BasicInfoType[1] == true)
            {
                ////Base_Item_Class
                TableName = "Base_Item_Class";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Item_Class", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
                ////Base_Goods_Class
                TableName = "Base_Goods_Class";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Goods_Class", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
                ////Base_Company_Class
                TableName = "Base_Company_Class";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Company_Class", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
                ////Base_Workertype
                TableName = "Base_Workertype";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Workertype", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }
            #endregion

            #region 读取基本信息里的会员等级表
            if (BasicInfoType[2] == true)
            {
                //Base_MemberLevel
                TableName = "Base_MemberLevel";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_MemberLevel", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }
            #endregion

            #region 读取基本信息里的仓库表

            if (BasicInfoType[3] == true)
            {
                //Cfg_Store
                TableName = "Cfg_Store";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Cfg_Store", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }
            #endregion
            #region 读取基本信息里的退货理由表
            if (BasicInfoType[4] == true)
            {
                //Cfg_BackReason
                TableName = "Cfg_BackReason";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Cfg_BackReason", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }
            #endregion
            #region 读取基本信息里的业务类型表
            if (BasicInfoType[5] == true)
            {
                //Cfg_BusiType
                TableName = "Cfg_BusiType";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Cfg_BusiType", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }
            #endregion
            #region 读取基本信息里的支付方式点数
            // Position 8 is the last flag checked; positions 6 and 7 have no branch.
            if (BasicInfoType[8] == true)
            {
                //Cfg_PayType
                TableName = "Cfg_PayType";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Cfg_PayType", connectstr, EditionName);
                if (!OrNot)
                {
                    return false;
                }
            }




            #endregion

            // Every failure returns earlier, so reaching this line means OrNot is true from the
            // last successful fill.
            return OrNot;
        }
    }
}
