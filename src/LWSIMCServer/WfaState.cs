/*
 * Static helpers over LwWorkflowWrapper that drive the sample workflow. Each call that takes a
 * connection builds its arguments from the connection string, the user's database type, user
 * number, HSec and a checksum version. It then creates a new wrapper and identifies the sample
 * through a SAMPNO entry. Most helpers catch every exception, log it to the database at high
 * severity, and return false, an empty dictionary or the raw code, so a failure looks the same as
 * a refused or missing result. The two state-list helpers use default arguments and let exceptions
 * reach the caller.
 */
using LWBusinessLayer;
using LWPlatform;
using LWStateManagement;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LWSIMCServer
{
    public static class WfaState
    {
        /// <summary>
        /// Reads connection.ConnectionString, so the connection must not be null.
        /// </summary>
        public static SampleWorkflowArgs CreateSampleWorkflowArgs(UserInfo uInfo, Database connection)
        {
            return
                new SampleWorkflowArgs(connection.ConnectionString, uInfo.DatabaseType, uInfo.UserNumber,
                                      uInfo.HSec, SIMC.curretChecksumVersionNumber);
        }

        /// <summary>
        /// Normalizes the status to upper case in the current culture, using "NULL" for null, and
        /// looks up its description. An unknown status, or any error, returns the normalized code;
        /// for example, "pending" becomes "PENDING" when no description is found.
        /// </summary>
        public static string CollectionStatusStringValue(object dataRowCollectionStatus, UserInfo uInfo, Database connection)
        {
            string collectionStatus = dataRowCollectionStatus == null ? "NULL" : dataRowCollectionStatus.ToString().ToUpper();
            try
            {
                var wrapper = new LwWorkflowWrapper(CreateSampleWorkflowArgs(uInfo, connection));
                var stateDataCollection = wrapper.GetStatesWithDescription();
                if (stateDataCollection.ContainsKey(collectionStatus))
                    return stateDataCollection[collectionStatus];
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToDB(exception, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            return collectionStatus;
        }

        /// <summary>
        /// Asks the wrapper for the next manual states from the sample's current state. It performs
        /// the transition only if endStateName is among them, compared ignoring case, and otherwise
        /// returns false without trying.
        /// </summary>
        public static bool PerformManualTransition(string sampNo, string endStateName, UserInfo uInfo, Database connection)
        {
            try
            {
                LwWorkflowWrapper wfaWrapper = new LwWorkflowWrapper(CreateSampleWorkflowArgs(uInfo, connection));

                Dictionary<string, object> entityDict = new Dictionary<string, object> { { "SAMPNO", sampNo } };
                string state = wfaWrapper.GetCurrentState(entityDict);
                //The following check is only to minimize error handling that used to be raised in case of unavailable transition. 
                if (wfaWrapper.GetNextStatesForManualTransition(state).Any(x => x.Equals(endStateName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return wfaWrapper.PerformManualTransition(entityDict, endStateName);
                }
                return false;
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToDB(exception, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reuses one wrapper for all samples. A sample that cannot reach endStateName sets the
        /// result to false, but the loop goes on, so the other samples still move, and &amp;= keeps
        /// the result false once any sample fails. An empty list returns true. An exception stops
        /// the loop and returns false; transitions already done for earlier samples are not undone
        /// here.
        /// </summary>
        public static bool PerformMultipleManualTransitions(List<string> sampNos, string endStateName, UserInfo uInfo,
                                                            Database connection)
        {
            try
            {
                bool success = true;
                var wfaWrapper = new LwWorkflowWrapper(CreateSampleWorkflowArgs(uInfo, connection));
                foreach (var sampNo in sampNos)
                {
                    var entityDict = new Dictionary<string, object> { { "SAMPNO", sampNo } };
                    string state = wfaWrapper.GetCurrentState(entityDict);

                    if (!wfaWrapper.GetNextStatesForManualTransition(state)
                                                        .Any(
                                                            x =>
                                                            x.Equals(endStateName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        success = false;
                        continue;
                    }
                    success &= wfaWrapper.PerformManualTransition(entityDict, endStateName);
                }
                return success;
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToDB(exception, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        /// <summary>
        /// The wrapper chooses the target state itself; the result is false on any exception.
        /// </summary>
        public static bool PerformAutomaticTransition(string sampNo, UserInfo uInfo, Database connection)
        {
            try
            {
                LwWorkflowWrapper wfaWrapper = new LwWorkflowWrapper(CreateSampleWorkflowArgs(uInfo, connection));
                return wfaWrapper.PerformAutomaticTransition(new Dictionary<string, object> {{"SAMPNO", sampNo}});
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToDB(exception, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
        }

        /// <summary>
        /// Uses default arguments with no connection and no catch, so any exception reaches the
        /// caller.
        /// </summary>
        public static Dictionary<string, string> GetSampleInitialStates()
        {
            var wrapper = new LwWorkflowWrapper(new SampleWorkflowArgs());
            return wrapper.GetSampleInitialStates();
        }

        public static Dictionary<string, string> GetSamplePersistedStates()
        {
            var wrapper = new LwWorkflowWrapper(new SampleWorkflowArgs());
            return wrapper.GetPersistedStatesWithDescription();
        }

        /// <summary>
        /// Returns an empty dictionary on error, which cannot be told apart from a sample with no
        /// manual transitions.
        /// </summary>
        public static Dictionary<string, string> GetSampleAvailableTransitions(string sampNo, UserInfo uInfo, Database connection)
        {
            try
            {
                LwWorkflowWrapper wfaWrapper = new LwWorkflowWrapper(CreateSampleWorkflowArgs(uInfo, connection));
                return wfaWrapper.GetNextStatesForManualTransition(new Dictionary<string, object> {{"SAMPNO", sampNo}});
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToDB(exception, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return new Dictionary<string, string>();
            }
        }
    }
}
