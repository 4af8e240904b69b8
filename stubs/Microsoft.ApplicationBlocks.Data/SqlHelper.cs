// Stand-in for Microsoft's Data Access Application Block (Microsoft.ApplicationBlocks.Data),
// which no package registry serves. SQL Server can't be had here either, so the stored
// procedures run on MariaDB through MySqlConnector, on the connection string handed in.
// Only the members that PelneLia.Security.Data and its tests call are here.
using System;
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;

namespace Microsoft.ApplicationBlocks.Data
{
    /// <summary>
    /// Gives the parameters of a stored procedure, as the server declares them.
    /// </summary>
    public sealed class SqlHelperParameterCache
    {
        private SqlHelperParameterCache()
        {
        }

        /// <summary>
        /// Unlike the library, which caches each procedure's parameter set and hands back clones,
        /// this stub asks the server on every call and copies only name and direction, not type or
        /// size.
        /// </summary>
        public static SqlParameter[] GetSpParameterSet(string connectionString, string spName)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = new MySqlCommand(spName, connection))
            {
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                MySqlCommandBuilder.DeriveParameters(command);

                SqlParameter[] parameters = new SqlParameter[command.Parameters.Count];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = new SqlParameter();
                    parameters[i].ParameterName = command.Parameters[i].ParameterName;
                    parameters[i].Direction = command.Parameters[i].Direction;
                }
                return parameters;
            }
        }
    }

    /// <summary>
    /// Runs stored procedures and hands their output parameters and result sets back.
    /// </summary>
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            return ExecuteNonQuery(connectionString, CommandType.StoredProcedure, spName, AssignValues(connectionString, spName, parameterValues));
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
            {
                int rows = command.ExecuteNonQuery();
                CopyOutputValues(command, commandParameters);
                return rows;
            }
        }

        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            return ExecuteDataset(connectionString, CommandType.StoredProcedure, spName, AssignValues(connectionString, spName, parameterValues));
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
            {
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                CopyOutputValues(command, commandParameters);
                return dataSet;
            }
        }

        private static SqlParameter[] AssignValues(string connectionString, string spName, object[] parameterValues)
        {
            // A null array throws here, and a count that differs from the procedure's parameters
            // is not rejected; the library skips derivation on null and throws ArgumentException
            // on a mismatch.
            if (parameterValues.Length == 0)
            {
                return new SqlParameter[0];
            }
            SqlParameter[] parameters = SqlHelperParameterCache.GetSpParameterSet(connectionString, spName);
            for (int i = 0; i < parameterValues.Length; i++)
            {
                parameters[i].Value = parameterValues[i];
            }
            return parameters;
        }

        private static MySqlCommand PrepareCommand(MySqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            MySqlCommand command = new MySqlCommand(commandText, connection);
            command.CommandType = commandType;
            foreach (SqlParameter parameter in commandParameters)
            {
                // The parameter's type and size are ignored; only name, value and direction reach
                // the server.
                MySqlParameter mySqlParameter = new MySqlParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                mySqlParameter.Direction = parameter.Direction;
                command.Parameters.Add(mySqlParameter);
            }
            connection.Open();
            return command;
        }

        private static void CopyOutputValues(MySqlCommand command, SqlParameter[] commandParameters)
        {
            for (int i = 0; i < commandParameters.Length; i++)
            {
                if (commandParameters[i].Direction != ParameterDirection.Input)
                {
                    commandParameters[i].Value = command.Parameters[i].Value;
                }
            }
        }
    }
}
