/*
 * Builds and runs a query that lists approved sale bills from tb_SaleBill, each with the names of
 * its type, its product type and the enterprise rows it links to. GetFZList builds SQL only for a
 * fixed set of edition strings. It optionally adds department limits based on the user's flags and
 * turns the comma-separated sale-type list into an IN list. It then appends the date and id
 * filters and passes the text to the given helper's sql_table. SqlQuote escapes every caller value
 * spliced into the SQL text.
 */
using System;
using System.Text;
using System.Data;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
namespace AndroidSevice.DAL
{
    public partial class GetSaleDetailReport
    {
        public DataTable GetFZList(string EditionName, Maticsoft.DBUtility.DbHelperSQL stock, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_,
           string PTypeID_, string ETypeID, string BTypeID_, string UserId,
          string PNum, string BNum, string ENum)
        {
            DataTable da = new DataTable();
            StringBuilder strSql = new StringBuilder();
            string strSqlSortID = "";
            // Only the listed edition strings append any SQL; for any other value the builder
            // stays empty and that empty text is what reaches sql_table.
            switch (EditionName)
            {
                case "1.0":
                case "2.0":
                case "3.1":
                case "4.0":
                case "5.0":
                case "6.0":
                case "6.2":
                case "7.0":
                case "8.1":
                case "8.2":
                case "8.3":
                    string strSqlPNumModel = "";//商品权限设置
                    string strSqlBNumModel = "";//往来单位权限设置
                    string strSqlENumModel = "";//仓库权限设置
                    string Kids = "";
                    string DepartIDstr = "";
                    string StrUserIDss = "";
                    // The permission clauses are built only for a UserId other than this fixed id;
                    // for that id, neither the product nor the partner department limit is added.
                    if (UserId != "00000000-0000-0000-0000-000000000000")
                    {

                        // PNum and BNum are compared as text, so only the exact string "False"
                        // skips a limit; any other value, including "false", adds it.
                        if (PNum == "False")
                        {
                            strSqlPNumModel = "";
                            DepartIDstr = " and D.Departmentid='00000000-0000-0000-0000-000000000000' ";
                        }
                        else
                        {
                            // Limits bills to those whose PDepartmentID matches the Departmentid
                            // of this user's tb_User row.
                            strSqlPNumModel = @" 
                             and S.PDepartmentID in
                            (select Departmentid from tb_User where UserID='" + SqlQuote(UserId) + @"')";
                        }
                        if (BNum == "False")
                        {
                            strSqlBNumModel = "";
                            StrUserIDss = " and CU.UserID='00000000-0000-0000-0000-000000000000' ";
                        }
                        else
                        {
                            strSqlBNumModel = @" 
                             and S.BDepartmentID in
                            (select Departmentid from tb_User where UserID='" + SqlQuote(UserId) + @"')";
                        }

                    }
                    string strSqlSTypeID = "";

                    // A blank value is quoted as it stands, so the IN list holds one literal and
                    // only bills with a null SaleType can match it.
                    if (STypeID_.ToString().Trim() == "")
                    {
                        strSqlSTypeID = "'" + SqlQuote(STypeID_) + "'";
                    }
                    else
                    {
                        string[] s = STypeID_.Split(',');
                        if (s.Length == 1)
                        {
                            strSqlSTypeID = "'" + SqlQuote(STypeID_) + "'";
                        }
                        else
                        {
                            // The first item is a plain literal and later items are N-prefixed;
                            // for "A,B,C" the list becomes 'A',N'B',N'C'.
                            for (int i = 0; i < s.Length; i++)
                            {
                                if (i == 0)
                                {
                                    strSqlSTypeID = strSqlSTypeID + "'" + SqlQuote(s[i]) + "',";
                                }
                                else if (i == s.Length - 1)
                                {
                                    strSqlSTypeID = strSqlSTypeID + "N'" + SqlQuote(s[i]) + "'";
                                }
                                else
                                {
                                    strSqlSTypeID = strSqlSTypeID + "N'" + SqlQuote(s[i]) + "',";
                                }

                            }
                        }
                    }
                    // Each name column is a correlated subquery, so a bill whose id has no
                    // matching tb_Type or tb_Enterprise row still appears with a null name.
                    strSql.Append("	select S.SaleType as Stype,");
                    strSql.Append("	(SELECT TypeName FROM tb_Type T ");
                    strSql.Append("	where T.TypeID=S.SaleType) as STypeName,");
                    strSql.Append("	S.ProductTypeID as PTypeID,");
                    strSql.Append("	(select TypeName from tb_Type T");
                    strSql.Append("	where T.TypeID=S.ProductTypeID) as PTypeName,");
                    strSql.Append("	S.BillDate as BDate,");
                    strSql.Append("	S.KTypeID as KTypeID,");
                    strSql.Append("	(select EnterpriseName from tb_Enterprise E");
                    strSql.Append("	where E.EnterpriseID=S.KTypeID) as KName,");
                    strSql.Append("	S.ETypeID as ETypeID,");
                    strSql.Append("	(select EnterpriseName from tb_Enterprise E");
                    strSql.Append("	where E.EnterpriseID=S.ETypeID) as JName,");
                    strSql.Append("	S.BTypeID as BTypeID,");
                    strSql.Append("	(select EnterpriseName from tb_Enterprise E");
                    strSql.Append("	where E.EnterpriseID=S.BTypeID) as BName,");
                    strSql.Append("	S.Paytype as Paytype,");
                    strSql.Append("	(select EnterpriseName from tb_Enterprise E");
                    strSql.Append("	where E.EnterpriseID=S.Paytype) as JSName ");
                    strSql.Append("	from tb_SaleBill as S");
                    strSql.Append("  where S.StatusHS='已审核'");
                    // Style 120 turns BillDate into year-month-day text, so the bounds are
                    // compared as strings and must use that form. Because time is dropped, every
                    // bill on the end day is included.
                    strSql.Append("	and (CONVERT(varchar(10),S.BillDate,120) between '" + SqlQuote(BeginDate) + "' and '" + SqlQuote(EndDate) + "')");
                    strSql.Append("	and (S.SaleType is null or S.SaleType in(" + strSqlSTypeID + "))");
                    strSql.Append(strSqlPNumModel);
                    strSql.Append(strSqlBNumModel);
                    // Each id filter also accepts null columns, and a null argument becomes an
                    // empty literal because C# string concatenation treats null as empty.
                    strSql.Append(" and( S.KTypeID = '" + SqlQuote(KTypeID_) + "' or  S.KTypeID is null     )");
                    strSql.Append(" and( S.PTypeID= '" + SqlQuote(PTypeID_) + "' or  S.PTypeID is null     )");
                    strSql.Append(" and( S.ETypeID = '" + SqlQuote(ETypeID) + "' or  S.ETypeID is null     )");
                    strSql.Append(" and( S.BTypeID = '" + SqlQuote(BTypeID_) + "' or  S.BTypeID is null     )");
                    strSqlSortID = SortID;
                    break;
                default:
                    break;
            }
            // The built text and the empty table go to the caller-supplied helper, and whatever
            // table it returns is the result.
            da = stock.sql_table(strSql.ToString(), da);
            return da;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its surrounding literal; for
        /// example, O'Neil becomes O''Neil. A null value is passed through as null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
