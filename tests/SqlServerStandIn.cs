using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Maticsoft.DBUtility;

namespace AndroidSevice.Tests
{
    /// <summary>
    /// Stand-in for SQL Server: overrides only DbHelperSQL's three primitives. It records each
    /// statement (database, text, kind, parameters) and answers with the tables a test prepared,
    /// matched by a piece of the statement's text (or in order); an empty table, or 1 row affected,
    /// when none is prepared.
    /// </summary>
    public class SqlServerStandIn : DbHelperSQL
    {
        public const string Erp = "erp-database";
        public const string Registration = "registration-database";

        public class Statement
        {
            public string Database;
            public string Sql;
            public CommandType Type;
            public Dictionary<string, object> Parameters = new Dictionary<string, object>();
        }

        private class Answer
        {
            public string Contains;
            public DataTable Table;
            public int? Rows;
            public Exception Error;
        }

        public readonly List<Statement> Statements = new List<Statement>();
        private readonly List<Answer> answers = new List<Answer>();

        /// <summary>Values written into output parameters after a stored procedure runs.</summary>
        public readonly Dictionary<string, object> Outputs = new Dictionary<string, object>();

        public SqlServerStandIn() : base(Erp, Registration) { }

        /// <summary>Answer the next statement whose text contains <paramref name="contains"/> (null: any) with the table.</summary>
        public SqlServerStandIn Returns(string contains, DataTable table)
        {
            answers.Add(new Answer { Contains = contains, Table = table });
            return this;
        }

        /// <summary>Answer the next matching non-query with this row count.</summary>
        public SqlServerStandIn Affects(string contains, int rows)
        {
            answers.Add(new Answer { Contains = contains, Rows = rows });
            return this;
        }

        /// <summary>The next matching statement fails as the server would.</summary>
        public SqlServerStandIn Fails(string contains)
        {
            answers.Add(new Answer { Contains = contains, Error = new InvalidOperationException("server refused: " + contains) });
            return this;
        }

        /// <summary>A table from "a,b,c" and rows of values.</summary>
        public static DataTable Table(string columns, params object[][] rows)
        {
            DataTable table = new DataTable("t");
            foreach (string c in columns.Split(','))
                table.Columns.Add(c.Trim(), rows.Select(r => r[table.Columns.Count]).FirstOrDefault(v => v != null && v != DBNull.Value)?.GetType() ?? typeof(string));
            foreach (object[] row in rows) table.Rows.Add(row);
            table.AcceptChanges(); // rows come back Unchanged, as from a server fill
            return table;
        }

        /// <summary>Every statement text sent, joined (for "the SQL contains" assertions).</summary>
        public string AllSql
        {
            get { return string.Join("\n", Statements.Select(s => s.Sql)); }
        }

        public Statement Last
        {
            get { return Statements.Last(); }
        }

        private Answer Take(Statement statement)
        {
            Statements.Add(statement);
            Answer answer = answers.FirstOrDefault(a => a.Contains == null || (statement.Sql ?? "").Contains(a.Contains));
            if (answer != null) answers.Remove(answer);
            if (answer != null && answer.Error != null) throw answer.Error;
            return answer;
        }

        private Statement Record(string connection, string sql, CommandType type, IDataParameter[] parameters)
        {
            Statement statement = new Statement { Database = connection, Sql = sql, Type = type };
            foreach (IDataParameter p in parameters ?? new IDataParameter[0])
                if (p != null) statement.Parameters[p.ParameterName] = p.Value;
            return statement;
        }

        private void WriteOutputs(IDataParameter[] parameters)
        {
            foreach (IDataParameter p in parameters ?? new IDataParameter[0])
                if (p != null && p.Direction != ParameterDirection.Input && Outputs.ContainsKey(p.ParameterName))
                    p.Value = Outputs[p.ParameterName];
        }

        protected override DataSet ExecuteDataSet(string connection, string sql, CommandType type, IDataParameter[] parameters, int timeout)
        {
            Answer answer = Take(Record(connection, sql, type, parameters));
            WriteOutputs(parameters);
            DataSet ds = new DataSet();
            // a statement answered with a row count (a delete, say) gives no result set, as on the server
            if (answer == null || !answer.Rows.HasValue)
                ds.Tables.Add(answer != null && answer.Table != null ? answer.Table.Copy() : new DataTable());
            return ds;
        }

        protected override int ExecuteNonQuery(string connection, string sql, CommandType type, IDataParameter[] parameters)
        {
            Answer answer = Take(Record(connection, sql, type, parameters));
            WriteOutputs(parameters);
            return answer != null && answer.Rows.HasValue ? answer.Rows.Value : 1;
        }

        protected override object ExecuteScalar(string connection, string sql, CommandType type, IDataParameter[] parameters)
        {
            Answer answer = Take(Record(connection, sql, type, parameters));
            if (answer == null || answer.Table == null || answer.Table.Rows.Count == 0) return null;
            return answer.Table.Rows[0][0];
        }
    }
}
