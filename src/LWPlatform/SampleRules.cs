/*
 * Answers yes/no questions about a single sample by reading its rows in the Analysis and SAMPLE
 * tables. Each rule has two overloads: one takes only the sample number and queries through a
 * Database obtained from LogonInfo.CreateDatabase, the other takes an explicit OLE DB connection
 * string and binds the sample number as a positional parameter. Both overloads of a rule run the
 * same query and apply the same threshold to the returned value. No state is shared between calls;
 * every call opens its own connection, and any exception is logged and turned into a false result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// Callers get false both when a rule does not hold and when a query throws, so false alone
    /// does not tell the two apart.
    /// </summary>
    public class SampleRules
    {
        /// <summary>
        /// True when every Analysis row for the sample has a positive AStatus, and also when the
        /// sample has no Analysis rows at all; the first row with AStatus of zero or below ends the
        /// scan with false.
        /// </summary>
        public bool SampHasNoPendingTest(string SampleNo)
        {
            Database myDb = null;
            string sqlString;
            int ctr = 0;
            int Astatus;

            DataSet dsGetAllAStatus = new DataSet();

            DataSet dsService = new DataSet();
            try
            {
                // Single quotes in the sample number are doubled so the value stays inside the SQL
                // string literal, and a null sample number becomes an empty string.
                sqlString = "Select SampNo, AStatus from Analysis Where SampNo = '" + (SampleNo ?? string.Empty).Replace("'", "''") + "'";

                myDb = LogonInfo.CreateDatabase();

                using (DataSet dsGetAllPendTest = myDb.ExecuteDataSet(CommandType.Text, sqlString))
                {
                    dsGetAllAStatus = dsGetAllPendTest;
                    for (ctr = 0; ctr < dsGetAllAStatus.Tables[0].Rows.Count; ctr++)
                    {
                        Astatus = Convert.ToInt32(dsGetAllAStatus.Tables[0].Rows[ctr]["AStatus"]);
                        // Statuses 3, 1, 0 return false on the third row, while statuses 2, 5 fall
                        // through to true. A NULL AStatus makes Convert.ToInt32 throw, which the
                        // catch turns into false.
                        if (Astatus <= 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception expError)
            {
                // Logs the exception object itself at information level under the production log
                // type; the caller only sees false.
                LWErrorHandler.LogErrorToDB(expError, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.PRODUCTION.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same rule as the overload above, but against the database named by ConnectionString; the
        /// sample number is passed as the single OLE DB parameter, so no quote doubling is done.
        /// </summary>
        public bool SampHasNoPendingTest(string SampleNo, string ConnectionString)
        {
            string sqlString;
            int ctr = 0;
            int Astatus;

            DataSet dsGetAllAStatus = new DataSet();

            DataSet dsService = new DataSet();

            System.Data.OleDb.OleDbConnection myCn = null;
            try
            {
                sqlString = "Select SampNo, AStatus from Analysis Where SampNo = ?";
                myCn = new OleDbConnection(ConnectionString);

                myCn.Open();
                OleDbDataAdapter myDat = new OleDbDataAdapter(sqlString, myCn);
                // OLE DB parameters are matched by position, not by name, so this one value fills
                // the only ? in the query.
                myDat.SelectCommand.Parameters.AddWithValue("?", SampleNo ?? string.Empty);
                myDat.Fill(dsGetAllAStatus);
                for (ctr = 0; ctr < dsGetAllAStatus.Tables[0].Rows.Count; ctr++)
                {
                    Astatus = Convert.ToInt32(dsGetAllAStatus.Tables[0].Rows[ctr]["AStatus"]);
                    if (Astatus <= 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception expError)
            {
                // This logging overload receives the message text rather than the exception, plus
                // the product name, the executing assembly name twice, this object's ToString
                // result, the method name and the connection string.
                LWErrorHandler.LogErrorToDB(expError.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString()
                   , Error.LOG_TYPE.PRODUCTION.ToString(), Application.ProductName
                   , Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, ToString(), "SampHasNoPendingTest", ConnectionString);
                return false;
            }
            finally
            {
                // The connection is closed on every path, including the early returns and a failed
                // Open, because myCn is assigned before Open is called.
                if (myCn != null)
                {
                    myCn.Close();
                }
            }
        }

        /// <summary>
        /// Always reports the sample as auto-validated; SampleNo is not read.
        /// </summary>
        public bool SampAutoValidated(string SampleNo)
        {
            return true;
        }

        /// <summary>
        /// True only when the sample's REPCOPIES value is zero or negative; only the first returned
        /// row is examined.
        /// </summary>
        public bool SampDoNotReport(string SampleNo)
        {
            string sqlString;
            Database myDb = null;
            DataSet dsService = new DataSet();
            try
            {
                sqlString = "Select REPCOPIES From SAMPLE Where SampNo = '" + (SampleNo ?? string.Empty).Replace("'", "''") + "'";
                myDb = LogonInfo.CreateDatabase();

                using (DataSet dsReport = myDb.ExecuteDataSet(CommandType.Text, sqlString))
                {
                    dsService = dsReport;
                    // A sample number with no SAMPLE row makes Rows[0] throw, and a NULL REPCOPIES
                    // makes the conversion throw; both end in the catch and return false.
                    int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["REPCOPIES"]);

                    // For example, REPCOPIES 2 gives false, while 0 or -1 gives true.
                    if (CopyReportTo > 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.PRODUCTION.ToString());
                return false;
            }
        }

        /// <summary>
        /// OLE DB version of the REPCOPIES check, with the same threshold and the same false result
        /// for a missing row or a NULL value.
        /// </summary>
        public bool SampDoNotReport(string SampleNo, string ConnectionString)
        {
            string sqlString;

            DataSet dsService = new DataSet();

            System.Data.OleDb.OleDbConnection myCn = null;
            try
            {
                myCn = new OleDbConnection(ConnectionString);
                sqlString = "Select REPCOPIES From SAMPLE Where SampNo = ?";

                myCn.Open();
                OleDbDataAdapter myDat = new OleDbDataAdapter(sqlString, myCn);
                myDat.SelectCommand.Parameters.AddWithValue("?", SampleNo ?? string.Empty);
                myDat.Fill(dsService);
                int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["REPCOPIES"]);

                if (CopyReportTo > 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString()
                   , Error.LOG_TYPE.PRODUCTION.ToString(), Application.ProductName
                   , Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, ToString(), "SampDoNotReport", ConnectionString);
                return false;
            }
            finally
            {
                if (myCn != null)
                {
                    myCn.Close();
                }
            }
        }

        /// <summary>
        /// Reads the DOINV column from the sample's first SAMPLE row; a missing row or a NULL value
        /// throws inside the try and yields false.
        /// </summary>
        public bool SampDoNotInvoice(string SampleNo)
        {
            string sqlString;
            Database myDb = null;
            DataSet dsService = new DataSet();
            try
            {
                sqlString = "Select DOINV From SAMPLE Where SampNo = '" + (SampleNo ?? string.Empty).Replace("'", "''") + "'";
                myDb = LogonInfo.CreateDatabase();

                using (DataSet dsInvoice = myDb.ExecuteDataSet(CommandType.Text, sqlString))
                {
                    dsService = dsInvoice;
                    int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["DOINV"]);

                    // Unlike the REPCOPIES check, zero does not count as unset here: DOINV 0 or 1
                    // returns false, and only -1 or lower returns true.
                    if (CopyReportTo > -1)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.PRODUCTION.ToString());
                return false;
            }
        }

        /// <summary>
        /// OLE DB version of the DOINV check, with the same -1 threshold.
        /// </summary>
        public bool SampDoNotInvoice(string SampleNo, string ConnectionString)
        {
            string sqlString;

            DataSet dsService = new DataSet();

            System.Data.OleDb.OleDbConnection myCn = null;
            try
            {
                sqlString = "Select DOINV From SAMPLE Where SampNo = ?";
                myCn = new OleDbConnection(ConnectionString);

                myCn.Open();
                OleDbDataAdapter myDat = new OleDbDataAdapter(sqlString, myCn);
                myDat.SelectCommand.Parameters.AddWithValue("?", SampleNo ?? string.Empty);
                myDat.Fill(dsService);
                int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["DOINV"]);

                if (CopyReportTo > -1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString()
                   , Error.LOG_TYPE.PRODUCTION.ToString(), Application.ProductName
                   , Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, ToString(), "SampDoNotInvoice", ConnectionString);
                return false;
            }
            finally
            {
                if (myCn != null)
                {
                    myCn.Close();
                }
            }
        }
          /// <summary>
          /// Same pattern and threshold as SampDoNotInvoice, applied to the DOVAL column: only a
          /// negative DOVAL returns true.
          /// </summary>
          public bool SampDoNotValidate(string SampleNo)
        {
            string sqlString;
            Database myDb = null;
            DataSet dsService = new DataSet();
            try
            {
                sqlString = "Select DOVAL From SAMPLE Where SampNo = '" + (SampleNo ?? string.Empty).Replace("'", "''") + "'";
                myDb = LogonInfo.CreateDatabase();

                using (DataSet dsInvoice = myDb.ExecuteDataSet(CommandType.Text, sqlString))
                {
                    dsService = dsInvoice;
                    int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["DOVAL"]);

                    if (CopyReportTo > -1)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.PRODUCTION.ToString());
                return false;
            }
        }

        /// <summary>
        /// OLE DB version of the DOVAL check; like its siblings it returns false for a missing row,
        /// a NULL DOVAL, a connection failure or any DOVAL of zero or more.
        /// </summary>
        public bool SampDoNotValidate(string SampleNo, string ConnectionString)
        {
            string sqlString;

            DataSet dsService = new DataSet();

            System.Data.OleDb.OleDbConnection myCn = null;
            try
            {
                sqlString = "Select DOVAL From SAMPLE Where SampNo = ?";
                myCn = new OleDbConnection(ConnectionString);

                myCn.Open();
                OleDbDataAdapter myDat = new OleDbDataAdapter(sqlString, myCn);
                myDat.SelectCommand.Parameters.AddWithValue("?", SampleNo ?? string.Empty);
                myDat.Fill(dsService);
                int CopyReportTo = Convert.ToInt32(dsService.Tables[0].Rows[0]["DOVAL"]);

                if (CopyReportTo > -1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception expError)
            {
                LWErrorHandler.LogErrorToDB(expError.Message.ToString(), Error.SECURITY_LEVEL.INFORMATION.ToString()
                   , Error.LOG_TYPE.PRODUCTION.ToString(), Application.ProductName
                   , Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, ToString(), "SampDoNotValidate", ConnectionString);
                return false;
            }
            finally
            {
                if (myCn != null)
                {
                    myCn.Close();
                }
            }
        }
    }
}
