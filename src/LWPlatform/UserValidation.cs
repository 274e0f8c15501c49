/*
 * Checks a user's logon through remote service proxies kept in LogonInfo, picking a check by
 * authentication type. AuthenticateUser first fetches the database connection string through the
 * session proxy, asking ConnectPlatformService to reconnect when that call faults. It then records
 * the database name and runs a domain, passwordless, workstation or plain credential check on the
 * authentication proxy. If the authentication proxy faults and its reconnect succeeds, the method
 * calls itself again; otherwise the failure is usually logged and false is returned. Callers set
 * SingleSignOn and IsTimeOut beforehand, because both steer the "AD" branch.
 */
using System;
using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWALSContract;
using System.ServiceModel;
using System.DirectoryServices;


namespace LWPlatform
{
    internal class UserValidation
    {
        private ILWSession theSessionProxy;
        private ILWLicense theLicenseProxy;
        /// <summary>
        /// Rebuilds faulted session or authentication proxies; after a successful reconnect the
        /// fresh proxy is read back from LogonInfo, not from the fields here.
        /// </summary>
        private ConnectPlatformService theConnectPlatformService;
        private ILWAuthentication theAuthenticationProxy;

        /// <summary>
        /// Read only on the "AD" path: when true, the user can be accepted without a password
        /// unless IsTimeOut is also set.
        /// </summary>
        private bool bSingleSignOn = false;

        /// <summary>SingleSignOn
        /// Property which Set/Get SingleSignOn Information
        /// </summary>
        public bool SingleSignOn
        {
            get { return bSingleSignOn; }
            set { bSingleSignOn = value; }
        }

        /// <summary>
        /// With SingleSignOn, true forces a full domain check instead of the passwordless one.
        /// </summary>
        private bool bIsTimeOut = false;

        /// <summary>IsTimeOut
        /// Property which Set/Get IsTimeOut(Either Previous session was time out or not)
        /// </summary>
        public bool IsTimeOut
        {
            get { return bIsTimeOut; }
            set { bIsTimeOut = value; }
        }

        /// <summary>
        /// UserValidation
        /// </summary>
        public UserValidation()
        {
            // These copies are only a starting point, because AuthenticateUser reloads both
            // proxies from LogonInfo on every call.
            theSessionProxy = LogonInfo.TheSessionProxy;
            theAuthenticationProxy = LogonInfo.TheAuthenticationProxy;
            theConnectPlatformService = ConnectPlatformService.CreateInstance();
        }


        /// <summary>
        /// AuthenticateUser
        /// Method performs Authenticate Information for UserName and Password through WCF services.
        /// </summary>
        /// <param name="theLWUser">LWUser Object</param>
        /// <param name="strAuthenticationType">Authentication type(i.e EvleZaLogin Or LORetained Or ADAuthentication Or SingleSignOn or WindowsAuthetication)</param>
        /// <returns>returns the Boolean value</returns>
        public bool AuthenticateUser(ref LWUser theLWUser, string strAuthenticationType, int strUserID = 0)
        {
            bool retValue = false;
            // A retry after a reconnect runs with the proxies that the reconnect put in LogonInfo.
            theSessionProxy = LogonInfo.TheSessionProxy;
            theAuthenticationProxy = LogonInfo.TheAuthenticationProxy;
            try
            {
                // This inner try keeps a failed connection-string lookup from stopping
                // authentication; apart from the retry calls inside its handlers, every error here
                // is handled and execution goes on to the authentication step.
                try
                {
                    LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(theLWUser.DatabaseName);
                }
                catch (FaultException<LWError> Ex)
                {
                    // The retry uses LogonInfo.TheSessionProxy because theSessionProxy still
                    // points at the faulted proxy. The retry sits outside the inner try, so an
                    // exception from it is caught by the outer handlers.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = LogonInfo.TheSessionProxy.GetConnectionString(theLWUser.DatabaseName);
                    }
                    else 
                    {
                        // Only faults that carry an LWError detail are logged, using the
                        // service-side application, assembly, class and method names.
                        LWError theLWError = Ex.Detail;
                        if (theLWError != null)
                        {
                            LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(),
                                Error.LOG_TYPE.DATABASE.ToString(),
                                theLWError.ApplicationName,
                                theLWError.AssemblyName,
                                theLWError.AssemblyVersion,
                                theLWError.ClassName,
                                "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException Ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = LogonInfo.TheSessionProxy.GetConnectionString(theLWUser.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(Ex, Error.SECURITY_LEVEL.HIGH.ToString(),
                           Error.LOG_TYPE.DATABASE.ToString(),
                           "LogonForm",
                           "Method:AuthenticateUser, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException Ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = LogonInfo.TheSessionProxy.GetConnectionString(theLWUser.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(Ex, Error.SECURITY_LEVEL.HIGH.ToString(),
                           Error.LOG_TYPE.DATABASE.ToString(),
                           "LogonForm",
                           "Method:AuthenticateUser, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException Ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = LogonInfo.TheSessionProxy.GetConnectionString(theLWUser.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(Ex, Error.SECURITY_LEVEL.HIGH.ToString(),
                           Error.LOG_TYPE.DATABASE.ToString(),
                           "LogonForm",
                           "Method:AuthenticateUser, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is logged to file and the method still continues, possibly
                    // with LogonInfo.ConnectionString left unchanged.
                    LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                // Set on every path before the user check, even if the connection string could not
                // be fetched.
                DataBaseProperties.DataBase = theLWUser.DatabaseName;
                // Order matters: "AD" with SingleSignOn is tested before plain "AD", and any type
                // other than "AD" or "LOCALGROUP" falls through to the password check.
                if (strAuthenticationType == "AD" && SingleSignOn)
                {
                    // With no LDAP ID supplied, the user's initials are used as the domain login
                    // name.
                    if (string.IsNullOrEmpty(theLWUser.LDAPUserID))
                    {
                        theLWUser.LDAPUserID = theLWUser.UserInitials;
                    }
                    if (IsTimeOut)
                    {
                        // After a timed-out session, single sign-on does not skip the password; a
                        // full domain check is required.
                        if (theAuthenticationProxy.AuthenticateDomainUser(ref theLWUser))
                        {
                            retValue = true;
                        }
                    }
                    else if (theAuthenticationProxy.AuthenticateUserWithoutPassword(ref theLWUser))
                    {
                        retValue = true;
                    }
                }
                else if (strAuthenticationType == "AD")
                {
                    if (string.IsNullOrEmpty(theLWUser.LDAPUserID))
                    {
                        theLWUser.LDAPUserID = theLWUser.UserInitials;
                    }
                    if (theAuthenticationProxy.AuthenticateDomainUser(ref theLWUser))
                    {
                        retValue = true;
                    }
                }
                else if (strAuthenticationType == "LOCALGROUP")
                {
                    if (string.IsNullOrEmpty(theLWUser.LDAPUserID))
                    {
                        theLWUser.LDAPUserID = theLWUser.UserInitials;
                    }
                    using (Authentication objAuth = new Authentication())
                    {
                        if (objAuth.AuthenticateWorkstationUser(theLWUser.LDAPUserID, theLWUser.Password))
                        {
                            retValue = theAuthenticationProxy.AuthenticateUserWithoutPassword(ref theLWUser);
                        }
                    }
                }
                else
                {
                    // A null password becomes "" before it is sent to the service, so the service
                    // receives an empty string rather than null.
                    if (string.IsNullOrEmpty(theLWUser.Password))
                    {
                        theLWUser.Password = "";
                    }
                    if (theAuthenticationProxy.AuthenticateUser(ref theLWUser))
                    {
                        retValue = true;
                    }
                }
                strUserID = theLWUser.UserID;
                return retValue;
            }
            catch (FaultException<LWError> Ex)
            {
                // Authentication-service faults are retried by reconnecting and calling
                // AuthenticateUser again. The retry repeats the whole sequence, including the
                // connection-string fetch, and its result is returned directly.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    return AuthenticateUser(ref theLWUser, strAuthenticationType, 0);
                }
                else
                {
                    LWError theLWError = Ex.Detail;
                    if (theLWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(theLWError.ErrorMessage, Error.SECURITY_LEVEL.HIGH.ToString(),
                            Error.LOG_TYPE.DATABASE.ToString(),
                            theLWError.ApplicationName,
                            theLWError.AssemblyName,
                            theLWError.AssemblyVersion,
                            theLWError.ClassName,
                            "Method:" + theLWError.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    return AuthenticateUser(ref theLWUser, strAuthenticationType, 0);
                }
            }
            catch (CommunicationObjectFaultedException Ex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    return AuthenticateUser(ref theLWUser, strAuthenticationType, 0);
                }
                else
                {
                    Authentication.LogError(Ex, Error.SECURITY_LEVEL.HIGH.ToString(),
                       Error.LOG_TYPE.DATABASE.ToString(),
                       "LogonForm",
                       "Method:AuthenticateUser, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException Ex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    return AuthenticateUser(ref theLWUser, strAuthenticationType, 0);
                }
                else
                {
                    Authentication.LogError(Ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString(),
                        "LogonForm",
                        "Method:AuthenticateUser, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString ());
            }
            // Every failure that is not retried ends here and returns false, so callers cannot
            // tell a rejected user from a service error.
            strUserID = 0;
            return false;
        }

    }
}
