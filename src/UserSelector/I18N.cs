/*
 * Keeps static, process-wide language settings and wraps text lookup for the UI. SetCurrentCulture
 * turns a language name into a culture code and applies it to the calling thread. GetLocalText
 * passes a string ID and a fallback to Localize, and returns the fallback when the lookup throws.
 * The database and language name are only stored here for other code to read.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;

namespace UserSelector
{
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
            // Stored upper-cased, so "english" is read back as "ENGLISH"; a null value throws.
            set { strLanguageName = value.ToUpper(); }
        }
        public static void SetCurrentCulture(string language)
        {
            string cultureName = "";
            // Matching is case-insensitive; any unlisted name, including an empty one, falls
            // through to en-US, and both Chinese entries map to zh.
            switch (language.ToUpper())
            {
                case "ENGLISH":
                    cultureName = "en-US";
                    break;
                case "FRENCH":
                    cultureName = "fr";
                    break;
                case "CHINESE":
                    cultureName = "zh";
                    break;
                case "SPANISH":
                    cultureName = "es";
                    break;
                case "JAPANESE":
                    cultureName = "ja";
                    break;
                case "GERMAN":
                    cultureName = "de-DE";
                    break;
                case "ITALIAN":
                    cultureName = "it";
                    break;
                case "CHINESE-TRADITIONAL":
                    cultureName = "zh";
                    break;
                default:
                    cultureName = "en-US";
                    break;
            }
            strCultureName = cultureName;
            // If the culture cannot be created, the thread keeps its old culture, though
            // strCultureName already holds the new code.
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(strCultureName);
            }
            catch
            {
            }
        }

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
