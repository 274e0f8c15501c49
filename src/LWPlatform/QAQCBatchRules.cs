/*
 * Provides SQL WHERE fragments that test sample and analysis status codes, and applies one of them
 * to a QA/QC batch. ExecuteRule builds a query of sample-number and analysis-code rows for the
 * batch, then a second copy with the chosen fragment added. When the fragment mentions ANALYSIS,
 * both queries are limited to the analysis codes recorded for the batch. Rows from the filtered
 * query are merged into the caller's list, grouped by sample. The method returns true when both
 * queries return the same number of rows, and false on any error.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Dynamic;

#endregion

namespace LWPlatform
{
    public class QAQCBatchRules
    {
        /// <summary>
        /// Each fragment is raw SQL that ExecuteRule wraps in parentheses after its WHERE clause,
        /// so it can name the SAMPLE table joined there. These fragments test the single-character
        /// SSTATUS code.
        /// </summary>
        public string  SampleInPendingState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS = 'I'";
            return queryCriteria;
        }

        public string  SampleNotInPendingState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS <> 'I'";
            return queryCriteria;
        }

        public string  SampleInCompletedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS = 'C'";
            return queryCriteria;
        }

        public string  SampleNotInCompletedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS <> 'C'";
            return queryCriteria;
        }

        public string  SampleInValidatedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS = 'V'";
            return queryCriteria;
        }

        public string  SampleNotInValidatedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS <> 'V'";
            return queryCriteria;
        }

        public string  SampleInReportedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS = 'R'";
            return queryCriteria;
        }

        public string  SampleNotInReportedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "SAMPLE.SSTATUS <> 'R'";
            return queryCriteria;
        }

        /// <summary>
        /// Analysis fragments compare the numeric ASTATUS. Because they contain the text ANALYSIS,
        /// passing one makes ExecuteRule limit both queries to the batch's own analysis codes.
        /// </summary>
        public string  AnalysisInPendingState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "ANALYSIS.ASTATUS = 0";
            return queryCriteria;
        }

        public string  AnalysisNotInPendingState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "ANALYSIS.ASTATUS <> 0";
            return queryCriteria;
        }

        public string  AnalysisInCompletedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "ANALYSIS.ASTATUS = 1";
            return queryCriteria;
        }

        public string  AnalysisNotInCompletedState()
        {
            string queryCriteria = string.Empty;
            queryCriteria = "ANALYSIS.ASTATUS <> 1";
            return queryCriteria;
        }

        /// <summary>
        /// queryCriteria goes into the SQL verbatim. data must not be null, and every entry already
        /// in it must have a SampNo key, or the lookup below throws and the method returns false.
        /// Found rows are added to data even when the result is false.
        /// </summary>
        public bool ExecuteRule(string qaqcBatchName, string queryCriteria,List<ExpandoObject> data)
        {
            StringBuilder sb = new StringBuilder();
            Database db = null;
            DataSet ds = new DataSet();
            string batchQuery = string.Empty;
            bool isAllSamplesInQaQcBatch = false;
            DataSet dsBatchAnalyses = null;

            try
            {
                db = LogonInfo.CreateDatabase();

                // Doubling single quotes lets the name sit inside a quoted SQL literal. A null
                // name becomes an empty one.
                string batchName = (qaqcBatchName ?? string.Empty).Replace("'", "''");

                // This is a case-sensitive substring test, so none of the sample fragments trigger
                // the batch analysis-code lookup.
                if (queryCriteria.Contains("ANALYSIS"))
                {
                    // Clears the builder so it can be reused for the next query.
                    sb.Length = 0;
                    sb.Append("SELECT DISTINCT BATCH_ANALYSES FROM BATCHSAMPS ");
                    sb.Append("WHERE BATCH_NAME = '" + batchName + "' ");

                    dsBatchAnalyses = db.ExecuteDataSet(CommandType.Text, sb.ToString());
                }

                sb.Length = 0;
                // Returns one row per analysis of each batch sample, so a sample with three
                // analyses gives three rows.
                sb.Append("SELECT BATCH_SAMPNO, ANALYSIS.ACODE  FROM BATCHSAMPS ");
                sb.Append("INNER JOIN SAMPLE ON BATCHSAMPS.BATCH_SAMPNO = SAMPLE.SAMPNO ");
                sb.Append("INNER JOIN ANALYSIS ON ANALYSIS.SAMPNO = SAMPLE.SAMPNO ");
                sb.Append("WHERE BATCH_NAME = '" + batchName + "' ");

                batchQuery = sb.ToString();

                // The filter is added to sb only after batchQuery has been copied, so batchQuery
                // keeps the unfiltered batch query that the row-count comparison needs. Null or
                // empty criteria add no filter, so both queries count the same rows.
                if (!string.IsNullOrEmpty(queryCriteria))
                {
                    sb.Append(" AND (" + queryCriteria + ")");
                }

                if (dsBatchAnalyses != null && dsBatchAnalyses.Tables.Count > 0 && dsBatchAnalyses.Tables[0].Rows.Count > 0)
                {
                    String analysisColumnIds = string.Empty;

                    foreach (DataRow item in dsBatchAnalyses.Tables[0].Rows)
                    {
                        // Each BATCH_ANALYSES value is read as a space-separated list of codes.
                        // For example, "CU ZN" splits into CU and ZN.
                        String[] column_analysis = item[0].ToString().Split(' ');
                        if (string.IsNullOrEmpty(analysisColumnIds))
                        {
                            analysisColumnIds = column_analysis.Length > 0 ? string.Join(", ", column_analysis) : item.ToString();
                        }
                        else
                        {
                            analysisColumnIds = analysisColumnIds + ", " + (column_analysis.Length > 0 ? string.Join(", ", column_analysis) : item.ToString());
                        }
                    }

                    // Quotes inside codes are doubled before ", " is turned into "', '", so every
                    // literal stays well formed. For example, rows "CU ZN" and "PB" give CU, ZN,
                    // PB, and then 'CU', 'ZN', 'PB'.
                    analysisColumnIds = "'" + analysisColumnIds.Replace("'", "''").Replace(", ", "', '") + "'";

                    // The same restriction goes on both queries, so their row counts cover the
                    // same set of codes.
                    sb.Append(" AND (ANALYSIS.ACODE IN (" + analysisColumnIds + "))");
                    batchQuery = batchQuery + " AND (ANALYSIS.ACODE IN (" + analysisColumnIds + "))";
                }

                // Counts every row of the batch, ignoring the criteria, for the comparison below.
                DataSet dsFinalSampleList = db.ExecuteDataSet(CommandType.Text, batchQuery.ToString());
                // The using block disposes the filtered result once the merge and the count check
                // are done.
                using (ds = db.ExecuteDataSet(CommandType.Text, sb.ToString()))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Matches the caller's entries on the SampNo value against the row's
                            // sample number as a string. Entries from earlier calls are merged
                            // into, not duplicated.
                            ExpandoObject sampleData = data.FirstOrDefault(p => ((IDictionary<string, object>)p)["SampNo"].Equals(row["BATCH_SAMPNO"].ToString()));
                            dynamic dynamicData = null;
                            if (sampleData == null)
                            {
                                dynamicData = new ExpandoObject();
                                dynamicData.SampNo = row["BATCH_SAMPNO"].ToString();
                                dynamicData.AnalysisList= new List<ExpandoObject>();
                                dynamic result = new ExpandoObject();
                                result.Acode = row["ACODE"].ToString();
                                dynamicData.AnalysisList.Add(result);

                                data.Add(dynamicData);
                            }
                            else
                            {
                                dynamicData = sampleData;
                                // Handles an entry whose AnalysisList is null by giving it a new
                                // list that holds this row's code.
                                if (dynamicData.AnalysisList == null)
                                {
                                    dynamicData.AnalysisList = new List<ExpandoObject>();

                                    dynamic result = new ExpandoObject();
                                    result.Acode = row["ACODE"].ToString();
                                    dynamicData.AnalysisList.Add(result);
                                }
                                else
                                {
                                    List<ExpandoObject> results = (List<ExpandoObject>)dynamicData.AnalysisList;
                                    // Adds a code to a sample only once, so repeated rows or
                                    // repeated calls collect distinct codes.
                                    ExpandoObject result = results.FirstOrDefault(x => ((IDictionary<string, object>)x)["Acode"].Equals(row["ACODE"].ToString()));
                                    if (result == null)
                                    {
                                        dynamic dyresult = new ExpandoObject();
                                        dyresult.Acode = row["ACODE"].ToString();
                                        dynamicData.AnalysisList.Add(dyresult);
                                    }
                                }
                            }
                        }
                    }

                    // Equal counts mean the criteria removed no row, so every batch analysis row
                    // meets them. For example, 10 batch rows and 10 filtered rows give true, while
                    // 10 and 9 give false.
                    if (dsFinalSampleList != null && ds != null && dsFinalSampleList.Tables.Count > 0 && ds.Tables.Count > 0 &&
                        dsFinalSampleList.Tables[0].Rows.Count == ds.Tables[0].Rows.Count)
                    {
                        isAllSamplesInQaQcBatch = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false, which looks the same to the caller
                // as a rule not met. This includes bad SQL in the criteria, an empty criteria
                // string combined with no analysis filter, or a missing SampNo key.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CLIENT.ToString(), Error.LOG_TYPE.FATAL.ToString());
                return false;
            }

            return isAllSamplesInQaQcBatch;
        }
    }
}
