/*
 * Runs the stored procedure Proc_DZD_SuppAPDetail_Pos for one supplier, stock type and date range
 * through the caller's DbHelperSQL, and returns the result table. EditionName picks the helper
 * call, either sql_table_erpfz or sql_table_erpfzNET, and the "obrora" branch adds four more
 * parameters. A result whose first cell reads "SessionEnding!" becomes an empty table. When
 * BaseHash.FinancListHash.Entrance() returns true, no query runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;

namespace AndroidSevice.DAL
{   
	/// <summary>
	/// 数据访问类:GetBTypeAPTotalReport
	/// </summary>
	public partial class GetBTypeAPTotalReport
	{
        #region 应付账表

        /// <summary>
        /// 获取供应商应收对账表数据
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="stock"></param>
        /// <param name="STypeID_"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="BTypeID_"></param>
        /// <returns></returns>
        public DataTable GetReceivableListfz(string EditionName, DbHelperSQL stock, string STypeID_, string starttime, string endtime, string BTypeID_)
        {
            // Starts as an empty table with no columns, so every early exit returns a table rather
            // than null.
            DataTable dt = new DataTable();
            // Returns before any database call, giving the caller a table with no rows and no
            // columns.
            if (BaseHash.FinancListHash.Entrance()) return dt;


            //传维度和期初余额****传日期查维度，查期初余额。
            StringBuilder strSql = new StringBuilder();

            // Exact, case-sensitive match; any other value, including null, takes the second
            // branch.
            if (EditionName == "obrora")
            {
                // The start and end times go through as the caller's strings, unparsed and
                // unchecked; only the supplier and stock type IDs and the dates vary per call.
                Dictionary<string, object> param = new Dictionary<string, object>()
                {
                    {"SchemeClsID_", "0"},
                    {"ROBillType_", "0"},
                    {"SchemeId_", ""},
                    {"BTypeID_", BTypeID_},
                    {"ExchangeRateTypeID_", ""},
                    {"ExchangeTable_", ""},
                    {"Expression_", ""},
                    {"BTime_", starttime},
                    {"ETime_", endtime},
                    {"Currency_", "PF8G4AX6RMjHM9+Q6VvAV6i9OE0="},
                    {"BDepID_", ""},
                    {"BSellID_", ""},
                    {"BTypeClsID_", ""},
                    {"BTypeBTypeClsID_", ""},
                    {"BTypeDepID_", ""},
                    {"BTypeSellID_", ""},
                    {"STypeID_", STypeID_},
                    {"AreaType_", "1"},
                    {"Aprecision_", "2"},
                    {"DiscAccrualScale_", "0.000001632"},
                    {"DiscAccrualAmount_", "0.8163265"},
                    {"Currency2_", "0"},
                    {"BillType_", "ContractRO"},
                    {"DeptID_", ""},
                    {"EmpID_", ""},
                };

                // Copy() hands the caller its own table, detached from the one the helper
                // returned.
                dt = stock.sql_table_erpfz("Proc_DZD_SuppAPDetail_Pos", dt, param).Copy();
                // Only the first column of the first row is checked; a result with zero rows is
                // returned as is.
                if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "SessionEnding!")//如果是登录失败，就返回一个空表
                    dt = new DataTable();


            }
            else
            {
                // Same fixed values as the "obrora" set but without Currency2_, BillType_, DeptID_
                // and EmpID_.
                Dictionary<string, object> param = new Dictionary<string, object>()
                {
                    {"SchemeClsID_", "0"},
                    {"ROBillType_", "0"},
                    {"SchemeId_", ""},
                    {"BTypeID_", BTypeID_},
                    {"ExchangeRateTypeID_", ""},
                    {"ExchangeTable_", ""},
                    {"Expression_", ""},
                    {"BTime_", starttime},
                    {"ETime_", endtime},
                    {"Currency_", "PF8G4AX6RMjHM9+Q6VvAV6i9OE0="},
                    {"BDepID_", ""},
                    {"BSellID_", ""},
                    {"BTypeClsID_", ""},
                    {"BTypeBTypeClsID_", ""},
                    {"BTypeDepID_", ""},
                    {"BTypeSellID_", ""},
                    {"STypeID_", STypeID_},
                    {"AreaType_", "1"},
                    {"Aprecision_", "2"},
                    {"DiscAccrualScale_", "0.000001632"},
                    {"DiscAccrualAmount_", "0.8163265"},
                };
                // Same procedure name as the other branch, sent through the NET variant of the
                // helper.
                dt = stock.sql_table_erpfzNET("Proc_DZD_SuppAPDetail_Pos", dt, param).Copy();
                if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "SessionEnding!")//如果是登录失败，就返回一个空表
                    dt = new DataTable();
            }
            // Either branch's table, or the empty one that replaced a "SessionEnding!" result.
            return dt;
        }

        #endregion

    }
}
