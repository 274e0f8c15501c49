using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// What a sample's workflow runs with: the database and the user. The parameterless form takes
    /// them from the signed-in session (LogonInfo).
    /// </summary>
    public class SampleWorkflowArgs
    {
        public string ConnectionString { get; private set; }
        public string DatabaseType { get; private set; }
        public int UserNumber { get; private set; }
        public int HSec { get; private set; }
        public int ChecksumVersion { get; private set; }

        public SampleWorkflowArgs()
            : this(LogonInfo.ConnectionString, LogonInfo.DatabaseType, LogonInfo.UserID, LogonInfo.HSec, 0)
        {
        }

        public SampleWorkflowArgs(string connectionString, string databaseType, int userNumber, int hSec, int checksumVersion)
        {
            ConnectionString = connectionString;
            DatabaseType = databaseType;
            UserNumber = userNumber;
            HSec = hSec;
            ChecksumVersion = checksumVersion;
        }

        internal Database CreateDatabase()
        {
            return LogonInfo.CreateDatabase(ConnectionString);
        }
    }
}

namespace LWStateManagement
{
    /// <summary>
    /// The sample workflow over the state engine: each call hands on to LWState for the SAMPLE
    /// object whose key columns are given (e.g. SAMPNO), with the states and transitions of the
    /// STATEMASTER and STATETRANSITIONS rows of object type SAMPLE.
    /// </summary>
    public class LwWorkflowWrapper
    {
        private const string ObjectType = "SAMPLE";

        private readonly SampleWorkflowArgs args;

        public LwWorkflowWrapper(SampleWorkflowArgs args)
        {
            this.args = args;
        }

        private LWState CreateState(Dictionary<string, object> entity)
        {
            LWSIMCServer.SampleLwObject sample = new LWSIMCServer.SampleLwObject { Type = ObjectType, Table = ObjectType };
            foreach (KeyValuePair<string, object> key in entity)
                sample.UniqueKeyValuePair[key.Key] = Convert.ToString(key.Value);
            return new LWState(sample, args.CreateDatabase());
        }

        public string GetCurrentState(Dictionary<string, object> entity)
        {
            return CreateState(entity).GetCurrentState();
        }

        public bool PerformAutomaticTransition(Dictionary<string, object> entity)
        {
            return CreateState(entity).PerformAutomaticTransition();
        }

        public bool PerformManualTransition(Dictionary<string, object> entity, string endStateName)
        {
            return CreateState(entity).PerformManualTransitionByEndState(endStateName);
        }

        /// <summary>
        /// End states of the manual transitions that leave the given state.
        /// </summary>
        public IEnumerable<string> GetNextStatesForManualTransition(string state)
        {
            return Transitions(state).Select(t => t.Key).ToList();
        }

        /// <summary>
        /// End states, with their descriptions, of the manual transitions that leave the entity's
        /// current state.
        /// </summary>
        public Dictionary<string, string> GetNextStatesForManualTransition(Dictionary<string, object> entity)
        {
            return Transitions(GetCurrentState(entity)).ToDictionary(t => t.Key, t => t.Value);
        }

        /// <summary>
        /// The states a new sample can enter: those reached from NULL.
        /// </summary>
        public Dictionary<string, string> GetSampleInitialStates()
        {
            return Query("SELECT T.ENDSTATE, M.STATEDESCR FROM STATETRANSITIONS T, STATEMASTER M WHERE T.OBJECTTYPE = ? AND T.STARTSTATE = 'NULL' " +
                "AND M.OBJECTTYPE = T.OBJECTTYPE AND M.STATENAME = T.ENDSTATE", ObjectType);
        }

        public Dictionary<string, string> GetPersistedStatesWithDescription()
        {
            return Query("SELECT STATENAME, STATEDESCR FROM STATEMASTER WHERE OBJECTTYPE = ? AND STATETYPE = 'PERSISTED'", ObjectType);
        }

        public Dictionary<string, string> GetStatesWithDescription()
        {
            return Query("SELECT STATENAME, STATEDESCR FROM STATEMASTER WHERE OBJECTTYPE = ?", ObjectType);
        }

        private IEnumerable<KeyValuePair<string, string>> Transitions(string startState)
        {
            return Query("SELECT T.ENDSTATE, M.STATEDESCR FROM STATETRANSITIONS T, STATEMASTER M WHERE T.OBJECTTYPE = ? AND T.STARTSTATE = ? " +
                "AND T.TRANSMODE = 'M' AND M.OBJECTTYPE = T.OBJECTTYPE AND M.STATENAME = T.ENDSTATE", ObjectType, startState);
        }

        /// <summary>
        /// State name to description; a state without one is described by its name.
        /// </summary>
        private Dictionary<string, string> Query(string sql, params string[] values)
        {
            Database db = args.CreateDatabase();
            DbCommand command = db.GetSqlStringCommand(sql);
            foreach (string value in values)
                db.AddInParameter(command, "VALUE", DbType.String, value);
            Dictionary<string, string> states = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (DataSet ds = db.ExecuteDataSet(command))
                foreach (DataRow row in ds.Tables[0].Rows)
                    states[row[0].ToString()] = string.IsNullOrEmpty(row[1].ToString()) ? row[0].ToString() : row[1].ToString();
            return states;
        }
    }
}
