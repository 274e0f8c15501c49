// Stand-in for Enterprise Library Data's Database (not served by any registry): runs commands
// through the DbProviderFactory it is given, opening a connection of its own for each call made
// without a transaction.
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// The string overloads build a command through Command and GetSqlStringCommand, and every
    /// Execute method except ExecuteReader goes through Run, which puts the command on the
    /// transaction's connection or on a new one opened and disposed around the work.
    /// </summary>
    public abstract class Database
    {
        /// <summary>
        /// Neither argument is checked here, unlike Enterprise Library, which throws on an empty
        /// connection string or a null factory.
        /// </summary>
        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            ConnectionString = connectionString;
            DbProviderFactory = dbProviderFactory;
        }

        public string ConnectionString { get; }

        public DbProviderFactory DbProviderFactory { get; }

        public string ConnectionStringWithoutCredentials =>
            string.Join(";", ConnectionString.Split(';').Where(part => !Regex.IsMatch(part, @"^\s*(user id|uid|password|pwd)\s*=", RegexOptions.IgnoreCase)));

        public DbConnection CreateConnection()
        {
            DbConnection connection = DbProviderFactory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        public DbDataAdapter GetDataAdapter() => DbProviderFactory.CreateDataAdapter();

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = DbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        /// <summary>The parameter marker of the command text: positional ?, as every database here
        /// is reached through OLE DB.</summary>
        public string BuildParameterName(string name) => "?";

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = DbProviderFactory.CreateParameter();
            // The name is set as given, unlike Enterprise Library, whose AddInParameter passes it
            // through BuildParameterName.
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            // A null value stays null here, unlike Enterprise Library, which stores DBNull.Value.
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText) => ExecuteDataSet(Command(commandType, commandText));

        public DataSet ExecuteDataSet(DbCommand command) => ExecuteDataSet(command, null);

        public DataSet ExecuteDataSet(DbTransaction transaction, CommandType commandType, string commandText) => ExecuteDataSet(Command(commandType, commandText), transaction);

        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            DataSet dataSet = new DataSet();
            Run(command, transaction, () =>
            {
                using (DbDataAdapter adapter = DbProviderFactory.CreateDataAdapter())
                {
                    adapter.SelectCommand = command;
                    return adapter.Fill(dataSet);
                }
            });
            return dataSet;
        }

        public object ExecuteScalar(DbCommand command) => Run(command, null, command.ExecuteScalar);

        public object ExecuteScalar(CommandType commandType, string commandText) => ExecuteScalar(Command(commandType, commandText));

        public int ExecuteNonQuery(DbCommand command) => ExecuteNonQuery(command, null);

        public int ExecuteNonQuery(CommandType commandType, string commandText) => ExecuteNonQuery(Command(commandType, commandText));

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction) => Run(command, transaction, command.ExecuteNonQuery);

        public int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText) => ExecuteNonQuery(Command(commandType, commandText), transaction);

        public object ExecuteScalar(DbTransaction transaction, CommandType commandType, string commandText)
        {
            DbCommand command = Command(commandType, commandText);
            return Run(command, transaction, command.ExecuteScalar);
        }

        /// <summary>Within a transaction the reader leaves the transaction's connection open.</summary>
        public IDataReader ExecuteReader(DbTransaction transaction, CommandType commandType, string commandText)
        {
            DbCommand command = Command(commandType, commandText);
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }

        /// <summary>Without a transaction the reader closes its own connection when it is closed.</summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = CreateConnection();
            command.Connection.Open();
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Close();
                throw;
            }
        }

        public IDataReader ExecuteReader(CommandType commandType, string commandText) => ExecuteReader(Command(commandType, commandText));

        private DbCommand Command(CommandType commandType, string commandText)
        {
            DbCommand command = GetSqlStringCommand(commandText);
            command.CommandType = commandType;
            return command;
        }

        private T Run<T>(DbCommand command, DbTransaction transaction, System.Func<T> work)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return work();
            }
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return work();
            }
        }
    }
}
