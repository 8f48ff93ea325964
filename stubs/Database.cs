// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data), which no package
// registry serves. It holds only the members that MiriLio calls and does the real ADO.NET work over the
// provider that a derived class names: stored procedures by name with values bound by position,
// commands run on their own connection or on a given transaction's connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        protected Database(string connectionString, DbProviderFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        /// <summary>
        /// Builds a stored-procedure command whose parameters are discovered from the server; the values
        /// are assigned to them in order, null as DBNull.
        /// </summary>
        public virtual DbCommand GetStoredProcCommand(string storedProcedureName, params object[] parameterValues)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = storedProcedureName;
            // Parameters are discovered from the server on each call, over a new connection.
            // Enterprise Library instead caches the discovered parameters for each procedure and
            // reuses them.
            foreach (DbParameter parameter in DiscoverParameters(storedProcedureName))
                command.Parameters.Add(parameter);

            parameterValues = parameterValues ?? new object[0];
            if (parameterValues.Length != command.Parameters.Count)
                throw new InvalidOperationException("The number of values (" + parameterValues.Length + ") does not match the number of parameters (" + command.Parameters.Count + ") of " + storedProcedureName + ".");
            for (int i = 0; i < parameterValues.Length; i++)
                command.Parameters[i].Value = parameterValues[i] ?? DBNull.Value;
            return command;
        }

        private IEnumerable<DbParameter> DiscoverParameters(string storedProcedureName)
        {
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = factory.CreateCommand())
            {
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = storedProcedureName;
                connection.Open();
                DeriveParameters(command);
                List<DbParameter> parameters = new List<DbParameter>();
                // The return-value parameter that discovery adds is dropped, so values bind from
                // the first user parameter. Enterprise Library's SQL database keeps it as
                // parameter 0 and starts assigning values after it.
                foreach (DbParameter parameter in command.Parameters)
                    if (parameter.Direction != ParameterDirection.ReturnValue)
                        parameters.Add(parameter);
                command.Parameters.Clear();
                return parameters;
            }
        }

        protected abstract void DeriveParameters(DbCommand discoveryCommand);

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(command, null, Fill);
        }

        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, Fill);
        }

        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteDataSet(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public DataSet ExecuteDataSet(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteDataSet(GetStoredProcCommand(storedProcedureName, parameterValues), transaction);
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            return ExecuteDataSet(TextCommand(commandType, commandText));
        }

        public DataSet ExecuteDataSet(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteDataSet(TextCommand(commandType, commandText), transaction);
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, null, c => c.ExecuteScalar());
        }

        public object ExecuteScalar(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, c => c.ExecuteScalar());
        }

        public object ExecuteScalar(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteScalar(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public object ExecuteScalar(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteScalar(GetStoredProcCommand(storedProcedureName, parameterValues), transaction);
        }

        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            return ExecuteScalar(TextCommand(commandType, commandText));
        }

        public object ExecuteScalar(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteScalar(TextCommand(commandType, commandText), transaction);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, null, c => c.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, c => c.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteNonQuery(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public int ExecuteNonQuery(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteNonQuery(GetStoredProcCommand(storedProcedureName, parameterValues), transaction);
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(TextCommand(commandType, commandText));
        }

        public int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(TextCommand(commandType, commandText), transaction);
        }

        public IDataReader ExecuteReader(string storedProcedureName, params object[] parameterValues)
        {
            return ExecuteReader(GetStoredProcCommand(storedProcedureName, parameterValues));
        }

        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            return ExecuteReader(TextCommand(commandType, commandText));
        }

        /// <summary>
        /// Without a transaction the reader owns its connection and closes it when it is closed.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = CreateConnection();
            try
            {
                command.Connection.Open();
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Close();
                throw;
            }
        }

        public IDataReader ExecuteReader(DbTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteReader(TextCommand(commandType, commandText), transaction);
        }

        public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }

        private DbCommand TextCommand(CommandType commandType, string commandText)
        {
            DbCommand command = GetSqlStringCommand(commandText);
            command.CommandType = commandType;
            return command;
        }

        private DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = command;
            adapter.Fill(dataSet);
            return dataSet;
        }

        /// <summary>
        /// Runs on the transaction's connection when one is given, else on a connection of its own that
        /// is opened for the call and closed after it.
        /// </summary>
        private T Run<T>(DbCommand command, DbTransaction transaction, Func<DbCommand, T> action)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return action(command);
            }
            using (DbConnection connection = CreateConnection())
            {
                command.Connection = connection;
                connection.Open();
                return action(command);
            }
        }
    }
}
