using LWPlatform;

namespace LWBusinessLayer
{
    /// <summary>
    /// Localised texts of the language the user signed in with, as loaded by
    /// Localize.LocalizeConn. A text with no translation keeps its default.
    /// </summary>
    public class I18N
    {
        /// <summary>
        /// Resource sets a text can be looked up in by its default text.
        /// </summary>
        public enum ResourceFiles
        {
            LWApplications
        }

        /// <summary>
        /// The translation of string number stringID, else defaultText.
        /// </summary>
        public static string GetLocalText(int stringID, string defaultText)
        {
            return Localize.GetLocalText(stringID, defaultText);
        }

        /// <summary>
        /// A text known only by its default text (string number 0).
        /// </summary>
        public static string GetLocalText(ResourceFiles resourceFile, string defaultText)
        {
            return Localize.GetLocalText(0, defaultText);
        }
    }

    /// <summary>
    /// Language of the texts written in the code. Used as a string number, it names no stored
    /// translation, so GetLocalText keeps the English default text.
    /// </summary>
    public enum LOCAL_LANGUAGE
    {
        ENUS = 0
    }
}
