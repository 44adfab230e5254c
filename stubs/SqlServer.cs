// Stand-in for SQL Server: a DbProviderFactory that runs the T-SQL the program sends on SQLite
// (Mono.Data.Sqlite), turning what SQLite reads otherwise into its forms, and typing results as SQL Server does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new Connection();
        }
    }

    class Connection : DbConnection
    {
        internal readonly DbConnection inner = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
        private HashSet<string> moneyColumns;

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        /// <summary>
        /// Reports SQLite's version rather than a SQL Server version string.
        /// </summary>
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new Transaction(this, inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new Command(this);
        }

        /// <summary>
        /// Whether a column of that name is declared money in any table.
        /// </summary>
        internal bool IsMoney(string column)
        {
            if (moneyColumns == null)
            {
                moneyColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                DbCommand command = inner.CreateCommand();
                command.CommandText = "SELECT p.name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND lower(p.type) = 'money'";
                using (DbDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        moneyColumns.Add(reader.GetString(0));
            }
            return moneyColumns.Contains(column);
        }
    }

    class Transaction : DbTransaction
    {
        private readonly Connection connection;
        internal readonly DbTransaction inner;

        public Transaction(Connection connection, DbTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return inner.IsolationLevel; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
    }

    class Command : DbCommand
    {
        private readonly Connection connection;
        private readonly DbCommand inner;
        private Transaction transaction;

        public Command(Connection connection)
        {
            this.connection = connection;
            inner = connection.inner.CreateCommand();
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get; set; }
        /// <summary>
        /// Setting Connection throws here, whereas SqlCommand accepts a new connection.
        /// </summary>
        protected override DbConnection DbConnection { get { return connection; } set { throw new NotSupportedException(); } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (Transaction)value;
                inner.Transaction = transaction == null ? null : transaction.inner;
            }
        }

        public override int ExecuteNonQuery()
        {
            inner.CommandText = TSql.Translate(CommandText, connection);
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            inner.CommandText = TSql.Translate(CommandText, connection);
            return TSql.ToSqlServer(inner.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The behavior argument is ignored, unlike SqlClient, where CloseConnection closes the
            // connection with the reader; all rows are also read into memory first.
            inner.CommandText = TSql.Translate(CommandText, connection);
            DataTable table = new DataTable();
            using (DbDataReader reader = inner.ExecuteReader())
            {
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(Array.ConvertAll(values, TSql.ToSqlServer));
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    object first = rows.ConvertAll(r => r[i]).Find(v => v != DBNull.Value);
                    // Each column takes the type of its first non-null value rather than its
                    // declared type, so a column mixing integers and reals is typed by whichever
                    // comes first.
                    Type type = first != null ? first.GetType() : TSql.ToSqlServer(reader.GetFieldType(i));
                    string name = reader.GetName(i);
                    while (table.Columns.Contains(name))
                        name += "1";
                    table.Columns.Add(name, type);
                }
                foreach (object[] row in rows)
                    table.Rows.Add(row);
            }
            return table.CreateDataReader();
        }
    }

    static class TSql
    {
        private const string Literal = @"\x01(\d+)\x01";
        private static readonly string StringOperand = "(?:" + Literal + @"|ifnull\([^()]*," + @"\s*" + Literal + @"\s*\))";

        /// <summary>
        /// SQLite gives integers as Int64 and reals as Double; SQL Server's int and money are Int32 and Decimal.
        /// </summary>
        public static object ToSqlServer(object value)
        {
            // Every integer becomes Int32, and a value beyond its range throws OverflowException.
            // Every real becomes Decimal, where SQL Server gives Int64 for bigint and Double for
            // float.
            if (value is long)
                return checked((int)(long)value);
            if (value is double)
                return (decimal)(double)value;
            return value;
        }

        public static Type ToSqlServer(Type type)
        {
            return type == typeof(long) ? typeof(int) : type == typeof(double) ? typeof(decimal) : type;
        }

        public static string Translate(string sql, Connection connection)
        {
            // String literals are set aside, so that nothing inside them is changed.
            List<string> literals = new List<string>();
            string text = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\x01" + (literals.Count - 1) + "\x01"; });
            Func<Match, string> value = m => literals[int.Parse(m.Groups[1].Value)].Trim('\'').Replace("''", "'");

            text = Regex.Replace(text, @"convert\s*\(\s*datetime\s*,\s*" + Literal + @"\s*\)",
                m => "'" + DateTime.ParseExact(value(m), new[] { "yyyyMMdd HH:mm:ss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None).ToString("yyyy-MM-dd HH:mm:ss") + "'",
                RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"convert\s*\(\s*money\s*,\s*" + Literal + @"\s*(?:,\s*\d+\s*)?\)",
                m => decimal.Parse(value(m), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                RegexOptions.IgnoreCase);
            text = TranslateIsNull(text, connection);
            text = Regex.Replace(text, StringOperand + @"\s*\+\s*(?=" + StringOperand + ")", m => m.Value.TrimEnd().TrimEnd('+') + " || ", RegexOptions.IgnoreCase);
            // TOP is rewritten only where the whole statement is one SELECT that begins with it; a
            // TOP elsewhere, as in a subquery, reaches SQLite unchanged.
            text = Regex.Replace(text, @"^(\s*select\s+)top\s+(\d+)\s+(.*?)\s*;?\s*$", "$1$3 LIMIT $2", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            return Regex.Replace(text, Literal, m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// isnull(a, b) becomes ifnull(a, b); it keeps SQL Server's type of a where a is a money column.
        /// </summary>
        private static string TranslateIsNull(string text, Connection connection)
        {
            Match match;
            while ((match = Regex.Match(text, @"\bisnull\s*\(", RegexOptions.IgnoreCase)).Success)
            {
                int open = match.Index + match.Length - 1, depth = 0, comma = -1, close = open;
                for (; close < text.Length; close++)
                {
                    char c = text[close];
                    if (c == ',' && depth == 1 && comma < 0)
                        comma = close;
                    else if (c == '(')
                        depth++;
                    else if (c == ')' && --depth == 0)
                        break;
                }
                string column = text.Substring(open + 1, comma - open - 1).Trim();
                column = column.Substring(column.LastIndexOf('.') + 1).Trim('[', ']');
                string call = "ifnull" + text.Substring(open, close - open + 1);
                // Money columns are matched by name across all tables, so a column of another type
                // that shares a money column's name is cast to REAL too, unlike SQL Server's
                // isnull, which follows the actual column.
                if (connection.IsMoney(column))
                    call = "CAST(" + call + " AS REAL)";
                text = text.Substring(0, match.Index) + call + text.Substring(close + 1);
            }
            return text;
        }
    }
}
