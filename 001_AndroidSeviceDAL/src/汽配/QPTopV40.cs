/*
 * Creates and fills part-pricing tables through a DbHelperSQL handle, in three static steps that
 * each return false as soon as one statement or fill fails. The price step creates PartSale and
 * copies ten price columns of Part into it under store '01'. The basic-info step adds that store
 * and sets one PriceType on every PartSale row. The read step pulls PartSale, Part, CarType and
 * flag-selected lookup tables through SQLiteFill. The steps keep no shared fields; the database
 * behind stock carries the state, so PartSale must exist before the basic-info update runs.
 */
using AndroidSevice.Common;
using System;
using System.Text;
using Maticsoft.DBUtility;
namespace AndroidSevice.DAL.汽配
{
    public class QPTopV40
    {
        /// <summary>
        /// Builds the price schema. It creates PartSale and fills it from Part, seeds five price
        /// types, then creates Part if missing, CarType and PartState and resets the Version row. It returns
        /// false at the first negative ExecuteSql result. Statements that already ran stay applied.
        /// </summary>
        public static bool Belrator_PriceType_QPTopV40(string editionname, DbHelperSQL stock)
        {
            // result stays false and is returned at every early exit; the success path returns a
            // literal true instead.
            bool result = false;
            StringBuilder strSql3 = null; int total = -1;
            strSql3 = new StringBuilder();
            strSql3.Length = 0;
            strSql3.Append("create table PartSale (");
            strSql3.Append("PartRowID varchar2(20) Not Null,");
            strSql3.Append("StoreID varchar2(20) Not Null,");
            strSql3.Append("origianlpriceType int ,");
            strSql3.Append("PriceType int Not Null,");
            strSql3.Append("type int Not Null,");
            strSql3.Append("enabled int Not Null,");
            strSql3.Append("PartPrice decimal(18,2) )");
            // ExecuteSql results are compared only against zero, so a non-negative count
            // (including zero rows) counts as success.
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            string priceColumn = "";
            // Runs for i = 1 to 10, one insert per price column; a failure partway leaves the
            // earlier columns' rows in PartSale.
            for (int i = 1; i < 11; i++)
            {
                strSql3.Length = 0;
                // Pads single digits so the column name is two-digit: i = 3 gives Priceprew03, and
                // i = 10 gives Priceprew10.
                if (i < 10)
                    priceColumn = "Priceprew0" + i;
                else
                    priceColumn = "Priceprew" + i;
                strSql3.Append("insert into PartSale(PartRowID,StoreID,PartPrice,PriceType,origianlpriceType,type,enabled)");
                // Each Part row becomes one PartSale row per column, with store '01', PriceType
                // and origianlpriceType both set to i, type 0 and enabled 1; ten columns turn N
                // parts into 10·N rows.
                strSql3.Append(" select PartRowID,'01'," + priceColumn + "," + i + "," + i + ",0,1 from Part;");
                total = stock.ExecuteSql(strSql3.ToString());
                if (total < 0)
                {
                    return result;
                }
            }

            // Reset once before the loop, not inside it, so all five inserts accumulate and run as
            // one batch in a single ExecuteSql call.
            strSql3.Length = 0;
            for (int i = 1; i < 6; i++)
            {
                strSql3.Append("insert into PriceType(PriceTypeID,PriceTypename) values ('");
                strSql3.Append(i);
                strSql3.Append("','价格" + i);
                strSql3.Append("');");
            }
            // One negative result fails the whole batch of five inserts, so either check covers
            // all of them together.
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;


            strSql3.Length = 0;
            // Guarded by object_id, so an existing Part table is left as is, unlike the
            // unconditional creates of CarType and PartState below.
            strSql3.Append("if object_id('Part') is null create table Part(");

            strSql3.Append("PartRowID varchar2(20) not null primary key,");
            strSql3.Append("PartID varchar2(50) Not Null,");
            strSql3.Append("PartName varchar2(400)  Null,");
            strSql3.Append("Specification varchar2(300)  Null,");
            strSql3.Append("RefCarID varchar2(1000)  Null,");
            strSql3.Append("PriceType int Not Null, ");
            strSql3.Append("CategoryId varchar2(20)  Null)");
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;


            strSql3.Length = 0;
            strSql3.Append("Create table CarType(");
            strSql3.Append("CarID varchar2(20) Not Null,");

            strSql3.Append("Prdbrand varchar2(100) Null,");
            strSql3.Append("PrdModel varchar2(300) Null,");
            strSql3.Append("AutoYear varchar2(50) Null)");
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            strSql3.Length = 0;
            strSql3.Append("Create table PartState");
            strSql3.Append("(StateID varchar2(20) Not Null,");

            strSql3.Append("PartStatename varchar2(100) Null)");
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            // The Version update's return value is not checked, so once the table creates succeed
            // the method returns true whatever this statement yields.
            strSql3 = new StringBuilder();
            strSql3.Append("Update [Version] SET [PriceVersion] ='2011-03-09 00:00:00.000',");
            strSql3.Append("[BasicInfoVersion]='2011-03-09 00:00:00.000',");
            strSql3.Append("[ImposedProtocol]='false'");
            stock.ExecuteSql(strSql3.ToString());
            return true;

        }


        /// <summary>
        /// Creates the Store table with the single store '01' used by the PartSale inserts, then
        /// overwrites PriceType on every PartSale row with PriceSaleType. It returns false at the
        /// first negative ExecuteSql result or when sql_table_run reports false for sqlite_master.
        /// PriceSaleType is an int, so it is concatenated into the SQL as digits.
        /// </summary>
        public static bool Belrator_BasicInfoData_QPTopV40(DbHelperSQL stock, int PriceSaleType)
        {
            int total = -1; bool result = false; StringBuilder strSql3 = null;

            strSql3 = new StringBuilder();
            strSql3.Append("create table Store (");
            strSql3.Append("StoreID varchar2(20) Not Null primary key,");
            strSql3.Append("StoreName varchar2(40) Not Null,");
            strSql3.Append("IntegratedPlatformFlag varchar2(10))");

            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            strSql3.Length = 0;
            // The store ID '01' matches the StoreID literal that Belrator_PriceType_QPTopV40
            // writes into every PartSale row.
            strSql3.Append("    insert into  Store ( StoreID,StoreName,IntegratedPlatformFlag)    ");
            strSql3.Append("                       values " + "('01','汽配通',''); ");

            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            strSql3.Length = 0;
            // No WHERE clause: every PartSale row gets the same PriceType, so the per-column
            // values 1 to 10 set earlier are replaced, while origianlpriceType still keeps them.
            strSql3.Append("update PartSale set PriceType=" + PriceSaleType + ";");
            total = stock.ExecuteSql(strSql3.ToString());
            if (total < 0)
                return result;
            // This check runs after the inserts and update, so a false here leaves those changes
            // applied.
            if (!stock.sql_table_run("sqlite_master"))
                return result;
            return true;
        }
        /// <summary>
        /// Passes each select, its target table name, connectstr and EditionName to
        /// SQLiteFill.SQLiteDataFill in a fixed order and returns false at the first fill that
        /// reports false. PartSale, Part and CarType are always read. The other tables depend on
        /// BasicInfoType entries 1 to 5 and 8, so the array needs at least nine elements or
        /// indexing throws.
        /// </summary>
        public static bool SQLServerReadToSQLite_QPTopV40(string editionname, DbHelperSQL stock, bool[] BasicInfoType, string connectstr,string EditionName)
        {
            bool result = false;
            string customsql = "";
            bool fin = false;
            // The column order in each select is what the fill receives; the target names match
            // the tables created by the price step.
            customsql = @" Select PartRowID,StoreID,Type,enabled,PriceType,PartPrice,origianlpriceType  from PartSale";
            fin = SQLiteFill.SQLiteDataFill(stock, customsql, "PartSale", connectstr,EditionName);
            if (!fin)
            {
                result = false;
                return result;
            }
            // Entry 1 of BasicInfoType is read only after this step, so the Part fill runs
            // whatever the flags hold.
            customsql = @" Select ParTRowID,PartID,PartName,Specification,RefCarID,PriceType,CategoryId from Part";
            fin = SQLiteFill.SQLiteDataFill(stock, customsql, "Part", connectstr, EditionName);
             if (!fin)
            {
                result = false;
                return result;
            }
            // Entry 1 pulls three tables together (Flag, FlagCategory, PartCategory), and a
            // failure in any of them stops the method before the later flags are checked.
            if (BasicInfoType[1])
            {
                customsql = @" Select PartRowID,FlagID,Enabled from Flag";

                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "Flag", connectstr, EditionName);
                if (!fin)
                {
                    result = false;
                    return result;
                }
                customsql = @" Select  FlagID,CategoryName from FlagCategory";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "FlagCategory", connectstr, EditionName);


                if (!fin)
                {
                    result = false;
                    return result;
                }
                customsql = @" Select CategoryId,ParentID,CategoryLevel,CategoryCode,CategoryName from PartCategory";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "PartCategory", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }
            if (BasicInfoType[2])
            {
                customsql = @" Select PrdBrand,PartRowID from Brand";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "Brand", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }
            if (BasicInfoType[3])
            {
                customsql = @" Select PartRowID,PrdModel from ModelName";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "ModelName", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }
            if (BasicInfoType[4])
            {
                customsql = @" Select PartRowID,PartModel from PartModel";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "PartModel", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }
            if (BasicInfoType[5])
            {
                customsql = @" Select PrdFactory,PartRowID from PartFactory";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "PartFactory", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }
            if (BasicInfoType[8])
            {
                customsql = @" Select StateID,PartStatename from PartState";
                fin = SQLiteFill.SQLiteDataFill(stock, customsql, "PartState", connectstr, EditionName);

                if (!fin)
                {
                    result = false;
                    return result;
                }
            }

            // CarType is read unconditionally, last, and only after every enabled optional table
            // has filled successfully.
            customsql = @" Select CarID,Prdbrand,PrdModel,AutoYear from CarType";
            fin = SQLiteFill.SQLiteDataFill(stock, customsql, "CarType", connectstr, EditionName);

            if (!fin)
            {
                result = false;
                return result;
            }

            // Reached only when every fill attempted above returned true; tables filled before a
            // failure are not undone.
            result = true;
            return result;
        }
    }
}
