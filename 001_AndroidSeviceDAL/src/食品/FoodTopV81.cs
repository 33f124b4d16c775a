/*
 * Rebuilds the price-source list and schema for a food edition in a SQL Server database, then
 * copies chosen tables into SQLite. The three static methods share no fields; each takes a
 * DbHelperSQL and works only through the database tables it touches. Belrator_PriceType_FoodTopV81
 * replaces a fixed set of PriceSource rows, marks BaseSetting with a FoodTopV81 column, and takes
 * a fresh ModelDataS copy of ModelData. Belrator_BasicInfoData_FoodTopV81 adds three date columns
 * to BasicInfoData and fills them from FoodUpdateData. SQLServerReadToSQLite_FoodTopV81 copies
 * tables one at a time and stops at the first failure.
 */
using Maticsoft.DBUtility;
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Text;

namespace AndroidSevice.DAL.食品
{
    /// <summary>
    /// 食品专版
    /// </summary>
    public class FoodTopV81
    {
        /// <summary>
        /// 创建的结构
        /// DataVersion
        /// 20.07.29
        /// </summary>
        public static bool Belrator_PriceType_FoodTopV81(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            // Each ExecuteSql result goes into num, and a negative value ends the method early.
            // flag is never set to true, so every early return yields false.
            int num = -1;
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            // Only rows whose strKey is one of the keys inserted below are removed; all other PriceSource rows are kept.
            strSql.Append("DELETE FROM PriceSource WHERE strKey IN ('price01','price02','price03','price04','price05','price06','price07','price08','price09','price10',"
                + "'saleprice1','saleprice2','saleprice3','saleprice4','saleprice5','FoodSalePrice','FoodSalePrice2','tax','LSTaxPrice')");
            // Deleting these keys before inserting them again means a second run does not leave
            // duplicate strKey rows.
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            // Setting Length to 0 empties the builder so it can be reused for the next batch.
            strSql.Length = 0;
            string columnsAttribute = "";
            // Runs index from 1 to 10 and builds the keys price01 through price10.
            for (int index = 1; index < 11; ++index)
            {
                // Zero-pads single digits so the keys match the DELETE list: index 9 gives
                // "price09" and index 10 gives "price10".
                if (index < 10)
                    columnsAttribute = "price0" + (object)index;
                else
                    columnsAttribute = "price" + (object)index;
                // Each pass appends a whole INSERT with no separator, so all ten are sent as one
                // batch of consecutive statements. strName and Sort both get the index as text and
                // strSQL is empty; for example, index 3 gives
                // ('price03','3','3','','CommAllSale').
                strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
                strSql.Append("'" + columnsAttribute + "',");
                strSql.Append("'"+ index + "',");
                strSql.Append("'"+ index + "',");
                strSql.Append("'',");
                strSql.Append("'CommAllSale'");
                strSql.Append(")");
            }
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            strSql.Length = 0;
            // Adds saleprice1 through saleprice5 in the same shape as the price rows, without
            // zero-padding, and sends all five as one batch.
            for (int index = 1; index < 6; ++index)
            {
                strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
                strSql.Append("'saleprice" + index + "',");
                strSql.Append("'" + index + "',");
                strSql.Append("'" + index + "',");
                strSql.Append("'',");
                strSql.Append("'CommAllSale'");
                strSql.Append(")");
            }
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            strSql.Length = 0;
            // Unlike the numbered rows, this row has Sort '0' and a correlated subquery in strSQL.
            // That subquery matches cGUID against an outer alias A, so it only resolves inside a
            // query whose row source is aliased A.
            strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
            strSql.Append("'FoodSalePrice',");
            strSql.Append("'默认价',");
            strSql.Append("'0',");
            strSql.Append("'(SELECT saleprice FROM CommAllSale WHERE cGUID=A.cGUID)',");
            strSql.Append("'CommAllSale'");
            strSql.Append(")");
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            strSql.Length = 0;
            strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
            strSql.Append("'FoodSalePrice2',");
            strSql.Append("'明码价',");
            strSql.Append("'0',");
            strSql.Append("'(SELECT saleprice2 FROM CommAllSale WHERE cGUID=A.cGUID)',");
            strSql.Append("'CommAllSale'");
            strSql.Append(")");
            // The tax and LSTaxPrice inserts go into the same builder as FoodSalePrice2, so these
            // three rows are sent in a single ExecuteSql call.
            strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
            strSql.Append("'tax',");
            strSql.Append("'税率',");
            strSql.Append("'0',");
            strSql.Append("'(SELECT tax FROM CommAllSale WHERE cGUID=A.cGUID)',");
            strSql.Append("'CommAllSale'");
            strSql.Append(")");
            strSql.Append("INSERT INTO PriceSource(strKey,strName,Sort,strSQL,ReadTable) VALUES (");
            strSql.Append("'LSTaxPrice',");
            strSql.Append("'零售税前价',");
            strSql.Append("'0',");
            strSql.Append("'(SELECT LSTaxPrice FROM CommAllSale WHERE cGUID=A.cGUID)',");
            strSql.Append("'CommAllSale'");
            strSql.Append(")");
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            strSql.Length = 0;
            strSql.Append("--加入标识\r\n");
            // The syscolumns check means the column is added only once, and running this again
            // leaves the existing column as it is.
            strSql.Append("if not exists(select name from syscolumns where id =OBJECT_ID('BaseSetting') and name='FoodTopV81')\r\n");
            strSql.Append("BEGIN\r\n");
            strSql.Append("ALTER TABLE BaseSetting ADD FoodTopV81 NVARCHAR(200)\r\n");
            strSql.Append("END\r\n");
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            strSql.Length = 0;
            // There is no WHERE clause, so every BaseSetting row gets the same marker text.
            strSql.Append("UPDATE BaseSetting SET FoodTopV81='食品专版V81'");
            num = stock.ExecuteSql(strSql.ToString());
            if (num < 0)
                return flag;
            // A new builder is created here instead of resetting Length, which has the same effect
            // of starting an empty batch.
            strSql = new StringBuilder();//导入规格价格数据
            // SELECT INTO creates its target table and fails if that table already exists.
            // Dropping ModelDataS first lets each run rebuild it as a full copy of ModelData.
            strSql.Append("if OBJECT_ID('[dbo].[FoodUpdateData]') is not null DROP TABLE [dbo].[FoodUpdateData]\r\n");
            strSql.Append("if OBJECT_ID('dbo.ModelDataS') is not null DROP TABLE dbo.ModelDataS \r\n");
            strSql.Append("SELECT * INTO dbo.ModelDataS FROM ModelData");
            num = stock.ExecuteSql(strSql.ToString());
            // Returns true whatever num reports for this last batch, once all the earlier checked
            // steps have passed.
            return true;
        }
        /// <summary>
        /// 创建的结构
        /// DataVersion
        /// 20.11.23
        /// </summary>
        public static bool Belrator_BasicInfoData_FoodTopV81(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            int num = -1;
            bool flag = false;
            StringBuilder stringBuilder = new StringBuilder();
            // Builds guards for time1, time2 and time3, each checked on its own, so a table that
            // already has some of them only gains the missing ones.
            for (int times = 1; times < 4; times++)
            {
                stringBuilder.Append("\r\n");
                // The column is added with a named default constraint, worked out with getdate()
                // on each insert.
                stringBuilder.Append("if not exists (select name from syscolumns where id = OBJECT_ID('BasicInfoData') and name = 'time" + times + "')\r\n");
                stringBuilder.Append("ALTER TABLE [dbo].[BasicInfoData] ");
                // CONVERT to date drops the time of day, so the default stored in this datetime
                // column is midnight of the day the row is inserted.
                stringBuilder.Append("ADD [time" + times + "] [datetime] NULL CONSTRAINT [DF_BasicInfoData_time" + times + "] DEFAULT CONVERT([date],getdate())\r\n");
            }
            num = stock.ExecuteSql(stringBuilder.ToString());
            if (num < 0)
                return flag;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The inner join changes only BasicInfoData rows whose cGUID also appears in
            // FoodUpdateData. It maps UpdateData0 to time1, UpdateData2 to time2 and UpdateData3
            // to time3. If sql_table_run reports failure, the method returns false.
            if (!stock.sql_table_run("UPDATE A SET A.time1=B.UpdateData0, A.time2=B.UpdateData2, A.time3=B.UpdateData3\r\nFROM BasicInfoData A \r\nINNER JOIN FoodUpdateData B ON A.cGUID=B.cGUID"))
                return flag;

            return true;
        }
        /// <summary>
        /// 创建的结构
        /// DataVersion
        /// 20.10.31
        /// </summary>
        public static bool SQLServerReadToSQLite_FoodTopV81(Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // Each step passes SQLiteFill.SQLiteDataFill a SELECT * query and a table name of the
            // same spelling, along with connectstr and EditionName. flag always mirrors the last
            // result, and the first false ends the method.
            string _strSQL = "";
            bool flag = false;
            _strSQL = "SELECT * FROM PriceSource";
            bool state = SQLiteFill.SQLiteDataFill(stock, _strSQL, "PriceSource", connectstr, EditionName);
            flag = state;
            if (!state)
                return false;
            _strSQL = "SELECT * FROM NewType";
            bool state3 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "NewType", connectstr, EditionName);
            flag = state3;
            if (!state3)
                return false;
            // Indexes 1, 2, 3, 4, 5 and 8 of BasicInfoType decide whether the optional tables are
            // copied, and indexes 0, 6 and 7 are never read. Because index 8 is read once
            // execution gets that far, an array shorter than nine elements throws
            // IndexOutOfRangeException.
            if (BasicInfoType[1])
            {
                _strSQL = "SELECT * FROM CommAllSale";
                bool state4 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "CommAllSale", connectstr, EditionName);
                flag = state4;
                if (!state4)
                    return false;
                _strSQL = "SELECT * FROM ModelData";
                bool state5 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "ModelData", connectstr, EditionName);
                flag = state5;
                if (!state5)
                    return false;
                _strSQL = "SELECT * FROM FlavorData";
                bool state6 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "FlavorData", connectstr, EditionName);
                flag = state6;
                if (!state6)
                    return false;
            }
            if (BasicInfoType[2])
            {
                _strSQL = "SELECT * FROM StoreRoom";
                bool state7 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "StoreRoom", connectstr, EditionName);
                flag = state7;
                if (!state7)
                    return false;
            }
            if (BasicInfoType[3])
            {
                _strSQL = "SELECT * FROM StoreRoomSub";
                bool state8 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "StoreRoomSub", connectstr, EditionName);
                flag = state8;
                if (!state8)
                    return false;
            }
            if (BasicInfoType[4])
            {
                _strSQL = "SELECT * FROM InstallerCur";
                bool state9 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "InstallerCur", connectstr, EditionName);
                flag = state9;
                if (!state9)
                    return false;
            }
            if (BasicInfoType[5])
            {
                _strSQL = "SELECT * FROM UserInfo";
                bool state10 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "UserInfo", connectstr, EditionName);
                flag = state10;
                if (!state10)
                    return false;
            }
            if (BasicInfoType[8])
            {
                _strSQL = "SELECT * FROM Unit";
                bool state11 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "Unit", connectstr, EditionName);
                flag = state11;
                if (!state11)
                    return false;
            }
            // FoodUpdateData, BasicInfoData, BaseSetting and FoodBasicSetting are copied whatever
            // the flags say, in that order.
            _strSQL = "SELECT * FROM FoodUpdateData";
            bool state12 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "FoodUpdateData", connectstr, EditionName);
            flag = state12;
            if (!state12)
                return false;
            _strSQL = "SELECT * FROM BasicInfoData";
            bool state13 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "BasicInfoData", connectstr, EditionName);
            flag = state13;
            if (!state13)
                return false;
            _strSQL = "SELECT * FROM BaseSetting";
            bool state14 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "BaseSetting", connectstr, EditionName);
            flag = state14;
            if (!state14)
                return false;
            else
            {
                _strSQL = "SELECT * FROM FoodBasicSetting";
                bool state15 = SQLiteFill.SQLiteDataFill(stock, _strSQL, "FoodBasicSetting", connectstr, EditionName);
                flag = state15;
                if (!state15)
                    return false;
                // At this point flag equals state15, which has just been checked to be true, so a
                // run that gets this far returns true.
                return flag;
            }
        }
    }
}
