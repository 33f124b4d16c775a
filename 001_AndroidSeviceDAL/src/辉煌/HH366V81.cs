/*
 * Prepares a SQL Server database for the HH366 81-series edition and copies its data into SQLite.
 * The two schema methods add tables and columns only where they are missing, so running them again
 * changes nothing that already exists. Each one sends its batches in order through
 * DbHelperSQL.ExecuteSql and returns false as soon as a batch reports a negative count. The copy
 * method reads the edition table, plus the basic-info tables chosen by flags in BasicInfoType, and
 * passes each query to SQLiteFill.SQLiteDataFill, stopping at the first failure. Its SELECTs name
 * columns that the schema methods add, so those methods need to run first.
 */
using System;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Text;
using System.Linq;


namespace AndroidSevice.DAL.辉煌
{
    /// <summary>
    /// Only static methods. Each takes the DbHelperSQL to use as a parameter, and nothing is kept
    /// between calls.
    /// </summary>
    public class HH366V81
    {
        /// <summary>
        /// 辉煌手机版系统增加HH366系列81列价格类型及相关系统设置
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static Boolean Belrator_PriceType_HH366系列81(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            Boolean flag = false;
            int RowsEffected = -1;
            StringBuilder sbSQLCmd = new StringBuilder();
            // COL_LENGTH returns NULL when the column does not exist, so the ALTER runs only once
            // per database.
            sbSQLCmd.Append("IF COL_LENGTH('SMMyTradeMP', 'PriceType_HH366系列81')IS NULL ALTER TABLE SMMyTradeMP ADD PriceType_HH366系列81 smallint;");//price在移动手机上定义为int32  
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            // A negative count ends the method with false, and the later batches are not run.
            if (RowsEffected < 0) return flag;
            // Clears the builder so the next batch does not send the previous statements again.
            sbSQLCmd.Length = 0;
            string GlideName = "";
            // i runs 1 to 3 and builds one batch. For example, i = 2 adds GlideName_HH366系列81_2 to
            // BasicRoute and PTypeID2 to SMBillSetupDetail, each only if missing.
            for (int i = 1; i < 4; i++)
            {
                GlideName = "GlideName_HH366系列81_" + i;
                sbSQLCmd.Append("IF COL_LENGTH('BasicRoute','" + GlideName + "')IS NULL ");
                sbSQLCmd.Append("ALTER TABLE BasicRoute ADD " + GlideName + " nvarchar(500);");
                sbSQLCmd.Append("IF COL_LENGTH('SMBillSetupDetail','PTypeID" + i + "')IS NULL ");
                sbSQLCmd.Append("ALTER TABLE SMBillSetupDetail ADD PTypeID" + i + " int;");//price在移动手机上定义为int32            
            }
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            // The sysobjects check with type 'U' looks for a user table, so the UPDATE is skipped
            // when LSIndexSetup does not exist.
            sbSQLCmd.Append("IF EXISTS(SELECT * FROM sysobjects WHERE name='LSIndexSetup' AND type = 'U') ");
            // There is no WHERE clause, so every row gets BillSetupID -100376 and the listed
            // columns are set from SpecialValue.
            sbSQLCmd.Append("UPDATE LSIndexSetup SET BillSetupID=-100376,BTypeName=SpecialValue,BTypeID=SpecialValue,EmployeeName=SpecialValue,EmployeeID=SpecialValue,Price_HH366系列81=SpecialValue;");
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            sbSQLCmd.Append("IF NOT EXISTS(SELECT * FROM sysobjects WHERE name='LSIndexSetup' AND type = 'U') ");
            sbSQLCmd.Append("INSERT INTO LSIndexSetup(ID,Name,BillSetupID,BTypeName,BTypeID,EmployeeName,EmployeeID,Property_M650,Price_HH366系列81) VALUES(-1,'首选项',-1000001,'BTypeName','BTypeID','EmployeeName','EmployeeID','UnitName',SpecialValue)");
            // This count is not checked, so flag becomes true whatever this last batch returns.
            stock.ExecuteSql(sbSQLCmd.ToString());
            flag = true;
            return flag;
        }
        /// <summary>
        /// 辉煌手机版系统数据读取
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static Boolean Belrator_BasicInfoData_HH366系列81(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            int RowsEffected = -1;
            Boolean flag = false;
            StringBuilder sbSQLCmd = new StringBuilder();
            // Creates Sys_Software only when no user table of that name exists, so calling this
            // again leaves existing data alone.
            sbSQLCmd.Append("IF NOT EXISTS(SELECT * FROM sysobjects WHERE name='Sys_Software' AND type = 'U') ");
            sbSQLCmd.Append("CREATE TABLE Sys_Software ( ");
            sbSQLCmd.Append("    ID int ");
            sbSQLCmd.Append("	,SVersionName nvarchar(100) ");
            sbSQLCmd.Append("	,UpdateUrl ntext ");
            sbSQLCmd.Append("	,Note nvarchar(500) ");
            sbSQLCmd.Append("	,Kind int ");
            sbSQLCmd.Append("	) ");
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            // Same guard for the edition table, which the copy method always reads first.
            sbSQLCmd.Append("IF NOT EXISTS(SELECT * FROM sysobjects WHERE name='SMHH366婚庆系列81' AND type = 'U') ");
            sbSQLCmd.Append("CREATE TABLE SMHH366婚庆系列81 ( ");
            sbSQLCmd.Append("        ID int ");
            sbSQLCmd.Append("        ,BillSetupID int ");
            sbSQLCmd.Append("        ,CompanyID int ");
            sbSQLCmd.Append("        ,Note nvarchar(500) ");
            sbSQLCmd.Append("        ,BTypeID int ");
            sbSQLCmd.Append("        ,EmployeeID int ");
            sbSQLCmd.Append("        ,BDate smalldatetime ");
            sbSQLCmd.Append("        ,Property_M650 nvarchar(100) ");
            sbSQLCmd.Append("        ,Case_HH366系列81 nvarchar(100) ");
            sbSQLCmd.Append("        ,ISCarExist nvarchar(100) ");
            sbSQLCmd.Append("        ,CarHead nvarchar(100) ");
            sbSQLCmd.Append("        ,CarHoop nvarchar(100) ");
            sbSQLCmd.Append("        ,CarColor nvarchar(100) ");
            sbSQLCmd.Append("        ,CarPrice nvarchar(100) ");
            sbSQLCmd.Append("        ,CarNote nvarchar(100) ");
            sbSQLCmd.Append("        ); ");
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            // information_schema.columns is checked per column, so GiveNum and Broken are each
            // added only if missing.
            sbSQLCmd.Append("IF NOT EXISTS(select column_name from information_schema.columns where table_name = 'SMDetailHH366系列81' and column_name = 'GiveNum') ");
            sbSQLCmd.Append("alter table SMDetailHH366系列81 add GiveNum int; ");
            sbSQLCmd.Append("IF NOT EXISTS(select column_name from information_schema.columns where table_name = 'SMDetailHH366系列81' and column_name = 'Broken') ");
            sbSQLCmd.Append("alter table SMDetailHH366系列81 add Broken int; ");
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            for (int i = 1; i < 4; i++)
            {
                // The route name columns are nvarchar(100) here but nvarchar(500) in
                // Belrator_PriceType_HH366系列81. Whichever method runs first decides the size,
                // since both skip a column that already exists.
                sbSQLCmd.Append("IF NOT EXISTS(select column_name from information_schema.columns where table_name = 'BasicRoute' and column_name = 'PTypeID" + i + "') ");
                // Here PTypeID1 to PTypeID3 go on BasicRoute, while the price-type method puts
                // them on SMBillSetupDetail. The copy method selects them from both tables.
                sbSQLCmd.Append("alter table BasicRoute add PTypeID" + i + " int;");//price在移动手机上定义为int32  
                sbSQLCmd.Append("IF NOT EXISTS(select column_name from information_schema.columns where table_name = 'BasicRoute' and column_name = 'GlideName_HH366系列81_" + i + "') ");
                sbSQLCmd.Append("alter table BasicRoute add GlideName_HH366系列81_" + i + " nvarchar(100); ");
            }
            RowsEffected = stock.ExecuteSql(sbSQLCmd.ToString());
            if (RowsEffected < 0) return flag;
            sbSQLCmd.Length = 0;
            // true is returned only after all five batches have reported a count that is not
            // negative.
            flag = true;
            return flag;
    }
        /// <summary>
        /// 从SQLServer读数据写sqlite
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="BasicInfoType"></param>
        /// <returns></returns>
        public static Boolean SQLServerReadToSQLite_HH366系列81(Maticsoft.DBUtility.DbHelperSQL stock, Boolean[] BasicInfoType, string connectstr,string EditionName)
        {
            string sqlstr = "";
            Boolean rflag;
            sqlstr = "SELECT * FROM SMHH366婚庆系列81";
            // The edition table is copied whatever the flags say, and its failure ends the method
            // before any flag is read.
            rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.SMHH366婚庆系列81, connectstr, EditionName);
            if (rflag == false) return false;
            // Only indices 1, 2, 3, 4, 5 and 8 are read, so BasicInfoType needs at least nine
            // elements or indexing throws. Elements 0, 6 and 7 have no effect.
            if (BasicInfoType[1])
            {
                // Each GlideName column is aliased to its own name, and the three PTypeID columns
                // are copied beside their route names.
                sqlstr = "SELECT ID, RouteID, GlideName_HH366系列81_1 AS GlideName_HH366系列81_1, PTypeID1, GlideName_HH366系列81_2 AS GlideName_HH366系列81_2, PTypeID2, GlideName_HH366系列81_3 AS GlideName_HH366系列81_3, PTypeID3, RouteTime FROM BasicRoute";
                rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.BasicRoute, connectstr, EditionName);
                if (rflag == false) return false;
                sqlstr = "SELECT PriceType_HH366系列81 AS PriceType_HH366系列81, SMDetailID, SMID, GoodsID, UnitID, GiveNum, Price, Num, MeasureNumber, MeasurePrice, StandardNum, Rebate, Total, Money, ActualPrice, GoodsProperty, BatchNumber, ProductionDate, ValidDate, ProTime, IsGive, GivePeopleID, GivePeople, ExchangeBillNumber, Locked, Total3, DiscountRate, Broken, LinkMainBillType, LinkMainTypeID, LinkMainID, LinkDetailID, LinkDetailType, LinkQty, LinkQtyTotal, LinkCurrLastQty, LinkCurrLastQtyTotal, ImageID FROM SMMyTradeMP";
                rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.SMMyTradeMP, connectstr, EditionName);
                if (rflag == false) return false;
                sqlstr = "Select ID, BillType, BillSetupID, PTypeName1, PTypeName2, PTypeName3, PTypeID1, PTypeID2, PTypeID3 From SMBillSetupDetail";
                rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.SMBillSetupDetail, connectstr, EditionName);
                if (rflag == false) return false;
                sqlstr = "SELECT * FROM LSIndexSetup";
                rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.LSIndexSetup, connectstr, EditionName);
                if (rflag == false) return false;
            }
            // SVersionName is renamed to version in the SQLite copy; the other flagged tables
            // likewise rename their key and name columns to ID and Name.
            if (BasicInfoType[2]) { sqlstr = "SELECT SVersionName AS version, UpdateUrl FROM Sys_Software"; rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.Sys_Software, connectstr, EditionName); if (rflag == false) return false; }
            if (BasicInfoType[3]) { sqlstr = "SELECT BillSetupID AS ID, Name FROM BillSetup"; rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.BillSetup, connectstr, EditionName); if (rflag == false) return false; }
            if (BasicInfoType[4]) { sqlstr = "SELECT BTypeID AS ID, BFullName AS Name FROM BasicBusinessType"; rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.BasicBusinessType, connectstr, EditionName); if (rflag == false) return false; }
            if (BasicInfoType[5]) { sqlstr = "SELECT EmployeeID AS ID, EmployeeFullName AS Name FROM BasicEmployee"; rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.BasicEmployee, connectstr, EditionName); if (rflag == false) return false; }
            if (BasicInfoType[8]) { sqlstr = "SELECT PTypeID AS ID, PFullName AS Name, PBarCode, PItemNumber AS PNumber FROM BasicGoods"; rflag = SQLiteFill.SQLiteDataFill(stock, sqlstr, PubConstant.TableName.BasicGoods, connectstr, EditionName); if (rflag == false) return false; }
            // Every failure returns earlier, so this is true. With all flags false, only the
            // edition table is copied and true is returned.
            return rflag;
        }
    }
}
