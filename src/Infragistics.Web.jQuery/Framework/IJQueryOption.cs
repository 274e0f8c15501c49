namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Provides the ability to give a jQuery specific representation of ones-self.
    /// </summary>
    public interface IJQueryOption
    {
        /// <summary>
        /// Gives a jQuery specific represenation of ones-self.
        /// </summary>
        /// <returns>Returns a jQuery specific represenation of ones-self.</returns>
        string ToOption();
    }
}
