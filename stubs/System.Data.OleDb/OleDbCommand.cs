// Stand-in for System.Data.OleDb.OleDbCommand (Mono has no OLE DB): runs its text with the
// positional ? parameters through MySqlConnector on the connection's MariaDB session.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection { get; set; }

        public new OleDbParameterCollection Parameters => parameters;

        public new OleDbTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override int ExecuteNonQuery() => Run(command => command.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(command => command.ExecuteScalar());

        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) => Run(command => new OleDbDataReader(command.ExecuteReader(behavior)));

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        private T Run<T>(Func<MySqlCommand, T> work)
        {
            MySqlCommand command = new MySqlCommand(CommandText, Connection?.Inner, Transaction?.Inner) { CommandTimeout = CommandTimeout };
            foreach (DbParameter parameter in parameters)
            {
                command.Parameters.Add(new MySqlParameter { Value = parameter.Value });
            }
            return OleDbException.Run(() => work(command));
        }
    }
}
