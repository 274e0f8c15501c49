/*
 * Builds a one-column table of the distinct values of one field, compared case-insensitively,
 * where a value containing '|' counts only by its part before the first '|'.
 */
using System;
using System.Data;
namespace LWPlatform
{
    public class Helper
    {
        public static DataTable SelectDistinct(string tableName, DataTable sourceTable, string fieldName)
        {

            DataTable dt = new DataTable(tableName);
            dt.Columns.Add(fieldName, sourceTable.Columns[fieldName].DataType);
            string last = "";
            // Rows come sorted by the field, so equal values are adjacent and comparing with the
            // last added value is enough; last starts empty, so empty or null values (both give
            // "") sorted first are not added. Example: A|1, a|2, b, B gives A and b.
            foreach (DataRow dr in sourceTable.Select(string.Empty, fieldName))
            {
                if (!dr[fieldName].ToString().Contains("|"))
                {

                    if (!columnEqual(last, dr[fieldName].ToString()))
                    {
                        last = dr[fieldName].ToString();
                        dt.Rows.Add(new string[] { last });
                    }
                }
                else 
                {
                    string[] strOption = dr[fieldName].ToString().Split(new char[] { '|' });


                    if (!columnEqual(last, strOption[0].ToString()))
                    {
                        last = strOption[0].ToString();
                        dt.Rows.Add(new string[] { last });

                    }
                
                
                }
            }
            return dt;
        }
        /// <summary>
        /// Compares two strings after upper-casing both.
        /// </summary>
        private static bool columnEqual(string a, string b)
        {
            if (a.ToUpper() == b.ToUpper())
                return true;
            else
                return false;
        }

    }
}
