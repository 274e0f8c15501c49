using System;
using System.Data.OleDb;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWDataArchive
{
    /// <summary>
    /// Holds the settings for an archive database and the OleDb connection built from them;
    /// disposing the manager is part of the contract.
    /// </summary>
    public interface IConnectionManager : IDisposable
    {
        /// <summary>
        /// Gets the conn string.
        /// </summary>
        /// <value>The conn string.</value>
        string ConnString { get; }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        string DataSource { get; set; }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>The name of the database.</value>
        string DatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.</summary>
        /// <value>The name of the user.</value>
        string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.</summary>
        /// <value>The password.</value>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the type of the database.
        /// </summary>
        /// <value>The type of the database.</value>
        ArchiveDatabaseType DatabaseType { get; set; }

        /// <summary>
        /// Gets the conection.
        /// </summary>
        /// <value>The conection.</value>
        OleDbConnection TheConnection { get; }

        /// <summary>
        /// Builds the connection from the settings above; the bool reports whether that worked, and
        /// TheConnection is what later callers open and close.
        /// </summary>
        bool CreateConnection();
    }
}
