using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// This class serves the Persistance functionality
    /// </summary>
    internal class CommanClass
    {
        /// <summary>
        /// To connect with database with help of enterprise library
        /// </summary>
        private Database db; //Declaring database object.

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public CommanClass()
        {
            try
            {
                // When this throws, db stays null and the error is only logged, so every later
                // method fails inside its own catch and returns its default.
                db = LogonInfo.CreateDatabase();
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
        }

        /// <summary>
        /// This function gets the LwObjects
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        internal DataSet GetLwObjects(string strSQL)
        {
            // An empty DataSet is returned when the query fails, so callers get no tables rather
            // than null.
            DataSet DS = new DataSet();
            try
            {
                //GetData of table to DataSet
                DS = db.ExecuteDataSet(CommandType.Text, strSQL);

            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
            return DS;
        }

        /// <summary>
        /// This function checks for the trnasitions.
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        internal Boolean IsTansition(string strSQL)
        {
            // False is the result both for a zero count and for any failure, so a failed query
            // reads as "no transition".
            Boolean isTransition = false;
            try
            {
                DataSet Ds = new DataSet();
                //GetData of table to DataSet

                using (Ds = db.ExecuteDataSet(CommandType.Text, strSQL))
                {
                    // Expects the query to return a single scalar, such as a COUNT, in the first
                    // column of the first row; any value other than "0" counts as present.
                    if (Ds.Tables[0].Rows[0].ItemArray[0].ToString() != "0")
                    {
                        isTransition = true;
                    }
                }
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
            return isTransition;
        }

        /// <summary>
        /// This function gets the transitions from database.
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        internal DataTable GetTransitions(string strSQL)
        {
            // When the query fails DS keeps no tables, so an empty DataTable is returned.
            DataSet DS = new DataSet();
            try
            {
                //GetData of table to DataSet
                DS = db.ExecuteDataSet(CommandType.Text, strSQL);

            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
            return DS.Tables.Count > 0 ? DS.Tables[0] : new DataTable();
        }

        /// <summary>
        /// This function saves the states & transitions in the database.
        /// </summary>
        /// <param name="dTable"></param>
        internal void SaveIntoDatabase(DataTable dTable)
        {
            DbConnection connection = null;
            DbTransaction transaction = null;
            try
            {
                connection = db.CreateConnection();
                connection.Open();
                transaction = connection.BeginTransaction();

                // Location rows for the whole object are deleted first and rebuilt from dTable
                // below, so canvas positions always reflect the table being saved. Column 9 of the
                // first row supplies the object name, which means an empty table throws here and
                // nothing is saved.
                string strSQL = "Delete  from State_Location where Object_Name='" + dTable.Rows[0].ItemArray[9].ToString().Trim().Replace("'", "''") + "' ";
                db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);
                // The deletes and the rebuild run in one transaction: a failure part way through
                // is rolled back and leaves the locations as they were.
                strSQL = "Delete  from Transition_Location where Object_Name='" + dTable.Rows[0].ItemArray[9].ToString().Trim().Replace("'", "''") + "' ";
                db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);

                //Used for multiple transition delete
                DataTable dtTempTable = new DataTable();
                // Holds the start/end state pairs to remove, with start in column 0 and end in
                // column 1. These are deleted before the loop below, so a pair that is also in
                // dTable is inserted again as a new manual transition.
                dtTempTable = CommanPropertyClass.TempDeleteDataTable;

                if (dtTempTable != null)
                {
                    foreach (DataRow row in dtTempTable.Rows)
                    {
                        // The object name here comes from the shared static property, not from
                        // dTable column 9, so the two must refer to the same object.
                        string strQuery = "Delete from StateTransitions where ObjectType='" + CommanPropertyClass.ObjectName.Trim().Replace("'", "''") + "' AND StartState='" + row[0].ToString().Trim().Replace("'", "''") + "' AND EndState='" + row[1].ToString().Trim().Replace("'", "''") + "'";
                        db.ExecuteNonQuery(transaction, CommandType.Text, strQuery);
                    }
                }

                DataSet Ds = new DataSet();

                // Each row describes one transition. The columns are: 0 start state, 1 and 2 its
                // X/Y; 3 end state, 4 and 5 its X/Y; 6 transition label, 7 and 8 its X/Y; 9 object
                // name. Coordinates must parse as int, or the save stops at that row and the
                // whole save is rolled back.
                foreach (DataRow row in dTable.Rows)
                {
                    //Frames query : Used for getting no of state entries from state_location table.
                    strSQL = "Select Count(State) from State_Location where State='" + row[0].ToString().Trim().Replace("'", "''") + "' AND Object_Name='" + row[9].ToString().Trim().Replace("'", "''") + "' ";
                    // A state shared by several transitions is inserted only once; the first row
                    // that names it sets its position.
                    using (Ds = db.ExecuteDataSet(transaction, CommandType.Text, strSQL))
                    {
                        //Checking no of state, if 0 then insert that stae in database.
                        if (Ds.Tables[0].Rows[0].ItemArray[0].ToString() == "0")
                        {
                            strSQL = "Insert into State_Location(Object_Name,State,XLocation,YLocation) values ('" + row[9].ToString().Trim().Replace("'", "''") + "','" + row[0].ToString().Trim().Replace("'", "''") + "'," + int.Parse(row[1].ToString()) + "," + int.Parse(row[2].ToString()) + ")";
                            db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);
                        }
                    }
                    //Frames query : Used for getting no of state entries from state_location table.
                    strSQL = "Select Count(State) from State_Location where State='" + row[3].ToString().Trim().Replace("'", "''") + "' AND Object_Name='" + row[9].ToString().Trim().Replace("'", "''") + "' ";
                    using (Ds = db.ExecuteDataSet(transaction, CommandType.Text, strSQL))
                    {
                        //Checking no of state, if 0 then insert that state in database.
                        if (Ds.Tables[0].Rows[0].ItemArray[0].ToString() == "0")
                        {
                            strSQL = "Insert into State_Location(Object_Name,State,XLocation,YLocation) values ('" + row[9].ToString().Trim().Replace("'", "''") + "','" + row[3].ToString().Trim().Replace("'", "''") + "'," + int.Parse(row[4].ToString()) + "," + int.Parse(row[5].ToString()) + ")";
                            db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);
                        }

                    }

                    //Frames query : Used to get the entry of stateTransition table  
                    //Used to retrieve the transition.
                    strSQL = "Select Count(StartState) from StateTransitions where StartState='" + row[0].ToString().Trim().Replace("'", "''") + "' AND EndState='" + row[3].ToString().Trim().Replace("'", "''") + "' AND ObjectType='" + row[9].ToString().Trim().Replace("'", "''") + "' ";
                    // New transitions default to manual mode 'M' with priority 0. Existing rows
                    // are left untouched, so settings saved through UpdateDB survive a canvas
                    // save.
                    using (Ds = db.ExecuteDataSet(transaction, CommandType.Text, strSQL))
                    {
                        if (Ds.Tables[0].Rows[0].ItemArray[0].ToString() == "0")
                        {
                            //Frames query : Used to insert the state transition in stateTransition table
                            strSQL = "Insert into StateTransitions(ObjectType,StartState,EndState,TransMode,AutoPriority) values ('" +
                                        row[9].ToString().Trim().Replace("'", "''") + "','" + row[0].ToString().Trim().Replace("'", "''") + "','" + row[3].ToString().Trim().Replace("'", "''") + "','M',0)";
                            db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);
                        }

                    }

                    //Frames query : Used to get the entry of trnasition locations table.
                    strSQL = "Select Count(*) from Transition_Location where StartState='" + row[0].ToString().Trim().Replace("'", "''") + "' AND EndState='" + row[3].ToString().Trim().Replace("'", "''") + "' AND Object_Name='" + row[9].ToString().Trim().Replace("'", "''") + "' ";
                    // Because the location rows were deleted above, this count can be non-zero
                    // only when dTable holds the same start/end pair twice; the first of them
                    // wins.
                    using (Ds = db.ExecuteDataSet(transaction, CommandType.Text, strSQL))
                    {
                        if (Ds.Tables[0].Rows[0].ItemArray[0].ToString() == "0")
                        {
                            //Frames query : Used to insert the transition in transition table.
                            strSQL = "Insert into Transition_Location(Object_Name,StartState,EndState,Transition,XLocation,YLocation) values ('" +
                                      row[9].ToString().Trim().Replace("'", "''") + "','" + row[0].ToString().Trim().Replace("'", "''") + "','" + row[3].ToString().Trim().Replace("'", "''") + "','" + row[6].ToString().Trim().Replace("'", "''") + "'," + int.Parse(row[7].ToString()) + "," + int.Parse(row[8].ToString()) + ")";
                            db.ExecuteNonQuery(transaction, CommandType.Text, strSQL);
                        }
                    }
                }
                transaction.Commit();
            }
            catch (Exception exp)
            {
                if (transaction != null)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                }
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// This function gets information about the transition  
        /// </summary>
        /// <returns></returns>
        internal DataSet GetInformation(string Tranisition, out bool blnTransLocPresent)
        {
            DataSet DS = new DataSet();
            string StrSQL;
            blnTransLocPresent = false;
            try
            {
                
                // Finds the transition by its label within the current object. When several rows
                // match, only the first row's start and end states are used.
                StrSQL = "Select Object_Name,StartState,EndState,Transition from Transition_Location where Object_Name = '" + CommanPropertyClass.ObjectName.Trim().Replace("'","''") +
                        "' AND Transition='" + Tranisition.Trim().Replace("'", "''") + "'";
                DS = db.ExecuteDataSet(CommandType.Text, StrSQL);
                // If no location row matches, the flag stays false and the location query's empty
                // result is returned.
                if (DS != null && DS.Tables[0].Rows.Count > 0 )
                {
                    blnTransLocPresent = true;
                    // On success DS is replaced, so callers receive the StateTransitions row, not
                    // the location row.
                    StrSQL = "Select * from StateTransitions where ObjectType ='" + CommanPropertyClass.ObjectName.Trim().Replace("'", "''") +
                                "' AND StartState='" + DS.Tables[0].Rows[0].ItemArray[1].ToString().Trim().Replace("'", "''") + "' AND EndState='" + DS.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Replace("'", "''") + "'";
                    DS = db.ExecuteDataSet(CommandType.Text, StrSQL);
                }
                
            }
            catch (Exception exp)
            {
                // The flag is set to true on failure as well, so callers cannot tell an error from
                // a found transition by the flag alone.
                blnTransLocPresent = true;
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }

            return DS;

        }

        /// <summary>
        /// This function updates the database with the state transition information.
        /// </summary>
        /// <param name="dtable"></param>
        internal void UpdateDB(DataTable dtable)
        {
            try
            {
                //Frames query : used to update transitions.
                String strSQL = "Update StateTransitions Set TransMode = " + db.BuildParameterName("TransMode") + " , AutoPriority = " + db.BuildParameterName("AutoPriority") +
                            " , AutoRules = " + db.BuildParameterName("AutoRules") + " , ManualPrivs = " + db.BuildParameterName("ManualPrivs") + ", ManualESignDialog = " +
                            db.BuildParameterName("ManualESignDialog") + ", NotifyType = " + db.BuildParameterName("NotifyType") + ", NotifyTarget = " + db.BuildParameterName("NotifyTarget") +
                            " WHERE ObjectType = " + db.BuildParameterName("ObjectType") + " AND StartState = " + db.BuildParameterName("StartState") + " AND EndState = "
                            + db.BuildParameterName("EndState");
                using (DbCommand cmd = db.GetSqlStringCommand(strSQL))
                {
                    // Reads only the first row, with columns 0–2 as the object/start/end key and
                    // 3–9 as the settings. Column 4 must parse as int, otherwise nothing is
                    // updated.
                    db.AddInParameter(cmd, "TransMode", DbType.String, dtable.Rows[0].ItemArray[3].ToString());
                    db.AddInParameter(cmd, "AutoPriority", DbType.Int32, int.Parse(dtable.Rows[0].ItemArray[4].ToString()));
                    db.AddInParameter(cmd, "AutoRules", DbType.String, dtable.Rows[0].ItemArray[5].ToString());
                    db.AddInParameter(cmd, "ManualPrivs", DbType.String, dtable.Rows[0].ItemArray[6].ToString());
                    db.AddInParameter(cmd, "ManualESignDialog", DbType.String, dtable.Rows[0].ItemArray[7].ToString());
                    db.AddInParameter(cmd, "NotifyType", DbType.String, dtable.Rows[0].ItemArray[8].ToString());
                    db.AddInParameter(cmd, "NotifyTarget", DbType.String, dtable.Rows[0].ItemArray[9].ToString());
                    db.AddInParameter(cmd, "ObjectType", DbType.String, dtable.Rows[0].ItemArray[0].ToString());
                    db.AddInParameter(cmd, "StartState", DbType.String, dtable.Rows[0].ItemArray[1].ToString());
                    db.AddInParameter(cmd, "EndState", DbType.String, dtable.Rows[0].ItemArray[2].ToString());
                    db.ExecuteNonQuery(cmd);
                }
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
        }

        /// <summary>
        /// This function inserts new Transition into the Database
        /// </summary>
        /// <param name="strSQL"></param>
        internal void InsertNewTranisitionInDB(string strSQL)
        {
            try
            {
                // The SQL is executed as given; the caller is responsible for quoting values.
                db.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
        }

        /// <summary>
        /// This function updates the database
        /// </summary>
        /// <param name="strSQL"></param>
        internal void UpdateInDB(string strSQL)
        {
            try
            {

                db.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception exp)
            {
                LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.SECURITY_NOTICE.ToString(), Error.LOG_TYPE.CLIENT.ToString());
            }
        }
    }
}
