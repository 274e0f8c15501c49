/*
 * Reads a results input file into a DataTable whose columns depend on the configured input format,
 * and logs failures and sets aside the input file. CSVReader.LoadCSV parses the file with the
 * platform CSV parser, then does one of three things: maps fixed-position columns onto named
 * columns, unfolds a one-value-per-line layout into one row per component, or passes the parsed
 * table through when it has a sample id header. A rejected file yields an empty table after a log
 * entry. Both classes read the shared Parameters.INFORMAT and Parameters.INFILE settings.
 * ErrorLogger is one shared instance whose LogError records an exception and renames the input
 * file to a .bad extension.
 */
namespace PRILETOR.PostResults6Lib
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using LWPlatform;

    /// <summary>
    /// Keeps the last-write time of the most recently loaded file next to the loader, so callers
    /// read InputFileDateTimeStamp after calling LoadCSV.
    /// </summary>
    public class CSVReader
    {
        /// <summary>
        /// Column names for the 8-column layout; LoadCSV copies parsed values by position, so this
        /// order must match the column order in the file.
        /// </summary>
        public static readonly string[] EightFieldsForPOSTSCRO = { "SIDN", "ACODE", "RLT", "RMDL", "ASTD", "ASTT", "AEND", "AANALYST" };
        /// <summary>
        /// Column names for the 11-column layout, copied by position exactly like the 8-column
        /// layout.
        /// </summary>
        public static readonly string[] ElevenFieldsForPOSTSCRO = { "SIDN", "ACODE", "RLT", "RLT2", "RQUAL", "RMDL", "ASTD", "ASTT", "AEND", "AENT", "AANALYST" };
        /// <summary>
        /// The first ten names are filled from a sample's header block (SIDN plus nine common
        /// values); the last five are filled from each component block, in this order.
        /// </summary>
        public static readonly string[] FifteenFieldsForPOSTMCRO = { "SIDN", "ACODE", "ASTD", "ASTT", "AEND", "AENT", "AANALYST", "RESULT SOURCE", "AUDIT REASON", "COMPONENT COUNT", "ANLNAME", "RLT", "RMDL", "RLT2", "RQUAL" };
        public static readonly string[] FieldsForEXCEL = { "SIDN", "ACODE", "ASTD", "ASTT", "AEND", "AENT", "AANALYST", "APRC","ACMT","ANUM","ANLNAME","REPNO","RLT","RLT2","RQUAL","RRAW","RDLF","RMDL","RPQL","RUNT","RSTD","RSTT","REND","RENT","RANALYST","RNUM","RRLTSRC","ANALYST","DATE","TIME","RESULT","SAMPLE_ID","ANALYTE","ANLABBR","AVALUSER","AVALDATE","INSTRUMENT","AREF","RREF" };
        
         /// <summary>
         /// Set by LoadCSV only when the file exists; a missing file leaves the previous value in
         /// place.
         /// </summary>
         private DateTime inputFileDateTimeStamp;
        public DateTime InputFileDateTimeStamp
        {
            get
            {
                return this.inputFileDateTimeStamp;
            }
            set
            {
                this.inputFileDateTimeStamp = value;
            }
        }


        /// <summary>
        /// Returns an empty table with no columns when the file is missing, parsing fails or the
        /// layout is rejected, so callers can test Columns.Count or Rows.Count to detect that case.
        /// </summary>
        public DataTable LoadCSV(string strFileName)
        {
            DataTable dt = new DataTable();
            DataRow dr = null;
            DataTable dtParsedFile = null;
            try
            {
                if (System.IO.File.Exists(strFileName))
                {
                    System.IO.FileInfo ii = new System.IO.FileInfo(strFileName);
                    this.InputFileDateTimeStamp = ii.LastWriteTime;
                    try
                    {
                        LWCSVParser.FileFormat ff = LWCSVParser.FileFormat.Delimited;
                        // The file is parsed only when INFORMAT names a LWCSVParser.FileFormat
                        // member; otherwise dtParsedFile stays null and the method returns an
                        // empty table.
                        if(Enum.TryParse<LWCSVParser.FileFormat>(Parameters.INFORMAT, out ff))
                        using (StreamReader sr = new StreamReader(strFileName))
                        {
                            dtParsedFile = new LWCSVParser.CSVParser().Parse(sr, ff); 
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse failure is logged twice, first with the file name and then as a
                        // generic format message; it is not rethrown, so dtParsedFile stays null
                        // and an empty table comes back.
                        LWErrorHandler.LogErrorToDB(ex.Message + " File: " + strFileName, Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                        LWErrorHandler.LogErrorToDB(Localize.GetLocalText(0, "Invalid file format!"), Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                    }

                    if (dtParsedFile != null && dtParsedFile.Columns.Count > 0)
                    {
                        // Used here only to ask whether an analysis code is multi-component.
                        PostResult r = new PostResult();
                        // Check Input Format
                        if (Parameters.INFORMAT.ToUpper().Equals("POSTSCRO"))
                        {
                            // The layout is chosen solely by the parsed column count: 8 or 11
                            // columns is accepted, and any other count rejects the file.
                            if (dtParsedFile.Columns.Count == EightFieldsForPOSTSCRO.Count())
                            {
                                for (int k = 0; k < EightFieldsForPOSTSCRO.Count(); k++)
                                {
                                    dt.Columns.Add(EightFieldsForPOSTSCRO[k]);
                                }
                                for (int nRow = 0; nRow < dtParsedFile.Rows.Count; nRow++)
                                {
                                    // One row whose second column (ACODE) is a multi-component
                                    // code rejects the whole file, and every row copied so far is
                                    // discarded.
                                    if(!String.IsNullOrEmpty(Convert.ToString(dtParsedFile.Rows[nRow][1])) && r.IsMultiComponent(Convert.ToString(dtParsedFile.Rows[nRow][1]))) 
                                    {
                                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(10923, "Invalid file format") + "!", Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                                        return new DataTable();
                                    }
                                    dr = dt.NewRow();
                                    dr[0] = dtParsedFile.Rows[nRow][0];
                                    dr[1] = dtParsedFile.Rows[nRow][1];
                                    dr[2] = dtParsedFile.Rows[nRow][2];
                                    dr[3] = dtParsedFile.Rows[nRow][3];
                                    dr[4] = dtParsedFile.Rows[nRow][4];
                                    dr[5] = dtParsedFile.Rows[nRow][5];
                                    dr[6] = dtParsedFile.Rows[nRow][6];
                                    dr[7] = dtParsedFile.Rows[nRow][7];
                                    dt.Rows.Add(dr);
                                }
                            }
                            else if (dtParsedFile.Columns.Count == ElevenFieldsForPOSTSCRO.Count())
                            {
                                for (int k = 0; k < ElevenFieldsForPOSTSCRO.Count(); k++)
                                {
                                    dt.Columns.Add(ElevenFieldsForPOSTSCRO[k]);
                                }
                                for (int nRow = 0; nRow < dtParsedFile.Rows.Count; nRow++)
                                {
                                    if (!String.IsNullOrEmpty(Convert.ToString(dtParsedFile.Rows[nRow][1])) && r.IsMultiComponent(Convert.ToString(dtParsedFile.Rows[nRow][1]))) 
                                    {
                                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(10923, "Invalid file format") + "!", Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                                        return new DataTable();
                                    }
                                    dr = dt.NewRow();
                                    dr[0] = dtParsedFile.Rows[nRow][0];
                                    dr[1] = dtParsedFile.Rows[nRow][1];
                                    dr[2] = dtParsedFile.Rows[nRow][2];
                                    dr[3] = dtParsedFile.Rows[nRow][3];
                                    dr[4] = dtParsedFile.Rows[nRow][4];
                                    dr[5] = dtParsedFile.Rows[nRow][5];
                                    dr[6] = dtParsedFile.Rows[nRow][6];
                                    dr[7] = dtParsedFile.Rows[nRow][7];
                                    dr[8] = dtParsedFile.Rows[nRow][8];
                                    dr[9] = dtParsedFile.Rows[nRow][9];
                                    dr[10] = dtParsedFile.Rows[nRow][10];
                                    dt.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(10923, "Invalid file format") + "!", Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                                return new DataTable();
                            }
                        }
                        else if (Parameters.INFORMAT.ToUpper().Equals("POSTMCRO"))
                        {
                            for (int k = 0; k < FifteenFieldsForPOSTMCRO.Count(); k++)
                            {
                                dt.Columns.Add(FifteenFieldsForPOSTMCRO[k]);
                            }
                            // This layout must parse to a single column, one value per line;
                            // anything wider is rejected.
                            if (dtParsedFile.Columns.Count > 1)
                            {
                                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(10923, "Invalid file format") + "!", Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                                return new DataTable();
                            }
                            else
                            {
                                //Formatting the data to match CSV
                                int record = 0;
                                // Each sample block is one SIDN line, nine common lines, then five
                                // lines per component. For example, COMPONENT COUNT 2 consumes 1 +
                                // 9 + 2×5 = 20 lines and emits 2 rows that repeat SIDN and the
                                // common values. A truncated block reads past the last row and
                                // throws, which reaches the caller.
                                while (record < dtParsedFile.Rows.Count)
                                {
                                    String sidn = Convert.ToString(dtParsedFile.Rows[record][0]);
                                    String[] commonFields = new String[9];
                                    record = record + 1;
                                    for (int rowItem = record, count = 0; rowItem < record + 9; rowItem++, count++)
                                    {
                                        commonFields[count] = Convert.ToString(dtParsedFile.Rows[rowItem][0]);
                                    }
                                    record = record + 9;
                                    // COMPONENT COUNT is the ninth common value; a non-numeric
                                    // value throws FormatException, and 0 emits no rows so the
                                    // next block starts right after the ten header lines.
                                    int noOfComponents = Convert.ToInt32(commonFields[8]);
                                    for (int i = 0; i < noOfComponents; i++)
                                    {
                                        dr = dt.NewRow();
                                        dr[0] = sidn;
                                        dr[1] = commonFields[0];
                                        dr[2] = commonFields[1];
                                        dr[3] = commonFields[2];
                                        dr[4] = commonFields[3];
                                        dr[5] = commonFields[4];
                                        dr[6] = commonFields[5];
                                        dr[7] = commonFields[6];
                                        dr[8] = commonFields[7];
                                        dr[9] = commonFields[8];
                                        // The five component values fill columns 10 to 14
                                        // (ANLNAME, RLT, RMDL, RLT2, RQUAL), and record then moves
                                        // past them to the next component.
                                        for (int rowItem = record, count = 10; rowItem < record + 5; rowItem++, count++)
                                        {
                                            dr[count] = dtParsedFile.Rows[rowItem][0];
                                        }
                                        dt.Rows.Add(dr);
                                        record = record + 5; //5 fields per component
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The header is accepted if it has either SIDN or SAMPLE_ID; the table
                            // is then returned as parsed, with the file's own column names and
                            // order.
                            if (!dtParsedFile.Columns.Contains("SIDN") && !dtParsedFile.Columns.Contains("SAMPLE_ID"))
                            {
                                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(10923, "Invalid file format") + "!", Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), "POSTRESULTS6", "", "", "CSVReader", "LoadCSV");
                                return new DataTable();
                            }
                            dt = dtParsedFile;
                        }
                    }
                }
                // Applies to every layout that has an RLT column. Columns.Add(name) creates a
                // string column, so RLT is replaced by a same-named string copy whose values sort
                // as text; the replacement ends up as the last column. ANLNAME values are trimmed
                // in the same pass.
                if (dt.Columns.Contains("RLT"))
                {
                    dt.Columns.Add("RLT_TEMP");
                    // To sort column RLT it is considered as integer. 
                    // Converting to string temporarily for correct sorting.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Columns.Contains("ANLNAME")) dt.Rows[i]["ANLNAME"] = dt.Rows[i]["ANLNAME"].ToString().Trim();
                        dt.Rows[i]["RLT_TEMP"] = dt.Rows[i]["RLT"];
                    }
                    // Commits the copied values so the rows are not left flagged as modified
                    // before the column swap.
                    dt.AcceptChanges();
                    dt.Columns.Remove("RLT");
                    dt.Columns["RLT_TEMP"].ColumnName = "RLT";
                    dt.AcceptChanges();
                }

                return dt;
            }
            catch (Exception ex)
            {
                // Exceptions outside the parse step, such as a truncated block or a bad component
                // count, go to the caller without being logged here.
                throw ex;
            }

        }
    }

    /// <summary>
    /// One process-wide instance, created on first use through Instance.
    /// </summary>
    public class ErrorLogger
    {
        private static ErrorLogger theErrorLogger = null;
        private static object syncObject = new object();

        private ErrorLogger() {}

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the second
        /// null check stops two threads that both saw null from each creating one.
        /// </summary>
        public static ErrorLogger Instance()
        {
            if (theErrorLogger == null)
            {
                lock (syncObject)
                {
                    if (theErrorLogger == null)
                    {
                        theErrorLogger = new ErrorLogger();
                    }
                }

            }
            return theErrorLogger;
        }

        public void LogError(Exception ex)
        {
            try
            {
                String logMsg = String.Format("INFILE:{0}",Parameters.INFILE);
                // The exception is logged with the INFILE path as context, before the file is
                // renamed.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString(), Error.Message_Type.CONFIG, logMsg);
                if (File.Exists(Parameters.INFILE))
                {
                    FileInfo ii = new System.IO.FileInfo(Parameters.INFILE); 
                    // ChangeExtension replaces only the final extension, so in/results.csv becomes
                    // in/results.bad; File.Move throws if that name already exists, and the catch
                    // below handles it.
                    String strDest = Path.ChangeExtension(ii.FullName, ".bad");
                    File.Move(Parameters.INFILE, strDest);
                }  
            }
            catch (Exception eTemp)
            {
                // Any failure while logging or renaming is logged through the shorter overload and
                // not rethrown from here.
                LWErrorHandler.LogErrorToDB(eTemp, Error.SECURITY_LEVEL.MSG.ToString(), Error.LOG_TYPE.CONFIG.ToString());
            }

        }
    }
}
