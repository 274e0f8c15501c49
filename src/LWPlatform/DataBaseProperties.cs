/*
 * Keeps one process-wide database string in a static field that any code may read or replace.
 */
namespace LWPlatform
{
    public class DataBaseProperties
    {
        static string strdatabase = "";
       
        public static string DataBase
        {
            get
            {
                return strdatabase;
            }
            set
            {
                strdatabase = value;
            }
        }
    }
}
