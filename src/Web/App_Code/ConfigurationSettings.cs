using System;
using System.Collections.Generic;
using System.Linq;

using System.Configuration;
using System.Web;


    public sealed class ConfigurationSettings
    {
        private static ConfigurationSettings _Configurationsettings;

        private static List<string> lstPrivs = new List<string>();
        private static Dictionary<string, string> dictPagePrivs = new Dictionary<string, string>();
        private static int userID = 0;

        private bool hideMenu;
        private bool hideResults;
        private bool hideReportCreation;
        private string webMenu;

        /// <summary>
        /// Default constructor to hold configuration setting information.
        /// </summary>
        private ConfigurationSettings()
        {
        }

        /// <summary>
        /// Method to return instance of Configuration settings class type object.
        /// </summary>
        /// <returns></returns>
        public static ConfigurationSettings getInstance()
        {
            if (_Configurationsettings == null)
            {
                _Configurationsettings = new ConfigurationSettings();
            }
            return _Configurationsettings;
        }

        /// <summary>
        /// Method to validate request page againest the user privsleges.
        /// </summary>
        /// <param name="RequestedPage">request URl</param>
        /// <returns></returns>
        public bool CheckPrivileges(string RequestedPage)
        {
            string privilege = string.Empty;
            bool IsUserPreviliged = false;
            if (DictPagePrivs.Keys.Contains<string>(RequestedPage))
            {
                DictPagePrivs.TryGetValue(RequestedPage, out privilege);
                if (!string.IsNullOrEmpty(privilege))
                {
                    IsUserPreviliged = IsUserPrivileged(privilege, UserID);
                }
                else return true;
            }
            return IsUserPreviliged;
        }

        /// <summary>
        /// Function to Check Privelage Categories
        /// </summary>
        /// <param name="appPrivs">Application Priviliages</param>
        /// <param name="strUserId">UserID as String</param>
        /// <returns>Returns True if user has previliges or False.</returns>
        public static bool IsUserPrivileged(string appPrivs, int strUserId)
        {
            LWPlatform.WebAuthentication objWebAuth = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            Microsoft.Practices.EnterpriseLibrary.Data.Database objDatabase = objWebAuth.CreateDatabase();

            string strSQL = String.Empty;

            try
            {

                if (appPrivs == null || appPrivs == "")
                {
                    return true;
                }
                else
                {
                    strSQL = "SELECT URVALUE FROM URESOURCE " +
                    "WHERE UNUMBER = " + Convert.ToString(strUserId) + " AND URTYPE = 'PRIV' " +
                    "AND URVALUE = '" + appPrivs.Replace("'", "''") + "'";

                    object result = objDatabase.ExecuteScalar(System.Data.CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(strSQL));
                    if (result != null)
                    {
                        return true;
                    }
                }

            }
            catch (Exception exception)
            {
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, objWebAuth.DatabaseType));
                }
                else if (exception.Data["LASTSQL"] == null)
                {
                    exception.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, objWebAuth.DatabaseType);
                }

                throw exception;
            }

            return false;

        }

        /// <summary>
        /// Flag to hide menu.
        /// </summary>
        public bool HideMenu
        {
            get { return hideMenu; }
            set { hideMenu = value; }
        }

        /// <summary>
        /// Flag to hide results column in sample list grid.
        /// </summary>
        public bool HideResult
        {
            get { return hideResults; }
            set { hideResults = value; }
        }

        /// <summary>
        /// Flag to hide report report creation link.
        /// </summary>
        public bool HideReportCreation
        {
            get { return hideReportCreation; }
            set { hideReportCreation = value; }
        }

        /// <summary>
        /// xml file path specifying menu.
        /// </summary>
        public string WebMenu
        {
            get { return webMenu; }
            set { webMenu = value; }
        }

        /// <summary>
        /// User ID of current user
        /// </summary>
        public int UserID
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null && context.Session != null)
                {
                    object id = context.Session["ConfigurationSettings.UserID"];
                    return id == null ? 0 : (int)id;
                }
                return userID;
            }
            set
            {
                HttpContext context = HttpContext.Current;
                if (context != null && context.Session != null)
                {
                    context.Session["ConfigurationSettings.UserID"] = value;
                }
                else
                {
                    userID = value;
                }
            }
        }

        /// <summary>
        /// Contains list of Services/Pages Requeste.
        /// </summary>
        public static List<string> PRIVS
        {
            get { return lstPrivs; }
        }

        /// <summary>
        /// Contains dictionary of Page and it's validation privilege.
        /// </summary>
        public Dictionary<string, string> DictPagePrivs
        {
            get { return dictPagePrivs; }
        }
    }
