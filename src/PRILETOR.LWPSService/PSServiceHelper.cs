/*
 * Signs a service user in to the platform and keeps the resulting database connection and
 * scheduler configuration in one process-wide helper. Instance builds the helper lazily under a
 * lock. The private constructor reads LWServiceConfig.xml from beside the executing assembly,
 * authenticates the user, and creates the database connection and loads configuration only when
 * sign-in succeeds. A helper whose connection stayed null goes back to the caller uncached, so
 * later calls retry. Every try/catch rethrows unchanged, so errors reach the caller.
 */
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using PRILETOR.LWPSServiceConfiguration;
using LWPlatform;

namespace PRILETOR.LWPSService
{
    public class PSServiceHelper
    {
        /// <summary>
        /// Stays null unless AuthenticateUser returns true; Instance relies on that null to decide
        /// whether to cache.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection;
        private LWServiceDataContracts.LWUser theLWUser;

        /// <summary>
        /// Holds the cached helper once one with a connection has been built; guarded by theObject
        /// during creation.
        /// </summary>
        private static PSServiceHelper thePSServiceHelper = null;
        private static object theObject = new object();

        public Microsoft.Practices.EnterpriseLibrary.Data.Database TheConnection
        {
            get { return theConnection; }
        }

        public LWServiceDataContracts.LWUser TheLWUser
        {
            get { return theLWUser; }
        }

        /// <summary>
        /// Filled by LoadServiceConfigurationSettings; stays null when sign-in failed.
        /// </summary>
        public PSConfiguration TheServiceConfiguration { get; set; }

        public Dictionary<string, string> SampleMappedFieldDictionary { get; set; }
        
        private PSServiceHelper()
        {
            try
            {
                LWPSServiceConfiguration.PSServiceConfiguration myPSServiceConfiguration = new LWPSServiceConfiguration.PSServiceConfiguration();
                string path;
                // Uses the assembly's own folder rather than the working directory, so the config
                // file is found wherever the process starts.
                path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                LWPSServiceConfiguration.PSServiceConnectionInfo myPSServiceConnectionInfo = myPSServiceConfiguration.ReadConfigurationFile(path + @"\LWServiceConfig.xml");

                theLWUser = new LWServiceDataContracts.LWUser();
                theLWUser.UserInitials = myPSServiceConnectionInfo.UserName;
                theLWUser.Password = myPSServiceConnectionInfo.Password;
                theLWUser.DatabaseName = myPSServiceConnectionInfo.Database;
                LWALSContract.ILWAuthentication theAuthenticationService = null;
                ConnectPlatformService theConnectPlatformService = LWPlatform.ConnectPlatformService.CreateInstance();
                // The authentication service comes back through the out parameter.
                theConnectPlatformService.ConnectAuthenticationService(myPSServiceConnectionInfo.Platform_Server_Path, string.Empty, out theAuthenticationService);
                // The user is passed by ref, and the following lines read ConnectionString and the
                // path fields from it after this call.
                if (theAuthenticationService.AuthenticateUser(ref theLWUser))
                {
                    theLWUser.TempPath = LWBusinessLayer.CommonFunctions.SetpathByID(theLWUser.UniqueTempPathByID, theLWUser.TempPath);
                    theLWUser.UserPath = LWBusinessLayer.CommonFunctions.SetpathByID(theLWUser.UniqueUserPathByID, theLWUser.UserPath);
                    // The connection string comes from the authenticated user, not from the config
                    // file, and is opened through the OLE DB provider factory.
                    theConnection = new Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase(theLWUser.ConnectionString, System.Data.OleDb.OleDbFactory.Instance);
                    // Must run after theConnection is assigned, because the settings load passes
                    // that connection on in PSUserInfo.
                    LoadServiceConfigurationSettings();
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Public so the settings can be reloaded later; it does nothing when no user exists. Both
        /// results come from the same user info, built from the signed-in user and the current
        /// connection.
        /// </summary>
        public void LoadServiceConfigurationSettings()
        {
            try
            {
                if (theLWUser != null)
                {
                    LWPSServiceConfiguration.PSServiceConfiguration psconfig = new LWPSServiceConfiguration.PSServiceConfiguration();
                    LWPSServiceConfiguration.PSUserInfo theUserInfo = new LWPSServiceConfiguration.PSUserInfo() { UserInitial = theLWUser.UserInitials, UserID = theLWUser.UserID, Database = theLWUser.DatabaseName, DatabaseType = theLWUser.DatabaseType.ToString() ,TheConnection=theConnection};
                    TheServiceConfiguration = psconfig.GetProcessSchedulerConfiguration(theUserInfo);
                    SampleMappedFieldDictionary = psconfig.GetSYSMGRSampleMappedFieldCollection(theUserInfo);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lazily builds the single shared helper with double-checked locking. If the constructor
        /// throws or sign-in fails, no instance is stored and the next call tries again.
        /// </summary>
        public static PSServiceHelper Instance()
        {
            try
            {
                if (thePSServiceHelper == null)
                {
                    lock (theObject)
                    {
                        if (thePSServiceHelper == null)
                        {
                            PSServiceHelper myPSServiceHelper = new PSServiceHelper();
                            // Sign-in failed, so the caller gets a helper with null connection and
                            // configuration, and thePSServiceHelper stays null.
                            if (myPSServiceHelper.theConnection == null)
                            {
                                return myPSServiceHelper;
                            }
                            thePSServiceHelper = myPSServiceHelper;
                        }
                       
                    }
                }
                return thePSServiceHelper;
            }
            catch
            {
                throw;
            }
        }
    }
}
