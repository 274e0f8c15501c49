using LWSIMCServer;

namespace PRILETOR.PostResults6Lib
{
    /// <summary>
    /// Constants of the result posting.
    /// </summary>
    internal static class AppConstants
    {
        /// <summary>
        /// The application's empty date (SIMC.minDate) as the text an unset date of a result or
        /// analysis gives, so an audit from it to an unset date records no change.
        /// </summary>
        public static readonly string AppMinDate = SIMC.minDate.ToString();
    }
}
