/*
 * Runs stored procedures against the database named by the "ConnectionString" configuration entry,
 * using whichever ADO.NET provider that entry names. Both RunProcedure overloads build their
 * command through BuildCommand, which creates a fresh connection and a stored-procedure command
 * holding copies of the given parameters. Each overload then owns that connection and disposes it
 * when it is done. One overload returns a single integer along with the affected-row count, and
 * the other fills a DataSet.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace DataBase
{
    /// <summary>
    /// 执行存储过程；连接串与提供程序取自配置中的 ConnectionString
    /// </summary>
    public class SqlHelper
    {
        private static ConnectionStringSettings Setting
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"]; }
        }

        private static DbProviderFactory Factory
        {
            // Each access resolves the provider again from the configured provider name.
            get { return DbProviderFactories.GetFactory(Setting.ProviderName); }
        }

        private static DbCommand BuildCommand(DbProviderFactory factory, string storedProcName, IDataParameter[] parameters)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = Setting.ConnectionString;
            DbCommand command = connection.CreateCommand();
            command.CommandText = storedProcName;
            command.CommandType = CommandType.StoredProcedure;
            // Only the name and value are copied into provider-specific parameters, so the
            // direction, type and size of the given parameters are not carried over. The array
            // must not be null, and an empty array calls the procedure with no arguments.
            foreach (IDataParameter parameter in parameters)
            {
                DbParameter copy = command.CreateParameter();
                copy.ParameterName = parameter.ParameterName;
                copy.Value = parameter.Value;
                command.Parameters.Add(copy);
            }
            return command;
        }

        /// <summary>
        /// 执行存储过程，返回其结果的第一个值（无结果时为 0）
        /// </summary>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            DbCommand command = BuildCommand(Factory, storedProcName, parameters);
            // Disposing the connection at the end of this block closes it, even when reading
            // throws.
            using (command.Connection)
            {
                command.Connection.Open();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    // The result is the first column of the first row, so a row (7, "x") gives 7,
                    // and an empty result gives 0.
                    int result = reader.Read() ? Convert.ToInt32(reader[0]) : 0;
                    reader.Close();
                    // RecordsAffected is read only after Close, once the reader has finished with
                    // the results.
                    rowsAffected = reader.RecordsAffected;
                    return result;
                }
            }
        }

        /// <summary>
        /// 执行存储过程，把结果填入名为 tableName 的表
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            // The factory is taken once so that the command and the adapter come from the same
            // provider.
            DbProviderFactory factory = Factory;
            DbCommand command = BuildCommand(factory, storedProcName, parameters);
            using (command.Connection)
            {
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet dataSet = new DataSet();
                // Fill opens the closed connection itself and closes it again afterwards, and the
                // result set lands in a table named tableName.
                adapter.Fill(dataSet, tableName);
                return dataSet;
            }
        }
    }
}
