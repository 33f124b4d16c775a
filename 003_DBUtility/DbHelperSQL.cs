/*
 * Wraps SQL Server access through ADO.NET SqlClient. Three protected virtual primitives each open
 * their own connection, build a command with CreateCommand, run it and clear its parameters. The
 * public query, scalar, execute and procedure helpers all go through these primitives, using
 * either connectionString or connectionStringTest. Execute-style helpers turn SqlException and
 * InvalidOperationException into -1 or false, while query and scalar helpers let them reach the
 * caller. The two connection strings are the only shared state, so the methods can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using XiWa.HashObject;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// SQL Server 数据访问类: 一个实例对应一个客户的ERP数据库(连接字符串),
    /// Querytest / ExecuteSqltest 使用注册数据库。
    /// 只有三个 virtual 基本操作与 SqlClient 打交道, 其余成员都建立在它们之上。
    /// </summary>
    public class DbHelperSQL
    {
        /// <summary>
        /// Both fields are public and read on every call, so changing one redirects all later calls
        /// made through this instance.
        /// </summary>
        public string connectionString;
        public string connectionStringTest;

        /// <summary>
        /// The parameterless and one-argument constructors fill in the missing strings from
        /// PubConstant, so every instance ends up in the three-argument constructor.
        /// </summary>
        public DbHelperSQL() : this(PubConstant.ConnectionString) { }

        public DbHelperSQL(string connectionString) : this(connectionString, PubConstant.ConnectionStringTest) { }

        public DbHelperSQL(string connectionString, string connectionStringTest)
        {
            this.connectionString = connectionString;
            this.connectionStringTest = connectionStringTest;
        }

        #region 基本操作 (SqlClient)

        /// <summary>执行命令, 返回全部结果集</summary>
        protected virtual DataSet ExecuteDataSet(string connection, string sql, CommandType type, IDataParameter[] parameters, int timeout)
        {
            // The connection is not opened here because SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again afterwards.
            using (SqlConnection conn = new SqlConnection(connection))
            using (SqlCommand cmd = CreateCommand(conn, sql, type, parameters))
            {
                // A negative timeout keeps the SqlCommand default of 30 seconds, and 0 removes the
                // limit.
                if (timeout >= 0) cmd.CommandTimeout = timeout;
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                // A SqlParameter can belong to only one command at a time, so clearing the
                // collection lets callers pass the same parameter objects to a later command.
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>执行命令, 返回影响的行数</summary>
        protected virtual int ExecuteNonQuery(string connection, string sql, CommandType type, IDataParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(connection))
            using (SqlCommand cmd = CreateCommand(conn, sql, type, parameters))
            {
                conn.Open();
                // The count is the total of rows affected by the batch's INSERT, UPDATE and DELETE
                // statements. It is -1 when no statement reports a count, for example DDL or a
                // batch under SET NOCOUNT ON.
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>执行命令, 返回第一行第一列</summary>
        protected virtual object ExecuteScalar(string connection, string sql, CommandType type, IDataParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(connection))
            using (SqlCommand cmd = CreateCommand(conn, sql, type, parameters))
            {
                conn.Open();
                // ExecuteScalar returns null when there is no row and DBNull.Value when the first
                // cell is NULL. NullIfDb turns both into null.
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, string sql, CommandType type, IDataParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandType = type;
            if (parameters != null)
            {
                foreach (IDataParameter p in parameters)
                {
                    // Null entries are skipped. A null Value on an input parameter becomes
                    // DBNull.Value, because SqlClient treats a null Value as a parameter that was
                    // never supplied.
                    if (p == null) continue;
                    if (p.Value == null && (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput))
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        #endregion

        #region 查询

        public DataSet Query(string SQLString)
        {
            return ExecuteDataSet(connectionString, SQLString, CommandType.Text, null, -1);
        }

        public DataSet Query(string SQLString, SqlParameter[] cmdParms)
        {
            return ExecuteDataSet(connectionString, SQLString, CommandType.Text, cmdParms, -1);
        }

        /// <summary>带超时(秒, 0 为不限)的查询</summary>
        public DataSet Query(string SQLString, int Times)
        {
            return ExecuteDataSet(connectionString, SQLString, CommandType.Text, null, Times);
        }

        /// <summary>查询, 结果集依次以 tableNames 命名(空名不改)</summary>
        public DataSet Query(string SQLString, object[] tableNames)
        {
            DataSet ds = Query(SQLString);
            // The loop stops at whichever is shorter, the name list or the result sets. For
            // example, names {"A", "", "C"} over two result sets rename the first to A and leave
            // the second as Table1.
            for (int i = 0; tableNames != null && i < tableNames.Length && i < ds.Tables.Count; i++)
                if (!string.IsNullOrEmpty(Convert.ToString(tableNames[i])))
                    ds.Tables[i].TableName = Convert.ToString(tableNames[i]);
            return ds;
        }

        /// <summary>注册数据库上的查询</summary>
        public DataSet Querytest(string SQLString)
        {
            return ExecuteDataSet(connectionStringTest, SQLString, CommandType.Text, null, -1);
        }

        public object GetSingle(string SQLString)
        {
            return NullIfDb(ExecuteScalar(connectionString, SQLString, CommandType.Text, null));
        }

        public object GetSingle(string SQLString, SqlParameter[] cmdParms)
        {
            return NullIfDb(ExecuteScalar(connectionString, SQLString, CommandType.Text, cmdParms));
        }

        private static object NullIfDb(object value)
        {
            return value == null || value == DBNull.Value ? null : value;
        }

        /// <summary>第一行第一列(计数)大于0时为 true</summary>
        public bool Exists(string strSql)
        {
            return CountOf(GetSingle(strSql)) > 0;
        }

        public bool Exists(string strSql, SqlParameter[] cmdParms)
        {
            return CountOf(GetSingle(strSql, cmdParms)) > 0;
        }

        private static int CountOf(object value)
        {
            int count;
            // Unlike int.Parse, this never throws. Text that is not a whole number inside the int
            // range, such as "3.5", counts as 0, and so does null.
            return value != null && int.TryParse(value.ToString(), out count) ? count : 0;
        }

        /// <summary>第一行第一列, 作为整数(无行时为0)</summary>
        public int IntGetCounts(string strSql)
        {
            return CountOf(GetSingle(strSql));
        }

        /// <summary>存在判断: "if exists(...)" 补全为 select 1 / select 0, 其余按计数大于0</summary>
        public bool GetCounts(string strSql)
        {
            // The match ignores case and leading whitespace. For example, "if exists(select * from
            // T)" becomes "if exists(select * from T) select 1 else select 0", which yields 1 or
            // 0.
            if (strSql.TrimStart().StartsWith("if exists", StringComparison.OrdinalIgnoreCase))
                strSql += " select 1 else select 0";
            return CountOf(GetSingle(strSql)) > 0;
        }

        /// <summary>字段最大值+1 (表为空时为1)</summary>
        public int GetMaxID(DbHelperSQL helper, string FieldName, string TableName)
        {
            // MAX over an empty table is NULL, and NULL+1 stays NULL, so the result is 1. A
            // maximum of 41 gives 42. FieldName and TableName are put into the SQL as they are.
            object nextId = (helper ?? this).GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            // int.Parse throws when the result is not whole-number text, for example a decimal
            // column that returns "42.0".
            return nextId == null ? 1 : int.Parse(nextId.ToString());
        }

        /// <summary>执行查询, 结果填入 dt 并返回 dt</summary>
        public DataTable sql_table(string SQLString, DataTable dt)
        {
            return Fill(dt, Query(SQLString));
        }

        public DataTable sql_table(string SQLString, DataTable dt, SqlParameter[] cmdParms)
        {
            return Fill(dt, Query(SQLString, cmdParms));
        }

        private static DataTable Fill(DataTable dt, DataSet ds)
        {
            // Only the first result set is loaded, and any others are dropped. DataTable.Load adds
            // missing columns and appends rows to the ones dt already holds, or merges them by
            // primary key if dt has one.
            if (dt == null) dt = new DataTable();
            if (ds.Tables.Count > 0)
                dt.Load(ds.Tables[0].CreateDataReader());
            return dt;
        }

        /// <summary>第一行第 i 列的文本, 无行时为""; 不以 select 开头的表达式补上 select</summary>
        public string sqltoname(string SQLString, int i)
        {
            // Text that does not begin with a statement keyword is treated as an expression. For
            // example, "getdate()" runs as "select getdate()".
            if (!Regex.IsMatch(SQLString ?? "", @"^\s*(select|with|if|declare|exec|set)\b", RegexOptions.IgnoreCase))
                SQLString = "select " + SQLString;
            // Tables[0] throws if the batch returns no result set, and an out-of-range i throws
            // too. A NULL cell comes back as an empty string, because DBNull.ToString() returns
            // one.
            DataTable dt = Query(SQLString).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0][i].ToString() : "";
        }

        public string sqltonametext(string SQLString, int i)
        {
            return sqltoname(SQLString, i);
        }

        #endregion

        #region 执行

        /// <summary>执行SQL语句, 返回影响的行数; 失败时返回 -1</summary>
        public int ExecuteSql(string SQLString)
        {
            return ExecuteSql(SQLString, null);
        }

        public int ExecuteSql(string SQLString, SqlParameter[] cmdParms)
        {
            return TryExecute(connectionString, SQLString, cmdParms);
        }

        /// <summary>注册数据库上执行SQL语句</summary>
        public int ExecuteSqltest(string SQLString)
        {
            return TryExecute(connectionStringTest, SQLString, null);
        }

        private int TryExecute(string connection, string SQLString, IDataParameter[] cmdParms)
        {
            try
            {
                return ExecuteNonQuery(connection, SQLString, CommandType.Text, cmdParms);
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException)
            {
                return -1;
            }
        }

        /// <summary>执行语句, 语句中唯一的 @参数 绑定为 data (图片等二进制)</summary>
        public int Write(string strSQL, byte[] data)
        {
            // Only the first @word is bound. For example, "update T set img=@pic where id=1" binds
            // @pic as an Image parameter, and null data is stored as NULL.
            Match name = Regex.Match(strSQL, @"@\w+");
            SqlParameter p = new SqlParameter(name.Value, SqlDbType.Image);
            p.Value = (object)data ?? DBNull.Value;
            return ExecuteSql(strSQL, new SqlParameter[] { p });
        }

        public int Writre(string strSQL, byte[] data)
        {
            return Write(strSQL, data);
        }

        public int WriteImage(string strSQL, byte[] data)
        {
            return Write(strSQL, data);
        }

        /// <summary>
        /// 服务端步骤: 含空白的文本按SQL批执行; 否则为以'|'分隔的对象名,
        /// 每个须存在于数据库中, 存储过程则执行之。成功时为 true。
        /// </summary>
        public bool sql_table_run(string strName)
        {
            try
            {
                // Any whitespace marks the text as a SQL batch. For example, "UPDATE A SET ..."
                // runs directly, while "procA|viewB" is split, so object names must not contain
                // spaces.
                if (Regex.IsMatch(strName, @"\s"))
                {
                    ExecuteNonQuery(connectionString, strName, CommandType.Text, null);
                    return true;
                }
                foreach (string name in strName.Split('|'))
                {
                    // The name is passed as a parameter and resolved by object_id. An unknown name
                    // gives NULL, which stops the loop with false, and procedures earlier in the
                    // list have already run.
                    object type = GetSingle("select type from sys.objects where object_id = object_id(@name)",
                        new SqlParameter[] { new SqlParameter("@name", name) });
                    if (type == null) return false;
                    // sys.objects.type is char(2), so a procedure comes back as "P " and needs
                    // Trim. Objects of other types are only checked for existence.
                    if (type.ToString().Trim() == "P")
                        ExecuteNonQuery(connectionString, name, CommandType.StoredProcedure, null);
                }
                return true;
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException)
            {
                return false;
            }
        }

        #endregion

        #region 存储过程

        /// <summary>执行存储过程, 成功时为 true</summary>
        public bool IsRunProcedure(string storedProcName, IDataParameter[] parameters)
        {
            try
            {
                // Output parameter values stay on the SqlParameter objects after the collection is
                // cleared, so the caller can read them once this returns true.
                ExecuteNonQuery(connectionString, storedProcName, CommandType.StoredProcedure, parameters);
                return true;
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException)
            {
                return false;
            }
        }

        public bool IsRunProcedureuu(string storedProcName, IDataParameter[] parameters)
        {
            return IsRunProcedure(storedProcName, parameters);
        }

        /// <summary>执行存储过程, 结果填入 dt</summary>
        public DataTable RunProcedure(string storedProcName, IDataParameter[] parameters, DataTable dt)
        {
            return Fill(dt, ExecuteDataSet(connectionString, storedProcName, CommandType.StoredProcedure, parameters, -1));
        }

        /// <summary>执行存储过程, 返回结果表; 输出参数执行后可读</summary>
        public DataTable RunProcedureDateTable(string storedProcName, SqlParameter[] parameters)
        {
            return RunProcedure(storedProcName, parameters, new DataTable());
        }

        /// <summary>
        /// 以命名值执行过程: EXEC name @k=@k, ... (名称可带固定实参, 如 "f_GetTbCp '1'"),
        /// 结果填入 dt。键可带或不带 "@"。
        /// </summary>
        private DataTable ExecNamed(string name, DataTable dt, IEnumerable<KeyValuePair<string, object>> values)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            List<string> assignments = new List<string>();
            foreach (KeyValuePair<string, object> item in values)
            {
                // Keys get an "@" if they lack one and are written into the SQL text unquoted, so
                // they must be valid identifiers. Null values are sent as DBNull.Value.
                string key = item.Key.StartsWith("@") ? item.Key : "@" + item.Key;
                assignments.Add(key + "=" + key);
                parameters.Add(new SqlParameter(key, item.Value ?? DBNull.Value));
            }
            // A comma is needed only when the name already carries fixed arguments. For example,
            // "f_GetTbCp '1'" with key k gives "EXEC f_GetTbCp '1', @k=@k", while "procX" with
            // keys a and b gives "EXEC procX @a=@a, @b=@b".
            string separator = name.Trim().Contains(" ") && assignments.Count > 0 ? ", " : " ";
            string sql = "EXEC " + name + separator + string.Join(", ", assignments);
            return Fill(dt, ExecuteDataSet(connectionString, sql, CommandType.Text, parameters.ToArray(), -1));
        }

        public DataTable sql_table_cm(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_hh(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_updatebtype(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_cz(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_erp(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_erpv(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_erpfz(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_erpfzNET(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }
        public DataTable sql_table_erpfzyaohuo(string name, DataTable dt, Dictionary<string, object> values) { return ExecNamed(name, dt, values); }

        /// <summary>过帐过程: 单据号作为 @BillNumberID</summary>
        public DataTable sql_table_billposting(string name, string billNumberId, DataTable dt)
        {
            // The bill number is sent as a string parameter, and its SQL type is inferred from the
            // .NET string.
            return ExecNamed(name, dt, new Dictionary<string, object> { { "@BillNumberID", billNumberId } });
        }

        public DataTable sql_table_fznetbillposting(string name, string billNumberId, DataTable dt)
        {
            return sql_table_billposting(name, billNumberId, dt);
        }

        /// <summary>报表过程: 命名值来自 IHashObject</summary>
        public DataTable sql_table_object(string name, DataTable dt, IHashObject values)
        {
            // When values is null or is not a sequence of string-object pairs, the cast gives null
            // and the procedure runs with no named arguments.
            IEnumerable<KeyValuePair<string, object>> pairs = values as IEnumerable<KeyValuePair<string, object>>;
            return ExecNamed(name, dt, pairs ?? new Dictionary<string, object>());
        }

        /// <summary>同上; 调用方的附加标志不改变执行方式</summary>
        public DataTable sql_table_object(string name, DataTable dt, IHashObject values, bool flag)
        {
            return sql_table_object(name, dt, values);
        }

        #endregion

        /// <summary>DataTable 的每行转为一个 HashObject (列名 → 值)</summary>
        public IHashObjectList DataTableToObjectList(DataTable dt)
        {
            HashObjectList list = new HashObjectList();
            // A null table gives an empty list. Otherwise there is one item per row in row order,
            // keyed by column name, with DBNull cells stored as null.
            if (dt == null) return list;
            foreach (DataRow row in dt.Rows)
            {
                HashObject item = new HashObject();
                foreach (DataColumn column in dt.Columns)
                    item[column.ColumnName] = row[column] == DBNull.Value ? null : row[column];
                list.Add(item);
            }
            return list;
        }
    }
}
