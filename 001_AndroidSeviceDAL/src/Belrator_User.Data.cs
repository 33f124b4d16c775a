/*
 * Returns one page of rows from a pivoted picture table and sets recordCount from a separate count
 * query. editionname picks the source table and its columns. The filters are gathered into one
 * condition string, and each caller value is passed through EscapeSqlLiteral first. The rows are
 * numbered with ROW_NUMBER over the caller's order clause, and one page is cut by row number. The
 * paged select runs before the count query, and each one goes through the supplied DbHelperSQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
    public partial class Belrator_User
    {

        public DataTable GetData(Maticsoft.DBUtility.DbHelperSQL stock, string editionname, string uploadliginid, string shnehezt, string uploadzt, string stardate, string enddate, string customerId, int pageSize,
            int pIndex, ref int recordCount, string order)
        {
            // condition is a chain of "and ..." fragments that follows a WHERE which already has a
            // first predicate. Values are quote-doubled first, so O'Neil goes in as O''Neil.
            string condition = string.Empty;

            if (!string.IsNullOrEmpty(uploadliginid))
                condition += "and infovalue7='" + EscapeSqlLiteral(uploadliginid) + "'";
            if (!string.IsNullOrEmpty(shnehezt))
            {
                // The literal 全部 adds no filter, so this column stays unfiltered. Trim lets the
                // literal match even with spaces around it.
                if (shnehezt.Trim() == "全部")
                    condition += "";
                else
                    condition += " and infovalue='" + EscapeSqlLiteral(shnehezt) + "'";
            }
            if (!string.IsNullOrEmpty(uploadzt))
            {
                if (uploadzt.Trim() == "全部")
                    condition += "";
                else
                    condition += " and webuploadresult='" + EscapeSqlLiteral(uploadzt) + "'";
            }




            // createtime is compared as yyyy-MM-dd text, so stardate and enddate must use that
            // exact pattern for the string comparison to order correctly. Both ends are inclusive.
            condition = condition + "and companyname='" + "公司' and FORMAT(createtime,'yyyy-MM-dd')>='" + EscapeSqlLiteral(stardate) + "' and FORMAT(createtime,'yyyy-MM-dd')<='" + EscapeSqlLiteral(enddate) + "'";
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            string sqlCount = string.Empty;
            switch (editionname)
            {
                case "SAP报账":
                    if (!string.IsNullOrEmpty(customerId))
                        condition += " and customerId='" + EscapeSqlLiteral(customerId) + "' ";
                    // order goes inside OVER( ), so it must be a complete clause such as "order by
                    // [0] desc". The pivot turns each infoname value [0] to [14] into its own
                    // column holding max(infocontent), and the outer select renames those columns.
                    strSql.Append("select top " + pageSize + " * from (select [0]id,[1]companyname,[2]infovalue,[3]infotype,[4]infovalue3,[5]infovalue4,[6]infovalue2,[7]infovalue5,[8]customerId,[9]infovalue6 ,ROW_NUMBER() OVER(" + order + ") AS N from ");
                    strSql.Append("(");
                    strSql.Append("select [0],[1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12],[13],[14] ");
                    strSql.Append(" from(select *  from [sap图片表]  where 1=1 " + condition + ")");
                    strSql.Append(" as T pivot (max( " + "infocontent) for infoname in([0],[1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12],[13],[14]) " + ") d" + ")T) P where ");
                    // Page cut: with pageSize 20 and pIndex 3 this gives N > 40 under top 20, so
                    // rows 41 to 60. pIndex 1 gives N > 0, which is the first page.
                    strSql.Append(" N> " + pageSize * (pIndex - 1));
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    sqlCount = "select COUNT(*)  from t_ispaydiary force index(idx_executetime) where 1=1 " + condition;
                    break;
                case "发票":
                    if (!string.IsNullOrEmpty(customerId))
                        condition += " and customerId='" + EscapeSqlLiteral(customerId) + "' ";
                    // This branch renames all fifteen pivoted columns, including the invoice
                    // fields [10] to [14].
                    strSql.Append("select top " + pageSize + " * from (select [0]id,[1]companyname,[2]infovalue,[3]infotype,[4]infovalue3,[5]infovalue4,[6]infovalue2,[7]infovalue5,[8]customerId,[9]infovalue6 "
                        + ",[10]invoiceData ,[11]InvoiceDataCode ,[12]InvoiceDataNumber ,[13]InvoiceDataAmount ,[14]invoiceJson, ROW_NUMBER() OVER(" + order + ") AS N from ");
                    strSql.Append("(");
                    strSql.Append("select [0],[1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12],[13],[14]");
                    strSql.Append(" from(select *  from [发票图片表] where 1=1 " + condition + ")");
                    strSql.Append(" as T pivot (max( " + "infocontent) for infoname in([0],[1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12],[13],[14]) " + ") d" + ")T) P where ");
                    strSql.Append(" N> " + pageSize * (pIndex - 1));
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    sqlCount = "select COUNT(*)  from t_ispaydiary  where 1=1 " + condition;
                    break;
                default:
                    if (!string.IsNullOrEmpty(customerId))
                        condition += " and customerId='" + EscapeSqlLiteral(customerId) + "' ";
                    strSql.Append("select top " + pageSize + " * from (select [0]id,[1]companyname,[2]infovalue,[3]infotype,[4]infovalue3,[5]infovalue4 "
                        + ",[6]infovalue2,[7]infovalue5 ,[8]customerId,[9]infovalue6,ROW_NUMBER() OVER(" + order + ") AS N from ");
                    strSql.Append("(");
                    strSql.Append("select [0],[1],[2],[3],[4],[5],[6],[7],[8],[9]  ");
                    // The default branch reads [图片表] and pivots only the ten infoname values [0]
                    // to [9].
                    strSql.Append(" from(select *  from [图片表] where infovalue='公司'" + condition + ")");
                    strSql.Append(" as T pivot (max( " + "infocontent) for infoname in([0],[1],[2],[3],[4],[5],[6],[7],[8],[9]) " + ") d" + ")T) P where ");
                    strSql.Append(" N> " + pageSize * (pIndex - 1));
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    strSql.Append("");
                    sqlCount = "select COUNT(*)  from t_ispaydiary  where 1=1 " + condition;
                    break;
            }
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");
            strSql.Append("");

            DataTable dt = new DataTable();


            dt = stock.Query(strSql.ToString()).Tables[0];
            DataTable newdata = stock.Query(sqlCount).Tables[0];
            // recordCount is the first cell of the count result's first row. int.Parse throws if
            // that cell is not integer text.
            recordCount = int.Parse(newdata.Rows[0][0].ToString());
            return dt;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Null passes through as null. Otherwise every single quote is doubled, so a'b becomes
            // a''b.
            return value == null ? null : value.Replace("'", "''");
        }


    }
}
