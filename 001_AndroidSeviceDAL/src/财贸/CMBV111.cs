/*
 * Three static helpers run SQL through a DbHelperSQL connection. One creates the bas_pricetype
 * table and then runs VACUUM. One rewrites the packaging-unit columns and a long list of flag
 * columns in bas_invbasdata. One copies query results into named tables through
 * SQLiteFill.SQLiteDataFill, choosing which ones from a bool array. Each method runs its steps in
 * a fixed order and returns false at the first ExecuteSql that reports a negative row count or the
 * first fill that returns false. Each method builds its SQL in its own StringBuilder, which it
 * clears by setting Length to 0 before the next statement.
 */
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;//Please add references
using System.Security.Cryptography;

namespace AndroidSevice.DAL.财贸
{
    // 客户端传过来的值：
    // BasicInfoType：基础资料表
    // 0:基础资料请求的类型,1:存货基础资料,2:行业类型表,3:EDI供应商档案,4:扩展信息基础资料,
    // 5:条码规格表,6:商品条码表,7:商品附件业务表,8:客户基础资料,9:销售品种平滑表
    // 10:供应商编码映射基础资料

    public class CMBV111//用友
    {
        /// <summary>
        /// The CREATE TABLE text and the UPDATE that sets isyn to 0 are joined with no separator,
        /// so ExecuteSql receives both as one command text. VACUUM runs only if that command does
        /// not report a negative row count.
        /// </summary>
        public static bool Belrator_PriceType_CMBV111(DbHelperSQL stock)
        {
            int rows;
            bool returnstate = false;
            StringBuilder sb = new StringBuilder();
            rows = -1;
            returnstate = false;
            sb.Append("create table bas_pricetype(");
            sb.Append("ipricetypeid int,");
            sb.Append("ccode nvarchar(30) default '',");
            sb.Append("cname nvarchar(60) default '',");
            sb.Append("bdefault int,");
            sb.Append("corpid nvarchar(8) default '',");
            sb.Append("ibillcorpid int,");
            sb.Append("istate int,");
            sb.Append("istatecorpid int,");
            sb.Append("ipricetyperank int,");
            sb.Append("ipricetyperankcorpid int,");
            sb.Append("cmemo nvarchar(50) default '',");
            sb.Append("cmaker nvarchar(20) default '',");
            sb.Append("dstatedate datetime ,");
            sb.Append("ts timestamp ,");
            sb.Append("isyn BIT DEFAULT 0 NOT NULL ");
            sb.Append(")");
            sb.Append("update bas_pricetype set ");
            sb.Append("isyn= 0 ");
            // A negative row count is the only failure signal here; zero or any positive count
            // counts as success.
            rows = stock.ExecuteSql(sb.ToString());
            if (rows < 0)
            {
                return returnstate;
            }
            else
            {
                // Clearing the builder's length lets it be reused, so VACUUM is sent alone instead
                // of being appended to the earlier statements.
                sb.Length = 0;
                sb.Append("VACUUM");
                rows = stock.ExecuteSql(sb.ToString());
                if (rows < 0)
                {
                    return returnstate;
                }
            }
            return true;
        }


        // 获取存货档案数据
        public static bool Belrator_BasicInfoData_CMBV111(DbHelperSQL stock)
        {
            bool returnstate = false;
            int rows = -1;
            StringBuilder sb = new StringBuilder();
            #region 同步数据至临时表
            // The derived table a unions two sources: codes absent from inv_combarcode, which
            // carry fxscoefficient, and codes joined to inv_combarcode_ex, which carry b.q. The
            // inner join to the per-cinvcode minimum cgroupitemcode keeps only codes found in
            // inv_combarcode_ex, and s_comunit is left-joined on the constant unit code '00.1'.
            sb.Append("update  ");
            sb.Append("	(select b.cbarcode,a.cinvcode,a.fxscoefficient  from bas_invbasdata a where cinvcode not in (select cinvcode from inv_combarcode )  ");
            sb.Append("	union ");
            sb.Append("	select b.cbarcode,a.cinvcode,b.q  from bas_invbasdata a  join inv_combarcode_ex b on a.cinvcode=b.cinvcode ");
            sb.Append("	) a  inner join  ");
            sb.Append("(select cinvcode, min(cgroupitemcode) as citemcode from inv_combarcode_ex group by cinvcode) b  ");
            sb.Append("on a.cinvcode=b.cinvcode left join s_comunit c on '00.1'=c.ccomunitcode  ");
            sb.Append("set cpkgunitname='箱', cpkgunitcode='00.1',cpkgrate=q ");
            rows = stock.ExecuteSql(sb.ToString());
            if (rows < 0)
            {
                return returnstate;
            }
            sb.Length = 0;
            // This statement has no WHERE clause, so it sets the case unit name, the code '00.1'
            // and cpkgrate = fxscoefficient on every row of bas_invbasdata, including rows the
            // previous statement touched.
            sb.Append("update bas_invbasdata set cpkgunitname='箱', cpkgunitcode='00.1',cpkgrate=fxscoefficient ");
            rows = stock.ExecuteSql(sb.ToString());
            if (rows < 0)
            {
                return returnstate;
            }
            #endregion
            sb.Length = 0;
            // Resets every listed column to zero on all rows. Some columns get the quoted string
            // '0' and others the number 0.
            sb.Append("update bas_invbasdata set ");
            sb.Append("iaddcostbill= 0 ,");
            sb.Append("iAddlength= 0 ,");
            sb.Append("iAddweight= 0 ,");
            sb.Append("iAddWrap= 0 ,");
            sb.Append("iaddwross2netexceedrate= 0 ,");
            sb.Append("icanconsignution= 0 ,");
            sb.Append("icasedline= 0 ,");
            sb.Append("icheckcanexeedoutwsq= 0 ,");
            sb.Append("icheckcaninvalid= 0 ,");
            sb.Append("idifcongealday= 0 ,");
            sb.Append("idtrycan= '0' ,");
            sb.Append("ifairmiss= 0 ,");
            sb.Append("ifcarbon= 0 ,");
            sb.Append("Ififo= 0 ,");
            sb.Append("ihygrocy= '0' ,");
            sb.Append("ilength= '0' ,");
            sb.Append("imanageclass= 0 ,");
            sb.Append("imanagetype= 0 ,");
            sb.Append("inov= 0 ,");
            sb.Append("iperilperiod= '0' ,");
            sb.Append("iqualitymanagetype= 0 ,");
            sb.Append("iselcalccost= 0 ,");
            sb.Append("itimesincrease= 0 ,");
            sb.Append("iweight= '0' ,");
            sb.Append("iwinter= 0 ,");
            sb.Append("iwrap= '0' ,");
            sb.Append("ldefaultbarcode= 0 ,");
            sb.Append("nplanedprice= '0' ,");
            sb.Append("ilist= 0");
            sb.Append("");
            rows = stock.ExecuteSql(sb.ToString());
            if (rows < 0)
            {
                return returnstate;
            }
            return true;
        }
        #region 读取表至SQLite  自定义方法

        //基础资料，参数1：stock 用来连接数据库, 
        //参数2：BasicInfoType[p]=true，进行相应的资料表传输
        public static bool SQLServerReadToSQLite_CMBV111(DbHelperSQL stock, bool[] BasicInfoType, string connectstr, string EditionName)
        {
            bool returnstate = false;
            string sql = "";
            bool fb;
            // tmp_Comcode is filled before any flag is checked, so it is copied on every call.
            // Rows whose cinvcode equals cbaseunit are labelled '基本条码' and all others '整箱条码'.
            sql = "select case when cinvcode=cbaseunit then '基本条码' else '整箱条码' end as c_status,*  from V_Comcode";
            fb = SQLiteFill.SQLiteDataFill(stock, sql, "tmp_Comcode", connectstr, EditionName);
            if (!fb)
            {
                return returnstate;
            }
            // Flag 1 copies four tables in sequence: customer types, positions, warehouse types
            // and warehouses. If one of them fails, the tables after it are not copied, but those
            // already filled stay filled.
            if (BasicInfoType[1])
            {
                sql = "select 0 as ipointcodemode,0 cscanjudge, * from sa_custype";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "sa_custype", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
                // Constant columns such as bvalidateposition = 0 are added to the selected data,
                // and dtsyncdate is supplied under both ts and dmaketime.
                sql = "select 0 bvalidateposition, cpositioncode,cpositionname, cpositionmemo,ccompany,cpositioncraftcolor,ccolorcomment , dtsyncdate as ts, dtsyncdate as dmaketime from bd_position";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "bd_position", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
                sql = "select * from bd_warehouse_type";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "bd_warehouse_type", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
                // Every warehouse row gets an empty cWhType, bforcecheckaccount = 0 and binvalid =
                // 1, whatever the source holds.
                sql = "select '' As  cWhType , cwhcode , cwhname , cmemo , cwhmanager ,0 bforcecheckaccount , 1 binvalid , ccomcode , cInInvMainType , cInInvAssistantType ,  cOutInvMainType , cOutInvAssistantType , bexpallot , bQualitytype, dtsyncdate as ts from bd_warehouse";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "bd_warehouse", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
            }
            if (BasicInfoType[2])
            {
                sql = " select 0 iExtTaxRate, * from bas_Trade";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "bas_Trade", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
            }
            if (BasicInfoType[3])
            {
                sql = "select * from edi_vendor";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "edi_vendor", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
            }
            if (BasicInfoType[4])
            {
                sql = "select * from bas_exinvbasdata";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "bas_exinvbasdata", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
            }
            if (BasicInfoType[5])
            {
                sql = "select * from inv_combarcode";
                fb = SQLiteFill.SQLiteDataFill(stock, sql, "inv_combarcode", connectstr, EditionName);
                if (!fb)
                {
                    return returnstate;
                }
                // Flags 6 and 8 are nested inside flag 5, so they are ignored when flag 5 is
                // false. For example, with index 5 false and index 6 true, neither inv_combarcode
                // nor inv_combarcode_ex is copied.
                if (BasicInfoType[6])
                {
                    // inv_combarcode_ex is built from inv_combarcode rather than from a table of
                    // that name. The unit name comes from s_comunit via cBaseUnit, and
                    // fxscoefficient is copied into both iinvmcost and iinvmprice.
                    sql = "select a.cbarcode,a.cinvcode,a.iinvexch,cunitname as cexch_name,a.fxscoefficient as iinvmcost, a.fxscoefficient as iinvmprice from inv_combarcode a left join s_comunit b on a.cBaseUnit=b.ccomunitcode";
                    fb = SQLiteFill.SQLiteDataFill(stock, sql, "inv_combarcode_ex", connectstr, EditionName);
                    if (!fb)
                    {
                        return returnstate;
                    }
                }
                if (BasicInfoType[8])
                {
                    sql = "select * from inv_supplier";
                    fb = SQLiteFill.SQLiteDataFill(stock, sql, "inv_supplier", connectstr, EditionName);
                    if (!fb)
                    {
                        return returnstate;
                    }
                }
            }
            // Every failed fill has already returned, so fb is true when control reaches this
            // point and the method reports success.
            returnstate = fb;
            return returnstate;
        }
        #endregion
    }
}
