/*
 * Upgrades a SQL Server database through a DbHelperSQL connection and copies selected basic data
 * into SQLite. Belrator_PriceType_CMBV13 adds extension columns to the price-type table and then
 * adjusts rows. Belrator_BasicInfoData_CMBV13 creates two helper tables when they are absent and
 * then calls sql_table_run on one of them. SQLServerReadToSQLite_CMBV13 takes SQL text from the
 * GetsqlXxx_SQLite helpers and passes each query to SQLiteFill.SQLiteDataFill. Each method runs
 * its steps in sequence and returns false as soon as a checked step reports failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
namespace AndroidSevice.DAL.财贸
{
    public partial class CMBV13
    {
        #region 定义生成价格表修改记录表
        /// <summary>
        /// 定义生成价格表修改记录表
        /// </summary>
        /// <returns></returns>
        public static bool Belrator_PriceType_CMBV13(DbHelperSQL stock)
        {
            // ExecuteSql results below zero are treated as failure; result starts at -1 so nothing
            // counts as success before a call.
            int result = -1;
            bool bReturn = false;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // The nine ALTER statements are joined with leading spaces and sent as one batch. The
            // two int columns get a default of 0, and the nvarchar columns are nullable.
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_Sex] nvarchar(50) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_AutoCode] nvarchar(20) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_EnableQty] nvarchar(10) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_ConfigClassName] nvarchar(50) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_Configure] nvarchar(50) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_AutoChange] int DEFAULT '0'");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_nouse4] nvarchar(50) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_nouse5] nvarchar(50) NULL");
            strSql.Append(" ALTER TABLE [dbo].[Belrator_PriceType]  ADD [ex_nouse6] int DEFAULT '0'");
            result = stock.ExecuteSql(strSql.ToString());
            // A negative result stops the method before any data is updated.
            if (result < 0) return bReturn;
            // Setting Length to 0 clears the builder, so the UPDATE below is not appended to the
            // ALTER batch that already ran.
            strSql.Length = 0;
            // In SQL Server, a nullable column added with a DEFAULT leaves existing rows NULL, so
            // this sets those rows, and any holding 0, to 1.
            strSql.Append("update Belrator_PriceType set ex_nouse6=1 where ex_nouse6 is null or ex_nouse6=0");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0) return bReturn;
            strSql = new System.Text.StringBuilder();
            strSql.Append("update Belrator_PriceType set Sort=0 where ModeType=46 and Sort=578");
            strSql.Append(" update Belrator_InitClass set ParentID=36 where objectName='Product_Type_FormMain'");
            // This batch's result is not examined; once the earlier checked steps succeed, the
            // method returns true.
            stock.ExecuteSql(strSql.ToString());
            return true;
        }
        #endregion

        #region 定义生成基础信息数据表
        /// <summary>
        /// 定义生成基础信息数据表
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_CMBV13(DbHelperSQL stock)
        {
            int result = -1;
            bool bReturn = false;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // OBJECT_ID with type U tests for a user table, and the IF guards only the CREATE
            // TABLE. The ALTER after it runs whether or not the table was just created.
            strSql.Append("if (OBJECT_ID(N'[dbo].[Belrator_BasicInfoData]',N'U') IS NULL)");
            strSql.Append("create table Belrator_BasicInfoData( ");
            // The seed is the current year, month and day as eight digits followed by the literal
            // 0001, giving a twelve-digit start value that grows by 1 per row.
            strSql.Append("		[NO] [bigint] IDENTITY(" + DateTime.Now.ToString("yyyyMMdd0001") + ",1),");
            strSql.Append("		[mySQL] [nvarchar](50) NULL,");
            strSql.Append("		[ModeType] [int]  NOT NULL");
            strSql.Append(") ");
            strSql.Append("ALTER TABLE [dbo].[Belrator_BasicInfoData] SET (LOCK_ESCALATION = TABLE)");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0) return bReturn;
            // Clears the builder so the second table's script is sent without the first.
            strSql.Length = 0;
            strSql.Append("if (OBJECT_ID(N'[dbo].[Belrator_TableValueHelper]',N'U') IS NULL)");
            strSql.Append("create table Belrator_TableValueHelper( ");
            strSql.Append("		[NO] [bigint] IDENTITY(" + DateTime.Now.ToString("yyyyMMdd0001") + ",1),");
            strSql.Append("		[TableName] [nvarchar](50) NULL,");
            strSql.Append("		[mypk] [int]  NOT NULL");
            strSql.Append(") ");
            strSql.Append("ALTER TABLE [dbo].[Belrator_TableValueHelper] SET (LOCK_ESCALATION = TABLE)");
            result = stock.ExecuteSql(strSql.ToString());
            if (result < 0) return bReturn;
            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            // Returns false when sql_table_run fails for Belrator_BasicInfoData.
            if (!stock.sql_table_run("Belrator_BasicInfoData"))
                return bReturn;
            return true;
        }
        #endregion

        #region 从 SQLServer 数据库读数据添加至 SQLite 数据库中
        /// <summary>
        /// 从 SQLServer 数据库读数据添加至 SQLite 数据库中
        /// </summary>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_CMBV13(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            string strSql = "";
            string TableName = "";
            // All fills below send the same TableName, Belrator_TableValueHelper, and only the
            // query text changes between calls.
            strSql = GetsqlHelper_SQLite();
            TableName = "Belrator_TableValueHelper";
            // Each SQLiteDataFill returns false on failure, and that ends the whole transfer at
            // once.
            if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                return false;
            if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                return false;
            // Indexes 1 through 5 of BasicInfoType are always read, so the array needs at least
            // six elements. When index 5 is true, indexes 6 and 8 are also read, so it then needs
            // nine. Indexes 0 and 7 are never read here.
            if (BasicInfoType[1] == true)
            {
                strSql = GetsqlColor_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
                strSql = GetsqlStyle_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
            }
            if (BasicInfoType[2] == true)
            {
                strSql = GetsqlLot_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
            }
            if (BasicInfoType[3] == true)
            {
                strSql = GetsqlESheet_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
            }
            if (BasicInfoType[4] == true)
            {
                strSql = GetsqlEmpLoyee_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
            }
            if (BasicInfoType[5] == true)
            {
                strSql = GetsqlCustomer_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
                // Exchange and customer-basic data are loaded only inside the customer branch, so
                // their flags have no effect when index 5 is false.
                if (BasicInfoType[6] == true)
                {
                    strSql = GetsqlHuanhuo_SQLite();
                    if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                        return false;
                }
                if (BasicInfoType[8] == true)
                {
                    strSql = GetsqlCustomerBasic_SQLite();
                    if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                        return false;
                }
                // Pay-mode data is loaded whenever index 5 is true, whatever indexes 6 and 8 hold.
                strSql = GetsqlPayMode_SQLite();
                if (!SQLiteFill.SQLiteDataFill(stock, strSql, TableName, connectstr, EditionName))
                    return false;
            }
            // Reached only when every selected fill succeeded.
            return true;
        }
        #endregion
    }
}
