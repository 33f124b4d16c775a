/*
 * Data access for dealer records. Each method takes a DbHelperSQL supplied by the caller and runs
 * its SQL through it. SqlStrLoginUserSet picks a table or view from an edition key and returns the
 * query result. The three DeleteandUpdate methods each send several statements as one batch. They
 * take the login ID and the source ID as SQL parameters and report whether ExecuteSql returned a
 * count above zero.
 */
using System;
using System.Data;
using System.Data.SqlClient; 
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_DealersUser
    /// </summary>
    public class Belrator_DealersUser
    {
        public Belrator_DealersUser()
        { 
        }

        /// <summary>
        /// Maps EditionType to one source table or view and builds a SELECT * over it. Several keys
        /// share a table; for example, both 1.0 keys read Belrator_Dealers. The contion text is
        /// placed verbatim between the table name and the ORDER BY clause. If it is not empty, it
        /// must end with whitespace so the next keyword stays separate.
        /// </summary>
        public DataTable SqlStrLoginUserSet(DbHelperSQL stock, string EditionType, string contion)
        {
            string SqlStr;
            DataTable ds = new DataTable();
            SqlStr = "";
            ds.Clear();
            // Keys not listed reach default, which returns the new empty DataTable without
            // querying.
            switch (EditionType)
            {
                case "微订经销商发布1.0": SqlStr = "SELECT * FROM " + "[Belrator_Dealers]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商发布2.0": SqlStr = "SELECT * FROM " + "[Belrator_Dealers2]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商修改1.0": SqlStr = "SELECT * FROM " + "[Belrator_Dealers]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商修改2.0": SqlStr = "SELECT * FROM [Belrator_Dealers2]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商出售1.0": SqlStr = "SELECT * FROM [Belrator_Dealers]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商出售2.0": SqlStr = "SELECT * FROM [Belrator_Dealers2]" + contion + "ORDER BY ID DESC"; break;
                case "微订经销商求购": SqlStr = "SELECT * FROM [Belrator_Dealers3]" + contion + "ORDER BY ID DESC"; break;
                case "微订我的收藏1.0": SqlStr = "SELECT * FROM [Belrator_Dealers]" + contion + "ORDER BY ID DESC"; break;
                case "微订我的收藏2.0": SqlStr = "SELECT * FROM [Belrator_Dealers2]" + contion + "ORDER BY ID DESC"; break;
                case "微订联系人": SqlStr = "SELECT * FROM [View_Belrator_DealersLinkman]" + contion + "ORDER BY ID DESC"; break;
                case "微订采购商求购": SqlStr = "SELECT * FROM [Belrator_Purchase]" + contion + "ORDER BY ID DESC"; break;
                case "微订采购商求购查询": SqlStr = "SELECT * FROM [View_Belrator_Purchase]" + contion + "ORDER BY ID DESC"; break;
                case "微订我的收藏3.0": SqlStr = "SELECT * FROM [View_Belrator_Collection]" + contion + "ORDER BY ID DESC"; break;
                // Most keys end with ORDER BY ID DESC. This key and the ones for URL settings,
                // folders and photo directories add no ORDER BY, so their row order is left to the
                // server.
                case "微订我的推荐": SqlStr = "SELECT * FROM [Belrator_Recommend]" + contion + ""; break;
                case "报价求购清单": SqlStr = "SELECT * FROM [Belrator_ProductPurchase]" + contion + "ORDER BY ID DESC"; break;
                case "报价求购清单查询": SqlStr = "SELECT * FROM [view_ProductPurchase]" + contion + "ORDER BY ID DESC"; break;
                case "报价设定字段清单": SqlStr = "SELECT * FROM [view_ProductPurchase_set]" + contion + "ORDER BY ID DESC"; break;
                case "报价服务器设定": SqlStr = "SELECT * FROM [Belrator_ProductPriceURL]" + contion + ""; break;
                case "报价文件夹": SqlStr = "SELECT * FROM [ProductClassA]" + contion + ""; break;
                case "报价图片文件夹": SqlStr = "SELECT * FROM [Belrator_PhotoDirectory] " + contion + ""; break;
                case "报价图片管理": SqlStr = "SELECT * FROM [Belrator_PhotoDirectory] " + contion + ""; break;
                case "微订经销商发布1.0-专业版": SqlStr = "SELECT * FROM " + "[Belrator_Dealers]" + contion + "ORDER BY ID DESC"; break;
                default: return ds;
            }
            // The result is whatever stock.sql_table returns for this SQL text and the DataTable
            // passed in.
            return stock.sql_table(SqlStr, ds);
        }

        /// <summary>
        /// Deletes the Belrator_Dealers rows whose OperID equals _LoginID. It then sets
        /// IsBelratorMobile_DealersRelease to _LoginID on the Belrator_DealersUser rows whose
        /// OperID equals FromID. Both statements go in one batch.
        /// </summary>
        public bool DeleteandUpdate(DbHelperSQL stock, string _LoginID, string FromID)
        {
            string SqlStr = "delete from " + "[Belrator_Dealers]" + " WHERE OperID = @LoginID";
            SqlStr = SqlStr + " " + "UPDATE Belrator_DealersUser SET IsBelratorMobile_DealersRelease = @LoginID" + " WHERE " + "OperID" + " = @FromID";
            try
            {
                // True only when ExecuteSql returns a positive count; zero or less gives false.
                if (stock.ExecuteSql(SqlStr.ToString(), new SqlParameter[] { new SqlParameter("@LoginID", _LoginID), new SqlParameter("@FromID", FromID) }) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its stack trace unchanged, so callers
                // see every database error.
                throw;
            }
        }

        /// <summary>
        /// Resets a login's profile. It deletes the rows for that LoginID from four tables:
        /// information, contact way, bank and customer service. It then inserts one fresh row into
        /// each, stamped with FromID and the current time. The information row also gets a fixed
        /// IsManage value and an Integral of 0.
        /// </summary>
        public bool DeleteandUpdateInfo(DbHelperSQL stock, string _LoginID, string FromID)
        {
            // The time is embedded as DateTime.Now.ToString() text in the current culture's
            // format, and SQL Server must be able to convert that text. The deletes come before
            // the inserts, so each table ends with exactly one new row per LoginID.
            string SqlStr = "delete from [Belrator_DealersInformation](rowlock) WHERE LoginID = @LoginID DELETE FROM [Belrator_DealersContactWay](rowlock) WHERE LoginID = @LoginID DELETE FROM [Belrator_DealersBank](rowlock) WHERE LoginID = @LoginID DELETE FROM [Belrator_DealersCustomerService](rowlock) WHERE LoginID = @LoginID INSERT INTO [Belrator_DealersInformation](rowlock) (LoginID,IsManage,DataTime,FromID,Integral) VALUES(@LoginID,'否','" + System.DateTime.Now.ToString() + "',@FromID, 0) INSERT INTO [Belrator_DealersBank](rowlock) (LoginID,DataTime,FromID) VALUES(@LoginID,'" + System.DateTime.Now.ToString() + "',@FromID) INSERT INTO [Belrator_DealersContactWay](rowlock) (LoginID,DataTime,FromID) VALUES(@LoginID,'" + System.DateTime.Now.ToString() + "',@FromID) INSERT INTO [Belrator_DealersCustomerService](rowlock) (LoginID,DataTime,FromID) VALUES(@LoginID,'" + System.DateTime.Now.ToString() + "',@FromID)";
            try
            {
                if (stock.ExecuteSql(SqlStr.ToString(), new SqlParameter[] { new SqlParameter("@LoginID", _LoginID), new SqlParameter("@FromID", FromID) }) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same delete as DeleteandUpdate, but the flag set to _LoginID is
        /// IsBelratorMobile_ProductRelease instead of the dealers release flag.
        /// </summary>
        public bool DeleteandUpdatePrice(DbHelperSQL stock, string _LoginID, string FromID)
        {
            string SqlStr = "delete from " + "[Belrator_Dealers]" + " WHERE OperID = @LoginID";
            SqlStr = SqlStr + " UPDATE Belrator_DealersUser SET IsBelratorMobile_ProductRelease = @LoginID WHERE " + "OperID" + " = @FromID";
            try
            {
                // Same rule as the other methods: true only when the returned count is above zero.
                if (stock.ExecuteSql(SqlStr.ToString(), new SqlParameter[] { new SqlParameter("@LoginID", _LoginID), new SqlParameter("@FromID", FromID) }) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Errors are rethrown unchanged.
                throw;
            }
        }
    }
}
