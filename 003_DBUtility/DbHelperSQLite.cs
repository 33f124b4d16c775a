/*
 * Runs SQL against local SQLite files through System.Data.SQLite. Each call opens its own
 * connection with Open and disposes it before returning, so no connection is kept between calls.
 * Members without a path use the static connectionString. Members with a path accept either a file
 * path or a full connection string, via ToConnectionString. GetMaxID and Exists are built on
 * GetSingle.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// SQLite 数据访问类(离线数据包)。带 path 参数的成员作用于该文件
    /// (文件路径或 "Data Source=..." 连接字符串), 其余作用于 connectionString 指向的本地文件。
    /// </summary>
    public static class DbHelperSQLite
    {
        /// <summary>
        /// Read from appSettings once, at type initialization; being public and writable, a caller
        /// may point it elsewhere afterwards.
        /// </summary>
        public static string connectionString = PubConstant.SQLiteConnectionString;

        private static string ToConnectionString(string path)
        {
            // Any '=' marks a ready connection string, so "Data Source=a.db" passes through
            // unchanged while "a.db" becomes "Data Source=a.db"; a null path throws here.
            return path.Contains("=") ? path : "Data Source=" + path;
        }

        private static SQLiteConnection Open(string connection)
        {
            SQLiteConnection conn = new SQLiteConnection(connection);
            conn.Open();
            return conn;
        }

        /// <summary>创建空的SQLite文件(已存在则覆盖), 成功时为 true</summary>
        public static bool CreateFile(string path)
        {
            try
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                // Writes a zero-length file and replaces any existing one; SQLite treats an empty
                // file as a new empty database when it is first opened.
                File.WriteAllBytes(path, new byte[0]);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                // Only these four exception types become false; any other exception propagates.
                return false;
            }
        }

        /// <summary>在指定文件上执行SQL, 返回影响的行数; 失败时返回 -1</summary>
        public static int ExecuteLSql(string SQLString, string path)
        {
            try
            {
                using (SQLiteConnection conn = Open(ToConnectionString(path)))
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
                    return cmd.ExecuteNonQuery();
            }
            catch (SQLiteException)
            {
                // Only SQLite errors map to -1; others propagate, such as the failure on a null
                // path in ToConnectionString.
                return -1;
            }
        }

        /// <summary>把 ds 第一个表中状态为 Added 的行, 用 insertSql(列以 @列名 为参数)写入指定文件</summary>
        public static int ExecuteSqlUpte(string insertSql, DataSet ds, string path)
        {
            int rows = 0;
            // All inserts share one transaction: if any insert throws, disposing the uncommitted
            // transaction rolls back every row already inserted.
            using (SQLiteConnection conn = Open(ToConnectionString(path)))
            using (SQLiteTransaction tx = conn.BeginTransaction())
            {
                DataTable table = ds.Tables[0];
                foreach (DataRow row in table.Rows)
                {
                    // Unchanged, Modified and Deleted rows are skipped, so the rows must not have
                    // been accepted with AcceptChanges before the call.
                    if (row.RowState != DataRowState.Added) continue;
                    using (SQLiteCommand cmd = new SQLiteCommand(insertSql, conn, tx))
                    {
                        // Every column is bound under '@' plus its name, whether or not insertSql
                        // uses it.
                        foreach (DataColumn column in table.Columns)
                            cmd.Parameters.AddWithValue("@" + column.ColumnName, row[column]);
                        rows += cmd.ExecuteNonQuery();
                    }
                }
                tx.Commit();
            }
            return rows;
        }

        public static int ExecuteSql(string SQLString)
        {
            using (SQLiteConnection conn = Open(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
                return cmd.ExecuteNonQuery();
        }

        public static object GetSingle(string SQLString)
        {
            using (SQLiteConnection conn = Open(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
            {
                object value = cmd.ExecuteScalar();
                // null covers both the case of no row and a SQL NULL value.
                return value == null || value == DBNull.Value ? null : value;
            }
        }

        public static DataSet Query(string SQLString)
        {
            using (SQLiteConnection conn = Open(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                table.Load(reader);
                ds.Tables.Add(table);
                return ds;
            }
        }

        /// <summary>字段最大值+1 (表为空时为1)</summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // Field and table names go into the SQL as given: a max(ID) of 41 yields 42, and an
            // empty table yields NULL, which is read as null and so returns 1.
            object nextId = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            // A result whose text isn't an integer, such as one from a REAL column, throws
            // FormatException.
            return nextId == null ? 1 : int.Parse(nextId.ToString());
        }

        /// <summary>第一行第一列(计数)大于0时为 true</summary>
        public static bool Exists(string strSql)
        {
            object value = GetSingle(strSql);
            long count;
            // A count of 3 gives true; 0, null or non-numeric text give false.
            return value != null && long.TryParse(value.ToString(), out count) && count > 0;
        }
    }
}
