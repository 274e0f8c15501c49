#region Using Directives

using System;

#endregion

namespace ElroVel
{
    /// <summary>
    /// This object handles some data function that are not for the public.
    /// </summary>
    class DataFunctions
    {
        /// <summary>
        ///  Method to clear up single quotes for SQL statements
        /// </summary>
        /// <param name="string2Fix"></param>
        /// <returns></returns>
        public static string FixSingleQuotes4SQL(string string2Fix)
        {
            // Null or empty input gives an empty string. Each quote is doubled, so O'Neil becomes
            // O''Neil.
            string returnString = "";
            if (!string.IsNullOrEmpty(string2Fix))
            {
                returnString = string2Fix.Replace("'", "''");
            }

            return returnString;
        }

        /// <summary>
        /// Reverses FixSingleQuotes4SQL: O''Neil becomes O'Neil. Null or empty input gives an empty
        /// string.
        /// </summary>
        public static string RemoveSingleQuotesReplace4SQL(string string2RemoveQuotes)
        {
            string returnString = string.Empty;
            if (!string.IsNullOrEmpty(string2RemoveQuotes))
            {
                returnString = string2RemoveQuotes.Replace("''", "'");
            }

            return returnString;
        }

    }
}
