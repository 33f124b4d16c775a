/*
 * Looks up the customers (Id from CLOGINUSER, Name from CBDESCRIPTION) tied to a route value,
 * picking the table and match column by edition name. Each method escapes its text inputs,
 * switches on editionname into three groups (the long listed names, "ykt_j"/"b_HLL_j", and any
 * other name), builds one SELECT and returns the first table that stock.Query yields. The methods
 * share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_btypelode
    /// </summary>
    public partial class Belrator_btypelode
    {
        #region 根据路线获取该路线下客户
        /// <summary>
        /// Unlike GetCustomersdByloginid, this overload takes lode before editionname and filters
        /// out rows whose CBFLAG is non-empty.
        /// </summary>
        public DataTable GetLodeCusList(DbHelperSQL stock, string lode, string editionname)
        {

            string sql = "";
            // Null becomes an empty string and each single quote is doubled, so "O'Neil" becomes
            // "O''Neil" and stays inside one SQL string literal.
            string safeLode = (lode ?? "").Replace("'", "''");
            switch (editionname)
            {
                case "b_QHT2_j":
                case "b_HXYT_j":
                case "b_SY_j":
                case "b_LS_j":
                case "b_YSH_j":
                case "b_BY_j":
                case "b_SDAA_j":
                case "b_KLM_j":
                case "b_FNJL_j":
                case "b_FN_j":
                case "b_FNXSC_j":
                case "b_YZYY_j":
                case "b_DYY_j":
                case "b_QIHT_j":
                case "b_TH_j":
                case "b_ZLMD_j":
                case "b_CHHT_j":
                case "b_CHSDHT_j":
                case "b_HYHT_j":
                case "b_BJXSPT_j":
                case "b_LBF_j":
                case "b_RZ_j":
                case "b_SDJZD_j":
                case "b_CYGD_j":
                case "b_JTKJ_j":
                case "b_JSYFT_j":
                case "b_HPPT_j":
                case "b_CYS_j":
                case "b_JLTY_j":
                case "b_HJWS_j":
                case "b_HTCY_j":
                case "b_SJPNT_j":
                case "b_CQWD_j":
                case "b_HLLD_j":
                case "b_YJL_j":
                    // This group matches the route against CBCUSNO directly; since that column is
                    // not wrapped in ISNULL, an empty lode never matches rows where CBCUSNO is
                    // NULL.
                    sql = "SELECT CLOGINUSER as Id, CBDESCRIPTION  as Name FROM dbo.ZD_Customers WHERE		ISNULL(CBFLAG,'') = '' AND  (CBCUSNO = '" + safeLode + "')";
                    break;
                case "ykt_j":
                case "b_HLL_j":
                    // With ISNULL on CBUSER, an empty or null lode matches every unflagged
                    // customer whose CBUSER is NULL or empty.
                    sql = "SELECT CLOGINUSER as Id, CBDESCRIPTION  as Name FROM dbo.ZD_Customers WHERE		ISNULL(CBFLAG,'') = '' and ISNULL(CBUSER,'') ='" + safeLode + "'";
                    break;
                default:
                    // Any edition not named above lands here and matches the route against CBMEMO,
                    // with the same empty-value behaviour as the CBUSER branch.
                    sql = "SELECT CLOGINUSER as Id, CBDESCRIPTION  as Name FROM dbo.ZD_CUSTOMERS WHERE		ISNULL(CBFLAG,'') = '' and ISNULL(CBMEMO,'') ='" + safeLode + "'";
                    break;
            }
            // The query holds a single SELECT, so Tables[0] is its result; it may have zero rows.
            DataTable DataTable = stock.Query(sql).Tables[0];
            return DataTable;
        }
        #endregion 根据路线获取该路线下客户

        /// <summary>
        /// Same grouping as GetLodeCusList, but the rows must also match billid, and editionname
        /// comes before lode in the parameter list.
        /// </summary>
        public DataTable GetCustomersdByloginid(DbHelperSQL stock, string editionname, string lode, string billid)
        {
            string sql = "";
            string safeLode = (lode ?? "").Replace("'", "''");
            string safeBillid = (billid ?? "").Replace("'", "''");
            switch (editionname)
            {
                case "b_QHT2_j":
                case "b_HXYT_j":
                case "b_SY_j":
                case "b_LS_j":
                case "b_YSH_j":
                case "b_BY_j":
                case "b_SDAA_j":
                case "b_KLM_j":
                case "b_FNJL_j":
                case "b_FN_j":
                case "b_FNXSC_j":
                case "b_YZYY_j":
                case "b_DYY_j":
                case "b_QIHT_j":
                case "b_TH_j":
                case "b_ZLMD_j":
                case "b_CHHT_j":
                case "b_CHSDHT_j":
                case "b_HYHT_j":
                case "b_BJXSPT_j":
                case "b_LBF_j":
                case "b_RZ_j":
                case "b_SDJZD_j":
                case "b_CYGD_j":
                case "b_JTKJ_j":
                case "b_JSYFT_j":
                case "b_HPPT_j":
                case "b_CYS_j":
                case "b_JLTY_j":
                case "b_HJWS_j":
                case "b_HTCY_j":
                case "b_SJPNT_j":
                case "b_CQWD_j":
                case "b_HLLD_j":
                case "b_YJL_j":

                    // This group reads Ordertype_identification instead of ZD_Customers, matches
                    // the route on PORRNO and applies no CBFLAG filter.
                    sql = "SELECT CLOGINUSER AS ID,CBDESCRIPTION AS [NAME] FROM dbo.Ordertype_identification WHERE PORRNO='" + safeLode + "' AND BILLID ='" + safeBillid + "'";
                    break;
                case "ykt_j":
                case "b_HLL_j":
                    sql = "SELECT CLOGINUSER as Id,CBDESCRIPTION as Name FROM dbo.ZD_Customers WHERE ISNULL(CBUSER,'') ='" + safeLode + "' AND BILLID ='" + safeBillid + "'";
                    break;
                default:
                    sql = "SELECT CLOGINUSER as Id,CBDESCRIPTION as Name FROM dbo.ZD_Customers WHERE ISNULL(CBMEMO,'') ='" + safeLode + "' AND BILLID ='" + safeBillid + "'";
                    break;
            }
            // Callers get Id and Name columns in every branch; the first group aliases them as ID
            // and NAME.
            DataTable DataTable = stock.Query(sql).Tables[0];
            return DataTable;
        }

    }
}
