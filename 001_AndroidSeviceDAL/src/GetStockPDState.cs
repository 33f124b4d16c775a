/*
 * Reports whether any status-1 bill with a code starting KCCS exists for one edition, KTypeID_ and
 * day.
 */
namespace AndroidSevice.DAL
{
    using Maticsoft.DBUtility;
    using System;

    public class GetStockPDState
    {
        public bool StockPDState(DbHelperSQL stock, string EditionName, string KTypeID_, string Time)
        {
            // Style 120 turns Time_ into yyyy-mm-dd text, so Time must match that form.
            return (int.Parse(stock.sqltoname("SELECT COUNT(*) FROM t_Bill_Master WHERE EditionName =N'" + EscapeSql(EditionName) + "' AND KTypeID_ = N'" + EscapeSql(KTypeID_) + "' AND CONVERT(VARCHAR(10),Time_,120) =N'" + EscapeSql(Time) + "' AND Status_ = 1 AND BillCode LIKE N'KCCS%'", 0)) > 0);
        }

        private static string EscapeSql(string value)
        {
            // Null becomes empty, and a'b becomes a''b inside the N'...' literal.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
