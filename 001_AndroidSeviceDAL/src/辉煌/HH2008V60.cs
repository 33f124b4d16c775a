/*
 * Creates and fills the SQLite tables for this edition. Two static methods each send a fixed
 * series of table-creation and seed statements through the DbHelperSQL they are given. A third
 * copies chosen tables from a SQL Server source into SQLite through SQLiteFill. Each method runs
 * its steps in order and returns false at the first step that fails, so later tables are created
 * or filled only after earlier ones succeed. No state is kept between calls: the caller passes the
 * helper, the table-choice flags, the connection string and the edition name.
 */
using System;
using System.Text;
using System.Data.SQLite;
using Maticsoft.DBUtility;
using AndroidSevice.Common;
namespace AndroidSevice.DAL.辉煌
{
   /// <summary>
   /// Holds only static methods, so callers use it without creating an instance.
   /// </summary>
   public class HH2008V60
   {
       /// <summary>
       /// 创建价格套类型表和价格套编码规则表并初始化数据
       /// </summary>
       /// <param name="stock">数据库连接</param>
       /// <returns></returns>
       public static bool Belrator_PriceType_HH2008V60(DbHelperSQL stock)
       {
           // Result takes the return value of each ExecuteSql call. Any negative value counts as
           // failure, and the method then returns ReturnResult, which is never changed from false.
           int Result = -1;
           bool ReturnResult = false;
           StringBuilder strSql = new StringBuilder();
           strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='PriceType') ");
           strSql.Append("CREATE TABLE [PriceType] ([PriceType_ID] INTEGER  PRIMARY KEY AUTOINCREMENT NULL,[IdentifierRules] NVARCHAR(10)  UNIQUE NOT NULL,[PriceTypeCode] NVARCHAR(2)  UNIQUE NOT NULL,[PriceTypeName] NVARCHAR(25)  NOT NULL,[DeleteLabel] INT DEFAULT 0 NOT NULL,[Editor] NVARCHAR(25)  NULL,[CreateTime] DateTime NULL,[Manipulator] NVARCHAR(25)  NULL,[OperateTime] DateTime NULL)");
           Result = stock.ExecuteSql(strSql.ToString());
           if (Result < 0) { return ReturnResult;}
           // Setting Length to 0 empties the builder, so the next statement is not sent with the
           // previous text still in front of it.
           strSql.Length = 0;
           string pricetypename = "";
           // For i = 1, 2, 3 this builds the names 批发价1, 批发价2 and 批发价3 with codes 01, 02 and 03.
           // The same name goes into IdentifierRules and PriceTypeName. All three INSERTs are
           // joined into one string and sent in a single ExecuteSql call. PriceTypeCode is
           // NVARCHAR(2) UNIQUE, and "0" + i stays two characters only while i is at most 9.
           for (int i = 1; i < 4; i++)
           {
               pricetypename = "批发价" + i;
               strSql.Append("INSERT INTO [PriceType]([IdentifierRules],[PriceTypeCode],[PriceTypeName]) VALUES");
               strSql.Append("('" + pricetypename + "','0" + i + "','" + pricetypename + "')");
           }
           Result = stock.ExecuteSql(strSql.ToString());
           if (Result < 0) { return ReturnResult; }
           strSql.Length = 0;
           // The rule table is created after the price types are seeded, so it is reached only if
           // both earlier steps passed the negative-result check.
           strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='PriceTypeRule') ");
           strSql.Append("CREATE TABLE [PriceTypeRule] ([PriceTypeRule_ID] INTEGER PRIMARY KEY AUTOINCREMENT NULL,[GlobalRules] NVARCHAR(10)  NOT NULL UNIQUE,[Suffix] INT NOT NULL)");
           Result = stock.ExecuteSql(strSql.ToString());
           if (Result < 0) { return ReturnResult; }
           strSql.Length = 0;
           // Seeds one rule row, GlobalRules 批发价0 with Suffix 3. GlobalRules is UNIQUE, so the
           // table can hold this value only once.
           strSql.Append("INSERT INTO [PriceTypeRule]([GlobalRules],[Suffix]) VALUES('批发价0',3)");
           Result = stock.ExecuteSql(strSql.ToString());
           if (Result < 0) { return ReturnResult; }
           // Reached only after all four statements have passed the check.
           return true;
       }
        /// <summary>
        /// 创建业务伙伴表
        /// </summary>
        /// <param name="stock">数据库连接</param>
        /// <returns></returns>
        public static bool Belrator_BasicInfoData_HH2008V60(DbHelperSQL stock)
        {
            // Uses the same pattern as the price-type method: each statement's result is checked,
            // and a negative value ends the method with false.
            int Result = -1;
            bool ReturnResult = false;
            StringBuilder strSql = new StringBuilder();
            // BusinessPartnerName is NOT NULL UNIQUE, so each partner name can appear only once.
            // Unlike PriceType, DeleteLabel here allows NULL and has no default.
            strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='BusinessPartner') ");
            strSql.Append("CREATE TABLE [BusinessPartner] (");
            strSql.Append("[BusinessPartner_ID] INTEGER PRIMARY KEY AUTOINCREMENT NULL,[BusinessPartnerAccount] NVARCHAR(30) NULL,[BusinessPartnerName]NVARCHAR(30) NOT NULL UNIQUE,");
            strSql.Append("[BusinessPartner_Code] NVARCHAR(30) NULL,[BusinessPartnerType] NVARCHAR(10) NULL,[OfficialPhone] NVARCHAR(25) NULL, [OfficialFax] NVARCHAR(25) NULL,");
            strSql.Append("[OfficialAddress] NVARCHAR(100) NULL, [DeleteLabel] int NULL,[Editor] NVARCHAR(25) NULL,[CreateTime] DateTime NULL,[Manipulator] NVARCHAR(25) NULL, [OperateTime] DateTime NULL)");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            strSql.Length = 0;
            // The extension table repeats BusinessPartnerName without a UNIQUE constraint or
            // declared link to BusinessPartner, so the schema allows several extension rows for
            // one name.
            strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='BusinessPartner_Ex') ");
            strSql.Append("CREATE TABLE [BusinessPartner_Ex] ([BusinessPartner_Ex_ID] INTEGER PRIMARY KEY AUTOINCREMENT NULL,[BusinessPartnerName] NVARCHAR(30) NOT NULL,");
            strSql.Append("[BusinessPartnerRealName] NVARCHAR(100) NOT NULL,[BusinessPartnerType] NVARCHAR(10) NULL,");
            strSql.Append("[Vocation] NVARCHAR(20) NULL,[LegalPersonnel] NVARCHAR(10) NULL,[LegalTelephone] NVARCHAR(20) NULL,[LegalPersonnelCardDnumber] NVARCHAR(30) NULL,");
            strSql.Append("[Applicant] NVARCHAR(20) NULL,[ApplicantTelephone] NVARCHAR(20) NULL,[ISPDesign] INTEGER NULL,[IsStore] INTEGER NULL)");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            strSql.Length = 0;
            strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='BusinessPartnerType') ");
            strSql.Append("CREATE TABLE [BusinessPartnerType] ([BusinessPartnerType_ID] INTEGER PRIMARY KEY AUTOINCREMENT NULL,[BusinessPartnerType] NVARCHAR(10) NOT NULL,");
            strSql.Append("[BusinessPartnerTypeCode] NVARCHAR(10) NOT NULL,[BusinessPartnerTypeName] NVARCHAR(20) NOT NULL,[DeleteLabel] int DEFAULT 0 NOT NULL)");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            strSql.Length = 0;
            strSql.Append("If NOT Exists(Select 1 From [sqlite_master] Where [type]='table'and [tbl_name]='BusinessPartnerTypeRule') ");
            strSql.Append("CREATE TABLE [BusinessPartnerTypeRule] ([BusinessPartnerTypeRule_ID] INTEGER PRIMARY KEY AUTOINCREMENT NULL,[GlobalRules] NVARCHAR(10) NOT NULL,[Suffix] int NOT NULL)");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            strSql.Length = 0;
            // Appends rows 批发商1, 批发商2 and 批发商3, all with code 001, then 厂家代表 with code 004. All
            // four INSERTs go to SQLite in one call. BusinessPartnerType has no UNIQUE column, so
            // the schema does not reject repeated seed rows.
            for (int i = 1;i<4;i++)
            {
                strSql.Append("INSERT INTO [BusinessPartnerType]	([BusinessPartnerType],[BusinessPartnerTypeCode],[BusinessPartnerTypeName])");
                strSql.Append("VALUES('批发商" + i + "','001','批发商" + i + "')");
            }
            strSql.Append("INSERT INTO [BusinessPartnerType]	([BusinessPartnerType],[BusinessPartnerTypeCode],[BusinessPartnerTypeName])");
            strSql.Append("VALUES('厂家代表','004','厂家代表')");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            strSql.Length = 0;
            // Seeds the partner rule with prefix BusinessPartner_ and Suffix 3. GlobalRules is not
            // UNIQUE in this table.
            strSql.Append("INSERT INTO [BusinessPartnerTypeRule]([GlobalRules],[Suffix]) VALUES('BusinessPartner_',3)");
            Result = stock.ExecuteSql(strSql.ToString());
            if (Result < 0) { return ReturnResult; }
            return true;
        }
        /// <summary>
        /// 把SQLServer文件数据库导入到SQLite文件数据库里面
        /// </summary>
        /// <param name="stock">SQLServer数据库</param>
        /// <returns></returns>
        public static bool SQLServerReadToSQLite_HH2008V60(DbHelperSQL stock,bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // TableName is reset before each copy. It names the SQLite target and is passed to
            // SQLiteFill together with an entry from row 0 of BaseParameter.CS02.
            string TableName = "";
            bool Result =false;
            //价格套类型表和价格套编码规则表
            TableName = "PriceType";
            // PriceType is always copied first, whatever the flags say, using CS02 column 0. A
            // failure here stops every other copy.
            Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 0], connectstr, EditionName);
            if (!Result) {return false;}
            // BasicInfoType is read at indexes 1 to 5 and 8, so the array needs at least nine
            // elements, or this throws IndexOutOfRangeException. Flag 1 copies the four store
            // tables in order, using CS02 columns 3 to 6, and stops at the first one that fails.
            if (BasicInfoType[1])
            {
                //门店
                TableName = "Store";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 3], connectstr, EditionName);
                if (!Result) { return false; }
                TableName = "Store_Ex";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 4], connectstr, EditionName);
                if (!Result) { return false; }
                TableName = "StoreType";
                Result = SQLiteFill.SQLiteDataFill(stock,TableName, BaseParameter.CS02[0, 5], connectstr, EditionName);
                if (!Result) { return false; }
                TableName = "StoreTypeRule";
                Result = SQLiteFill.SQLiteDataFill(stock,TableName, BaseParameter.CS02[0, 6], connectstr, EditionName);
                if (!Result) { return false; }

            }
            //业务伙伴
            if (BasicInfoType[2])
            {
                // Flag 2 pairs with CS02 column 8. The flag index and the column index differ, so
                // changing one mapping means keeping both in step.
                TableName = "BusinessPartner";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 8], connectstr, EditionName);
                if (!Result) { return false; }
            }
            //供应商（厂家）
            if (BasicInfoType[3])
            {
                TableName = "Trader";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 9], connectstr, EditionName);
                if (!Result) { return false; }
            }
            //商品
            if (BasicInfoType[4])
            {
                TableName = "Commodity";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 10], connectstr, EditionName);
                if (!Result) { return false; }
            }
            //供应商（厂家）商品
            if (BasicInfoType[5])
            {
                TableName = "CommodityTrader";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 11], connectstr, EditionName);
                if (!Result) { return false; }
            }
            //商品品牌信息
            if (BasicInfoType[8])
            {
               
                // Flag 8 pairs with CS02 column 14, the largest column index this method reads.
                TableName = "CommodityBrand";
                Result = SQLiteFill.SQLiteDataFill(stock, TableName, BaseParameter.CS02[0, 14], connectstr, EditionName);
                if (!Result) { return false; }
            }
            // Each failed copy returns early, and the PriceType copy has already set Result to
            // true, so whenever this line is reached it returns true.
            return Result;
        }
   }
}
