/*
 * Queues sample number and analysis code pairs, then updates the PSSCHEDULE row of each queued
 * sample through the Enterprise Library database object passed to the constructor. Callers add
 * entries with AddToPSUpdate, then call the public UpdatePSScheduleForAddTest, which hands each
 * entry in queue order to the private overload. For each sample, that overload reads its schedule
 * row, appends the code to the stored analysis lists and sets the row's status from the SAMPLE
 * table's status. All statements are parameterized except the status and modification time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using LWBusinessLayer;
using LWPlatform;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PRILETOR.PostResults6Lib
{
    internal class PSScheduleUpdates
    {
        private readonly Database theConn;
        /// <summary>
        /// Entries are never removed, so a second call to UpdatePSScheduleForAddTest sends every
        /// earlier entry again.
        /// </summary>
        private List<PSSample> psSampleUpdateList;
        public PSScheduleUpdates(Database theConnection)
        {
            psSampleUpdateList = new List<PSSample>();
            theConn = theConnection;
        }

        public void AddToPSUpdate(string sampNo, string aCode)
        {
            if(psSampleUpdateList != null)
            psSampleUpdateList.Add( new PSSample { SampNo =  sampNo, Acode =  aCode });
        }

        /// <summary>
        /// Processes every queued sample; the result reflects only the last one.
        /// </summary>
        public bool UpdatePSScheduleForAddTest()
        {
            // An empty queue leaves this false.
            bool result = false;
            try
            {
                foreach (var samp in psSampleUpdateList)
                {
                    result = UpdatePSScheduleForAddTest(samp);
                }
            }
            catch
            {   
                // An exception from one sample stops the loop, but updates already run for earlier
                // samples have been executed.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Carries one queued pair together with the values read back from its PSSCHEDULE row,
        /// which the private overload then changes and writes out.
        /// </summary>
        private class PSSample
        {
            public string SampNo { get; set; }
            public string Acode { get; set; }
            public Single PsStatus { get; set; }
            public string PsAnalyses { get; set; }
            public string PsAnalyses2 { get; set; }
        }
        
        /// <summary>
        /// Returns true only when an UPDATE was executed, and false when there is no connection, no
        /// schedule row or a status of 2 or less.
        /// </summary>
        private bool UpdatePSScheduleForAddTest(PSSample thePsSample)
        {
            bool result = false;
            bool haveRecord = false;
            // One builder is reused for all three statements and is emptied by setting Length to 0
            // between them.
            StringBuilder theString = new StringBuilder();

            try
            {
                if (theConn != null)
                {
                    theString.Append("SELECT * FROM PSSCHEDULE WHERE PSSAMPNO = " + theConn.BuildParameterName("PSSAMPNO"));

                    using (DbCommand theCommand = theConn.GetSqlStringCommand(theString.ToString()))
                    {
                        theConn.AddInParameter(theCommand, "PSSAMPNO", DbType.String, thePsSample.SampNo);
                        using (IDataReader theReader = theConn.ExecuteReader(theCommand))
                        {
                            if (theReader != null)
                                while (theReader.Read())
                                {
                                    haveRecord = true;
                                    thePsSample.PsStatus = Convert.ToSingle(theReader["PSSTATUS"]);
                                    // A database null becomes an empty string here, so the Length
                                    // checks below work on both analysis columns.
                                    thePsSample.PsAnalyses = Convert.ToString(theReader["PSANALYSES"]);
                                    thePsSample.PsAnalyses2 = Convert.ToString(theReader["PSANALYSES2"]);
                                }
                        }
                    }

                    // Only schedule entries with a status above 2 are reset, and only when a row
                    // was found; with several rows, the last one read is used.
                    if (haveRecord && thePsSample.PsStatus > 2)
                    {
                        theString.Length = 0;
                        // PSANALYSES holds codes while the total stays under 255 characters;
                        // longer lists go to PSANALYSES2.
                        if ((thePsSample.PsAnalyses.Length + thePsSample.Acode.Length) < 255)
                        {
                            // Example: PSANALYSES "CU FE" (5 characters) plus code "ZN" (2) gives
                            // 7, which is under 255, so the value becomes "CU FE ZN". The added
                            // space is not counted, so the result can reach 255 characters.
                            thePsSample.PsAnalyses += " " + thePsSample.Acode;
                        }
                        else
                        {
                            thePsSample.PsAnalyses2 += " " + thePsSample.Acode;
                        }

                        theString.Append("SELECT SSTATUS FROM SAMPLE WHERE SAMPNO = " + theConn.BuildParameterName("SAMPNO"));
                        object sampleStatus;
                        using (DbCommand theCommand = theConn.GetSqlStringCommand(theString.ToString()))
                        {
                            theConn.AddInParameter(theCommand, "SAMPNO", DbType.String, thePsSample.SampNo);
                            // ExecuteScalar returns the SSTATUS of the first matching SAMPLE row.
                            sampleStatus = theConn.ExecuteScalar(theCommand);
                        }

                        // This starting value is always overwritten by the branch below.
                        string pstat = "2";
                        // IndexOf of at least 1 means the sample status is one of C, V, R or B,
                        // which gives schedule status 3; "I", not found or an empty status gives
                        // 2.
                        if ("ICVRB".IndexOf(sampleStatus.ToString()) >= 1)
                            pstat = "3";
                        else
                            pstat = "2";

                        theString.Length = 0;
                        // Clears the release and product OK times so the sample goes back through
                        // those steps with the added test.
                        theString.Append("UPDATE PSSCHEDULE SET PSSTATUS = '" + pstat + "', PSLABRELEASETIME = NULL, PSPRODUCTOKTIME = NULL, ");
                        theString.Append("PSANALYSES = " + theConn.BuildParameterName("PSANALYSES") + ", ");
                        theString.Append("PSANALYSES2 = " + theConn.BuildParameterName("PSANALYSES2") + ", ");
                        // The modification time is the current local time, written as a literal
                        // whose format depends on LogonInfo.DatabaseType.
                        theString.Append("PSMODDATE= " + CommonFunctions.QueryDateTime(System.DateTime.Now, LogonInfo.DatabaseType));
                        // This updates every PSSCHEDULE row with this sample number, not only the
                        // row that was read.
                        theString.Append(" WHERE PSSAMPNO = " + theConn.BuildParameterName("PSSAMPNO"));

                        using (DbCommand theCommand = theConn.GetSqlStringCommand(theString.ToString()))
                        {
                            // Parameters are added in the same order as their placeholders in the
                            // SQL text.
                            theConn.AddInParameter(theCommand, "PSANALYSES", DbType.String, thePsSample.PsAnalyses);
                            theConn.AddInParameter(theCommand, "PSANALYSES2", DbType.String, thePsSample.PsAnalyses2);
                            theConn.AddInParameter(theCommand, "PSSAMPNO", DbType.String, thePsSample.SampNo);
                            theConn.ExecuteNonQuery(theCommand);
                        }
                        result = true;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }
    }
}
