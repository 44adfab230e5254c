/*
 * Database access and logging. Each call reads the PractPro connection string and provider from
 * the application config, builds a connection through DbProviderFactories and binds arguments by
 * position. Select and a plain ExecuteNonQuery close their connection before returning. With a
 * transaction, the connection stays open under the transaction that the caller keeps.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;

namespace CommonHelpers
{
    public static class SysHelpers
    {
        private const string ConnectionName = "PractPro";

        public static void LogException(Exception exc)
        {
            // Any failure to write the log is swallowed, so logging never throws to its caller.
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScanWatcher.log"),
                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + exc + Environment.NewLine);
            }
            catch
            {
            }
        }

        public static DataTable Select(string sql, params object[] parameters)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, parameters))
            using (DbDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        /// <summary>
        /// Runs sql. With useTransaction a null transaction is begun on a new connection and handed back;
        /// a transaction given runs the command inside it, and the caller commits it.
        /// </summary>
        public static int ExecuteNonQuery(string sql, bool useTransaction, ref object transaction, params object[] parameters)
        {
            if (!useTransaction)
            {
                using (DbConnection connection = OpenConnection())
                using (DbCommand command = CreateCommand(connection, sql, parameters))
                {
                    return command.ExecuteNonQuery();
                }
            }

            if (transaction == null)
                transaction = OpenConnection().BeginTransaction();

            DbTransaction dbTransaction = (DbTransaction)transaction;
            using (DbCommand command = CreateCommand(dbTransaction.Connection, sql, parameters))
            {
                // A command on a connection with an open transaction needs Transaction set, or
                // providers such as SqlClient throw.
                command.Transaction = dbTransaction;
                return command.ExecuteNonQuery();
            }
        }

        private static DbConnection OpenConnection()
        {
            // A missing PractPro entry leaves settings null, and the next line then throws
            // NullReferenceException.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionName];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        private static DbCommand CreateCommand(DbConnection connection, string sql, object[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                // Names follow position, so the third argument binds to @p2. A null argument
                // becomes DBNull.Value, which ADO.NET providers send as SQL NULL.
                parameter.Value = parameters[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
