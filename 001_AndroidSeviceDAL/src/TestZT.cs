/*
 * Checks and reads ztaccount rows through DbHelperSQL.Querytest, using hand-built SQL whose values
 * are quoted by SqlText. The bool methods report whether a matching row exists. The DataTable
 * methods return at most one row, and the table is empty when nothing matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using Newtonsoft.Json;
using System.Text.RegularExpressions;//Please add references

namespace AndroidSevice.DAL
{
    public class TestZT
    {


        public bool GetList(DbHelperSQL stock, string ZTCode)
        {
            bool flag = false;
            DataTable Data = new System.Data.DataTable();
            // Existence test by account code; top 1 is enough because only the presence of a row
            // is used.
            string sql = "select top 1 * from   ztaccount where accountcode='" + SqlText(ZTCode) + "'";
            Data = stock.Querytest(sql).Tables[0];
            if (Data.Rows.Count > 0)
                flag = true;
            else
                flag = false;
            return flag;
        }
        public bool GetListvirytual(DbHelperSQL stock, string ZTCode, string virtualname)
        {
            bool flag = false;
            DataTable Data = new System.Data.DataTable();
            // The account code and vitualname must both match on the same row.
            string sql = "select top 1 * from   ztaccount where accountcode='" + SqlText(ZTCode) + "' and vitualname='" + SqlText(virtualname) + "'";
            Data = stock.Querytest(sql).Tables[0];
            if (Data.Rows.Count > 0)
                flag = true;
            else
                flag = false;
            return flag;
        }
        public DataTable GetListvirtualData(DbHelperSQL stock, string virtualname)
        {

            DataTable Data = new System.Data.DataTable();
            // Looks up by vitualname alone, with no account code filter.
            string sql = "select top 1 * from   ztaccount where vitualname='" + SqlText(virtualname) + "';";
            Data = stock.Querytest(sql).Tables[0];
            return Data;
        }
        public DataTable GetListData(DbHelperSQL stock)
        {

            DataTable Data = new System.Data.DataTable();
            // There is no filter or order by, so which row is returned is left to the database.
            string sql = "select top 1 * from   ztaccount ";
            Data = stock.Querytest(sql).Tables[0];
            return Data;
        }

        /// <summary>
        /// Doubling quotes keeps the value inside its literal. A null argument becomes an empty
        /// string and so matches an empty column value.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

    }
}
