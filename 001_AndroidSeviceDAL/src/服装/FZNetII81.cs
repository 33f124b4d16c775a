/*
 * Prepares ordering data for the 服装 edition and copies it into SQLite.
 * Belrator_PriceType_FZNetII81 seeds price types and Belrator_YQFID rows when those tables are
 * empty, then adds two flag columns to Belrator_BarTypeInfo. Belrator_BasicInfoData_FZNetII81
 * replaces timestamp records in the two table-info tables. SQLServerReadToSQLite_FZNetII81 copies
 * eighteen tables and views through SQLiteFill.SQLiteDataFill, and the only shared state is the
 * DbHelperSQL each caller passes in. The copy step reads Belrator_PriceType, Belrator_YQFID,
 * Belrator_BarTypeInfo and both info tables, so the seeding methods have to run first for their
 * rows to reach SQLite.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL.服装
{
    //** 订货用
    public class FZNetII81
    {
        //** 订货用
        public static bool Belrator_PriceType_FZNetII81(DbHelperSQL stock)
        {
            // result starts negative and holds a failure value until a statement runs; after each
            // ExecuteSql, a negative count makes the method return false without running the later
            // steps.
            int result = -1;
            bool bl = false;
            //** 建立一个SQL的StringBuilder,临时放字串
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            //** 16.Belrator_PriceType(FZ)
            //** 检查Belrator_PriceType(FZ)是否有资料
            strSql.Append("if not exists (select AREA_CODE from [Belrator_PriceType])");

            //** 没资料,就新增
            strSql.Append("	insert into [Belrator_PriceType]([TypeCode], [Word])");

            //** 1,中文
            strSql.Append("	select 1 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 2,针织中文
            strSql.Append("	union all select 2 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 3,职业中文
            strSql.Append("	union all select 3 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 4,零售中文
            strSql.Append("	union all select 4 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 5,家纺中文
            strSql.Append("	union all select 5 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 21,针织单价
            strSql.Append("	union all select 21 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 22,针织生产成本价
            strSql.Append("	union all select 22 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 23,针织定价
            strSql.Append("	union all select 23 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 24,针织销售价
            strSql.Append("	union all select 24 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            // Each branch adds one row per Edition_SysLanguage row whose SysLanguage_Name is
            // Chinese; with one such row the 23 branches give 23 price types that share the same
            // Word, and with none, nothing is inserted.
            strSql.Append("	union all select 25 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 26,针织进货价
            strSql.Append("	union all select 26 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            // TypeCodes 31 to 36 are built the same way as the labelled groups, with one branch
            // per code.
            strSql.Append("	union all select 31 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            strSql.Append("	union all select 32 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            strSql.Append("	union all select 33 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            strSql.Append("	union all select 34 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            strSql.Append("	union all select 35 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            strSql.Append("	union all select 36 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 41,零售单价
            strSql.Append("	union all select 41 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 42,零售生产成本价
            strSql.Append("	union all select 42 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 43,零售定价
            strSql.Append("	union all select 43 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 44,零售销售价
            strSql.Append("	union all select 44 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 45,零售促销价
            strSql.Append("	union all select 45 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");

            //** 46,零售进货价
            strSql.Append("	union all select 46 TypeCode, name Word from [Edition_SysLanguage] where SysLanguage_Name='Chinese'");
            // The existence check and the 23-branch insert go to the server as one batch, so the
            // condition is checked once for the whole insert.
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0)
                return bl;

            //** 执行后清空StringBuilder
            strSql.Length = 0;

            //** 15.Belrator_YQFID(FZ)
            //** 检查Belrator_YQFID(FZ)是否有资料
            strSql.Append("if not exists (select AREA_CODE from Belrator_YQFID)");

            //** 没资料,就新增
            strSql.Append("insert into Belrator_YQFID ([TYPE],[PriceType_TypeCode],[YQFCode])		");
            // Six fixed rows are inserted, three for PriceType_TypeCode 4 and three for 5. YQFCode
            // is 1 for the first TYPE of each group and 2 for the other two. Like the price types,
            // these rows are added only when Belrator_YQFID is empty.
            strSql.Append("SELECT '售价_23' as TYPE, '4' AS PriceType_TypeCode, '1'  AS YQFCode union all    ");
            strSql.Append("SELECT '进价_27' AS TYPE, '4' AS PriceType_TypeCode, '2' AS YQFCode union all    ");
            strSql.Append("SELECT '特价_25' AS TYPE, '4' AS PriceType_TypeCode, '2' AS YQFCode union all    ");
            strSql.Append("SELECT '售价_31' as TYPE, '5' AS PriceType_TypeCode, '1'  AS YQFCode union all    ");
            strSql.Append("SELECT '进价_37' AS TYPE, '5' AS PriceType_TypeCode, '2' AS YQFCode union all    ");
            strSql.Append("SELECT '特价_35' AS TYPE, '5' AS PriceType_TypeCode, '2' AS YQFCode ");

            // A negative result here returns false after the price-type batch has already run, so
            // a retry skips those rows through its existence check.
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0)
                return bl;

            //** 执行后清空StringBuilder
            strSql.Length = 0;

            //** 20.朝令夕改填入Belrator_BarTypeInfo(FZ)
            strSql.Append("if col_length('Belrator_BarTypeInfo', 'IsTJView9') is null");
            // col_length returns null only when the column is missing, so the ALTER runs once and
            // later calls leave the table unchanged.
            strSql.Append(" alter table Belrator_BarTypeInfo add [IsTJView9] bit null");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0)
                return bl;
            else
            {
                //** 执行后清空StringBuilder
                strSql.Length = 0;

                // The second column is added only after the first succeeded, and both have to
                // exist before the update below, which names them.
                strSql.Append("if col_length('Belrator_BarTypeInfo', 'IsCPView10') is null");
                strSql.Append(" alter table Belrator_BarTypeInfo add [IsCPView10] bit null");
                result = stock.ExecuteSql(strSql.ToString());
                if (result < 0)
                    return bl;
                else
                {
                    strSql = new System.Text.StringBuilder();
                    // With no WHERE clause, both flags are reset to 0 on every row on every call,
                    // overwriting any values set since the last run.
                    strSql.Append("update Belrator_BarTypeInfo set IsTJView9=0,IsCPView10=0");
                    // The update's row count is not checked, so reaching this point returns true
                    // even when the update touches no rows.
                    stock.ExecuteSql(strSql.ToString());
                    return true;
                }
            }
        }


        //** 订货用
        public static bool Belrator_BasicInfoData_FZNetII81(DbHelperSQL stock, int PriceSaleType)
        {
            int result = -1;
            bool bl = false;
            //** 建立一个SQL的StringBuilder,临时放字串
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // The marker row for the view name is removed and rebuilt rather than updated. TOP 1
            // over Belrator_BarTypeInfo only gates the insert: one row is written when at least
            // one bar type has another TABLE_NAME, and if there is none the marker is deleted and
            // not replaced.
            strSql.Append("DELETE [Edition_SQLServerTableView_Info] WHERE VIEW_NAME = '标签类型详细资料'");
            strSql.Append("INSERT INTO [Edition_SQLServerTableView_Info]([SysID],VIEW_NAME, [LastUpdateTime])");
            // The time comes from DateTime.Now on the machine running this code, formatted as
            // 24-hour yyyy-MM-dd HH:mm:ss text, not from the database server's clock.
            strSql.Append(" SELECT TOP 1 NEWID(),'标签类型详细资料','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            strSql.Append("FROM [Belrator_BarTypeInfo] WHERE TABLE_NAME <> '尺码信息表'	");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0)
                return bl;
            strSql.Length = 0;
            // The same delete-and-insert is repeated for the 尺码信息表 entry in
            // Edition_SQLServerTable_Info, gated by the same Belrator_BarTypeInfo filter.
            strSql.Append("DELETE [Edition_SQLServerTable_Info] WHERE TABLE_NAME = '尺码信息表'");
            strSql.Append("INSERT INTO [Edition_SQLServerTable_Info]([SysID],TABLE_NAME, [LastUpdateTime])");
            strSql.Append(" SELECT TOP 1 NEWID(),'尺码信息表','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            strSql.Append("FROM [Belrator_BarTypeInfo] WHERE TABLE_NAME <> '尺码信息表'");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0)
                return bl;
            else
            {
                strSql.Length = 0;
                // The row just inserted is stamped again with a fresh DateTime.Now, and the result
                // of this update is ignored.
                strSql.Append("UPDATE [Edition_SQLServerTable_Info] SET [LastUpdateTime]='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE TABLE_NAME = '尺码信息表'");
                stock.ExecuteSql(strSql.ToString());
                // sql_table_run receives the table name, and a false result makes the whole method
                // return false after the timestamp rows have already been written.
                if (!stock.sql_table_run("尺码信息表")) return bl;
                return true;
            }
        }


        //** Belrator_BarTypeInfo(FZ)常规数据	
        public static bool SQLServerReadToSQLite_FZNetII81(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // bl stays false and is the value every early return hands back.
            bool bl = false;//**执行Fill的结果
            string sql_str = "";//**Fill的sql命令
            bool haveinsert = false;
            sql_str = "select * from [Edition_SysLanguage]";
            // Each call passes the query, a target name equal to the source, the connection string
            // and the edition name. The first false return stops the copy, and copies already made
            // are not undone here.
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Edition_SysLanguage", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Loca_EditionTypeItemsSeting]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Loca_EditionTypeItemsSeting", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Loca_EditionTypeInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Loca_EditionTypeInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Belrator_BarTypeInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Belrator_BarTypeInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Belrator_BarTypeFieldChk]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Belrator_BarTypeFieldChk", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [v_Belrator_WXSendInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "v_Belrator_WXSendInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Edition_SQLServerTableView_Info]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Edition_SQLServerTableView_Info", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [SendReason]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "SendReason", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Edition_SQLServerView_FieldInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Edition_SQLServerView_FieldInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Loca_EditionStaticData]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Loca_EditionStaticData", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [v_T_SizeSys]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "v_T_SizeSys", connectstr, EditionName)))
                return bl;
            // Belrator_YQFID, and Belrator_PriceType further down, hold the rows seeded by
            // Belrator_PriceType_FZNetII81.
            sql_str = "select * from [Belrator_YQFID]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Belrator_YQFID", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Edition_SQLServerTable_Info]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Edition_SQLServerTable_Info", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [v_LightSaleTakeInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "v_LightSaleTakeInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [v_Edition_RoleUserInfo]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "v_Edition_RoleUserInfo", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [BaseChk]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "BaseChk", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [Belrator_PriceType]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "Belrator_PriceType", connectstr, EditionName)))
                return bl;
            sql_str = "select * from [v_Belrator_PriceType]";
            if (!(haveinsert = SQLiteFill.SQLiteDataFill(stock, sql_str, "v_Belrator_PriceType", connectstr, EditionName)))
                return bl;
            // Reaching this line means all eighteen fills returned true, so haveinsert is true
            // here.
            return haveinsert;
        }

    }
}
