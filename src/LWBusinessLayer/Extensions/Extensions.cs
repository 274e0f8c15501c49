using System;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBusinessLayer.Extensions
{
    /// <summary>
    /// Shorthands of the data access classes for statements, parameters and optional transactions.
    /// </summary>
    public static class DataAccessExtensions
    {
        /// <summary>
        /// The statement rewritten for the database type, as CommonFunctions.GetCommandString.
        /// </summary>
        public static string GetCommandString(this string commandString, string databaseType)
        {
            return CommonFunctions.GetCommandString(commandString, databaseType);
        }

        /// <summary>
        /// Adds the next positional (?) parameter; a null value is sent as NULL.
        /// </summary>
        public static void AddDbParameter(this DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Runs the command inside the transaction when there is one.
        /// </summary>
        public static int ExecuteNonQueryWithOptionalTransaction(this Database theConnection, DbCommand command, DbTransaction transaction)
        {
            return transaction == null ? theConnection.ExecuteNonQuery(command) : theConnection.ExecuteNonQuery(command, transaction);
        }

        /// <summary>
        /// Runs the command inside the transaction when there is one.
        /// </summary>
        public static object ExecuteScalarWithOptionalTransaction(this Database theConnection, DbCommand command, DbTransaction transaction)
        {
            if (transaction == null)
            {
                return theConnection.ExecuteScalar(command);
            }
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Reads inside the transaction when there is one; the reader then leaves the
        /// transaction's connection open.
        /// </summary>
        public static IDataReader ExecuteReaderWithOptionalTransaction(this Database theConnection, DbCommand command, DbTransaction transaction)
        {
            if (transaction == null)
            {
                return theConnection.ExecuteReader(command);
            }
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return command.ExecuteReader();
        }
    }
}

namespace LWBusinessLayer
{
    /// <summary>
    /// The quoting of CommonFunctions as string methods, for callers that import LWBusinessLayer
    /// alone.
    /// </summary>
    public static class StringExtensions
    {
        public static string FixSingleQuotes4SQL(this string value)
        {
            return CommonFunctions.FixSingleQuotes4SQL(value);
        }

        public static string RemoveSingleQuotesReplace4SQL(this string value)
        {
            return CommonFunctions.RemoveSingleQuotesReplace4SQL(value);
        }
    }
}
