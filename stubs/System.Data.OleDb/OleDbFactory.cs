// Stand-in for System.Data.OleDb.OleDbFactory, OleDbTransaction, OleDbException and
// OleDbSchemaGuid (Mono has no OLE DB): creates the stand-in OleDb objects, which hand their work
// on to MySqlConnector.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
    /// <summary>
    /// Has no CreateConnectionStringBuilder, so the base DbProviderFactory's null comes back, where
    /// .NET's OleDbFactory gives an OleDbConnectionStringBuilder.
    /// </summary>
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();

        public override DbConnection CreateConnection() => new OleDbConnection();

        public override DbCommand CreateCommand() => new OleDbCommand();

        public override DbParameter CreateParameter() => new OleDbParameter();

        public override DbDataAdapter CreateDataAdapter() => new OleDbDataAdapter();

        public override DbCommandBuilder CreateCommandBuilder() => new OleDbCommandBuilder();
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;

        internal readonly MySqlTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => OleDbException.Run(() => { Inner.Commit(); return 0; });

        public override void Rollback() => OleDbException.Run(() => { Inner.Rollback(); return 0; });

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A database error, carrying the MariaDB error as its inner exception.</summary>
    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// Carries no Errors collection, unlike .NET's OleDbException; the MariaDB error's message
        /// and the error itself as inner exception stand in its place.
        /// </summary>
        private OleDbException(MySqlException inner)
            : base(inner.Message, inner)
        {
        }

        internal static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (MySqlException exception)
            {
                throw new OleDbException(exception);
            }
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");

        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }
}
