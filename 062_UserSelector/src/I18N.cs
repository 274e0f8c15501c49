using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;

namespace UserSelector
{
    /// <summary>
    /// Static and shared by every caller: the connection, the language name and the culture name
    /// are held once, not per picker.
    /// </summary>
    public class I18N
    {
        static string strCultureName = "";
        static string strLanguageName;
        static Database theConnection;

        public static Database LWConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }

        public static string LanguageName
        {
            get { return strLanguageName; }
            // Stored upper-cased. A null value throws here.
            set { strLanguageName = value.ToUpper(); }
        }
        public static void SetCurrentCulture(string language)
        {
            string temp = "";
            // Matching ignores case. Any unlisted name falls back to en-US, and a null name
            // throws.
            switch (language.ToUpper())
            {
                case "ENGLISH":
                    temp = "en-US";
                    break;
                case "FRENCH":
                    temp = "fr";
                    break;
                case "CHINESE":
                    temp = "zh";
                    break;
                case "SPANISH":
                    temp = "es";
                    break;
                case "JAPANESE":
                    temp = "ja";
                    break;
                case "GERMAN":
                    temp = "de-DE";
                    break;
                case "ITALIAN":
                    temp = "it";
                    break;
                case "CHINESE-TRADITIONAL":
                    temp = "zh";
                    break;
                default:
                    temp = "en-US";
                    break;
            }
            strCultureName = temp;
            // Only the calling thread's culture changes. If the culture cannot be created, the
            // error is swallowed and the thread keeps its old culture, even though strCultureName
            // already holds the new name.
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(strCultureName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any failure in the lookup returns defaultString, so callers always get some text.
        /// </summary>
        public static string GetLocalText(int strId, string defaultString)
        {

            try
            {
                return Localize.GetLocalText(strId, defaultString);
            }
            catch 
            {
                return defaultString;
            }
            
        }

    }
}
