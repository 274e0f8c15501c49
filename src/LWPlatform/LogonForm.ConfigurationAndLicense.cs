/*
 * Runs the logon form's start-up checks. It connects the authentication, session and license
 * service proxies and publishes them on LogonInfo, then loads registry and exception settings for
 * the user and workstation. It also verifies the control file folder and decides whether a license
 * allows this logon. The other methods call through the proxy fields that
 * InitializeSingletonObject fills. Service faults follow one pattern: ask
 * theConnectPlatformService to reconnect the faulted proxy, retry on success, otherwise log the
 * fault and continue or report failure.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Security;
using System.IO;
using System.Data.OleDb;
using System.Reflection;
using PRILETOR;
using PRILETOR.LWServiceDataContracts;
using LWPlatformServiceHelper;
#endregion

namespace LWPlatform
{
    public partial class LogonForm : Form
    {
        #region Form methods
        /// <summary>
        /// Loads three things into form fields through the authentication proxy: the registry
        /// detail for the database, the workstation exception for this workstation, and the user
        /// exceptions for userName. With a null proxy it does nothing, and the fields keep their
        /// previous values.
        /// </summary>
        private void InitializeSyscfgValues(string userName,string databaseName)
        {
            try
            {

                if (theAuthenticationProxy != null)
                {
                    theLWRegistry = theAuthenticationProxy.GetRegistryDetail(databaseName);
                    theLWWorkstationException = theAuthenticationProxy.GetWorkstationException(LWSessionManagement.WorkStationID);
                    // The list is rebuilt on each call, so a retry after reconnecting replaces the
                    // user exceptions rather than duplicating them. If the service returns null,
                    // AddRange throws ArgumentNullException, which leaves through the final
                    // rethrow.
                    theLWUserExceptionList = new List<LWUserException>();
                    theLWUserExceptionList.AddRange(theAuthenticationProxy.GetUserException(userName));
                }
            }
            catch (FaultException<LWError> lwEx)
            {
                // The catch clauses run from most to least derived, since C# rejects a base-type
                // clause placed before a derived one. FaultException<LWError> derives from
                // FaultException, and it and CommunicationObjectFaultedException both derive from
                // CommunicationException. Each clause asks for a reconnect and, on success, reruns
                // the whole method with the same arguments.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    // A rerun that faults again takes the same path, so the load repeats for as
                    // long as each reconnect reports success.
                    InitializeSyscfgValues(userName, databaseName);
                }
                else
                {
                    // The typed fault carries the server-side error details, which are logged to
                    // the database as reported; a null Detail logs nothing. Fields assigned before
                    // the fault keep their new values.
                    LWError lwError = lwEx.Detail;
                    if (lwError != null)
                    {
                        LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }

            }
            catch (FaultException ex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    InitializeSyscfgValues(userName, databaseName);
                }
                else
                {
                    // Untyped faults are logged with the local class and method name instead of
                    // server details. The method then returns normally without rethrowing.
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    InitializeSyscfgValues(userName, databaseName);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    InitializeSyscfgValues(userName, databaseName);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                // Exceptions not tied to the service channel propagate to the caller unchanged.
                throw;
            }
        }
        /// <summary>
        /// Returns true only when the control file folder exists and holds a file matching LE*.CTL.
        /// Each failing case shows a message box, writes a file log entry and returns false.
        /// </summary>
        private bool CheckControlFileExist()
        {
            bool isValid = true;
            try
            {
                //Check Control File exist or not
                if (!Directory.Exists(LWAuthenticateUtility.FixPath(AppSpec.ControlFilePath)))
                {
                    // This branch localizes its text through Localize.GetLocalText, while the
                    // control file messages below use literal strings.
                    MessageBox.Show(Localize.GetLocalText(0, "Path does not exist"), Localize.GetLocalText(0, "Logon Form"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Path does not exist"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "LogonForm");
                    isValid = false;
                }
                else
                {
                    // Matching is case-insensitive on Windows, so LE01.CTL and le.ctl both count,
                    // and only the first match is examined. A three-letter extension in the
                    // pattern also matches longer extensions that begin with it, such as LE1.CTLX.
                    string[] gHostDirS = Directory.GetFiles(LWAuthenticateUtility.FixPath(AppSpec.ControlFilePath), "LE*.CTL");

                    if (gHostDirS.Length > 0)
                    {
                        string gFoundFile = gHostDirS[0];
                        // The file was just listed, so this fails only if it disappears between
                        // the listing and the check. Convert.ToString returns the string
                        // unchanged.
                        if (!File.Exists(Convert.ToString(gFoundFile)))
                        {
                            MessageBox.Show("Control file not found", "Logon Form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            LWErrorHandler.LogErrorToFile("Control file not found", Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "LogonForm");
                            isValid = false;
                        }
                    }
                    else
                    {
                        // An empty folder, or one holding no matching file, reaches this branch.
                        MessageBox.Show("Control file not found", "Logon Form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile("Control file not found", Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "LogonForm");
                        isValid = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return isValid;
        }
        /// <summary>
        /// Loads the application spec and, when that read returns false, opens the control file
        /// selection dialog modally. The dialog result is not inspected, and the spec is not read
        /// again here.
        /// </summary>
        private void ReadAppSpec()
        {
            try
            {

                if (!AppSpec.ReadAppSpec())
                {
                    frmSelectControlDialog controlDialog = new frmSelectControlDialog();
                    controlDialog.ShowDialog();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes config file values through ConfigFile.SetValue only when
        /// LogonInfo.IsConfigFileRefresh is set; otherwise it does nothing.
        /// </summary>
        private void RefreshConfigFile()
        {
            try
            {
                if (LogonInfo.IsConfigFileRefresh)
                {
                    ConfigFile cFile = new ConfigFile();
                    cFile.SetValue();
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Creates the platform connection helper and connects the authentication, session and
        /// license services, in that order, against LogonInfo.PlatformServerPath. Each proxy is
        /// stored in a field and in LogonInfo. The first failed connection returns false at once,
        /// so later services are not connected while earlier proxies stay stored. Any exception is
        /// logged to file and also yields false.
        /// </summary>
        private bool InitializeSingletonObject()
        {
            try
            {

                theConnectPlatformService = ConnectPlatformService.CreateInstance();

                if (theConnectPlatformService.ConnectAuthenticationService(LogonInfo.PlatformServerPath,string.Empty, out theAuthenticationProxy))
                {
                    LogonInfo.TheAuthenticationProxy = theAuthenticationProxy;
                }
                else
                {
                    return false;
                }


                if (theConnectPlatformService.ConnectSessionService(LogonInfo.PlatformServerPath, string.Empty, out theSessionProxy))
                {
                    LogonInfo.TheSessionProxy = theSessionProxy;
                }
                else
                {
                    return false;
                }

                if (theConnectPlatformService.ConnectLicenseService(LogonInfo.PlatformServerPath, string.Empty, out theLicenseProxy))
                {
                    LogonInfo.TheLicenseProxy = theLicenseProxy;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex.Message, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "InitializeSingletonObject");
                return false;
            }
            return true;
            #endregion
        }

        // Function to check the license
        /// <summary>
        /// Function to check the license by calling the LWLicense class
        /// </summary>
        /// <param name="strLogonUser">For Login User</param>
        /// <param name="strDatabaseName">For Data base Name</param>
        /// <returns> Returns the true if license is Valid otherwise relavent message</returns>
        private bool CheckLicense(string strLogonUser, string strDatabaseName)
        {
            // isValid starts true and is only ever set to false below, except where the session
            // catch clauses replace it with the result of a rerun.
            bool isValid = true;
            // license stays -1 when no pool has room and LogonInfo.UserSite is empty. -1 matches
            // no case in the switch, so no license message appears.
            int license = -1;
            string appName = Application.ExecutablePath.ToUpper();
            int SessionCount = 0;
            int floatingSessionCount = 0;
            string LicenseNotAvilable = string.Empty;

            try
            {
                // The expiry reminder appears only when no session is running for this workstation
                // and the form is acting as the logon form. IsSessionRunning may update theLWUser
                // through its ref parameter.
                if (!theSessionProxy.IsSessionRunning(LWSessionManagement.WorkStationID, ref theLWUser) && LogonInfo.IsLogonForm)
                {
                    // Whenever we open the application, system wil notify the user that the current Application License will expires.
                    string CtlExpiryDate = LogonInfo.CtlExpiryDate;
                    // DateTime.Parse throws FormatException for an unparsable expiry date. That
                    // exception is not a communication exception, so it leaves through the final
                    // rethrow.
                    DateTime expiryDate = DateTime.Parse(CtlExpiryDate);
                    // Only the date parts are subtracted, so the time of day does not matter. An
                    // expiry on the 20th checked at any time on the 13th gives 7 and shows the
                    // reminder, while the 12th gives 8 and shows nothing. Past dates give negative
                    // values and never match.
                    int daysForExpiration = (expiryDate.Date - DateTime.Now.Date).Days;
                    if (daysForExpiration == 30 || daysForExpiration == 15 || daysForExpiration == 7 || daysForExpiration == 3 || daysForExpiration == 1)
                    {
                        string message = Localize.GetLocalText(0, "Your PRILETOR license is about to expire in " + daysForExpiration + " day(s). Please contact support@licensing.example to renew it.");
                        MessageBox.Show(this, message, Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // SetUserSiteDetails runs before anything below reads LogonInfo.UserSite.
                SetUserSiteDetails(strLogonUser, strDatabaseName);

                // lstMode is filled only when empty, so a list built earlier, including by an
                // earlier run of this method, is kept as is. A workstation with no running session
                // gets FULL. Otherwise the mode follows LogonInfo.Session_Type, with EXPLORER and
                // unlisted types falling back to FULL.
                if (lstMode.Count == 0)
                {
                    if (!theSessionProxy.IsWorkstationSessionRunning(LWSessionManagement.WorkStationID))
                    {
                        // modeDictionary maps each key to an enum member name, which is parsed
                        // case-sensitively. A missing key throws KeyNotFoundException and an
                        // unknown name throws ArgumentException; both are rethrown to the caller.
                        lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["FULL"], false));
                    }
                    else
                    {
                        switch (LogonInfo.Session_Type)
                        {

                            case SessionType.READONLY:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["READ ONLY"], false));
                                break;
                            case SessionType.LOGIN:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["LOGIN"], false));
                                break;
                            case SessionType.FULL:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["FULL"], false));
                                break;
                            case SessionType.AUTOMATION:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["AUTOMATION"], false));
                                break;
                            case SessionType.EXPLORER:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["FULL"], false));
                                break;
                            default:
                                lstMode.Add((SessionType)Enum.Parse(typeof(SessionType), modeDictionary["FULL"], false));
                                break;
                        }
                    }
                }

                string message1 = string.Empty;
                // totalSessionType starts with no flags and collects the union of every listed
                // mode.
                SessionType totalSessionType = 0;

                foreach (SessionType mode in lstMode)
                {
                    totalSessionType |= mode;
                    // EXPLORER and unlisted modes leave message1 as it was, so they repeat the
                    // previous label or add an empty one. For example, FULL then EXPLORER gives
                    // "Full/Full/".
                    switch (mode)
                    {
                        case SessionType.EXPLORER:
                            break;
                        case SessionType.READONLY:
                            message1 = "Read Only";
                            break;
                        case SessionType.LOGIN:
                            message1 = "Login";
                            break;
                        case SessionType.FULL:
                            message1 = "Full";
                            break;
                        case SessionType.AUTOMATION:
                            message1 = "Automation";
                            break;
                        default:
                            break;
                    }
                    LicenseNotAvilable += message1 + "/";
                }

                // lstMode is never empty here, so the text always holds a slash and the trailing
                // one is cut. "Read Only/Login/" becomes "Read Only/Login", which then gets the
                // localized "license required" suffix.
                LicenseNotAvilable = LicenseNotAvilable.Substring(0, LicenseNotAvilable.LastIndexOf("/"));
                LicenseNotAvilable = LicenseNotAvilable + " " + Localize.GetLocalText(0, "license required");

                // A FULL session skips this check. For other types, every flag of
                // LogonInfo.Session_Type must appear in the union of listed modes. Masking the
                // union with the session type and comparing the result reveals any missing flag,
                // and a missing flag ends the check with the required-licenses message.
                if (LogonInfo.Session_Type != SessionType.FULL)
                {
                    SessionType expectedModes = (totalSessionType & LogonInfo.Session_Type);

                    if (expectedModes != LogonInfo.Session_Type)
                    {
                        MessageBox.Show(this, LicenseNotAvilable, Localize.GetLocalText(0, "PRILETOR"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + LicenseNotAvilable, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;
                    }
                }
                // A default site configuration for the database is added when the user has none,
                // before the site and floating license totals are read.
                if (!IsUserSiteConfigExist(strLogonUser, strDatabaseName))
                {
                    AddDefaultSiteConfiguration(strDatabaseName);
                }
                // The site total uses the user's site and the floating total uses the fixed
                // FLOATING name; both feed the pool choice below.
                LogonInfo.TotalSiteLicense = GetUserSiteLicense(strLogonUser, strDatabaseName, LogonInfo.UserSite);
                LogonInfo.TotalFloatingLicense = GetUserSiteLicense(strLogonUser, strDatabaseName, "FLOATING");

                // The license proxy is connected here when no proxy is stored in the field.
                if (theLicenseProxy == null)
                {
                    theConnectPlatformService.ConnectLicenseService(out theLicenseProxy);
                }

                // Reads the count of sessions already allocated to the user's site. A failed call
                // leaves SessionCount at 0 and isValid false. The remaining steps still run, but
                // nothing later sets isValid back to true, so the method returns false.
                try
                {
                    SessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserSite);
                }
                catch (FaultException<LWError> licenseLwEx)
                {
                    // Unlike the floating count below, a typed fault here is logged without a
                    // reconnect attempt.
                    isValid = false;
                    LWError licenseError = licenseLwEx.Detail;
                    if (licenseError != null)
                    {
                        LWErrorHandler.LogErrorToDB(licenseError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), licenseError.ApplicationName, licenseError.AssemblyName, licenseError.AssemblyVersion, licenseError.ClassName, "Method:" + licenseError.MethodName + ", ServiceName:License, ExceptionType:FaultException<LWError>");
                    }
                }
                catch (FaultException licenseEx)
                {
                    // The retry inside this handler has no try of its own, so if it throws, the
                    // exception reaches the outer catch clauses for the session service.
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        SessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserSite);
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException licenseEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        SessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserSite);
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException licenseEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        SessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserSite);
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:CommunicationException");
                    }
                }

                try
                {
                    // Reads the same count for the floating pool, with the same fallbacks. Here a
                    // typed fault also gets one reconnect attempt.
                    floatingSessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), "FLOATING");
                }
                catch (FaultException<LWError> licenseLwEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        floatingSessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), "FLOATING");
                    }
                    else
                    {
                        isValid = false;
                        LWError licenseError = licenseLwEx.Detail;
                        if (licenseError != null)
                        {
                            LWErrorHandler.LogErrorToDB(licenseError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), licenseError.ApplicationName, licenseError.AssemblyName, licenseError.AssemblyVersion, licenseError.ClassName, "Method:" + licenseError.MethodName + ", ServiceName:License, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException licenseEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        floatingSessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), "FLOATING");
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException licenseEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        floatingSessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), "FLOATING");
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException licenseEx)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        floatingSessionCount = theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, strDatabaseName, LogonInfo.Session_Type.ToString(), "FLOATING");
                    }
                    else
                    {
                        isValid = false;
                        Authentication.LogError(licenseEx, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:License, ExceptionType:CommunicationException");
                    }
                }

                // appName becomes the upper-cased executable name without folder or extension:
                // C:\APPS\LOGON.EXE gives LOGON. A path without .EXE makes LastIndexOf return -1,
                // so Remove throws ArgumentOutOfRangeException, which the final catch rethrows.
                appName = appName.Substring(appName.LastIndexOf("\\") + 1);
                appName = appName.Remove(appName.LastIndexOf(".EXE"));

                #region SET THE SESSION CONSUMED BY SITE
                // Site seats are used first, then floating ones. With 5 site licenses and 5 site
                // sessions, but 3 floating licenses and 2 floating sessions, the session is
                // charged to FLOATING and the application license is checked. Only when both pools
                // are full and the user has a site is license set to 5, which shows the
                // licenses-in-use message.
                if (SessionCount < LogonInfo.TotalSiteLicense)
                {
                    LogonInfo.SessionConsumedBySite = LogonInfo.UserSite;
                    license = LWLicense.CheckApplicationLicense(appName, strDatabaseName, strOptionCode);
                }
                else if (floatingSessionCount < LogonInfo.TotalFloatingLicense)
                {
                    LogonInfo.SessionConsumedBySite = "FLOATING";
                    license = LWLicense.CheckApplicationLicense(appName, strDatabaseName, strOptionCode);
                }
                else if (!string.IsNullOrEmpty(LogonInfo.UserSite))
                {
                    license = 5;

                }
                // When no pool was chosen and no value is already present, FLOATING is recorded as
                // the consuming site; an existing value is kept.
                if (string.IsNullOrWhiteSpace(LogonInfo.SessionConsumedBySite))
                {
                    LogonInfo.SessionConsumedBySite = "FLOATING";
                }
                #endregion
                // Each listed result shows its message, logs it to file and sets isValid false.
                // Any other value, such as -1 or an unlisted result, leaves isValid as it was.
                // Results 3 and 4 append strOptionCode to the shown message.
                switch (license)
                {
                    case 0:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License not available"), Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "License not available"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                    case 1:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License has expired"), Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "License has expired"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                    case 2:
                        MessageBox.Show(this, Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                    case 3:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License not available") + ": " + strOptionCode, Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "License not available"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                    case 4:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License has expired") + ": " + strOptionCode, Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "License has expired"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                    case 5:
                        MessageBox.Show(this, Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "License"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        isValid = false;
                        break;
                }
            }
            catch (FaultException<LWError> lwEx)
            {
                // Typed session faults are logged without a reconnect attempt and fail the check.
                isValid = false;
                LWError lwError = lwEx.Detail;
                if (lwError != null)
                {
                    LWErrorHandler.LogErrorToDB(lwError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), lwError.ApplicationName, lwError.AssemblyName, lwError.AssemblyVersion, lwError.ClassName, "Method:" + lwError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }
            }
            catch (FaultException ex)
            {
                // After a successful reconnect, the whole check runs again, including
                // SetUserSiteDetails, the expiry reminder and both license counts. lstMode is
                // already filled, so its modes are reused rather than rebuilt.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    isValid = CheckLicense(strLogonUser, strDatabaseName);
                }
                else
                {
                    isValid = false;
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    isValid = CheckLicense(strLogonUser, strDatabaseName);
                }
                else
                {
                    isValid = false;
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    isValid = CheckLicense(strLogonUser, strDatabaseName);
                }
                else
                {
                    isValid = false;
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:CheckLicense, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                // Anything else, such as parsing or argument exceptions, propagates to the caller.
                throw;
            }
            return isValid;
        } 
    }
}
