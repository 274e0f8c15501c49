using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PRILETOR;
using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWALSContract;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWIMCService;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Holds the signed-in service user, its database connection and its option codes; these are
    /// filled only after AuthenticateService returns true.
    /// </summary>
    public class LogonManager: ILogonManager
    {
        private LWUser theLWUser;
        private Database theConnection;
        private List<LWOptionCodes> theOptionCodeList;

        public LWUser TheLWUser
        {
            get
            {
                return theLWUser;
            }
        }

        public Database TheConnection
        {
            get
            {
                return theConnection;
            }
        }

        public string Platform_Server_Path
        {
            get
            {
                return platform_Server_Path;
            }
        }       

        public DataTable TheOptionCodeList {get; private set;}


        private string platform_Server_Path = string.Empty;

        public LogonManager()
        {
            theLWUser = new LWUser();
        }        

        /// <summary>
        /// This method will chck to see if
        ///     The user has been authenticated for current work session
        ///     The user has the necessary option-code for 'Sample Delivery' function
        ///     The license count is exceeding the limit or not
        /// </summary>
        public bool AuthenticateService(ServiceConnectionInfo serviceConnectionInfo)
        {
            bool ret = false;

            try
            {            
                // A null connection info returns false and leaves user, connection and option
                // codes unset.
                if (serviceConnectionInfo != null)
                {
                    theLWUser.UserInitials = serviceConnectionInfo.UserName;
                    theLWUser.Password = serviceConnectionInfo.Password;
                    theLWUser.DatabaseName = serviceConnectionInfo.Database;

                    platform_Server_Path=serviceConnectionInfo.Platform_Server_Path;

                    ILWAuthentication authenticationService = null;

                    ///The auth2.dll exists inside the Platform's root folder
                    LWPlatform.ConnectPlatformService.CreateInstance().ConnectAuthenticationService(platform_Server_Path,
                        string.Empty, out authenticationService);

                    // Option codes and the database connection are loaded only after
                    // AuthenticateUser succeeds, because the connection string comes from the
                    // authenticated user.
                    if (authenticationService.AuthenticateUser(ref theLWUser))
                    {
                        theOptionCodeList = authenticationService.GetOptionCodeList();
                        GenerateDataTableFromOptionList();

                        theConnection = new GenericDatabase(theLWUser.ConnectionString, OleDbFactory.Instance);                        

                        ///Note: The LWServiceConnector assigns the WorkstationID based on client's IP address,
                        ///if the WorkstationID passing from external client is string.Empty.
                        theLWUser.WorkstationID = System.Environment.MachineName;
                                                                       
                        ret= true;
                        }                                                           
                }
            }
            catch
            {
                throw;
            }

            return ret;            
        }                
                

        /// <summary>
        /// This method generates the option codes in a DataTable format.
        /// Please note that this method must be called after the OptionCodeList
        /// has been generated and returned from the LIMS's core logic.
        /// </summary>
        private void GenerateDataTableFromOptionList()
        {
            // A new table replaces the old one each time, so signing in again leaves no stale
            // codes.
            TheOptionCodeList = createOptCodeDataTable();

            foreach (LWOptionCodes optionCode in theOptionCodeList)
            {
                DataRow r = TheOptionCodeList.NewRow();

                r["Option Code"] = optionCode.OptionCode;
                r["Expiry Date"] = optionCode.ExpiryDate;
                r["Has License Count"] = optionCode.HasLicense;
                r["License Count"] = optionCode.LicenseCout;

                // "Option Code" is the primary key, so a duplicate code in the list throws here.
                TheOptionCodeList.Rows.Add(r);
            }
        }

        /// <summary>
        /// This method creates an option code table, and returns back to caller.
        /// </summary>
        /// <returns></returns>
        private DataTable createOptCodeDataTable()
        {
            DataTable ret = new DataTable();

            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Option Code";
            ret.Columns.Add(column);

            // The key column must already be in the table before it can be named as the primary
            // key.
            DataColumn[] PrimaryKeyColumn = new DataColumn[1];
            PrimaryKeyColumn[0] = ret.Columns["Option Code"];
            ret.PrimaryKey = PrimaryKeyColumn;

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Expiry Date";
            ret.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Char");
            column.ColumnName = "Has License Count";
            ret.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "License Count";
            ret.Columns.Add(column);

            return ret; 
        }        
    }
}
