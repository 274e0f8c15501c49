namespace LWBusinessLayer
{
    /// <summary>
    /// CommonFunctions' quote handling called on the string itself.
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
