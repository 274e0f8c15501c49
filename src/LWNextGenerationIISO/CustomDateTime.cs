/*
 * Converts DateTime values to and from strings, using the round-trip "o" format for stored values.
 */
using System;
using System.Globalization;

namespace LWNextGenerationIISO
{
    public class CustomDateTime
    {
        public static string DateTimeInRoundtripFormat(DateTime dt)
        {
            return dt.ToString("o");
        }

        public static string DateTimeInLocalFormat(string DateTimeInUDT)
        {
            // Input must match "o" exactly or FormatException is thrown; the output uses the
            // current culture's default pattern.
            return DateTime.ParseExact(DateTimeInUDT, "o", CultureInfo.InvariantCulture).ToString();
        }    

        public static DateTime ConvertStringToDateTime(string dateTime)
        {
            DateTime date = DateTime.Now;
            // Current-culture parsing is tried first, and the invariant culture only if that
            // fails; Parse then throws on text that neither culture accepts.
            if (!DateTime.TryParse(dateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) 
                date = DateTime.Parse(dateTime, CultureInfo.InvariantCulture);
            return date;
        }
    }
}
