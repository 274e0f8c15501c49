/*
 * Handles the logon form's Active Directory group check, decides whether the language list is
 * shown, restores a user's last language, and reads or seeds per-site licensing data in the
 * selected database. The service-backed methods share one pattern: on a WCF fault or communication
 * error they ask theConnectPlatformService to reconnect the affected proxy and, if that works, run
 * the call again; otherwise they log and carry on with default values. Database work goes through
 * LogonInfo.CreateDatabase, using a connection string fetched from the session proxy for the
 * chosen database name. Shared state lives in LogonInfo (UserSite, Session_Type,
 * SelectedLanguageID, IsLogonForm) and in the form's HideLanguageListBox flag. GetUserSiteLicense
 * reads Session_Type, so SetUserSiteDetails has to run first for the count to match the user's
 * class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Xml.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Security.Cryptography;

using PRILETOR.LWALSContract;

using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.Data;

using PRILETOR.LWServiceDataContracts;
using System.Runtime.Remoting.Services;
using System.Net.Sockets;

namespace LWPlatform
{
    public partial class LogonForm : System.Windows.Forms.Form
    {
        #region Validates user for active directory service
        /// <summary>
        /// Method to validate the active directory user by comparing against
        /// the group names mapped
        /// </summary>
        /// <param name="username">user name</param>
        /// <param name="password">password</param>
        /// <returns>Returns true if user is valid,otherwise false</returns>
        private bool IsValidUser(string username, string password)
        {
            string strDomainName = System.Environment.UserDomainName;
            // RootDSE is read only to learn the domain's default naming context, for example
            // DC=example,DC=com, which becomes the search base below. The entry is disposed right
            // after that single property read.
            DirectoryEntry deSchemaEntry = new DirectoryEntry("LDAP://RootDSE");
            string strSchemaPath = deSchemaEntry.Properties["defaultNamingContext"].Value.ToString();
            deSchemaEntry.Dispose();

            // Binding to the naming context with the caller's username and password makes the
            // search run under those credentials. The bind happens when FindOne executes, so
            // rejected credentials surface as an exception, and the catch below turns that into
            // false.
            DirectoryEntry myLdapConnection = new DirectoryEntry("LDAP://" + strSchemaPath, username, password);

            DirectorySearcher search = new DirectorySearcher(myLdapConnection);
            search.SearchRoot = myLdapConnection;
            // Matches the account by its samAccountName logon name anywhere in the subtree below
            // the naming context.
            search.Filter = string.Format("(samAccountName={0})", username);
            search.SearchScope = SearchScope.Subtree;
            try
            {
                // FindOne returns the first matching account, and the membership check below reads
                // that account's memberOf values.
                SearchResult result = search.FindOne();
                string groupName = GetLWRegGroupname();
                if (groupName.CompareTo("") == 0)//if there is no group mentioned then we are not authenticating anybody..
                    return false;

                bool IsValid = false;
                // memberOf holds the distinguished names of the groups the account belongs to, one
                // value per group.
                ResultPropertyValueCollection results = result.Properties["memberOf"];
                if (results.Count > 0)
                {
                    foreach (Object resultStr in results)
                    {
                        // Extracts the group's common name from a distinguished name. For CN=Sales
                        // Users,OU=Groups,DC=example,DC=com the split on '=' makes element 1
                        // 'Sales Users,OU', and the split on ',' then leaves 'Sales Users'.
                        string[] nameParts = resultStr.ToString().Split('=');

                        string[] groupNameParts = nameParts[1].Split(',');
                        // Both sides are trimmed and compared without regard to case, so a
                        // registry value of ' sales users ' still matches. The first match ends
                        // the loop.
                        if (groupNameParts[0].Trim().Equals(groupName.Trim().ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            IsValid = true;
                            break;
                        }
                    }

                }

                // IsTimeOut is cleared only on a successful check. Every false return leaves it as
                // it was.
                if (result != null & IsValid == true)
                {
                    IsTimeOut = false;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any directory error, including bad credentials or an unreachable domain, is
                // logged to file under the IsValidUser2 tag and treated as an invalid user.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " IsValidUser2", Error.LOG_TYPE.ERROR.ToString());
                return false;
            }

        }

        /// <summary>
        /// Method to read the group name from the registry settings
        /// </summary>
        /// <returns>Returns the group name</returns>
        private string GetLWRegGroupname()
        {
            // Returns an empty string when the registry object is absent or reading
            // AuthenticationGroup throws. IsValidUser treats that as no group configured and
            // rejects every user.
            string GroupName = string.Empty;
            try
            { 
                if (theLWRegistry != null)
                {
                    GroupName = theLWRegistry.AuthenticationGroup;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString(), Error.LOG_TYPE.EXCEPTION.ToString());
            }

            return GroupName;
        }
        #endregion

        #region Method to hide the language dropdown
        /// <summary>
        /// Method to hide the language dropdown
        /// user-specific level/site-specific level/cfg file
        /// </summary>

        private void HideLanguageList()
        {
            // userValue holds a per-user override and registryValue the site-wide setting. Each
            // stays null when its source yields nothing, and the computation below branches on
            // which of them are null.
            object userValue = null;
            object registryValue = null;
            try
            {
                // A per-user override applies only when an exception entry matches both the
                // current Windows logon name and the HideLanguage key. The first such entry wins.
                LWUserException theLWUserException = theLWUserExceptionList.FirstOrDefault(u => u.UserID.Equals(System.Environment.UserName)
                                                                                            && u.RegistryException.Equals("HideLanguage"));
                if (theLWUserException != null)
                {
                    // The override is kept as an object and converted only when the result is
                    // computed, so a non-numeric override surfaces there as a conversion error.
                    userValue = theLWUserException.RegistryValue;
                }

                #region Registry Value
                try
                {
                    // The site-wide value is fetched from the authentication service, not from the
                    // local registry object.
                    registryValue = theAuthenticationProxy.GetHideLanguageFromLWRegistry();
                }
                catch (FaultException<LWError> faultException)
                {
                    // The catches run from most to least specific. FaultException<LWError> derives
                    // from FaultException, and both, like CommunicationObjectFaultedException,
                    // derive from CommunicationException; C# rejects a base-type catch placed
                    // ahead of a derived one.
                    if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                    {
                        // The retried call sits inside the catch block, so if it fails again the
                        // exception skips these handlers and reaches the outer catch, which logs
                        // it to file.
                        registryValue = theAuthenticationProxy.GetHideLanguageFromLWRegistry();
                    }
                    else
                    {
                        // Without a reconnection, only the server-supplied fault detail is logged
                        // to the database. registryValue stays null, so the visibility flag keeps
                        // its current value.
                        LWError theLWError = faultException.Detail;
                        if (theLWError != null)
                        {
                            LWErrorHandler.LogErrorToDB(
                                theLWError.ErrorMessage,
                                Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                                Error.LOG_TYPE.ERROR.ToString(),
                                theLWError.ApplicationName,
                                theLWError.AssemblyName,
                                theLWError.AssemblyVersion,
                                theLWError.ClassName,
                                "Method:" + theLWError.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException faultException)
                {
                    if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                    {
                        registryValue = theAuthenticationProxy.GetHideLanguageFromLWRegistry();
                    }
                    else
                    {
                        // Plain faults and channel errors are logged through
                        // Authentication.LogError instead, tagged with the method name and the
                        // exception type.
                        Authentication.LogError(
                            faultException,
                            Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                            Error.LOG_TYPE.ERROR.ToString(),
                            "LogonForm",
                            "Method:HideLanguageList, ServiceName:Authentication, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException communicationObjectFaultedException)
                {
                    // A faulted WCF channel cannot be reused, which is why reconnection must
                    // succeed before the call is retried.
                    if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                    {
                        registryValue = theAuthenticationProxy.GetHideLanguageFromLWRegistry();
                    }
                    else
                    {
                        Authentication.LogError(
                            communicationObjectFaultedException,
                            Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                            Error.LOG_TYPE.ERROR.ToString(),
                            "LogonForm",
                            "Method:HideLanguageList, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException communicationException)
                {
                    if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                    {
                        registryValue = theAuthenticationProxy.GetHideLanguageFromLWRegistry();
                    }
                    else
                    {
                        Authentication.LogError(
                            communicationException,
                            Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                            Error.LOG_TYPE.ERROR.ToString(),
                            "LogonForm",
                            "Method:HideLanguageList, ServiceName:Authentication, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception ex)
                {
                    // Any other error is logged to file, and the method still goes on to the
                    // result computation with registryValue null.
                    LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString(), Error.LOG_TYPE.EXCEPTION.ToString());
                }

                #endregion
                #region Compute Result

                // With no site-wide value the flag keeps its previous setting, even when a
                // per-user override exists.
                if (registryValue != null)
                {
                    if (userValue == null)
                    {
                        // Without a user override, only a site value of 0 shows the list. 1, -1 or
                        // any other number hides it, and a non-numeric value throws into the outer
                        // catch.
                        if (Convert.ToInt32(registryValue.ToString()) == 0 && userValue == null)
                        {
                            HideLanguageListBox = false;
                        }
                        else
                        {
                            HideLanguageListBox = true;
                        }

                    }
                    else
                    {
                        // With a user override, the list is shown only when the user value is 0
                        // and the site value is -1 or 0. For example, site 0 with user 1 hides it,
                        // and so does site 1 with user 0.
                        if (Convert.ToInt32(registryValue.ToString()) == -1 && Convert.ToInt32(userValue.ToString()) == 0)
                        {
                            HideLanguageListBox = false;
                        }
                        else if (Convert.ToInt32(registryValue.ToString()) == 0 && Convert.ToInt32(userValue.ToString()) == 0)
                        {
                            HideLanguageListBox = false;
                        }
                        else
                        {
                            HideLanguageListBox = true;
                        }
                    }
                }
                //For all hidden case set the location for the language dropdown properties
                if (!HideLanguageListBox & HideDatabaseListBox)
                {
                    // This runs after the flag is final, so the layout follows the combination
                    // computed above. HideDatabaseListBox must already hold its value when this
                    // method is called.
                    ResetLanguageListboclocation();
                }
                // When both lists are hidden, authentication is AD and single sign-on is on,
                // IsLogonForm is cleared. GetLastSelectedLanguage and other code branch on that
                // flag to take the path that uses no form.
                if (HideDatabaseListBox & HideLanguageListBox & strAuthenticationType == "AD" & SingleSignOn)
                {
                    LogonInfo.IsLogonForm = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString(), Error.LOG_TYPE.EXCEPTION.ToString());
            }
        }

        private void ResetLanguageListboclocation()
        {
            // Sets fixed pixel positions and sizes for the language group box and its list box.
            // Visibility and contents are not touched.
            LanguageGroupBox.Location = new System.Drawing.Point(287, 102);
            LanguageGroupBox.Size = new System.Drawing.Size(184, 150);
            LanguageListBox.Location = new System.Drawing.Point(17, 19);
            LanguageListBox.Size = new System.Drawing.Size(152, 108);
        }
        #region Get User Selected Language

        /// <summary>
        /// Method to Get the user selected language from the database for the first time login user
        /// </summary>
        private void GetLastSelectedLanguage()
        {
            // languageID is filled by the service through ref and stays 0 unless the call assigns
            // it.
            int languageID = 0;
            string SelectedLanguage = string.Empty;
            try
            {
                // Nothing happens without a selected database item, even on the path that reads
                // LogonInfo.DatabaseName instead of the list box.
                if (!(DataBaseListBox.SelectedItem == null))
                {
                    if (LogonInfo.IsLogonForm)
                    {
                        // On the visible form the database name comes from the list box selection.
                        // Otherwise LogonInfo.DatabaseName is used.
                        SelectedLanguage = theAuthenticationProxy.GetLastSelectedLanguage(System.Environment.UserName,
                                                                        Convert.ToString(DataBaseListBox.SelectedItem), ref languageID);
                    }
                    else
                    {
                        SelectedLanguage = theAuthenticationProxy.GetLastSelectedLanguage(System.Environment.UserName, LogonInfo.DatabaseName, ref languageID);
                    }
                    if (LogonInfo.IsLogonForm)
                    {
                        // The saved name is applied only if the list already has a selection.
                        // FindString does a case-insensitive prefix match and returns -1 when no
                        // entry starts with the trimmed name, and assigning -1 clears the
                        // selection.
                        if (LanguageListBox.SelectedIndex >= 0 && !string.IsNullOrEmpty(SelectedLanguage))
                        {
                            int languageIndex = LanguageListBox.FindString(SelectedLanguage.Trim());
                            LanguageListBox.SelectedIndex = languageIndex;
                        }
                    }
                    else
                    {
                        // 97 is stored unchanged, while any other ID is shifted down by one. For
                        // example, 5 becomes 4, and an unset 0 becomes -1.
                        if (languageID == 97)
                        {
                            LogonInfo.SelectedLanguageID = languageID;
                        }
                        else
                        {
                            //the language ID stored in USERHEAD is one more than the language ID of the languages table
                            LogonInfo.SelectedLanguageID = languageID - 1;
                        }
                    }
                }
            }
            catch (FaultException<LWError> faultException)
            {
                // A reconnected proxy restarts the whole method, repeating both the service call
                // and the list or LogonInfo update. When reconnection fails, the error is logged
                // and the selection is left alone.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedLanguage();
                }
                else
                {
                    LWError theLWError = faultException.Detail;
                    if (theLWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage,
                           Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                           Error.LOG_TYPE.ERROR.ToString(),
                           theLWError.ApplicationName,
                            theLWError.AssemblyName,
                             theLWError.AssemblyVersion,
                           theLWError.ClassName,
                           "Method:" + theLWError.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException faultException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedLanguage();
                }
                else
                {
                    Authentication.LogError(
                        faultException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetLastSelectedLanguage, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException communicationObjectFaultedException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedLanguage();
                }
                else
                {
                    Authentication.LogError(
                        communicationObjectFaultedException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetLastSelectedLanguage, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException communicationException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedLanguage();
                }
                else
                {
                    Authentication.LogError(
                        communicationException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetLastSelectedLanguage, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Errors outside the service catches, such as a failing ListBox assignment, are
                // logged to file under the GetSelLang tag.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " GetSelLang", Error.LOG_TYPE.ERROR.ToString());
            }
        }
        #endregion

        #region Events
        private void LogonForm_Shown(object sender, EventArgs e)
        {
            // Focus moves to the user name box only when the resume setting, upper-cased, equals
            // PROMPT_PW_USERID. A null or empty setting leaves focus where the form put it.
            if (!string.IsNullOrEmpty(strSec_Resume_Proc_Value) && strSec_Resume_Proc_Value.ToUpperInvariant().Equals("PROMPT_PW_USERID"))
            {
                UserTextBox.Focus();
            }
        }
        #endregion

        #region Get User Site information
        /// <summary>
        /// Method to Get User Site Information from User License
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>void</returns>
        private void SetUserSiteDetails(string strUser, string strDatabaseName)
        {
            string strCmd = string.Empty;
            Database dbLocal = null;
            string sSql = string.Empty;
            try
            {
                if (theSessionProxy != null)
                {
                    // Selects the active USERHEAD row whose INITIALS equal the user. Single quotes
                    // are doubled, so a value such as AB'C stays one SQL literal.
                    sSql = "SELECT USER_SITE,USER_CLASS FROM USERHEAD WHERE INITIALS = '" + strUser.Replace("'", "''") + "' AND CURRENT_STATE='ACTIVE'";
                    // The connection string comes from the session service for the given database,
                    // so the proxy check above gates all database access in this method.
                    dbLocal = LogonInfo.CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    using (IDataReader drLocal = dbLocal.ExecuteReader(CommandType.Text, sSql))
                    {
                        if (drLocal != null)
                        {
                            // Each row read overwrites the previous values, so with several active
                            // rows the last one wins. With no rows, LogonInfo keeps its earlier
                            // site and session type.
                            while (drLocal.Read())
                            {
                                LogonInfo.UserSite = Convert.ToString(drLocal["USER_SITE"]);
                                // A NULL or blank USER_SITE becomes FLOATING, the same site name
                                // whose classes AddDefaultSiteConfiguration fills in.
                                if (string.IsNullOrWhiteSpace(LogonInfo.UserSite))
                                {
                                    LogonInfo.UserSite = "FLOATING";
                                }

                                //may be this flow won't arise because USER_CLASS may be a must for a user
                                int user_session_type = -1;
                                // Convert.ToString turns a database NULL into an empty string, so
                                // a missing class keeps -1 and falls to the default branch. A
                                // non-numeric class throws and is logged by the last catch.
                                if (!string.IsNullOrWhiteSpace((Convert.ToString(drLocal["USER_CLASS"]))))
                                {
                                    user_session_type = Convert.ToInt32(drLocal["USER_CLASS"]);
                                }
                                // Class numbers map one-to-one onto the SessionType values. Any
                                // other number, including -1, counts as Floating.
                                switch (user_session_type)
                                {

                                    case (int)SessionType.Integral:
                                        {
                                            LogonInfo.Session_Type = SessionType.Integral;
                                            break;
                                        }

                                    case (int)SessionType.Named:
                                        {
                                            LogonInfo.Session_Type = SessionType.Named;
                                            break;
                                        }

                                    case (int)SessionType.Floating:
                                        {
                                            LogonInfo.Session_Type = SessionType.Floating;
                                            break;
                                        }
                                    case (int)SessionType.ReadOnly:
                                        {
                                            LogonInfo.Session_Type = SessionType.ReadOnly;
                                            break;
                                        }

                                    default:
                                        {
                                            LogonInfo.Session_Type = SessionType.Floating;
                                            break;
                                        }
                                }
                            }
                            drLocal.Close();
                        }
                    }
                }
            }
            catch (FaultException<LWError> faultException)
            {
                // After a session service failure with successful reconnection, the lookup runs
                // again from the start. Otherwise the fault detail or exception is logged.
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    LWError theLWError = faultException.Detail;
                    if (theLWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage,
                                                    Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                                                    Error.LOG_TYPE.ERROR.ToString(),
                                                    theLWError.ApplicationName,
                                                    theLWError.AssemblyName,
                                                    theLWError.AssemblyVersion,
                                                    theLWError.ClassName,
                                                    "Method:" + theLWError.MethodName +
                                                    ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException faultException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        faultException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:SetUserSiteDetails, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException communicationObjectFaultedException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        communicationObjectFaultedException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:SetUserSiteDetails, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException communicationException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        communicationException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:SetUserSiteDetails, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " GetUserSiteD", Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Method to Get User Site Information from User License
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strDatabaseName"></param>
        /// <param name="strSite"></param>
        /// <returns>intLicCount</returns>
        private int GetUserSiteLicense(string strUser, string strDatabaseName, string strSite)
        {
            int intLicCount = 0;
            Database dbLocal = null;
            string strCmd = string.Empty;
            string strLicense = string.Empty;
            try
            {
                if (theSessionProxy != null)
                {
                    // The site configuration is a single DATASTORE entry keyed
                    // CNF/SITECONFIG/GENERAL, with KEY3 matched without regard to case. Its DATA
                    // column holds XML.
                    strCmd = "SELECT DATA FROM DATASTORE WHERE KEY1='CNF' AND KEY2='SITECONFIG' AND UPPER(KEY3)='GENERAL'";
                    dbLocal = LogonInfo.CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    object objSiteConfiguration = dbLocal.ExecuteScalar(System.Data.CommandType.Text, strCmd);
                    // A missing row or NULL data leaves the count at 0.
                    if (objSiteConfiguration != null && objSiteConfiguration != DBNull.Value)
                    {
                        strLicense = Convert.ToString(objSiteConfiguration);
                        // XElement.Parse throws on malformed XML. The last catch logs that, and 0
                        // is returned.
                        XElement xelement = XElement.Parse(strLicense);
                        // Sites are matched by NAME without regard to case. For example,
                        // <USERSITES><USERSITE NAME="FLOATING"><USERCLASS NAME="Named"
                        // COUNT="5"/></USERSITE></USERSITES> with strSite floating and
                        // Session_Type Named yields 5.
                        IEnumerable<XElement> usersites =
                               from el in xelement.Descendants("USERSITES").Descendants("USERSITE")
                               where el.Attribute("NAME").Value.Equals(strSite, StringComparison.OrdinalIgnoreCase)
                               select el;

                        foreach (XElement el in usersites)
                        {
                            // Classes are matched against the name of LogonInfo.Session_Type, so
                            // it must already hold this user's class. An element without a NAME
                            // attribute throws, and the error is logged.
                            IEnumerable<XElement> sessiontypes =
                                  from xel in el.Elements("USERCLASS")
                                  where xel.Attribute("NAME").Value.Equals(Convert.ToString(LogonInfo.Session_Type), StringComparison.OrdinalIgnoreCase)
                                  select xel;

                            foreach (XElement xel in sessiontypes)
                            {
                                // The break only leaves the class loop. If several sites share the
                                // name, the last site with a matching class decides the count, and
                                // a non-numeric COUNT throws and is logged.
                                intLicCount = Convert.ToInt32(xel.Attribute("COUNT").Value);
                                break;

                            }
                        }
                    }
                }
            }
            catch (FaultException<LWError> faultException)
            {
                // Session service failures follow the same reconnect-or-log pattern as
                // SetUserSiteDetails.
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    GetUserSiteLicense(strUser, strDatabaseName, strSite);
                }
                else
                {
                    LWError theLWError = faultException.Detail;
                    if (theLWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage,
                                                    Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                                                    Error.LOG_TYPE.ERROR.ToString(),
                                                    theLWError.ApplicationName,
                                                    theLWError.AssemblyName,
                                                    theLWError.AssemblyVersion,
                                                    theLWError.ClassName,
                                                    "Method:" + theLWError.MethodName +
                                                    ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException faultException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    GetUserSiteLicense(strUser, strDatabaseName, strSite);
                }
                else
                {
                    Authentication.LogError(
                        faultException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetUserSiteLicense, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException communicationObjectFaultedException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    GetUserSiteLicense(strUser, strDatabaseName, strSite);
                }
                else
                {
                    Authentication.LogError(
                        communicationObjectFaultedException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetUserSiteLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException communicationException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    GetUserSiteLicense(strUser, strDatabaseName, strSite);
                }
                else
                {
                    Authentication.LogError(
                        communicationException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:GetUserSiteLicense, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " GetUserSiteLic", Error.LOG_TYPE.ERROR.ToString());
            }

            // 0 covers no configuration, no matching site or class, and any failure.
            return intLicCount;
        }

        /// <summary>
        /// Method Isusersite config exist
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>boolean</returns>
        private bool IsUserSiteConfigExist(string strUser, string strDatabaseName)
        {
            Database dbLocal = null;
            string strCmd = string.Empty;
            bool isExist = false;
            try
            {
                if (theAuthenticationProxy != null)
                {
                    // Counts the same CNF/SITECONFIG/GENERAL entries that GetUserSiteLicense
                    // reads. Any count above zero means a site configuration is present.
                    strCmd = "SELECT COUNT(KEY1) FROM DATASTORE WHERE KEY1='CNF' AND KEY2='SITECONFIG' AND UPPER(KEY3)='GENERAL'";
                    dbLocal = LogonInfo.CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    // The scalar is null when no row comes back at all, and DBNull is treated as
                    // absent too.
                    object ojbExist = dbLocal.ExecuteScalar(System.Data.CommandType.Text, strCmd);
                    if (ojbExist != null && ojbExist != DBNull.Value)
                    {
                        int intExist = Convert.ToInt32(ojbExist);
                        if (intExist > 0)
                        {
                            isExist = true;
                        }
                    }

                }
            }
            catch (FaultException<LWError> faultException)
            {
                // On reconnection the check is repeated. Otherwise the failure is logged in the
                // same way as in the other session-backed methods.
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    IsUserSiteConfigExist(strUser, strDatabaseName);
                }
                else
                {
                    LWError theLWError = faultException.Detail;
                    if (theLWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage,
                                                    Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                                                    Error.LOG_TYPE.ERROR.ToString(),
                                                    theLWError.ApplicationName,
                                                    theLWError.AssemblyName,
                                                    theLWError.AssemblyVersion,
                                                    theLWError.ClassName,
                                                    "Method:" + theLWError.MethodName +
                                                    ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException faultException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    IsUserSiteConfigExist(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        faultException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:IsUserSiteConfigExist, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException communicationObjectFaultedException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    IsUserSiteConfigExist(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        communicationObjectFaultedException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:IsUserSiteConfigExist, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException communicationException)
            {
                if (
                    theConnectPlatformService.ReConnectedSessionServiceIfFaulted(
                        theSessionProxy))
                {
                    IsUserSiteConfigExist(strUser, strDatabaseName);
                }
                else
                {
                    Authentication.LogError(
                        communicationException,
                        Error.SECURITY_LEVEL.SECURITY_2.ToString(),
                        Error.LOG_TYPE.ERROR.ToString(),
                        "LogonForm",
                        "Method:IsUserSiteConfigExist, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " IsUserSiteCFG", Error.LOG_TYPE.ERROR.ToString());
            }
            // False is also the result on every failure path, so the return value alone cannot
            // tell a missing configuration from an unreachable database.
            return isExist;
        }

        /// <summary>
        /// Method for insertion of user site default values
        /// </summary>
        /// <param name="strDatabaseName"></param>
        /// <returns>void</returns>
        private void AddDefaultSiteConfiguration(string strDatabaseName)
        {
            string strLicense = string.Empty;
            string strOptCode = string.Empty;
            bool isLife = false;
            int intLicCount = 0;
            Hashtable hTable = null;
            string queryString = string.Empty;
            StringBuilder sbInsertCmd = new StringBuilder();
            Database dbLocal = null;
            string strDataBaseType = string.Empty;

            try
            {
                // The default configuration XML comes from the license component.
                // GetSessionTypesDetails then turns its SESSIONTYPE entries into a
                // name-to-option-code table, used below to rewrite USERCLASS counts.
                strLicense = LWLicense.GenerateSiteConfig();
                hTable = GetSessionTypesDetails(strLicense);
                if (!string.IsNullOrEmpty(strLicense))
                {
                    XElement xelement = XElement.Parse(strLicense);
                    // Only the site named exactly FLOATING has its counts filled in; this match is
                    // case-sensitive, unlike the one in GetUserSiteLicense. Other sites keep the
                    // counts the license component generated.
                    IEnumerable<XElement> usersites =
                            from el in xelement.Descendants("USERSITES").Descendants("USERSITE")
                            where el.Attribute("NAME").Value.Equals("FLOATING")
                            select el;
                    foreach (XElement el in usersites)
                    {
                        IEnumerable<XElement> sessiontypes =
                               from xel in el.Elements("USERCLASS")
                               select xel;

                        foreach (XElement xel in sessiontypes)
                        {
                            // Each USERCLASS NAME is looked up in the table. A name without a
                            // SESSIONTYPE entry gives null, which Convert.ToString turns into an
                            // empty option code.
                            strOptCode = Convert.ToString(hTable[xel.Attribute("NAME").Value]);
                            // getOptCodeInforamtion decodes the option code. Only its count output
                            // is used here, while the query string and the isLife flag are
                            // ignored.
                            LWLicense.getOptCodeInforamtion(strOptCode, out queryString, out isLife, out intLicCount);
                            // COUNT must already exist on every USERCLASS. A missing attribute
                            // throws, and the insert below is skipped.
                            xel.Attribute("COUNT").Value = intLicCount.ToString();

                        }
                    }
                    if (theLWRegistry != null)
                    {
                        // The database type picks the timestamp literal format in
                        // LogonInfo.QueryDateTime. It stays empty when the registry object is
                        // absent.
                        strDataBaseType = Convert.ToString(theLWRegistry.DatabaseType);
                    }
                    // Version is 1 and hSec is 0. Created_By is the upper-cased, trimmed logon
                    // name with quotes doubled.
                    sbInsertCmd.Append("INSERT INTO DATASTORE(Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,hSec) VALUES (");
                    // The XML goes into the statement through the single ? placeholder as a
                    // parameter value rather than as inline text, so its quotes need no doubling.
                    sbInsertCmd.Append("'CNF','SITECONFIG','General',1,?," + LogonInfo.QueryDateTime(DateTime.Now, strDataBaseType) + ",");
                    sbInsertCmd.Append("'" + UserTextBox.Text.ToUpperInvariant().Trim().Replace("'", "''") + "'," + 0 + " )");
                    // The connection string again comes from the session proxy for the named
                    // database.
                    dbLocal = LogonInfo.CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    DbCommand dbCommand = dbLocal.DbProviderFactory.CreateCommand();
                    dbCommand = dbLocal.GetSqlStringCommand(sbInsertCmd.ToString());
                    dbCommand.CommandType = CommandType.Text;
                    dbCommand.Connection = dbLocal.CreateConnection();
                    DbParameter param = dbCommand.CreateParameter();
                    param.ParameterName = "";
                    // Data receives the modified XML, with the FLOATING class counts updated.
                    param.Value = xelement.ToString();
                    dbCommand.Parameters.Add(param);
                    // This method does not check for an existing row. IsUserSiteConfigExist
                    // performs that check.
                    dbLocal.ExecuteNonQuery(dbCommand);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from parsing to the insert, is logged to file and not rethrown, so
                // callers get no signal that the row was not written.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " AddDefSite", Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Method to Get session types details
        /// </summary>
        /// <param name="strSiteConfig"></param>
        /// <returns>Hashtable of sessions type details</returns>
        private Hashtable GetSessionTypesDetails(string strSiteConfig)
        {
            Hashtable hTable = new Hashtable();
            try
            {
                // Collects every SESSIONTYPE element at any depth and maps its NAME to its
                // OPTIONCODE.
                XElement xelement = XElement.Parse(strSiteConfig);

                IEnumerable<XElement> siteconfigs =
                       from el in xelement.Descendants("SESSIONTYPE")
                       select el;
                foreach (XElement el in siteconfigs)
                {
                    // Hashtable.Add throws on a repeated NAME, and a missing attribute throws as
                    // well. The catch rethrows either one to AddDefaultSiteConfiguration, which
                    // logs it.
                    hTable.Add(el.Attribute("NAME").Value, el.Attribute("OPTIONCODE").Value);
                }
            }
            catch
            {
                throw;
            }
            // The table is returned only when every element was added, so callers never receive a
            // partial table.
            return hTable;
        }

        #endregion

        #region Get User EmailAddress
        /// <summary>
        /// Method to Get User EmailAddress Information from User Head
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>string</returns>
        private string GetUserEmailAddress(int userId, string strDatabaseName)
        {
            string emailAddress = string.Empty;
            Database dbLocal = null;
            string strCmd = string.Empty;
            try
            {
                if (theSessionProxy != null)
                {
                    // Matches UNUMBER against the number written as a quoted literal. Only active
                    // state is not checked here, unlike in SetUserSiteDetails.
                    strCmd = "SELECT EMAIL_ADDRESS FROM USERHEAD WHERE UNUMBER = '" + userId + "' ";
                    dbLocal = LogonInfo.CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    using (IDataReader drLocal = dbLocal.ExecuteReader(CommandType.Text, strCmd))
                    {
                        if (drLocal != null)
                        {
                            while (drLocal.Read())
                            {
                                // With several rows the last address read wins. A NULL column
                                // becomes an empty string, and no row or a failure also gives an
                                // empty string.
                                emailAddress = Convert.ToString(drLocal["EMAIL_ADDRESS"]);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SECURITY_2.ToString() + " GetUserSiteD", Error.LOG_TYPE.ERROR.ToString());
            }
            return emailAddress;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose. CleanUpClient runs on
            // every call, including the finalizer path where disposing is false, and does so
            // before the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            CleanUpClient();
            base.Dispose(disposing);
        }
        #endregion
    }
}
