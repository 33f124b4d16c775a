/*
 * Supplies fixed SQL query text for reading tables, one static method per table. Each method
 * returns a constant string with no parameters and no WHERE clause, so every call yields every row
 * of its table. Nothing here opens a connection or runs a query: the caller executes the text and
 * maps the rows.
 */
namespace AndroidSevice.DAL.财贸
{
    public partial class CMBV13
    {
        /// <summary>读取辅助表 Belrator_TableValueHelper（表名与主键值）</summary>
        public static string GetsqlHelper_SQLite()
        {
            // The two columns are named explicitly, so the result has exactly TableName and mypk
            // in that order, whatever other columns the table has.
            return "select TableName,mypk from Belrator_TableValueHelper";
        }

        /// <summary>读取颜色档案 SP_T_Colortype</summary>
        public static string GetsqlColor_SQLite()
        {
            return "select SCO_ID,SCO_CODE,SCO_NAME from SP_T_Colortype";
        }

        /// <summary>读取职员档案 SP_T_Employee</summary>
        public static string GetsqlEmpLoyee_SQLite()
        {
            // With select *, the returned columns and their order follow the table's current
            // schema, as in each select * query below; adding or reordering a table column changes
            // what the caller receives.
            return "select * from SP_T_Employee";
        }

        /// <summary>读取客户档案 SP_T_Customer</summary>
        public static string GetsqlCustomer_SQLite()
        {
            return "select * from SP_T_Customer";
        }

        /// <summary>读取客户类型 SP_T_CustomerType</summary>
        public static string GetsqlCustomerBasic_SQLite()
        {
            return "select * from SP_T_CustomerType";
        }

        /// <summary>读取付款方式 SP_T_PayType</summary>
        public static string GetsqlPayMode_SQLite()
        {
            return "select * from SP_T_PayType";
        }

        /// <summary>读取款式档案 SP_T_Styletype</summary>
        public static string GetsqlStyle_SQLite()
        {
            return "select * from SP_T_Styletype";
        }

        /// <summary>读取批次档案 SP_T_Lot</summary>
        public static string GetsqlLot_SQLite()
        {
            return "select * from SP_T_Lot";
        }

        /// <summary>读取电子单据 SP_T_ESheet</summary>
        public static string GetsqlESheet_SQLite()
        {
            return "select * from SP_T_ESheet";
        }

        /// <summary>读取换货数据 SP_T_Huanhuo</summary>
        public static string GetsqlHuanhuo_SQLite()
        {
            return "select * from SP_T_Huanhuo";
        }
    }
}
