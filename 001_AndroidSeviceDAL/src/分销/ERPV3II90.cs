/*
 * Prepares lookup data in an SQL Server database through a DbHelperSQL and copies selected tables
 * from it into SQLite. Two static methods rebuild working tables in place: one refills PriceType
 * from the preset price settings plus fixed entries, and the other trims BasicInfoData down to a
 * single FaTime batch. The third passes query results table by table to SQLiteFill.SQLiteDataFill,
 * with the edition name and a bool array choosing which tables and filters apply. Each step checks
 * its result and returns false at the first failure, and earlier steps are not undone here.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;

namespace AndroidSevice.DAL.分销
{
    // ERPV3II90
    public class ERPV3II90
    {
        /// <summary>
        /// Empties PriceType and refills it in one batch, then runs an optional cleanup. A negative
        /// row count from ExecuteSql at any of these steps returns false, possibly after PriceType
        /// has already been emptied. The closing result-set query does not affect the return value.
        /// </summary>
        public static bool Belrator_PriceType_ERPV3II90( string editionname, Maticsoft.DBUtility.DbHelperSQL stock)
        {
            int b = -1;
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Length = 0;
            strSql.Append("delete from PriceType;");
            b = stock.ExecuteSql(strSql.ToString());
            if (b < 0) return result;
            string m_Presetprice = "";
            // Each ExecuteSql opens its own connection, and #11 lives only in its session, so
            // everything from SELECT INTO to DROP TABLE #11 goes as one batch.
            strSql.Length = 0;
            // Builds ten SELECTs joined by union all, one for each f_prictypecode from 1 to 10.
            // Only the first carries INTO #11, which creates the temp table from the whole union.
            // 类型 is the code minus one and 排序 is the code as text, so code 3 gives 类型 2 and 排序
            // '3'. Column f_presetprice01 to 09 is used for i below 10, and f_presetprice10 for i
            // = 10.
            for (int i = 1; i < 11; i++)
            {
                if (i < 10) m_Presetprice = "f_presetprice0" + i; else m_Presetprice = "f_presetprice" + i;
                strSql.Append((i == 1 ? "" : "union all ") + "SELECT f_prictypecode-1 AS 类型,");
                strSql.Append("Isnull(" + m_Presetprice + ",'') AS 价格分类名称,'" + i + "' as 排序 " + (i == 1 ? "INTO #11 " : "") + "FROM AA_RelatedDataPresetPrice WITH(NOLOCK) where f_prictypecode =" + i + " ");
            }
            // For 类型 1 to 5, a blank or null name gets a default and 排序 is reset to the 类型. For
            // example, the row from code 3 (类型 2) becomes '价格2' with 排序 '2'. Rows with 类型 0 or 6
            // to 9 keep their names as read, even when blank.
            for (int f = 1; f < 6; f++)
            {
                strSql.Append("update #11 set 价格分类名称 = ");
                strSql.Append("'价格" + f + "',排序 = '" + f + "' where 类型 = " + f + " and (价格分类名称 = '' OR 价格分类名称 IS NULL);");
            }
            // Insert order is the retail entry 'a', the optional cost entry 'z', the #11 rows,
            // then 'c' and 'x'. Every fixed entry uses f_type '0' and f_sort '0'.
            strSql.Append("insert into PriceType(f_id,f_Name,f_type,f_sort) ");
            strSql.Append("values('a','【零售价()】','0','0')");
            // Only these three editions get the cost row.
            if (editionname == "KPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_C" || editionname == "KPlus_AsDataLand_XHL")
            {
                strSql.Append("insert into PriceType(f_id,f_Name,f_type,f_sort) ");
                strSql.Append("values('z','【成本()】','0','0')");
            }
            strSql.Append("insert into PriceType(f_id,f_Name,f_type,f_sort) ");
            // Each #11 row is stored with its 排序 as both f_id and f_sort, and its 类型 as f_type. 排序
            // holds text, so order by compares strings and '10' sorts before '2'.
            strSql.Append("select 排序,价格分类名称,类型,排序 from #11  order by 排序 ");
            strSql.Append("insert into PriceType(f_id,f_Name,f_type,f_sort) ");
            strSql.Append("values('c','最近进价()','0','0')");
            strSql.Append("insert into PriceType(f_id,f_Name,f_type,f_sort) ");
            strSql.Append("values('x','最近特价()','0','0')");
            strSql.Append("DROP TABLE #11;");
            b = stock.ExecuteSql(strSql.ToString());
            if (b < 0) return result;
            // For these five editions, rows with a null f_id are removed after the batch.
            if (editionname == "KCCPlus_AsDataLand" || editionname == "KPlus_AsDataLand_XHL" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KCCPlus_AsDataLand_C" || editionname == "KPlus_AsDataLand_C")
            {
                strSql.Length = 0;
                strSql.Append("delete FROM PriceType where f_id is null;");
                b = stock.ExecuteSql(strSql.ToString());
                if (b < 0) return result;
            }
            // Drops #data if this session has one, then reads PriceType ordered by f_sort. The
            // return of ExecuteSql is not checked here, so the method returns true whatever this
            // batch does.
            strSql = new StringBuilder();
            strSql.Append("if object_id('tempdb..#data') is not null ");
            strSql.Append("DROP TABLE #data;");
            strSql.Append("SELECT * FROM PriceType order by f_sort");
            stock.ExecuteSql(strSql.ToString());
            return true;
        }
        /// <summary>
        /// Keeps only the BasicInfoData rows of a single FaTime, then runs Z_ProcedureEdition
        /// through sql_table_run. A negative ExecuteSql count or a false from sql_table_run returns
        /// false.
        /// </summary>
        public static bool Belrator_BasicInfoData_ERPV3II90(Maticsoft.DBUtility.DbHelperSQL stock)
        {
            int b = -1;
            bool result = false;
            StringBuilder strSql = new StringBuilder();

            strSql.Append("declare @currentFaTime as varchar(50) ;");
            // First removes every row whose FaTime does not begin with today's date formatted as
            // yyyyMMdd.
            strSql.Append("delete from BasicInfoData where SUBSTR( FaTime,1,8)<>'" + DateTime.Now.ToString("yyyyMMdd") + "';");
            strSql.Append("set @currentFaTime = null;");
            // Takes FaTime from a row matching @subsyscode, then deletes all rows with a different
            // or null FaTime. If no row matches, @currentFaTime stays null and the <> test is
            // never true, so only rows with a null FaTime are deleted.
            strSql.Append("select @currentFaTime=FaTime from BasicInfoData where subsyscode=@subsyscode ");
            strSql.Append("delete from BasicInfoData where FaTime<>@currentFaTime or FaTime is null;");
            strSql.Append("--SELECT * FROM SysDir_DeptInfo_bak ORDER BY DeptCode ");

            b = stock.ExecuteSql(strSql.ToString());
            if (b < 0) return result;
            if (!stock.sql_table_run("Z_ProcedureEdition")) return result;
            return true;
        }
        /// <summary>
        /// Copies warehouses and, when BasicInfoType[1] is true, the goods, category, unit,
        /// currency and department tables from SQL Server into SQLite. editionname chooses the
        /// filters, and EditionName is passed through to each fill. Returns false at the first
        /// failed fill and leaves tables filled before it as they are. Indexes 0, 6 and 7 are not
        /// read. Whenever index 1 is true the array needs at least nine elements, or reading index
        /// 8 throws.
        /// </summary>
        public static bool SQLServerReadToSQLite_ERPV3II90(string editionname, Maticsoft.DBUtility.DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            string s = "";
            // Both warehouse tables skip rows with f_UnNo 1. KPlus_AsNetWork reads them unordered,
            // while every other edition orders them by f_WhNo_H3Stock descending.
            if (editionname == "KPlus_AsNetWork")
            {
                s = "select * from AA_Sale_Warehouse with(nolock) where f_UnNo<>1";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_Sale_Warehouse", connectstr, EditionName))
                {
                    return false;
                }
                s = "select * from AA_Buy_Warehouse with(nolock) where f_UnNo<>1";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_Buy_Warehouse", connectstr, EditionName))
                {
                    return false;
                }
            }
            else
            {
                s = "select * from AA_Sale_Warehouse with(nolock) where f_UnNo<>1 order by  f_WhNo_H3Stock  desc";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_Sale_Warehouse", connectstr, EditionName))
                {
                    return false;
                }
                s = "select * from AA_Buy_Warehouse with(nolock) where f_UnNo<>1 order by  f_WhNo_H3Stock  desc";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_Buy_Warehouse", connectstr, EditionName))
                {
                    return false;
                }
            }

            if (BasicInfoType[1] == true)
            {
                // These four editions copy every style row; the rest exclude rows whose
                // f_subsyscode is 'L'.
                if (!(editionname == "KCCPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_C"))
                {
                    s = "select * from AA_BaseGoodsHr_Style with(nolock) where f_subsyscode<>'L'";
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_BaseGoodsHr_Style", connectstr, EditionName))
                    {
                        return false;
                    }
                }
                else
                {
                    s = "select * from AA_BaseGoodsHr_Style with(nolock)";
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_BaseGoodsHr_Style", connectstr, EditionName))
                    {
                        return false;
                    }
                }
                s = "select * from AA_BaseGoods_FullNo with(nolock)";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_BaseGoods_FullNo", connectstr, EditionName))
                {
                    return false;
                }
                // Copies all AA_GoodsSet columns, plus f_imagepath a second time under the name
                // f_uid.
                s = "select AA_GoodsSet.*, f_imagepath as f_uid  from AA_GoodsSet with(nolock)";
                if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_GoodsSet", connectstr, EditionName))
                {
                    return false;
                }

                // Indexes 2 to 5 and 8 are read only inside the index 1 block, so they have no
                // effect when index 1 is false.
                if (BasicInfoType[2] == true)
                {
                    if (!(editionname == "KCCPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_C"))
                    {
                        s = "select * from BasicInfoKindDetail with(nolock)";
                    }
                    else
                    {
                        s = "select * from BasicInfoKindDetail with(nolock)";
                    }
                    // Both branches above give the same query, so every edition copies all
                    // BasicInfoKindDetail rows.
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "BasicInfoKindDetail", connectstr, EditionName))
                    {
                        return false;
                    }
                }

                if (BasicInfoType[3] == true)
                {
                    if (!(editionname == "KCCPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_C"))
                    {
                        s = "select * from BasicInfoKind with(nolock)";
                    }
                    else
                    {
                        s = "select * from BasicInfoKind with(nolock)";
                    }
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "BasicInfoKind", connectstr, EditionName))
                    {
                        return false;
                    }
                }
                if (BasicInfoType[4] == true)
                {
                    if (!(editionname == "KCCPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_C"))
                    {
                        s = "select * from AA_BaseUnits with(nolock)";
                    }
                    else
                    {
                        s = "select * from AA_BaseUnits with(nolock)";
                    }
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_BaseUnits", connectstr, EditionName))
                    {
                        return false;
                    }
                }
                if (BasicInfoType[5] == true)
                {
                    if (!(editionname == "KCCPlus_AsDataLand_C" || editionname == "KCCPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_XHL" || editionname == "KPlus_AsDataLand_C"))
                    {
                        s = "select * from AA_RelatedDataCurrency with(nolock)";
                    }
                    else
                    {
                        s = "select * from AA_RelatedDataCurrency with(nolock)";
                    }
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_RelatedDataCurrency", connectstr, EditionName))
                    {
                        return false;
                    }
                }

                if (BasicInfoType[8] == true)
                {
                    StringBuilder strSql = new StringBuilder();
                    // Builds the dept_info copy as two levels joined by union all. Level 1 takes
                    // rows whose f_based is three characters long, and level 2 takes longer ones
                    // plus f_based '999'. A row with f_based '999' matches both branches and
                    // appears once at each level. Any F_F256 value starting with '[' becomes an
                    // empty string.
                    strSql.Append("select f_uid,f_regionname,f_regionlevel,f_sort,f_psort,f_inid,Isnull(F_F256,'') as F_F256,f_grade  from ( ");
                    strSql.Append("select f_uid,f_regionname,1 as f_regionlevel,f_based as f_sort,return_value(return_value(f_based)) as f_psort,f_inid,case  substr(F_F256,1,1) when '[' then '' else Isnull(F_F256,'') END as F_F256 ,");
                    strSql.Append("case dbo.get_PrividerSort(dbo.get_PrividerSort(f_inid,1,0)) when '' then dbo.get_PrividerSort(f_inid,1,0) else Null end as f_grade from dept_info where len(f_based)=3 ");
                    strSql.Append("union all ");
                    strSql.Append("select f_uid,f_regionname,2 as f_regionlevel,f_based as f_sort,return_value(f_based) as f_psort,f_inid,");
                    strSql.Append("case  substr(F_F256,1,1) when '[' then '' else Isnull(F_F256,'') END as F_F256 ");
                    // The first branch always computes f_grade. The second branch adds it only
                    // when this lookup on Dept_Info's table info does not return "f_grade".
                    if (stock.sqltoname("Pragma table_info(Dept_Info)", 0) != "f_grade")
                    {
                        strSql.Append(",dbo.get_PrividerSort(f_inid,1,0)  as f_grade");
                    }     
                    strSql.Append("    from dept_info where len(f_based)>3 or (len(f_based)=3 and left(f_based,3)='999')) b   ");
                    // The final tie-break sorts on the last character of f_uid followed by its
                    // first nine, so 'ABCDEFGHIJK' is compared as 'KABCDEFGHI'.
                    strSql.Append("    order by f_psort desc,f_sort asc  ");
                    strSql.Append(", right(f_uid, 1)+left(f_uid, 9) asc;");

                    if (!SQLiteFill.SQLiteDataFill(stock, strSql.ToString(), "dept_info", connectstr, EditionName))
                    {
                        return false;
                    }
                    s = "select * from ArrangeSerial_Shops  with(nolock)";
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "ArrangeSerial_Shops", connectstr, EditionName))
                    {
                        return false;
                    }
                    s = "select * from ArrangeSerial_Guider with(nolock)";
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "ArrangeSerial_Guider", connectstr, EditionName))
                    {
                        return false;
                    }
                    // Copies only the relation rows with f_ptypecode 1 and f_ctypecode 10.
                    s = "select * from AA_RelatedDataRela with(nolock) where f_ptypecode=1  and f_ctypecode=10 ";
                    if (!SQLiteFill.SQLiteDataFill(stock, s, "AA_RelatedDataRela", connectstr, EditionName))
                    {
                        return false;
                    }
                }
            }


            // Reached only when every selected fill has succeeded.
            return true;
        }
    }
}
