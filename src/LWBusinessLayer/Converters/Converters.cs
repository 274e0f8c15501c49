using System;
using System.Globalization;

namespace LWBusinessLayer.Converters
{
    /// <summary>
    /// Values of optional columns and attributes: a null, DBNull or blank value is no value.
    /// </summary>
    public static class ValueConverter
    {
        public static double? ConvertToNullableDouble(object value)
        {
            return IsEmpty(value) ? (double?)null : Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        public static DateTime? ConvertToNullableDateTime(object value)
        {
            return ConvertToNullableDateTime(value, CultureInfo.CurrentCulture);
        }

        public static DateTime? ConvertToNullableDateTime(object value, IFormatProvider provider)
        {
            return IsEmpty(value) ? (DateTime?)null : Convert.ToDateTime(value, provider);
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Optional values written into SQL text: NULL when there is no value.
    /// </summary>
    public static class DbQueryValueConverter
    {
        public static string Convert(double? value)
        {
            return value.HasValue ? value.Value.ToString("R", CultureInfo.InvariantCulture) : "NULL";
        }

        public static string Convert(DateTime? value, string databaseType)
        {
            return value.HasValue ? CommonFunctions.QueryDateTime(value.Value, databaseType) : "NULL";
        }
    }
}
