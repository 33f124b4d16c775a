/*
 * Rewrites lookup data in an ERP database through a DbHelperSQL instance, and copies selected
 * tables through SQLiteFill. The three static methods share no state. Two of them reset price
 * types, properties and basic-info rows with fixed T-SQL statements. The third passes a series of
 * truncate and select statements to SQLiteFill.SQLiteDataFill and reads tables of 1000 rows or
 * more in pages of 1000. Each method stops at the first failed step and returns false, and none of
 * them issues a rollback, so statements already run stay applied.
 */
using System;
using System.Text;
using System.Data.SQLite;
using Maticsoft.DBUtility;
using AndroidSevice.Common;

namespace AndroidSevice.DAL.分销
{
    public class ERPA8Top82
    {

        /// <summary>
        /// Rebuilds the PriceType table as five fixed rows, then prunes and adjusts the Properties
        /// table. The code treats a negative ExecuteSql result as failure. It returns true only
        /// after every statement has passed that check.
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II82(DbHelperSQL stock)
        {
            bool bl = false; 
            StringBuilder strSql = new StringBuilder();
            int rows = -1;
            string str="";
            bl = false; 
            // The same StringBuilder is reused for every statement, so its length is reset to zero
            // before each new SQL text is built.
            strSql.Length = 0;
            strSql.Append("delete PriceType  where 1=1");
            rows= stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            else
            {
                // i runs from 1 to 5, giving PropID 1 to 5. Each caption is the fixed literal
                // prefix followed by the number and a full stop, so i = 3 inserts
                // values(3,N'...3.').
                for (int i = 1; i < 6; i++)
                {
                    strSql.Length = 0;
                    strSql.Append("insert into PriceType (PropID,PropertyCaption");
                    // The N prefix makes the caption a Unicode literal, so the non-ASCII text is
                    // kept when stored.
                    strSql.Append(")values(" + i + ",N'售价" + i + ".')");
                     rows = stock.ExecuteSql(strSql.ToString());
                    if (rows < 0)
                    {
                        return bl;
                    }
                }
            }
            strSql.Length = 0;
            strSql.Append("delete from [Properties]");
            strSql.Append(" where ParentPropID = 200");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            str = "";
            // Builds the codes P001 to P009 and P010 from i. Values 1 to 9 get two leading zeros
            // and 10 gets one, so every code is four characters long.
            for (int i = 1; i < 11; i++)
            {
                strSql.Length = 0;
                if (i < 10)
                {
                    str = "P00" + i;
                }
                else
                {
                    str = "P0" + i;
                }
                strSql.Append("delete from [Properties]");
                // PropID is compared with i as a quoted string, while PropType is compared with i
                // as a bare number.
                strSql.Append(" where PropID = '" + str + "' and ParentPropID = 200 and PropID <> '" + i + "' and PropType <> " + i + "");
                rows= stock.ExecuteSql(strSql.ToString());
                if (rows < 0)
                {
                    return bl;
                }
            }
            // The three deletes are appended without separators and sent as one batch. T-SQL
            // accepts consecutive statements without semicolons, and the trailing spaces keep each
            // WHERE clause apart from the next delete. The whole batch yields a single ExecuteSql
            // result.
            strSql.Length = 0;
            strSql.Append("delete from [Properties]");
            strSql.Append(" where PropID between 21 and 27 and ParentPropID between 1 and 10 ");
            strSql.Append("delete from [Properties]");
            strSql.Append(" where PropID between 21 and 27 and ParentPropID = 200 ");
            strSql.Append("delete from [Properties]");
            strSql.Append(" where PropID between 21 and 27 and ParentPropID = 100");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            strSql.Length = 0;
            // Sets PropType to 1 on every Properties row whose PropID equals its own FormulaProp
            // column.
            strSql.Append("update [Properties] set PropType = 1 where PropID = FormulaProp");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            return true;
        }

        /// <summary>
        /// Resets BasicInfoData. It fixes EndDate at '30001231' and writes pipe-separated option
        /// strings. The order is: top-level rows by BasicID, then their children by ParentBasicID,
        /// then the 100 and 200 groups, and finally it disables some entries under parent 4. It
        /// returns false at the first negative ExecuteSql result.
        /// </summary>
        public static bool Belrator_BasicInfoData_ERPV3II82(DbHelperSQL stock)
        {
            bool bl = false;
            StringBuilder strSql = new StringBuilder();
            int rows = -1;
            bl = false;
            strSql.Length = 0;
            strSql.Append("update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where BasicID = 1");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            strSql.Length = 0;
            strSql.Append("update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where BasicID = 2");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            // BasicID 3 gets its own values, split across two UPDATE statements in one batch. The
            // first sets DataOption1 and DataOption2, the second sets DataOption3 and DataOption4,
            // and both write EndDate.
            strSql.Length = 0;
            strSql.Append("update BasicInfoData");
            strSql.Append(" set EndDate = '30001231',");
            strSql.Append("DataOption1 = '10|10|15',");
            strSql.Append("DataOption2 = '10|10|10'");
            strSql.Append(" where BasicID = 3 update BasicInfoData");
            strSql.Append(" set EndDate = '30001231',");
            strSql.Append("DataOption3 = '8|10|10',");
            strSql.Append("DataOption4 = '2|10'");
            strSql.Append(" where BasicID = 3");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            strSql.Length = 0;
            strSql.Append("update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where BasicID = 4");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            // Each statement sets ParentBasicID to the same i it filters on, so that column does
            // not change. Only the date and option fields of the children of parents 1 to 4 are
            // rewritten.
            for (int i = 1; i < 5; i++)
            {
                strSql.Length = 0;
                strSql.Append("update BasicInfoData set ParentBasicID = " + i + ",EndDate = '30001231',");
                strSql.Append("DataOption1 = '0|0|0',");
                strSql.Append("DataOption2 = '0|0|0',");
                strSql.Append("DataOption3 = '0|0|0',");
                strSql.Append("DataOption4 = '1|1' where ParentBasicID = " + i + "");
                rows = stock.ExecuteSql(strSql.ToString());
                if (rows < 0)
                {
                    return bl;
                }
            }
            strSql.Length = 0;
            strSql.Append("update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where BasicID = 5");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            // This loop runs i from 1 to 9, so the children of parents 1 to 4 are updated a second
            // time with identical values.
            for (int i = 1; i < 10; i++)
            {
                strSql.Length = 0;
                strSql.Append("update BasicInfoData set ParentBasicID = " + i + ",EndDate = '30001231',");
                strSql.Append("DataOption1 = '0|0|0',");
                strSql.Append("DataOption2 = '0|0|0',");
                strSql.Append("DataOption3 = '0|0|0',");
                strSql.Append("DataOption4 = '1|1' where ParentBasicID = " + i + "");
                rows = stock.ExecuteSql(strSql.ToString());
                if (rows < 0)
                {
                    return bl;
                }
            }
            // Three updates are batched into one call: the children of 200, row 200 itself, and
            // the children of 100.
            strSql.Length = 0;
            strSql.Append("update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where ParentBasicID = 200");
            strSql.Append(" update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',DataOption4 = '1|1'");
            strSql.Append(" where BasicID = 200");
            strSql.Append(" update BasicInfoData set EndDate = '30001231',");
            strSql.Append("DataOption1 = '0|0|0',");
            strSql.Append("DataOption2 = '0|0|0',");
            strSql.Append("DataOption3 = '0|0|0',");
            strSql.Append("DataOption4 = '1|1' where ParentBasicID = 100");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            strSql.Length = 0;
            #region||||刚输入的物料则启用状态1否则为0
            // The table name used in the subquery below comes from stock.sqltoname called with
            // argument 0, not from a literal.
            string tableName = stock.sqltoname("BasicInfoData", 0);
            // Only rows under parent 4 that currently have PropState = 1 and whose BasicID is
            // absent from the subquery result are set to 0. DataOption1 is left untouched here,
            // unlike in the earlier updates.
            strSql.Append("update BasicInfoData set PropState = 0,");
            strSql.Append("EndDate = '30001231',DataOption2 = '0|0|0',DataOption3 = '0|0|0',DataOption4 = '1|1'");
            strSql.Append(" where BasicID not in(select BasicID from " + tableName + "");
            strSql.Append(" where ParentBasicID=4) and ParentBasicID = 4"); 
            strSql.Append(" and PropState = 1");
            rows = stock.ExecuteSql(strSql.ToString());
            if (rows < 0)
            {
                return bl;
            }
            return true;
            #endregion
        }
        #region 把SQLServer表里包含的物料表行数据到SQLite
        /// <summary>
        /// 把SQLServer表里包含的物料表行数据到SQLite
        /// </summary>
        public static bool SQLServerReadToSQLite_ERPV3II82(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            // pages holds the page count as a float so that a partial last page can be detected.
            float pages = 0;
            // Each step passes a statement and a table name to SQLiteFill.SQLiteDataFill, and a
            // false result ends the method with false. BasicInfoData, EditionProcPrice, Cities,
            // ClassAttribute and CompanyInfo are processed regardless of the flags. Every flag
            // read indexes BasicInfoType with an ERPA8Top82BasicInfoType value, so the array must
            // cover each index or an IndexOutOfRangeException is thrown.
            string strSql = "";
            bool bl;
            // Truncate steps like this one pass an ERPA8Top82-prefixed table in the SQL together
            // with the unprefixed table name. The select steps below pass the prefixed name
            // instead.
            strSql = "truncate table ERPA8Top82BasicInfoData";
            bl = SQLiteFill.SQLiteDataFill(stock, strSql, "BasicInfoData", connectstr, EditionName);
            if (!bl)
            {
                return false;
            }
            strSql = "truncate table ERPA8Top82EditionProcPrice";
            bl = SQLiteFill.SQLiteDataFill(stock, strSql, "EditionProcPrice", connectstr, EditionName);
            if (!bl)
            {
                return false;
            }
            // The price list details are copied only when the price list flag is set.
            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.价格单])
            {
                strSql = "truncate table ERPA8Top82PriceListDetail";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "PriceListDetail", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
                strSql = "select COUNT(1) from PriceListDetail";
                // The row count comes back from sqltoname as a string. Convert.ToInt32 turns null
                // into 0, which takes the single-select path, and throws FormatException on
                // non-numeric text.
                string ccCount = stock.sqltoname(strSql, 0);
                int cc = Convert.ToInt32(ccCount);
                // A table with fewer than 1000 rows is read with one select. Otherwise it is read
                // in pages of 1000 rows.
                if (cc < 1000)
                {
                    strSql = "select * from PriceListDetail";
                    bl = SQLiteFill.SQLiteDataFill(stock, strSql, "ERPA8Top82PriceListDetail", connectstr, EditionName);
                    if (!bl)
                    {
                        return false;
                    }
                }
                else
                {
                    pages = cc / 1000f;
                    // Rounds a fractional page count up. For example, cc = 2500 gives 2.5, whose
                    // integer part 2 differs from it, so pages becomes 3.5 and the loop runs 3
                    // times. cc = 3000 gives exactly 3.0 and stays at 3 pages.
                    if ((int)pages != cc / 1000f)
                    {
                        pages = pages + 1;
                    }
                    for (int ii = 0; ii < (int)pages; ii++)
                    {
                        int startRow = ii * 1000;
                        // ROW_NUMBER numbers rows by Date starting at 1, so page ii takes rows
                        // startRow+1 to startRow+1000; for example, page 1 reads rows 1001 to
                        // 2000. Paged results carry an extra Row column that the single-select
                        // path does not produce.
                        strSql = "select top 1000 * from (select ROW_NUMBER() over (order by Date) AS Row,* from PriceListDetail where 1=1) as beetle where Row>" + startRow + " order by Row";
                        bl = SQLiteFill.SQLiteDataFill(stock, strSql, "ERPA8Top82PriceListDetail", connectstr, EditionName);
                        if (!bl)
                        {
                            return false;
                        }
                    }
                }
            }
            strSql = "select COUNT(1) from Cities";
            string cityCount = stock.sqltoname(strSql, 0);
            // The Cities count is always taken, since this table has no flag.
            int cityTotal = Convert.ToInt32(cityCount);
            if (cityTotal < 1000)
            {
                strSql = "select * from Cities";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "ERPA8Top82Cities", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            else
            {
                pages = cityTotal / 1000f;
                if ((int)pages != cityTotal / 1000f)
                {
                    pages = pages + 1;
                }
                for (int ii = 0; ii < (int)pages; ii++)
                {
                    int startRow = ii * 1000;
                    // Uses the same paging as the price list, but order by (select 1) numbers the
                    // rows without sorting on any table column.
                    strSql = "select top 1000 * from (select ROW_NUMBER() over (order by (select 1)) AS Row,* from Cities where 1=1) as beetle where Row>" + startRow + " order by Row";
                    bl = SQLiteFill.SQLiteDataFill(stock, strSql, "ERPA8Top82Cities", connectstr, EditionName);
                    if (!bl)
                    {
                        return false;
                    }
                }
            }
            strSql = "truncate table ERPA8Top82ClassAttribute";
            // ClassAttribute is truncated and filled without checking any flag.
            bl = SQLiteFill.SQLiteDataFill(stock, strSql, "ClassAttribute", connectstr, EditionName);
            if (!bl)
            {
                return false;
            }
            // Brands, staff, materials, products and mnemonics are copied only when their flag is
            // set. Class attributes and company info are always copied.
            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.项目品牌])
            {
                strSql = "truncate table ERPA8Top82CompanyBrand";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "CompanyBrand", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            strSql = "truncate table ERPA8Top82CompanyInfo";
            bl = SQLiteFill.SQLiteDataFill(stock, strSql, "CompanyInfo", connectstr, EditionName);
            if (!bl)
            {
                return false;
            }

            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.职员])
            {
                strSql = "truncate table ERPA8Top82Employees";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "Employees", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            // Each of the remaining flagged blocks runs only its truncate step, with no follow-up
            // select.
            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.物料])
            {
                strSql = "truncate table ERPA8Top82Equipment";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "Equipment", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.产品])
            {
                strSql = "truncate table ERPA8Top82Items";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "Items", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            if (BasicInfoType[(int)ERPA8Top82BasicInfoType.助记])
            {
                strSql = "truncate table ERPA8Top82MarkOptions";
                bl = SQLiteFill.SQLiteDataFill(stock, strSql, "MarkOptions", connectstr, EditionName);
                if (!bl)
                {
                    return false;
                }
            }
            // Every earlier false has already returned, so bl here holds the result of the last
            // fill, which is true.
            return bl;
        }
        #endregion
    }
}
