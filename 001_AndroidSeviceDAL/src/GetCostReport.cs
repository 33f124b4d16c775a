/*
 * Builds and runs one SQL Server query for a cost or profit report chosen by the edition name, and
 * returns the first result table. GetList picks a branch for each report name and sets a role
 * filter from the login id and ANum. Each comma-separated id list becomes named parameters through
 * BuildInList, and the SELECT text is appended to one StringBuilder. Some branches first run their
 * own lookups through the same DbHelperSQL. After the switch, the date and login parameters are
 * joined with the list parameters and the whole text runs in a single Query call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
namespace AndroidSevice.DAL
{
    /// <summary>
    /// GetCostReport 获取成本报表
    /// </summary>
    public class GetCostReport
    {

        /// <summary>
        /// StartTime and EndTime are sent as parameters for the OrderDate bounds, and both ends are
        /// inclusive. A report name that matches no case leaves strSql empty, and that empty text
        /// still goes to Query with the three fixed parameters. ATypeID_, STypeid and Etypeid_ are
        /// comma lists. In the branches that read them, an empty customer or vendor list adds no
        /// filter. An empty ATypeID_ is replaced by a fixed default list.
        /// </summary>
        public DataTable GetList(DbHelperSQL stock, string editionname, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string loginid, string ANum)
        {
            StringBuilder strSql = new StringBuilder();
            // Collects the parameters that BuildInList creates for every comma list. They are
            // joined with the date and login parameters after the switch. Each list needs its own prefix so
            // the parameter names do not collide.
            List<SqlParameter> inParameters = new List<SqlParameter>();

            // Case labels are matched exactly against editionname. Stacked labels let several
            // report names share one branch.
            switch (editionname)
            {
                case "销售订单利润表":
                    {
                        // SqlBillRight is appended after the Sys_ModelProList filter and
                        // SqlBillRight2 after the ArchivesBillType filter. SqlBillRight2 is set to
                        // empty on every path here.
                        string SqlBillRight = "";
                        string SqlBillRight2 = "";
                        // These login ids skip the role filter, so every entry is listed.
                        if (loginid == "888888" || loginid == "999")
                        {
                            SqlBillRight = "";
                            SqlBillRight2 = "";
                        }
                        else
                            if (ANum == "05")
                            {
                                // ANum "05" limits the Sys_ModelProList rows to AutoID 35 instead
                                // of using the role lookup.
                                SqlBillRight = " AND (AutoID IN (35))";
                                SqlBillRight2 = "";
                            }
                            else
                            {
                                // Any other login keeps only the ProIDs granted to its roles for
                                // FunctionId 26. This text is the only place that references
                                // @loginid, which is added to the parameters in every case.
                                SqlBillRight = " AND (AutoID IN (SELECT Proid FROM Sys_RoleProDetail WHERE (FunctionId =26) AND RoleId in (select 角色ID from sys_userrole where 用户ID=@loginid ) GROUP BY Proid,FunctionId))";
                                SqlBillRight2 = "";
                            }

                        // An empty ATypeID_ falls back to the fixed id list, so the IN list below
                        // always has ids to match.
                        if (ATypeID_ == "")
                            ATypeID_ = "4202,4206,4207,4220,4214,4215,42157,42156,42152,1674,42067,42069,42076,1570,1573,1574,1575,1576,1577,42107,42108,42109,4224,42128,13160,42132,4205,1579,42169,20137,42251,4225";


                        // Yields text such as "@atype0,@atype1,..." and adds one parameter per id.
                        // The same text is reused in both statements below, so the parameters are
                        // added only once.
                        string ATypeIn = BuildInList("atype", ATypeID_, inParameters);

                        // The UNION merges report entries from Sys_ModelProList with bill types
                        // from ArchivesBillType into one ProID/ProName list ordered by AutoID.
                        // UNION also drops duplicate rows.
                        strSql.Append("\n SELECT ProID,ProName FROM Sys_ModelProList WHERE (EditionName = '销售汇总表' OR EditionName = '销售订单汇总表'");
                        strSql.Append("\n OR EditionName = '销售发票汇总表' ) " + SqlBillRight + "  ");
                        strSql.Append("\n UNION SELECT AutoID,Description FROM ArchivesBillType WHERE AutoID IN (" + ATypeIn + ")" + SqlBillRight2 + "  ORDER BY AutoID");

                        // A second statement follows in the same batch. It lists only entries with
                        // FunctionType 1 and bill types with BillTypeClass1 1.
                        strSql.Append("\n SELECT ProID  FROM  Sys_ModelProList WHERE (EditionName = '销售汇总表' OR EditionName = '销售订单汇总表'");
                        strSql.Append("\n OR EditionName = '销售发票汇总表')" + SqlBillRight + "  AND (FunctionType = 1)");
                        strSql.Append("\n UNION SELECT AutoID FROM ArchivesBillType WHERE AutoID IN (" + ATypeIn + ")" + SqlBillRight2 + "  AND (BillTypeClass1 = 1) ORDER BY AutoID");
                    }
                    break;
                case "未出订单利润表":
                case "部分出库订单利润表":
                case "未出订单明细表":
                case "部分出库订单明细表":
                    {

                        string SqlBillRight = "";
                        string SqlBillRight2 = "";

                        // Only login "999" skips the role filter in this branch. Unlike the first
                        // branch, "888888" gets the role filter here.
                        if (loginid == "999")
                        {
                            SqlBillRight = "";
                            SqlBillRight2 = "";
                        }
                        else
                            if (ANum == "05")
                            {
                                SqlBillRight = " AND (AutoID IN (35))";
                                SqlBillRight2 = "";
                            }
                            else
                            {
                                SqlBillRight = " AND (AutoID IN (SELECT Proid FROM Sys_RoleProDetail WHERE (FunctionId =26) AND RoleId in (select 角色ID from sys_userrole where 用户ID=@loginid ) GROUP BY Proid,FunctionId))";
                                SqlBillRight2 = "";
                            }

                        if (ATypeID_ == "")
                            ATypeID_ = "4202,4206,4207,4220,4214,4215,42157,42156,42152,1674,42067,42069,42076,1570,1573,1574,1575,1576,1577,42107,42108,42109,4224,42128,13160,42132,4205,1579,42169,20137,42251,4225";

                        string ATypeIn = BuildInList("atype", ATypeID_, inParameters);

                        // Same two statements as the first branch, with the role filter text
                        // placed on its own line of the SQL.
                        strSql.Append("\n SELECT ProID,ProName FROM Sys_ModelProList WHERE (EditionName = '销售汇总表' OR EditionName = '销售订单汇总表' OR EditionName = '销售发票汇总表')");
                        strSql.Append("\n " + SqlBillRight + " ");
                        strSql.Append("\n UNION SELECT AutoID,Description FROM ArchivesBillType WHERE AutoID IN (" + ATypeIn + ")" + SqlBillRight2 + " ORDER BY AutoID");

                        strSql.Append("\n SELECT ProID  FROM  Sys_ModelProList WHERE (EditionName = '销售汇总表' OR EditionName = '销售订单汇总表' OR EditionName = '销售发票汇总表')");
                        strSql.Append("\n " + SqlBillRight + "  AND (FunctionType = 1)");
                        strSql.Append("\n UNION SELECT AutoID FROM ArchivesBillType WHERE AutoID IN (" + ATypeIn + ")" + SqlBillRight2 + "  AND (BillTypeClass1 = 1) ORDER BY AutoID");
                    }
                    break;

                case "商品销售利润":
                case "客户销售利润":
                    {

                        string Etypeid = "";
                        // This branch starts from the fixed id list and does not read the caller's
                        // ATypeID_.
                        string ATypeID = "4202,4206,4207,4220,4214,4215,42157,42156,42152,1674,42067,42069,42076,1570,1573,1574,1575,1576,1577,42107,42108,42109,4224,42128,13160,42132,4205,1579,42169,20137,42251,4225";

                        string SqlBillRight = "";
                        string SqlBillRight2 = "";

                        if (loginid == "999")
                        {
                            SqlBillRight = "";
                            SqlBillRight2 = "";
                        }
                        else
                            if (ANum == "05")
                            {
                                SqlBillRight = " AND (AutoID IN (35))";
                                SqlBillRight2 = "";
                            }
                            else
                            {
                                SqlBillRight = " AND (AutoID IN (SELECT Proid FROM Sys_RoleProDetail WHERE (FunctionId =26) AND RoleId in (select 角色ID from sys_userrole where 用户ID=@loginid ) GROUP BY Proid,FunctionId))";
                                SqlBillRight2 = "";
                            }

                        DataTable dt_type = new DataTable();
                        string strSql_type = "";

                        // 获取单据类型
                        strSql_type = "Select AutoID,DescriptionForSearch From ArchivesBillType Where AutoID in (" + ATypeID + ") " + SqlBillRight2 + "";
                        // Only ids from the fixed list are queried. SqlBillRight2 is empty here,
                        // so no extra condition applies.
                        dt_type = stock.Query(strSql_type).Tables[0];

                        // If the lookup returns rows, ATypeID shrinks to the first row's AutoID
                        // alone, so the long list becomes one id. With no rows it keeps the whole
                        // list. The value is used only in the subtotal filter.
                        if (dt_type.Rows.Count > 0)
                            ATypeID = dt_type.Rows[0][0].ToString();

                        // An empty Etypeid_ adds no customer filter. Otherwise the clause holds
                        // the etype parameters and is appended to both the detail and subtotal
                        // parts, which share the same parameter names.
                        if (Etypeid_ == "")
                            Etypeid = "";
                        else
                            Etypeid = " AND (Customer_ID IN (" + BuildInList("etype", Etypeid_, inParameters) + "))";

                        // The outer SELECT wraps the per-type detail rows and one subtotal row, so
                        // a single ORDER BY can sort them together.
                        strSql.Append(" Select * From (");
                        // Detail rows are grouped per CType_Id with its Archives description and
                        // the customer's DescriptionForSearch taken from Archives rows with TypeID
                        // '017'.
                        strSql.Append(" Select Distinct CType_Id,cl.Description , Cl.Autoid As CSt_ID ,cs.DescriptionForSearch As CsT, IsNull(Sum(Num_Second),0) As Num,");
                        strSql.Append(" IsNull(Sum(CostFinal),0) as CostFinal,IsNull(Sum(TotalFinal),0) as TotalFinal,");
                        strSql.Append(" IsNull(Sum(TotalFinal)-Sum(CostFinal),0) As TotalProfit,");
                        // TotalProfitRate is a percentage. TotalFinal 200 and CostFinal 150 give
                        // (200-150)*100/200 = 25. A zero TotalFinal sum yields 0 instead of
                        // dividing by zero.
                        strSql.Append(" Case When IsNull(Sum(TotalFinal),0) =0 Then 0 Else IsNull(Sum(TotalFinal-CostFinal)*100/sum(TotalFinal),0) End As TotalProfitRate ,");
                        // ProfitAverage divides profit by quantity and uses Total rather than
                        // TotalFinal. Total 200, CostFinal 150 and Num_Second 10 give 5. A zero
                        // quantity sum yields null.
                        strSql.Append(" Case When IsNull(sum(Num_Second),0) =0 Then null else (Sum(Total)-Sum(CostFinal)) / SUM(Num_Second) End As ProfitAverage");
                        strSql.Append(" From v_TradeWater a ");

                        strSql.Append(" left join ArchivesStore b On a.Customer_ID = b.Autoid  ");
                        strSql.Append(" left join Archives cl On a.CType_Id = cl.Autoid ");
                        strSql.Append(" left join (select c.AutoID,c.DescriptionForSearch from Archives c where c.TypeID='017') AS cs On a.Customer_ID = cs.AutoID ");
                        // The derived table rejoins v_TradeWater by AutoID to compute Num_Second_
                        // as RoUnit*Num_Second for positive quantities, else 0. For example,
                        // RoUnit 12 and Num_Second 3 give 36. The where 1=1 lets every later
                        // condition start with and.
                        strSql.Append(" left join (select Case When Num_Second>0 Then (RoUnit*Num_Second) else 0 End AS Num_Second_,AutoID from v_TradeWater ) as v_TradeWater On a.AutoID= v_TradeWater.AutoID where 1=1   ");
                        // Both date bounds are inclusive and sent as @startDate and @endDate. The
                        // role text passes through SameFunc.FomatSearch before it is appended.
                        strSql.Append("and OrderDate >= @startDate and OrderDate <= @endDate " + SameFunc.FomatSearch(SqlBillRight) + " ");
                        // Substring drops the last character of FrameworkClass.SaleOut and
                        // FrameworkClass.SaleInvo before each is placed inside its IN list.
                        strSql.Append(" and classid in (" + FrameworkClass.SaleOut.Substring(0, FrameworkClass.SaleOut.Length - 1) + ") and buytype in (" + FrameworkClass.SaleInvo.Substring(0, FrameworkClass.SaleInvo.Length - 1) + ") ");
                        strSql.Append(Etypeid);
                        strSql.Append("group by CType_Id,cl.Description, Cl.Autoid,cs.DescriptionForSearch ");

                        // union all keeps the subtotal row even if it equals a detail row. Both
                        // SELECTs must keep the same column count and compatible column types.
                        strSql.Append("union all ");

                        // The subtotal fills the grouping columns with the literals 'bj' and
                        // N'（小结）' and aggregates all filtered rows without GROUP BY. It is
                        // therefore a single row even when nothing matches.
                        strSql.Append(" Select Distinct 'bj', N'（小结）', 'bj' As CSt_ID ,N'（小结）' As CsT, IsNull(Sum(Num_Second),0) As Num,");
                        strSql.Append(" IsNull(Sum(CostFinal),0) as CostFinal,IsNull(Sum(TotalFinal),0) as TotalFinal,");
                        strSql.Append(" IsNull(Sum(TotalFinal)-Sum(CostFinal),0) As TotalProfit,");
                        strSql.Append(" Case When IsNull(Sum(TotalFinal),0) =0 Then 0 Else IsNull(Sum(TotalFinal-CostFinal)*100/sum(TotalFinal),0) End As TotalProfitRate ,");
                        strSql.Append(" Case When IsNull(sum(Num_Second),0) =0 Then null else (Sum(Total)-Sum(CostFinal)) / SUM(Num_Second) End As ProfitAverage");
                        strSql.Append(" From v_TradeWater a ");

                        strSql.Append(" left join ArchivesStore b On a.Customer_ID = b.Autoid  ");
                        strSql.Append(" left join Archives cl On a.CType_Id = cl.Autoid ");
                        strSql.Append(" left join (select c.AutoID,c.DescriptionForSearch from Archives c where c.TypeID='017') AS cs On a.Customer_ID = cs.AutoID ");
                        strSql.Append(" left join (select Case When Num_Second>0 Then (RoUnit*Num_Second) else 0 End AS Num_Second_,AutoID from v_TradeWater ) as v_TradeWater On a.AutoID= v_TradeWater.AutoID where 1=1   ");
                        strSql.Append("and OrderDate >= @startDate and OrderDate <= @endDate " + SameFunc.FomatSearch(SqlBillRight) + " ");
                        // Unlike the detail branch, the subtotal is also limited to the type id
                        // read by the ArchivesBillType lookup above.
                        strSql.Append(" and classid in (" + FrameworkClass.SaleOut.Substring(0, FrameworkClass.SaleOut.Length - 1) + ") and buytype in (" + FrameworkClass.SaleInvo.Substring(0, FrameworkClass.SaleInvo.Length - 1) + ") and Ctype_id in (" + ATypeID + ") ");
                        strSql.Append(Etypeid);
                        // ORDER BY CSt sorts the subtotal row by its N'（小结）' label together with
                        // the customer labels.
                        strSql.Append(")AS zz ORDER BY CSt");
                    }
                    break;

                case "销售订单汇总表":
                case "未出订单汇总表":
                case "部分出库订单汇总表":
                case "销售汇总表":
                    {

                        string ATypeID = "4202,4206,4207,4220,4214,4215,42157,42156,42152,1674,42067,42069,42076,1570,1573,1574,1575,1576,1577,42107,42108,42109,4224,42128,13160,42132,4205,1579,42169,20137,42251,4225";

                        // This default is used only for the detail filter below. ATypeID keeps
                        // its own default for the lookup and the subtotal.
                        if (ATypeID_ == "")
                            ATypeID_ = "4202,4206,4207,4220,4214,4215,42157,42156,42152,1674,42067,42069,42076,1570,1573,1574,1575,1576,1577,42107,42108,42109,4224,42128,13160,42132,4205,1579,42169,20137,42251,4225";

                        string SqlBillRight = "";
                        string SqlBillRight2 = "";
                        // Only login "999" skips the role filter in this branch as well.
                        if (loginid == "999")
                        {
                            SqlBillRight = "";
                            SqlBillRight2 = "";
                        }
                        else
                            if (ANum == "05")
                            {
                                SqlBillRight = " AND (AutoID IN (35))";
                                SqlBillRight2 = "";
                            }
                            else
                            {
                                SqlBillRight = " AND (AutoID IN (SELECT Proid FROM Sys_RoleProDetail WHERE (FunctionId =26) AND RoleId in (select 角色ID from sys_userrole where 用户ID=@loginid ) GROUP BY Proid,FunctionId))";
                                SqlBillRight2 = "";
                            }


                        string Etypeid = "";
                        string Btypeid = "";

                        DataTable dt_type = new DataTable();
                        string strSql_type = "";

                        // 获取单据类型
                        strSql_type = "Select AutoID From ArchivesBillType Where AutoID  in (" + ATypeID + ") " + SqlBillRight2 + "";
                        // The lookup reads only AutoID for the fixed ids. SqlBillRight2 is empty
                        // here, so no extra condition is added.
                        dt_type = stock.Query(strSql_type).Tables[0];

                        // As in the profit branch, a non-empty lookup narrows ATypeID to the first
                        // row's AutoID, which later limits only the subtotal.
                        if (dt_type.Rows.Count > 0)
                            ATypeID = dt_type.Rows[0][0].ToString();

                        // An empty STypeid adds no vendor filter. Otherwise the stype parameters
                        // are built once, and the clause is appended to both the detail and
                        // subtotal parts.
                        if (STypeid == "")
                            Btypeid = "";
                        else
                            Btypeid = " AND (tm.VenderID In (" + BuildInList("stype", STypeid, inParameters) + "))";

                        if (Etypeid_ == "")
                            Etypeid = "";
                        else
                            Etypeid = " AND (tm.Customer_ID IN (" + BuildInList("etype", Etypeid_, inParameters) + "))";

                        string ke_type = "";
                        // ke_type is read as the ProID of the Sys_ModelProList row whose
                        // EditionName equals the report name. It stays empty when no row matches
                        // and is placed directly after classid = in both parts.
                        strSql_type = "Select ProID From Sys_ModelProList Where EditionName='" + editionname + "'";
                        dt_type = stock.Query(strSql_type).Tables[0];
                        if (dt_type.Rows.Count > 0)
                            ke_type = dt_type.Rows[0][0].ToString();

                        strSql.Append(" Select * From (");
                        strSql.Append(" Select Distinct CType_Id,cl.Description , Cl.Autoid As CSt_ID ,cs.DescriptionForSearch As CsT, IsNull(Sum(Num_Second),0) As Num,");
                        strSql.Append(" IsNull(Sum(CostFinal),0) as CostFinal,IsNull(Sum(TotalFinal),0) as TotalFinal,");
                        strSql.Append(" IsNull(Sum(TotalFinal)-Sum(CostFinal),0) As TotalProfit,");
                        strSql.Append(" Case When IsNull(Sum(TotalFinal),0) =0 Then 0 Else IsNull(Sum(TotalFinal-CostFinal)*100/sum(TotalFinal),0) End As TotalProfitRate ,");
                        strSql.Append(" Case When IsNull(sum(Num_Second),0) =0 Then null else (Sum(Total)-Sum(CostFinal)) / SUM(Num_Second) End As ProfitAverage ");
                        strSql.Append(" From v_TradeWater a ");
                        strSql.Append(" left join ArchivesStore b On a.Customer_ID = b.Autoid  ");
                        strSql.Append(" left join Archives cl On a.CType_Id = cl.Autoid ");
                        strSql.Append(" left join (select c.AutoID,c.DescriptionForSearch from Archives c where c.TypeID='017') AS cs On a.Customer_ID = cs.AutoID ");
                        strSql.Append(" left join (select Case When Num_Second>0 Then (RoUnit*Num_Second) else 0 End AS Num_Second_,AutoID from v_TradeWater ) as v_TradeWater On a.AutoID= v_TradeWater.AutoID where 1=1  ");
                        strSql.Append("and OrderDate >= @startDate and OrderDate <= @endDate " + SameFunc.FomatSearch(SqlBillRight) + " ");
                        strSql.Append(Btypeid);
                        strSql.Append(Etypeid);
                        // Unlike the profit branch, classid is the single value in ke_type. The
                        // detail rows are limited to the caller's ATypeID_ list, or the default
                        // when it was empty. BuildInList is called here only once, so the atype
                        // names do not appear in the subtotal.
                        strSql.Append(" and classid =" + ke_type + " and buytype in (" + FrameworkClass.SaleInvo.Substring(0, FrameworkClass.SaleInvo.Length - 1) + ") and Ctype_id in (" + BuildInList("atype", ATypeID_, inParameters) + ")  ");
                        strSql.Append("group by CType_Id,cl.Description, Cl.Autoid,cs.DescriptionForSearch ");

                        strSql.Append("union all ");

                        strSql.Append(" Select Distinct 'bj', N'（小结）', 'bj' As CSt_ID ,N'（小结）' As CsT, IsNull(Sum(Num_Second),0) As Num,");
                        strSql.Append(" IsNull(Sum(CostFinal),0) as CostFinal,IsNull(Sum(TotalFinal),0) as TotalFinal,");
                        strSql.Append(" IsNull(Sum(TotalFinal)-Sum(CostFinal),0) As TotalProfit,");
                        strSql.Append(" Case When IsNull(Sum(TotalFinal),0) =0 Then 0 Else IsNull(Sum(TotalFinal-CostFinal)*100/sum(TotalFinal),0) End As TotalProfitRate ,");
                        strSql.Append(" Case When IsNull(sum(Num_Second),0) =0 Then null else (Sum(Total)-Sum(CostFinal)) / SUM(Num_Second) End As ProfitAverage ");
                        strSql.Append(" From v_TradeWater a ");
                        strSql.Append(" left join ArchivesStore b On a.Customer_ID = b.Autoid  ");
                        strSql.Append(" left join Archives cl On a.CType_Id = cl.Autoid ");
                        strSql.Append(" left join (select c.AutoID,c.DescriptionForSearch from Archives c where c.TypeID='017') AS cs On a.Customer_ID = cs.AutoID ");
                        strSql.Append(" left join (select Case When Num_Second>0 Then (RoUnit*Num_Second) else 0 End AS Num_Second_,AutoID from v_TradeWater ) as v_TradeWater On a.AutoID= v_TradeWater.AutoID where 1=1  ");
                        strSql.Append("and OrderDate >= @startDate and OrderDate <= @endDate " + SameFunc.FomatSearch(SqlBillRight) + " ");
                        strSql.Append(Btypeid);
                        strSql.Append(Etypeid);
                        // The subtotal uses ATypeID from the ArchivesBillType lookup above, not the caller's list,
                        // so the two branches can cover different types.
                        strSql.Append(" and classid =" + ke_type + " and buytype in (" + FrameworkClass.SaleInvo.Substring(0, FrameworkClass.SaleInvo.Length - 1) + ") and Ctype_id in (" + ATypeID + ")  ");
                        strSql.Append(") AS zz ");
                        strSql.Append(" ORDER BY CSt ");
                        break;
                    }
            }
            // These three parameters are added for every report. A null value is sent as
            // DBNull.Value.
            List<SqlParameter> parameterList = new List<SqlParameter> {
                new SqlParameter("@startDate", (object)StartTime ?? DBNull.Value),
                new SqlParameter("@endDate", (object)EndTime ?? DBNull.Value),
                new SqlParameter("@loginid", (object)loginid ?? DBNull.Value)
            };
            // The list parameters follow. Their names must stay distinct from these three and from
            // each other, which the per-list prefixes ensure.
            parameterList.AddRange(inParameters);
            SqlParameter[] parameters = parameterList.ToArray();
            DataTable dt_ = new DataTable();
            // Only the first table of the returned DataSet is kept and returned.
            dt_ = stock.Query(strSql.ToString(), parameters).Tables[0];

            return dt_;
        }

        private static string BuildInList(string prefix, string values, List<SqlParameter> parameters)
        {
            string[] items = (values ?? "").Split(',');
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@" + prefix + i;
                if (i > 0)
                    names.Append(",");
                names.Append(name);
                parameters.Add(new SqlParameter(name, items[i].Trim()));
            }
            return names.ToString();
        }
    }
}
