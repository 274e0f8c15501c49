/*
 * Authenticates the service account against the platform authentication service. On success it
 * keeps the completed user and an OLE DB database built from the connection string that
 * authentication returned. The constructor creates an empty LWUser. AuthenticateService fills that
 * user from ServiceConnectionInfo and passes it by reference for the service to complete.
 * TheConnection stays null and WorkstationID stays unset until authentication succeeds.
 */
using System;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.OleDb;

namespace LWIMCService
{
    public class LogonManager : ILogonManager
    {
        #region Properties

        LWUser theLWUser;
        public LWUser TheLWUser
        {
            get
            {
                return theLWUser;
            }
        }

        Database theConnection;
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }
        }

        String platform_Server_Path = string.Empty;

        public string Platform_Server_Path
        {
            get { return platform_Server_Path; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public LogonManager()
        {
            // TheLWUser is never null, even before authentication runs.
            theLWUser = new LWUser();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to authenticate the service
        /// </summary>
        /// <param name="serviceConnectionInfo">Service Connection Information</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AuthenticateService(ServiceConnectionInfo serviceConnectionInfo)
        {
            bool isAuthenticated = false;
            try
            {
                // Null info returns false without contacting the platform.
                if (serviceConnectionInfo != null)
                {
                    theLWUser.UserInitials = serviceConnectionInfo.UserName;
                    theLWUser.Password = serviceConnectionInfo.Password;
                    theLWUser.DatabaseName = serviceConnectionInfo.Database;
                    platform_Server_Path = serviceConnectionInfo.Platform_Server_Path;

                    ILWAuthentication authenticationService;

                    // Resolves the authentication client from the configured server path; the out
                    // parameter receives the client used just below.
                    LWPlatform.ConnectPlatformService.CreateInstance().ConnectAuthenticationService(platform_Server_Path, string.Empty,out authenticationService);

                    // Passed by ref so the service can fill fields such as ConnectionString, which
                    // is read right after.
                    if (authenticationService.AuthenticateUser(ref theLWUser))
                    {
                        theConnection = new GenericDatabase(theLWUser.ConnectionString, OleDbFactory.Instance);
                        // The machine name is recorded only on success and is later passed with
                        // every error the service logs.
                        theLWUser.WorkstationID = System.Environment.MachineName;
                        isAuthenticated = true;
                    }
                }
            }
            catch
            {
                // Connection and authentication errors propagate to the caller instead of turning
                // into a false result.
                throw;
            }
            return isAuthenticated;
        }
        #endregion
    }
}
