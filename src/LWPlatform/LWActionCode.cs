/*
 * Holds an action's code, label and privilege flag; code in the same assembly sets the internal
 * fields, and other code reads them through get-only properties.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    public class LWActionCode 
    {
        internal string Action_Code = "";
        internal string Action_Label = "";
        /// <summary>
        /// Stays false unless set, so IsPrivAvailable reports false by default.
        /// </summary>
        internal bool Is_Priv_Available = false;
        public string ActionCode
        {
            get  {  return Action_Code; }
        }
        public string ActionLabel
        {
            get  {  return Action_Label; }
        }

        public bool IsPrivAvailable
        {
            get { return Is_Priv_Available; }
        }
   
    }
}
