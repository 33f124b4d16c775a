/*
 * Sets up configuration tables on SQL Server through DbHelperSQL, then copies chosen tables into
 * SQLite. Belrator_PriceType_HH366系列92 creates Cfg_PriceType1 with three price-name columns and an
 * UpToDate_Flag, then seeds one row of price names. Belrator_BasicInfoData_HH366系列92 builds the
 * CRC32, branch, class and Base_Unit tables in six batches, returning false at the first negative
 * ExecuteSql count. SQLServerReadToSQLite_HH366系列92 fills SQLite table by table, some tables
 * always and some by flags. It also needs stock.sql_table_run on Cfg_PriceType1 to succeed before
 * its final table, Base_Goods_Class.
 */
using System;
using System.Collections.Generic;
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
    /// All members are static and share nothing but the DbHelperSQL passed in.
    /// </summary>
    public class HHII92
    {
        /// <summary>
        /// 服务器建立临时表并填充默认数据[价格类型] HH366系列92
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_PriceType_HH366系列92(DbHelperSQL stock)
        {
            // After the column batch, the success path is nested under rows >= 0. OrNot stays
            // false on every failed step and becomes true only once the seeding batch has been
            // sent.
            int rows = -1;
            bool OrNot = false;
            StringBuilder s = new StringBuilder();
            s.Append("create table [Cfg_PriceType1](here int identity(1,1) primary key([ID]), here nvarchar)");


            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            s.Length = 0;
            string L = "";
            // Builds one batch of three ALTER statements for i = 1 to 3. For i = 3 it adds
            // [PriceName3] with constraint [DF_Cfg_PriceType1_here13].
            for (int i = 1; i < 4; i++)
            {
                L = "PriceName" + i;
                s.Append("ALTER TABLE [Cfg_PriceType1] here ADD [" + L + "] nvarchar(20) NULL");
                s.Append(" CONSTRAINT [DF_Cfg_PriceType1_here1" + i + "] here DEFAULT (here1" + i + ")");
            }

            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows >= 0)
            {
                s.Length = 0;
                //此标识表示系统需不需要重新加载表格存入缓存
                s.Append("ALTER TABLE [Cfg_PriceType1] here [UpToDate_Flag] [bit] NULL");
                rows = stock.ExecuteSql(s.ToString());//执行语句
                if (rows < 0)
                {
                    return OrNot;
                }
                s.Length = 0;
                s.Append("ALTER TABLE [Cfg_PriceType1] here ADD DEFAULT ((0)) FOR [UpToDate_Flag]");
                rows = stock.ExecuteSql(s.ToString());//执行语句
                if (rows < 0)
                {
                    return OrNot;
                }
                // A new builder replaces the old one, which clears the text just as setting Length
                // to 0 does elsewhere.
                s = new StringBuilder();
                // Seeds a single row of names for the three price columns (retail, member 1 and
                // member 2 prices) and sends the flag ALTER in the same batch.
                s.Append("INSERT INTO [Cfg_PriceType1]([PriceName1],[PriceName2],[PriceName3]) values('零售价','会员1价','会员2价') ");
                s.Append("ALTER TABLE [Cfg_PriceType1] here ([UpToDate_Flag] = 1)");
                // The count from this batch is not checked, so the method returns true whatever
                // this batch reports, as long as the earlier steps succeeded.
                stock.ExecuteSql(s.ToString());//执行语句
                OrNot = true;
            }
            else
            {
                return OrNot;
            }
            return OrNot;
        }

        /// <summary>
        /// 服务器建立临时表并填充默认基本信息数据 HH366系列92
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_HH366系列92(DbHelperSQL stock)
        {

            // Runs six batches in order: the CRC32 table, the branch table, a flag column on each
            // of those two, the four class tables with their defaults and indexes, and Base_Unit
            // with one row. The first negative count returns false.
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
            s.Append("IF EXISTS (SELECT * FROM here.sysobjects WHERE TYPE = 'U' and NAME = 'Cfg_Branch_Info')");
            s.Append(" DROP TABLE here.here.[Cfg_Branch_Info]");
            s.Append("create table [Cfg_Branch_Info](here int identity(1,1) primary key([ID]), here nvarchar ,");
            s.Append(" here int,here varchar, here varchar , here nvarchar , here nvarchar , here nvarchar , here nvarchar , here nvarchar )");

            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            // Here UpToDate_Flag, with a default of 0, is added to Cfg_System_CRC32, and the next
            // batch adds it to Cfg_Branch_Info.
            s.Length = 0;
            //此标识表示系统需不需要重新加载表格存入缓存
            s.Append("ALTER TABLE [Cfg_System_CRC32] here [UpToDate_Flag] [bit] NULL");
            s.Append(" ALTER TABLE [Cfg_System_CRC32] here ADD DEFAULT ((0)) FOR [UpToDate_Flag]");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            s.Length = 0;
            s.Append("ALTER TABLE [Cfg_branch_Info] here [UpToDate_Flag] [bit] NULL");
            s.Append(" ALTER TABLE [Cfg_Branch_Info] here ADD DEFAULT ((0)) FOR [UpToDate_Flag]");
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            s.Length = 0;
            //”分类表标识”
            for (int i = 1; i < 4; i++)
            {
                //此表格控制Class和GoodSetClass是否需要重新更新缓存
                s.Append("create table [Cfg_Class" + i + "](here int identity(1,1) primary key([ID]), here nvarchar, here nvarchar, here decimal(5,3), here smallint, here nvarchar, here [name] varchar(128)," +
                    "here [createdate] [smalldatetime] NULL ,here [updatedate] [smalldatetime] NULL ,[UpDateTime] [int] NULL,[UpDateType] [int] NULL)");
                // Each looped class table gets defaults of 1 for UpDateTime and 0 for UpDateType,
                // plus unique indexes on ID, Code and name. For i = 1 the indexes are
                // IDX_Cfg_Class1_ID, IDX_Cfg_Class1_Code and IDX_Cfg_Class1_Name.
                s.Append("ALTER TABLE [Cfg_Class" + i + "] here ADD DEFAULT ((1 )) FOR [UpDateTime]");
                s.Append("ALTER TABLE [Cfg_Class" + i + "] here ADD DEFAULT ((0)) FOR [UpDateType]");
                s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class" + i + "_ID]   ON here.here.[Cfg_Class" + i + "]([ID] ASC) ");
                s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class" + i + "_Code]   ON here.here.[Cfg_Class" + i + "]( [Code] ASC ) ");
                s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class" + i + "_Name]   ON here.here.[Cfg_Class" + i + "]( [name] ASC ) ");
            }

            // Cfg_Class4 is declared in full with the ShowLowPrice, BitCheck2 and LowPrice
            // columns. It then gets the same two defaults and three unique indexes as the looped
            // tables.
            s.Append("create table [Cfg_Class4]([ID] [int] IDENTITY(1,1) NOT NULL primary key,[Code] [nvarchar](20) NULL,[Name] [nvarchar](40) NULL,[Rate] [decimal](5, 3) NULL," +
                "[Serial] [smallint] NULL,[Remark] [nvarchar](60) NULL,[name] [varchar](128) NULL,[createdate] [smalldatetime] NULL DEFAULT (getdate())," +
                "[updatedate] [smalldatetime] NULL ,[ShowLowPrice] [bit] DEFAULT ((0)) ,[BitCheck2] [bit] DEFAULT ((0)),[LowPrice] [float],[UpDateTime] [int] NULL,[UpDateType] [int] NULL,)");
            s.Append("ALTER TABLE [Cfg_Class4] here ADD DEFAULT ((1 )) FOR [UpDateTime]");
            s.Append("ALTER TABLE [Cfg_Class4] here ADD DEFAULT ((0)) FOR [UpDateType]");
            s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class4_ID]   ON here.here.[Cfg_Class4]([ID] ASC) ");
            s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class4_Code]   ON here.here.[Cfg_Class4]( [Code] ASC ) ");
            s.Append(" CREATE UNIQUE INDEX [IDX_Cfg_Class4_Name]   ON here.here.[Cfg_Class4]( [name] ASC ) ");
            // All four class tables, their defaults and their indexes travel in this one batch, so
            // one negative count covers them together.
            rows = stock.ExecuteSql(s.ToString());//执行语句
            if (rows < 0)
            {
                return OrNot;
            }

            // Base_Unit is created only after the class batch succeeds. DataName is read first
            // because the insert below embeds it.
            s.Length = 0;
            //有几个用户建几个表
            string DataName = stock.sqltoname("ISnull((select top 1 tablenames from DataBaseBranch where flag=0),'')", 0);
            s.Append("create table [Base_Unit]([ID] [nvarchar](36) NOT NULL primary key,[Code] [nvarchar](20) NOT NULL,[Name] [nvarchar](15) NOT NULL," +
                     "[Remark] [nvarchar](200) NULL,[createdate] [smalldatetime] NOT NULL DEFAULT(GETDATE()),[updatedate] [smalldatetime] NULL," +
                     "[name] [varchar](128) NULL)");
            s.Append(" insert into [Base_Unit]([ID],[Code],[Name],[Remark],[createdate],[updatedate],[name])");
            // The lookup falls back to an empty string through ISNULL when no DataBaseBranch row
            // has flag=0. A null DataName also becomes empty, and each single quote is doubled, so
            // a'b is written as 'a''b'.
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
        /// 服务器读取相关基本信息[条件判断部分] HH366 系列92
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="BasicInfoType"></param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_HH366系列92(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // Base_Unit and Base_Goods_Class are read on every run that gets that far. The other
            // tables depend on BasicInfoType positions 1, 2, 3, 4, 5 and 8, so the array needs at
            // least nine elements; positions 0, 6 and 7 are ignored.
            string TableName = "";
            bool OrNot = false;
            TableName = "Base_Unit";
            #region 读取基本信息
            // Every fill passes the same name as both the second and third argument. Any false
            // return ends the method, so later tables are skipped.
            OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Unit", connectstr, EditionName);
            if (!OrNot)
            {
                return false;
            }
            #endregion

            #region 读取基本信息里的分类表
            // Position 1 covers Base_Item_Class, Base_Company_Class and Base_Workertype.
            // Base_Goods_Class is not in this group and is read at the end regardless of this
            // flag.
            if (BasicInfoType[1] == true)
            {
                ////Base_Item_Class
                TableName = "Base_Item_Class";
                OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Item_Class", connectstr, EditionName);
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
            // Position 8 is the last flag checked.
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

            // 对兑换IC卡已经IC卡商品标识进行初始化
            Dictionary<string, object> SetNames = new Dictionary<string, object>();

            // A false result from sql_table_run on Cfg_PriceType1 ends the method before
            // Base_Goods_Class is read, even when every flagged table succeeded.
            OrNot = stock.sql_table_run("Cfg_PriceType1");
            if (OrNot == false)
            {
                return false;
            }

            ////Base_Goods_Class
            TableName = "Base_Goods_Class";
            // Read whether or not BasicInfoType[1] is set, and always as the last table.
            OrNot = SQLiteFill.SQLiteDataFill(stock, TableName, "Base_Goods_Class", connectstr, EditionName);
            if (!OrNot)
            {
                return false;
            }

            // Every failure returns earlier, so the value returned here is true.
            return OrNot;
        }

    }
}
