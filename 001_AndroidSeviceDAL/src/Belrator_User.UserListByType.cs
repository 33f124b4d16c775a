/*
 * Builds a T-SQL query that searches Users_Belrator rows by a text fragment, picks the searched
 * columns from the edition code and the search kind, and runs it through the given helper's
 * sql_table into a new DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_User
    /// </summary>
    public partial class Belrator_User
    {
        public DataTable GetUserList(Maticsoft.DBUtility.DbHelperSQL stock,string EditionType, string type, string typetext)
        {
            string where = "";
            string sql = "";
            DataTable table = new DataTable();
            table.Clear();
            // Edition "77" matches CompanyName or Code, "78" matches RealName or Code, and "79"
            // through "85" match CompanyName or any of Code, PartName and MaterialCode; any other
            // code leaves sql empty.
            switch (EditionType)
            {
                case "77":
                    if (type.Trim() == "CustomerID")
                        where = "CompanyName like '%" + typetext.Trim().Replace("'", "''") + "%' ";
                    if (type.Trim() == "OrderNum")
                        where = "Code like '%" + typetext.Trim().Replace("'", "''") + "%' ";
                    sql = " select Users_BelratorID,Code from Users_Belrator where " + where;
                    break;
                case "78":
                    if (type.Trim() == "CustomerID")
                        where = "RealName like '%" + typetext.Trim().Replace("'", "''") + "%' ";
                    if (type.Trim() == "OrderNum")
                        where = "Code like '%" + typetext.Trim().Replace("'", "''") + "%' ";
                    sql = " select Users_BelratorID,Code from Users_Belrator where " + where;
                    break;
                case "79":
                case "80":
                case "81":
                case "82":
                case "83":
                case "84":
                case "85":
                    if (type.Trim() == "CustomerID")
                        where = "  CompanyName like '%" + typetext.Trim().Replace("'", "''") + "%' ";
                    if (type.Trim() == "OrderNum")
                        where = "(Code like '%" + typetext.Trim().Replace("'", "''") + "%' or  PartName like '%" + typetext.Trim().Replace("'", "''") + "%' or MaterialCode like '%" + typetext.Trim().Replace("'", "''") + "%' )";
                    sql = "select Users_BelratorID,code from Users_Belrator where " + where;
                    break;
                default:
                    sql = "";
                    break;
            }
            // Whatever sql_table returns is passed back unchanged.
            return stock.sql_table(sql, table);
        }
    }
}
