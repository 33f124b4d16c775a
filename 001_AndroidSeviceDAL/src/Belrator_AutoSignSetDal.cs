/*
 * Reads and writes SQL Server tables for attendance and auto-sign settings: Belrator_AutoSignSet,
 * Koala_De_ApprovalClass and bindWX2. Each public method takes a DbHelperSQL, builds one statement
 * and runs it through Query, returning the first result table, or through ExecuteSql, returning
 * true when at least one row was affected. Values go into statements in two ways: as NVarChar
 * parameters built by Param, or as quoted text escaped by Literal. The class keeps no fields, so
 * its methods share no state, and only InsertData reads before it writes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace AndroidSevice.DAL
{
    /// <summary>
    /// 数据访问类:Belrator_AutoSignSet
    /// </summary>
    public class Belrator_AutoSignSetDal
    {

        /// <summary>
        /// Every value is sent as NVarChar, and a null argument becomes an empty string, so these
        /// methods store '' rather than NULL.
        /// </summary>
        private static SqlParameter Param(string name, string value)
        {
            SqlParameter parameter = new SqlParameter(name, SqlDbType.NVarChar);
            parameter.Value = value ?? "";
            return parameter;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
        /// becomes O''Neil; null stays null and concatenates as empty text, so the query then
        /// compares against ''.
        /// </summary>
        private static string Literal(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataTable GetData(DbHelperSQL stock)
        {
            string sel = "select * from Belrator_AutoSignSet";
            DataTable dt = stock.Query(sel).Tables[0];
            return dt;
        }
        public DataTable GetALLData(DbHelperSQL stock)
        {
            // Reads the approval class table, not the auto-sign table that GetData reads.
            string sel = "select * from Koala_De_ApprovalClass";
            DataTable dt = stock.Query(sel).Tables[0];
            return dt;
        }
        public bool updatedata(DbHelperSQL stock, string begindate, string enddate, string weeks)
        {
            // The 1=1 condition matches every row, so all rows receive the same three values; the
            // result is false when the table is empty.
            string sql = "update Belrator_AutoSignSet set begindate=@begindate,enddate=@enddate,weeks=@weeks where 1=1";
            SqlParameter[] parameters = { Param("@begindate", begindate), Param("@enddate", enddate), Param("@weeks", weeks) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }
        public bool deletedate(DbHelperSQL stock)
        {
            // Removes every row; returns false if the table was already empty.
            string sql = "delete from  Belrator_AutoSignSet";
            return stock.ExecuteSql(sql) > 0;
        }
        public bool deletedate(DbHelperSQL stock, string logoinid, string num)
        {
            string sql = "delete from  Belrator_AutoSignSet where logid=@logid and num=@num";
            SqlParameter[] parameters = { Param("@logid", logoinid), Param("@num", num) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }
        public bool insertdata(DbHelperSQL stock, string loginid, string loginname)
        {
            // No column list is given, so the values bind by position and the table's columns,
            // identity columns aside, must be exactly loginid then loginname.
            string sql = "insert into Belrator_AutoSignSet values(@loginid,@loginname)";
            SqlParameter[] parameters = { Param("@loginid", loginid), Param("@loginname", loginname) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool isrecord(DbHelperSQL stock, string loginid)
        {
            // A COUNT with no GROUP BY returns one row, so the result is read from cell [0][0];
            // the Rows.Count check only guards that access.
            string sql = "select count(1) from Belrator_AutoSignSet where logid='" + Literal(loginid) + "'";
            DataTable da = stock.Query(sql).Tables[0];
            if (da.Rows.Count > 0 && Convert.ToInt32(da.Rows[0][0]) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 获取考勤记录
        /// </summary>
        public DataTable Getdataset(DbHelperSQL stock)
        {
            string sql = "select * from Belrator_AutoSignSet";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取自动签退的用户
        /// </summary>
        public DataTable GetLoginid(DbHelperSQL stock,int pageSize,int pIndex,ref int recordCount)
        {
            // This first query loads the whole table only to set recordCount.
            string sql = "select * from Belrator_AutoSignSet";
            DataTable dt = stock.Query(sql).Tables[0];
            recordCount = dt.Rows.Count;
             // recordCount is the whole table's count, taken before paging. With pageSize 10 and
             // pIndex 3 the range is BETWEEN 21 AND 30.
             sql = string.Format(@"With TbBill AS
                        (
	                        SELECT 
                            row_number() OVER (ORDER BY logid ASC) As RowNumber,* 
	                        FROM (select * from Belrator_AutoSignSet) As T
                        )
                        Select *
                        From TbBill
                        Where RowNumber BETWEEN {0} AND {1}", pageSize * (pIndex - 1) + 1, pageSize * pIndex);
             // pIndex is 1-based: pIndex 1 gives rows 1 to pageSize, while pIndex 0 gives a range
             // ending at 0 and so an empty table. The result also carries the RowNumber column.
             dt = stock.Query(sql).Tables[0];
            return dt;

        }
        public DataTable Getdatadate(DbHelperSQL stock,string aType) 
        {
            // ApprovalTypeName is the same column InsertDate fills with the date string.
            string sql = "select * from Koala_De_ApprovalClass where ApprovalTypeName='"+Literal(aType)+"'";
            DataTable dt = stock.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 插入考勤记录
        /// </summary>
        public bool InsertUserData(DbHelperSQL stock, string loginid, string loginname)
        {
            // The timestamp is taken from the local clock and spliced in as text. Without a column
            // list the values fill the columns in order: id, time, name.
            string sql = "insert into bindWX2 values(@loginid,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@loginname)";
            SqlParameter[] parameters = { Param("@loginid", loginid), Param("@loginname", loginname) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }
        public bool InsertDate(DbHelperSQL stock, string KaoqinDate,string type)
        {
            // The date string is stored in ApprovalTypeName and the type in ApprovalTypeID, the
            // same pair IsDateRecord checks.
            string sql = "insert into Koala_De_ApprovalClass(ApprovalTypeName,ApprovalTypeID,CreateTime) values(@KaoqinDate,@type,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            SqlParameter[] parameters = { Param("@KaoqinDate", KaoqinDate), Param("@type", type) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }

        /// <summary>
        /// 是否存在考勤设置记录 用户记录 
        /// </summary>
        public bool IsUserRecord(DbHelperSQL stock, string loginid)
        {
            // Matches on userdefined4, the same column delUserData filters on.
            string sql = "select count(1) from bindWX2 where userdefined4='" + Literal(loginid) + "'";
            DataTable da = stock.Query(sql).Tables[0];
            if (da.Rows.Count > 0 && Convert.ToInt32(da.Rows[0][0]) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否存在考勤设置记录 日期
        /// </summary>
        public bool IsDateRecord(DbHelperSQL stock, string date,string type)
        {
            // True only when one row has both the date and the type; either value alone is not
            // enough.
            string sql = "select count(1) from Koala_De_ApprovalClass where ApprovalTypeName='"+Literal(date)+"' and ApprovalTypeID='"+Literal(type)+"'";
            DataTable da = stock.Query(sql).Tables[0];
            if (da.Rows.Count > 0 && Convert.ToInt32(da.Rows[0][0]) > 0)
                return true;
            else
                return false;
        }

        public bool delUserData(DbHelperSQL stock, string loginid,string num)
        {
            // Both userdefined4 and userdefined1 must match for a row to be removed.
            string sql = "delete from  bindWX2 where userdefined4=@loginid and userdefined1=@num";
            SqlParameter[] parameters = { Param("@loginid", loginid), Param("@num", num) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }
        public bool delDate(DbHelperSQL stock, string num)
        {
            // Returns false when no row has this id.
            string sql = "delete from  Koala_De_ApprovalClass where Koala_De_ApprovalClassid=@num";
            SqlParameter[] parameters = { Param("@num", num) };
            return stock.ExecuteSql(sql, parameters) > 0;
        }

        public bool InsertData(DbHelperSQL stock, string KaoqinWeeks, string KaoqinBeginTime, string KaoqinEndTime, string KaoqinLAteTime, string KaoqinLAteTime2, string KaoqinoverTime, string KaoqinoverTime2, string Kaoqincompanyaddress, string kaoqincompanylat, string Kaoqinrange, string ifPhoto)
        {
            // The KaoqinWeeks value read here decides whether the settings are updated or
            // inserted.
            string sql1 = "";
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select [KaoqinWeeks] from [Belrator_AutoSignSet] ");
            DataTable dt = stock.Query(strSql.ToString()).Tables[0];

            // SqlClient binds these by name, so their order need not match the order of
            // placeholders in either statement.
            SqlParameter[] parameters = {
                    Param("@KaoqinWeeks", KaoqinWeeks),
                    Param("@KaoqinEndTime", KaoqinEndTime),
                    Param("@KaoqinLAteTime", KaoqinLAteTime),
                    Param("@KaoqinLAteTime2", KaoqinLAteTime2),
                    Param("@KaoqinoverTime", KaoqinoverTime),
                    Param("@KaoqinoverTime2", KaoqinoverTime2),
                    Param("@Kaoqincompanyaddress", Kaoqincompanyaddress),
                    Param("@kaoqincompanylat", kaoqincompanylat),
                    Param("@KaoqinBeginTime", KaoqinBeginTime),
                    Param("@Kaoqinrange", Kaoqinrange),
                    Param("@ifPhoto", ifPhoto) };

            // Only the first row is examined, so the table must hold at least one row or Rows[0]
            // throws. Any value other than the literal 未设置 selects the update.
            if (dt.Rows[0][0].ToString() != "未设置")
            {
                // The update has no WHERE clause, so every row in the table gets these settings;
                // CreateTime is set to the local clock time as text.
                sql1 = "update Belrator_AutoSignSet set KaoqinWeeks=@KaoqinWeeks,KaoqinEndTime=@KaoqinEndTime,KaoqinLAteTime=@KaoqinLAteTime,KaoqinLAteTime2=@KaoqinLAteTime2,KaoqinoverTime=@KaoqinoverTime,KaoqinoverTime2=@KaoqinoverTime2,Kaoqincompanyaddress=@Kaoqincompanyaddress,kaoqincompanylat=@kaoqincompanylat,KaoqinBeginTime=@KaoqinBeginTime,CreateTime='"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"',Kaoqinrange=@Kaoqinrange,ifphoto=@ifPhoto";
            }
            else
                sql1 = "insert into Belrator_AutoSignSet(KaoqinWeeks,KaoqinEndTime,KaoqinLAteTime,KaoqinLAteTime2,KaoqinoverTime,KaoqinoverTime2,Kaoqincompanyaddress,kaoqincompanylat,KaoqinBeginTime,CreateTime,Kaoqinrange,ifphoto) values(@KaoqinWeeks,@KaoqinEndTime,@KaoqinLAteTime,@KaoqinLAteTime2,@KaoqinoverTime,@KaoqinoverTime2,@Kaoqincompanyaddress,@kaoqincompanylat,@KaoqinBeginTime,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Kaoqinrange,@ifPhoto)";
            // The insert branch adds a new row and leaves the row holding 未设置 in place. The result
            // is true when the update or insert touched at least one row.
            result = stock.ExecuteSql(sql1, parameters) > 0;
            return result;

        }



    }
}
