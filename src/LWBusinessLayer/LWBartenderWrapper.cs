/*
 * Builds a comma-separated label data file from sample rows read through the Enterprise Library
 * Database, and drives BarTender through late-bound COM calls to print a label format against that
 * file. GenerateLabelDataSourceFile turns the sample numbers into a quoted SQL IN list.
 * WriteDataToBarTenderTextFile then loads the SAMPLE, ANALYSIS, SUSERFLDS, BOTTLELIST and
 * PSSCHEDULE rows, writes a header line, and writes one data line per label as the chosen label
 * format directs; a copy named SAMPLE.txt is made when a setting asks for it. PrintBartenderLabels
 * opens a format file from DataPath\labels, points each matching text-file database at the
 * generated file, sets the copy counts and calls PrintOut. TheConnection must be assigned before
 * any database step, and UserPath and DataPath before the file steps. The BarTender instance kept
 * in btApp_Late is quit by Dispose, which the print path calls in its finally block.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using System.IO;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;

using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace LWBusinessLayer
{
    /// <summary>
    /// This class provides the Bartender integration wrapper functionality for PrileTor.
    /// This wrapper can be used create Bartender labels by using Bartender SDK InvokeMember Properties
    /// 
    /// </summary>
    public class LWBartenderWrapper : IDisposable
    {
        #region --- fields, enums ---
        /// <summary>
        /// Root folder for label formats: PrintLabelBartender looks for the format at dataPath +
        /// "\labels\" + labelName.
        /// </summary>
        private string dataPath = string.Empty;
        /// <summary>
        /// Printer-name prefix from the system settings; it is matched case-insensitively against
        /// the start of each installed printer name, and an empty value skips that check.
        /// </summary>
        private string strLablePrinterNameInSYSMGR = string.Empty;
        /// <summary>
        /// Printer name handed to BarTender's Open; reset on each print from the printerName
        /// argument (null becomes empty) and replaced by the matched installed printer when the
        /// prefix check runs.
        /// </summary>
        private string strPrinterName = string.Empty;
        /// <summary>
        /// Folder that receives the generated SAMPLE_nnnnnn.DAT files and the optional SAMPLE.txt
        /// copy.
        /// </summary>
        private string userPath = string.Empty;
        /// <summary>
        /// When true, the installed-printer check is skipped and PrintOut gets true as its second
        /// argument instead of false.
        /// </summary>
        private bool isShowBartenderPrintDialog;
        /// <summary>
        /// Late-bound BarTender application object; it is set in PrintLabelBartender and cleared by
        /// Dispose(true) after Quit is called, so it is non-null only while a print is running.
        /// </summary>
        private object btApp_Late;
        /// <summary>
        /// Reusable command buffer for GenerateTextCopy, which clears it before each use;
        /// CreateBartenderFieldsDataset declares a local of the same name that hides this field.
        /// </summary>
        private StringBuilder cmdString = new StringBuilder();

        /// <summary>
        /// Database used by every query in the class; it must be assigned before
        /// GenerateLabelDataSourceFile or GenerateTextCopy is called, or those calls end in a
        /// NullReferenceException.
        /// </summary>
        public Microsoft.Practices.EnterpriseLibrary.Data.Database TheConnection { get; set; }

        #endregion

        #region --- properties ---

        /// <summary>
        /// Setter only stores the value; the path is read when PrintLabelBartender builds the
        /// format file path.
        /// </summary>
        public string DataPath
        {
            get
            {
                return dataPath;
            }
            set
            {
                dataPath = value;
            }
        }
        /// <summary>
        /// Read by CreateBarTenderFilePath and by the SAMPLE.txt copy step; it is expected without
        /// a trailing backslash because a backslash is always inserted before the file name.
        /// </summary>
        public string UserPath
        {
            get
            {
                return userPath;
            }
            set
            {
                userPath = value;
            }
        }
        /// <summary>
        /// Set before printing to request BarTender's print dialog instead of the printer-name
        /// check.
        /// </summary>
        public bool IsShowBartenderPrintDialog
        {
            get
            {
                return isShowBartenderPrintDialog;
            }
            set
            {
                isShowBartenderPrintDialog = value;
            }
        }
        /// <summary>
        /// Stores the prefix used to pick an installed printer; empty or null means the printerName
        /// argument is used unchanged.
        /// </summary>
        public string LablePrinterNameInSYSMGR
        {
            get
            {
                return strLablePrinterNameInSYSMGR;
            }
            set
            {
                strLablePrinterNameInSYSMGR = value;
            }
        }

        #endregion

        #region --- methods ---

        /// <summary>
        /// Destructor for the LWBartenderWrapper class
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        ~LWBartenderWrapper()
        {
            // Passing false skips the only branch in Dispose(bool), so finalization never calls
            // Quit on a BarTender object.
            this.Dispose(false);
        }

        /// <summary>
        /// This method prints the labels sent by PrileTor using Bartender.
        /// </summary>
        /// <returns>returns an integer : 
        ///  0  = success | 
        ///	-1  = Error getting bartender's application type |
        /// -2  = Error creating bartender's app object |
        /// -3  = Label File not found |
        /// -4  =  The Printer in SYSMGR is not found | 
        /// </returns>
        public int PrintBartenderLabels(string printerName, string strBarFilefullname, string labelName)
        {
            // Empty strings are rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(strBarFilefullname))
            {
                throw new ArgumentNullException("strBarFilefullname");
            }
            if (string.IsNullOrEmpty(labelName))
            {
                throw new ArgumentNullException("labelName");
            }

            try
            {
                // Passing 0 for both counts makes the overload replace each of them with 1, so one
                // serialized label and one identical copy are requested.
                return this.PrintBartenderLabels(printerName, strBarFilefullname, labelName, 0, 0);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the code from PrintLabelBartender (0, -1, -2, -3 or -4). strBarFilefullname is
        /// the data file that replaces the SAMPLE text database, typically the path returned by
        /// GenerateLabelDataSourceFile; labelName is a format file name under DataPath\labels.
        /// </summary>
        public int PrintBartenderLabels(string printerName, string strBarFilefullname, string labelName, int serializedCopies, int identicalCopies)
        {
            if (string.IsNullOrEmpty(strBarFilefullname)) 
            { 
                throw new ArgumentNullException("strBarFilefullname"); 
            }
            if (string.IsNullOrEmpty(labelName))
            {
                throw new ArgumentNullException("labelName");
            }

            try
            {
                // Zero or negative counts become 1: serializedCopies -5 becomes 1, while 3 stays
                // 3.
                serializedCopies = serializedCopies <= 0 ? 1 : serializedCopies;
                identicalCopies = identicalCopies <= 0 ? 1 : identicalCopies;

                return this.PrintLabelBartender(printerName, strBarFilefullname, labelName, serializedCopies, identicalCopies);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the path of the generated .DAT file. Each sample number is wrapped in single
        /// quotes with inner apostrophes doubled, so { "A1", "O'B" } becomes 'A1','O''B' for the IN
        /// lists used by CreateBartenderFieldsDataset; a null entry becomes ''.
        /// </summary>
        public string GenerateLabelDataSourceFile(string[] sampNo, string labelFormat)
        { 
            string strNewBarTenderfilepath = string.Empty;
            try
            {
                string strSamples = string.Empty;

                foreach (string sampno in sampNo)
                {
                    // Each pass prefixes a comma, e.g. after two samples the string is
                    // ,'A1','O''B' and the leading comma is removed below.
                    strSamples = strSamples + ",'" + (sampno == null ? null : sampno.Replace("'", "''")) + "'";
                }

                // An empty array leaves strSamples empty, and Substring(1, -1) then throws
                // ArgumentOutOfRangeException before any file is written.
                strSamples = strSamples.Substring(1, strSamples.Length - 1);

                // Header and data lines are written here; the returned path has the random name
                // from CreateBarTenderFilePath.
                strNewBarTenderfilepath = this.WriteDataToBarTenderTextFile(strSamples, labelFormat);

                // The copy is made only when GenerateTextCopy returns true and the data file
                // exists; it lands in userPath as SAMPLE.txt.
                if (this.GenerateTextCopy())
                {
                    if (File.Exists(strNewBarTenderfilepath))
                    {
                        StringBuilder strFileName = new StringBuilder();
                        strFileName.Append(this.userPath);
                        strFileName.Append("\\SAMPLE.txt");
                        if (File.Exists(strFileName.ToString()))
                        {  
                            // File.Copy without the overwrite flag throws when the target exists,
                            // so an older SAMPLE.txt is deleted first.
                            File.Delete(strFileName.ToString());
                        }
                        File.Copy(strNewBarTenderfilepath, strFileName.ToString());
                    }
                }
            }
            catch {
                throw;
            }
            return strNewBarTenderfilepath;
        }

        /// <summary>
        /// Returns true only when SYSMGRBVAL for BARCODE_TEXTCOPY converts to the string "-1". A
        /// missing row (ExecuteScalar gives null, which converts to an empty string), DBNull, an
        /// empty value or any other text all give false.
        /// </summary>
        public bool GenerateTextCopy()
        {
            bool isGenerateText = false;
            try
            {
                // Setting Length to 0 clears whatever an earlier call left in the shared buffer.
                this.cmdString.Length = 0;
                this.cmdString.Append("SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'BARCODE_TEXTCOPY'");
                object settingValue = this.TheConnection.ExecuteScalar(CommandType.Text, this.cmdString.ToString());
                if ((settingValue != DBNull.Value) && (!string.IsNullOrEmpty(Convert.ToString(settingValue))))
                {
                    isGenerateText = (Convert.ToString(settingValue).Equals("-1")) ? true : false;
                }
            }
            catch {
                throw;
            }
            return isGenerateText;
        }

        /// <summary>
        /// Names a new data file from a random number in 100000 to 999998 (the upper bound of Next
        /// is exclusive), e.g. 123456 gives userPath\SAMPLE_123456.DAT. Existence is not checked
        /// here; CreateHeaderInFile deletes any file that already has the name.
        /// </summary>
        public string CreateBarTenderFilePath()
        {
            string newBarTenderfilepath = string.Empty;
            try
            { 
                int value = new Random().Next(100000, 999999);
                newBarTenderfilepath = userPath + "\\SAMPLE_" + value.ToString(CultureInfo.InvariantCulture) + ".DAT";
            }
            catch {
                throw;
            }
            return newBarTenderfilepath;
        }

        /// <summary>
        /// This method clean up and disposes the LWBartenderWrapper class
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after Dispose(true) means the finalizer no longer runs for
            // this instance; PrintLabelBartender reaches this through its finally block on every
            // return.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region --- privates ---

        /// <summary>
        /// Searches recursively for Seagull.BarTender.Print.dll, first under
        /// Windows\Microsoft.Net\assembly and then under Windows\assembly, and returns the first
        /// hit; it returns an empty string when neither folder holds the file.
        /// </summary>
        private static string BartenderAssemblyPath()
        {
            try
            {
                bool isFound = false;
                string assemblyPath = string.Empty;
                string gacPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\assembly";
                string netGacPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Microsoft.Net\\assembly";

                if (Directory.Exists(netGacPath))
                {
                    string[] netGacFiles = Directory.GetFiles(netGacPath, "Seagull.BarTender.Print.dll", SearchOption.AllDirectories);
                    if (netGacFiles.Length != 0)
                    {
                        assemblyPath = netGacFiles[0];
                        isFound = true;
                    }
                }

                // The older folder is searched only when the newer one did not yield a file.
                if (!isFound && Directory.Exists(gacPath))
                {
                    string[] gacFiles = Directory.GetFiles(gacPath, "Seagull.BarTender.Print.dll", SearchOption.AllDirectories);
                    if (gacFiles.Length != 0)
                    {
                        assemblyPath = gacFiles[0];
                        isFound = true;
                    }
                }

                return assemblyPath;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns 0 after PrintOut; -3 when the format file is missing, -1 when the
        /// Bartender.Application ProgID cannot be resolved, -2 when the instance cannot be created,
        /// and -4 when no installed printer starts with the configured prefix. Other COM failures
        /// are rethrown. The finally block quits BarTender on every path, so each call starts a
        /// fresh instance and the wrapper can be reused for another print.
        /// </summary>
        private int PrintLabelBartender(string printerName, string barTenderLabelDatabaseFile, string labelName, int serializedCopies, int identicalCopies)
        {
            StringBuilder strBTLabelFullFilePath = new StringBuilder();
            try
            {
                // The path is built as DataPath + "\labels\" + labelName; for example DataPath
                // C:\Data and labelName A.btw give C:\Data\labels\A.btw.
                strBTLabelFullFilePath.Append(this.DataPath);
                strBTLabelFullFilePath.Append("\\labels\\");
                strBTLabelFullFilePath.Append(labelName);
                // This check runs before BarTender is started, so a missing format returns -3
                // without creating the COM object.
                if (!File.Exists(strBTLabelFullFilePath.ToString()))
                {
                    return -3;
                }

                // bartender object
                Type bartenderType;

                try
                {
                    // Passing true makes an unregistered ProgID throw, which is turned into -1.
                    bartenderType = Type.GetTypeFromProgID("Bartender.Application", true);
                }
                catch
                {
                    return -1;
                }
                try
                {
                    // Any failure to start the application is reported as -2; btApp_Late stays
                    // null, so Dispose has nothing to quit.
                    this.btApp_Late = Activator.CreateInstance(bartenderType);
                }
                catch
                {
                    return -2;
                }

                //Open Bartender Format Object properties
                object Formats_Late = this.btApp_Late.GetType().InvokeMember("Formats", BindingFlags.GetProperty, null, this.btApp_Late, null);

                bool isShowPrintDialog = false;
                // Null becomes an empty string because the name is passed on to Open as a COM
                // string argument.
                strPrinterName = printerName ?? string.Empty;
                // When the dialog is requested, the printer setting is not checked, and the name
                // passed to Open is the printerName argument, or empty.
                if (this.IsShowBartenderPrintDialog)
                {
                    // With the dialog requested, the printer prefix is not checked and
                    // strPrinterName keeps the argument value.
                    isShowPrintDialog = true;
                }
                else if (!string.IsNullOrEmpty(this.strLablePrinterNameInSYSMGR))
                {
                    // The first installed printer whose name starts with the setting wins,
                    // ignoring case; for example the setting LABEL matches LABEL-02 on SERVER.
                    bool blnPrinterFound = false;
                    foreach (string item in PrinterSettings.InstalledPrinters)
                    {
                        if (item.StartsWith(this.strLablePrinterNameInSYSMGR, StringComparison.OrdinalIgnoreCase))
                        {
                            strPrinterName = item;
                            blnPrinterFound = true;
                            break;
                        }
                    }
                    isShowPrintDialog = !blnPrinterFound;
                    if (!blnPrinterFound)
                    {
                        // Returning here still runs the finally block, which quits the BarTender
                        // instance that was already created.
                        return -4;
                    }
                }

                // Open(ByVal FileName As String, ByVal WaitForCompletion As Boolean, ByVal PrinterName As String) As Bartender.Format
                object[] openParams = new object[] { strBTLabelFullFilePath.ToString(), false, strPrinterName };

                // The arguments follow the Open signature above: the full format path, false for
                // WaitForCompletion, and the chosen printer name.
                object odocFormats = Formats_Late.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, Formats_Late, openParams);
                // The format's database collection is read so its text-file source can be
                // redirected before printing.
                object odocDBSources = odocFormats.GetType().InvokeMember("Databases", BindingFlags.GetProperty, null, odocFormats, null);
                ////We will now edit the Document Database fields in the next foreach loop this section is template for later...
                object lCount = odocDBSources.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, odocDBSources, null);
                // The collection is indexed from 1, so the loop runs from 1 to Count inclusive; a
                // count of 0 skips the redirect entirely.
                for (int i = 1; i <= (int)lCount; i++)
                {
                    object odocDBSource = odocDBSources.GetType().InvokeMember("GetDatabase", BindingFlags.InvokeMethod, null, odocDBSources, new object[] { i });
                    object lDBType = odocDBSource.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, odocDBSource, null);
                    // Only databases whose Type is 0 are handled; every other kind keeps its
                    // designed connection.
                    if (((int)lDBType) == 0)//Seagull.BarTender.Print.Database.TextFile
                    {
                        object odocDBSourceTextFile = odocDBSource.GetType().InvokeMember("TextFile", BindingFlags.GetProperty, null, odocDBSource, null);

                        //access the TexFile filename of the container Iterate through the collection to get the barcode inp6ut lablename=SAMPLE
                        object ofileName = odocDBSourceTextFile.GetType().InvokeMember("FileName", BindingFlags.GetProperty, null, odocDBSourceTextFile, null);
                        string filename = string.Empty;
                        // Only the part after the last backslash is compared, so
                        // C:\x\SAMPLE_001.DAT is tested as SAMPLE_001.DAT; a name without a
                        // backslash is used whole.
                        int indexSep = ((string)ofileName).LastIndexOf("\\");
                        if (indexSep > -1)
                        {
                            filename = ((string)ofileName).Substring(indexSep + 1);
                        }
                        else
                        {
                            filename = (string)ofileName;
                        }

                        // Any text database whose file name starts with SAMPLE, in any case, is
                        // pointed at the new data file.
                        if (filename.StartsWith("SAMPLE", StringComparison.OrdinalIgnoreCase))
                        {
                            // The replacement path is the barTenderLabelDatabaseFile argument as
                            // given.
                            filename = barTenderLabelDatabaseFile;
                            odocDBSourceTextFile.GetType().InvokeMember("FileName", BindingFlags.SetProperty, null, odocDBSourceTextFile, new object[] { filename });
                            // Delimitation is set to 0, and field names are taken from the first
                            // record, which matches the quoted header line written by
                            // CreateHeaderInFile.
                            odocDBSourceTextFile.GetType().InvokeMember("Delimitation", BindingFlags.SetProperty, null, odocDBSourceTextFile, new object[] { 0 });
                            odocDBSourceTextFile.GetType().InvokeMember("UseFieldNamesFromFirstRecord", BindingFlags.SetProperty, null, odocDBSourceTextFile, new object[] { true });
                        }
                    }
                }

                //Show the print dialog only when it is requested
                if (isShowPrintDialog)
                {
                    // openParams is reused for the PrintOut arguments; only the second value
                    // depends on whether the dialog was requested.
                    openParams = new object[] { false, true };
                }
                else
                {
                    openParams = new object[] { false, false };
                }

                // Both copy counts are set on the opened format before PrintOut, and each is at
                // least 1 when reached through the public overloads.
                odocFormats.GetType().InvokeMember("IdenticalCopiesOfLabel", BindingFlags.SetProperty, null, odocFormats, new object[] { identicalCopies });
                odocFormats.GetType().InvokeMember("NumberSerializedLabels", BindingFlags.SetProperty, null, odocFormats, new object[] { serializedCopies });
                odocFormats.GetType().InvokeMember("PrintOut", BindingFlags.InvokeMethod, null, odocFormats, openParams);

                return 0;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Dispose is called on success, on error codes and on exceptions, so BarTender is
                // quit and btApp_Late cleared in every case.
                this.Dispose();
            }
        }

        /// <summary>
        /// This method cleans up and closes the Bartender Object
        /// </summary>
        /// <param name="isDisposing">true to clean up and close bartender object</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // Only the disposing path touches the COM object, because a finalizer cannot rely on
            // other managed or COM objects.
            if (isDisposing)
            {
                if (this.btApp_Late != null)
                {
                    // Quit is called with the single argument 1.
                    object[] quitParams = new object[] { 1 };
                    this.btApp_Late.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, this.btApp_Late, quitParams);
                    // Clearing the reference lets a second Dispose call, or the next print, find
                    // nothing left to quit.
                    this.btApp_Late = null;
                }
            }
        }

        /// <summary>
        /// sampleNo is the quoted IN list from GenerateLabelDataSourceFile. The data is loaded
        /// first, then the header is written, then the header is read back to get the column order,
        /// and finally one data line per label is appended; the path of the written file is
        /// returned.
        /// </summary>
        private string WriteDataToBarTenderTextFile(string sampleNo, string strLabelFormat)
        {
            string strNewBarTenderfilepath = this.CreateBarTenderFilePath();
            int IRowCounter = 0;
            DataRow[] DrSampAnalysis = null;
            bool blnIsDept = false;

            char[] chSeperator = { ' ' };
            try
            {
                // The dataset holds one table per source (SAMPLE, ANALYSIS, SUSERFLDS, BOTTLELIST,
                // PSSCHEDULE) filtered to the given samples.
                using (DataSet DsBarTender = this.CreateBartenderFieldsDataset(sampleNo))
                {
                    if (DsBarTender != null)
                    {
                        // The header must exist before the next step, because
                        // CreateLabelInfoDataset reads the first line of this same file to build
                        // its column list.
                        this.CreateHeaderInFile(strNewBarTenderfilepath, DsBarTender);

                        using (DataSet dsLabelInfo = this.CreateLabelInfoDataset(strNewBarTenderfilepath))
                        {
                            using (StreamWriter theStreamWriter = System.IO.File.AppendText(strNewBarTenderfilepath))
                            {
                                // The header is written without a line break, so this WriteLine
                                // ends it before the first data line.
                                theStreamWriter.WriteLine();
                                foreach (DataRow DrSampleInfo in DsBarTender.Tables["SAMPLE"].Rows)
                                {
                                    // The label format decides how many lines each sample gets
                                    // (IRowCounter) and which rows DrSampAnalysis holds for them.
                                    // Any other format string leaves both at their earlier values,
                                    // which are 0 and null for the first sample, so no data lines
                                    // are written for it.
                                    switch (strLabelFormat)
                                    {
                                        // All analysis rows of the sample are kept, but exactly
                                        // one line is written; the analysis codes and names are
                                        // all joined on that line.
                                        case "1 per Sample":
                                            DrSampAnalysis = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                            IRowCounter = 1;
                                            blnIsDept = false;
                                            break;

                                        // Distinct (SAMPNO, ADEPT) pairs give one line per
                                        // department; for example analyses in departments A, A and
                                        // B give 2 lines.
                                        case "1 per Department":
                                            DrSampAnalysis = DsBarTender.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ADEPT" }).Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                            IRowCounter = DrSampAnalysis.Length;
                                            blnIsDept = true;
                                            break;

                                        // Distinct (SAMPNO, ACODE) pairs give one line per
                                        // analysis code of the sample.
                                        case "1 per ACODE":
                                            DrSampAnalysis = DsBarTender.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ACODE" }).Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                            IRowCounter = DrSampAnalysis.Length;
                                            blnIsDept = false;
                                            break;

                                        case "1 per BottleType":
                                            // Analysis codes beginning with @ are themselves
                                            // treated as bottle codes.
                                            DataRow[] drArry = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND ACODE LIKE '@%'");
                                            if (drArry.Length > 0)
                                            {
                                                foreach (DataRow dr in drArry)
                                                {
                                                    DataRow[] drBottleCode = DsBarTender.Tables["BOTTLELIST"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND BOTTLECODE = '" + dr["ACODE"] + "'");
                                                    // A BOTTLELIST row is added only when none exists
                                                    // yet for this sample and code, so a code seen twice
                                                    // still yields a single bottle; the added row has no
                                                    // ACODE value.
                                                    if (drBottleCode.Length <= 0)
                                                    {
                                                        DataRow newBottleRow = DsBarTender.Tables["BOTTLELIST"].NewRow();
                                                        newBottleRow["BOTTLECODE"] = dr["ACODE"];
                                                        newBottleRow["SAMPNO"] = dr["SAMPNO"];
                                                        DsBarTender.Tables["BOTTLELIST"].Rows.Add(newBottleRow);
                                                    }
                                                }
                                            }

                                            // One line per distinct bottle code of the sample,
                                            // taking in both the queried bottle rows and the @
                                            // codes just added.
                                            DrSampAnalysis = DsBarTender.Tables["BOTTLELIST"].DefaultView.ToTable(true, new string[] { "SAMPNO", "BOTTLECODE" }).Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                            IRowCounter = DrSampAnalysis.Length;
                                            blnIsDept = false;
                                            break;
                                    }

                                    // Runs for every sample row, using the values the switch set
                                    // for this sample.
                                    this.WriteSampleDataInBartenderFile(strLabelFormat, IRowCounter, DrSampAnalysis, blnIsDept, chSeperator, DsBarTender, dsLabelInfo, theStreamWriter, DrSampleInfo);
                                }
                            }
                        }
                    }
                }
            }
            catch {
                throw;
            }
            return strNewBarTenderfilepath;
        }

        /// <summary>
        /// Writes IRowCounter lines for one sample. Each line walks the header columns in order and
        /// writes one quoted value and a comma per column, with the first matching branch deciding
        /// the value: SAMPLE column, ANALYSES or ANAMES, bottle fields, CONTAINER_ID, other
        /// ANALYSIS column, schedule fields, SUSERFLDS column, or a default. j selects the
        /// DrSampAnalysis row that this line describes.
        /// </summary>
        private void WriteSampleDataInBartenderFile(string labelFormat, int IRowCounter, DataRow[] DrSampAnalysis, bool blnIsDept, char[]  ChSeperator, DataSet DsBarTender, DataSet dsLabelInfo, StreamWriter theStreamWriter, DataRow DrSampleInfo)
        {
            try
            {
                for (int j = 0; j < IRowCounter; j++)
                {
                    // The array is sized to the header column count and serves as a scratch slot
                    // per column; several branches write straight to the stream without filling
                    // it.
                    string[] strBarTenderLine = new string[dsLabelInfo.Tables["dtLabelInfo"].Columns.Count];
                    int valueCount = 0;

                    foreach (DataColumn dc in dsLabelInfo.Tables["dtLabelInfo"].Columns)
                    {
                        // SAMPLE columns take precedence over every other table, and they repeat
                        // the same sample value on every line of that sample.
                        if (DsBarTender.Tables["SAMPLE"].Columns.Contains(dc.ColumnName))
                        {
                            strBarTenderLine[valueCount] = Convert.ToString(DrSampleInfo[dc.ColumnName], CultureInfo.InvariantCulture);
                            theStreamWriter.Write("\"" + strBarTenderLine[valueCount] + "\",");
                            valueCount++;
                        }
                        else if (dc.ColumnName.ToUpperInvariant() == "ANALYSES" || dc.ColumnName.ToUpperInvariant() == "ANAMES")
                        {
                            // Holds the space-separated analysis codes gathered for the ANALYSES
                            // or ANAMES column.
                            string strAnalysis = string.Empty;

                            // In department mode the codes of this sample within department j are
                            // joined with spaces, e.g. CU and FE give "CU FE"; the ANAMES column
                            // is left empty in this mode.
                            if (blnIsDept)
                            {
                                foreach (DataRow dr1 in DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND ADEPT ='" + Convert.ToString(DrSampAnalysis[j]["ADEPT"], CultureInfo.InvariantCulture) + "'"))
                                {
                                    strAnalysis = strAnalysis + (Convert.ToString(dr1["ACODE"], CultureInfo.InvariantCulture)) + " ";
                                }
                                strBarTenderLine[valueCount] = dc.ColumnName.ToUpperInvariant() == "ANALYSES" ? strAnalysis.TrimEnd(ChSeperator) : string.Empty;
                                theStreamWriter.Write("\"" + strBarTenderLine[valueCount] + "\",");
                                valueCount++;
                            }
                            else if (!labelFormat.Equals("1 per BottleType"))
                            {
                                // For the sample, department-less and ACODE formats, all rows in
                                // DrSampAnalysis are used rather than just row j, so every line of
                                // a sample lists every analysis code of that sample.
                                if (DrSampAnalysis.Length > 0)
                                {
                                    string strAnalysisName = "";
                                    string strAcodesIn = "";
                                    for (int i = 0; i <= DrSampAnalysis.Length - 1; i++)
                                    {
                                        // With codes CU and FE, strAnalysisName becomes " CU FE"
                                        // (trimmed when written) and strAcodesIn becomes
                                        // ,'CU','FE' (leading comma removed below).
                                        strAnalysis = Convert.ToString(DrSampAnalysis[i]["ACODE"], CultureInfo.InvariantCulture);
                                        strAnalysisName = strAnalysisName + " " + strAnalysis;
                                        strAcodesIn = strAcodesIn + ",'" + strAnalysis.Replace("'", "''") + "'";
                                    }

                                    // Both the code list and the name list are built, but only the
                                    // one matching the current column is written.
                                    if (dc.ColumnName.ToUpperInvariant() == "ANALYSES")
                                    {
                                        theStreamWriter.Write("\"" + strAnalysisName.Trim() + "\",");
                                        valueCount++;
                                    }

                                    strAcodesIn = strAcodesIn.Substring(1);

                                    StringBuilder cmdStringAnDes = new StringBuilder();
                                    string strAnDescr = "";

                                    cmdStringAnDes.Length = 0;
                                    // Names are looked up in ANL_LIST and sorted by name, not by
                                    // the order of the codes.
                                    cmdStringAnDes.Append("SELECT ANAME FROM ANL_LIST WHERE ACODE IN (" + strAcodesIn + ") ORDER BY ANAME");
                                    DataSet dsAnDescr = TheConnection.ExecuteDataSet(CommandType.Text, cmdStringAnDes.ToString());

                                    foreach (DataRow DrAnDescr in dsAnDescr.Tables[0].Rows)
                                    {
                                        strAnDescr = strAnDescr + ", " + (Convert.ToString(DrAnDescr[0], CultureInfo.InvariantCulture));
                                    }

                                    if (!string.IsNullOrEmpty(strAnDescr))
                                    {
                                        // Joining with ", " leaves a leading comma; Substring(1)
                                        // drops it, and the space left is removed by Trim on
                                        // write, e.g. ", Copper, Iron" ends as "Copper, Iron".
                                        strAnDescr = strAnDescr.Substring(1);
                                    }

                                    if (dc.ColumnName.ToUpperInvariant() == "ANAMES")
                                    {
                                        theStreamWriter.Write("\"" + strAnDescr.Trim() + "\",");
                                        valueCount++;
                                    }
                                }
                                else
                                {
                                    // A sample with no analysis rows still gets an empty quoted
                                    // field, so the column count stays aligned.
                                    theStreamWriter.Write("\"\",");
                                    valueCount++;
                                }
                            }
                            else if (labelFormat.Equals("1 per BottleType"))
                            {
                                if (DrSampAnalysis.Length > 0)
                                {
                                    string strContName = "";
                                    string strAcodesIn = "";
                                    // For bottle labels only the BOTTLELIST rows of this sample
                                    // and bottle j are used; their ACODE values are joined the
                                    // same way as above.
                                    DataRow[] dr = DsBarTender.Tables["BOTTLELIST"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND BOTTLECODE ='" + Convert.ToString(DrSampAnalysis[j]["BOTTLECODE"], CultureInfo.InvariantCulture) + "'");
                                    for (int i = 0; i <= dr.Length - 1; i++)
                                    {
                                        // Rows added for @ codes have no ACODE, and
                                        // Convert.ToString of DBNull gives an empty string.
                                        strAnalysis = Convert.ToString(dr[i]["ACODE"], CultureInfo.InvariantCulture);
                                        strContName = strContName + " " + strAnalysis;
                                        strAcodesIn = strAcodesIn + ",'" + strAnalysis.Replace("'", "''") + "'";
                                    }

                                    if (dc.ColumnName.ToUpperInvariant() == "ANALYSES")
                                    {
                                        theStreamWriter.Write("\"" + strContName.Trim() + "\",");
                                        valueCount++;
                                    }

                                    strAcodesIn = strAcodesIn.Substring(1);

                                    StringBuilder cmdStringAnDes = new StringBuilder();
                                    string strAnDescr = "";

                                    cmdStringAnDes.Length = 0;
                                    cmdStringAnDes.Append("SELECT ANAME FROM ANL_LIST WHERE ACODE IN (" + strAcodesIn + ") ORDER BY ANAME");
                                    DataSet dsAnDescr = TheConnection.ExecuteDataSet(CommandType.Text, cmdStringAnDes.ToString());

                                    foreach (DataRow DrAnDescr in dsAnDescr.Tables[0].Rows)
                                    {
                                        strAnDescr = strAnDescr + ", " + (Convert.ToString(DrAnDescr[0], CultureInfo.InvariantCulture));
                                    }

                                    // The check trims first, so a list made only of blanks keeps
                                    // its text and is then trimmed on write.
                                    if (!string.IsNullOrEmpty(strAnDescr.Trim()))
                                    {
                                        strAnDescr = strAnDescr.Substring(1);
                                    }

                                    if (dc.ColumnName.ToUpperInvariant() == "ANAMES")
                                    {
                                        theStreamWriter.Write("\"" + strAnDescr.Trim() + "\",");
                                        valueCount++;
                                    }

                                }
                            }
                        }
                        else if (labelFormat.Equals("1 per BottleType") && (dc.ColumnName.ToUpperInvariant() == "BOTTLETYPE" || dc.ColumnName.ToUpperInvariant() == "BOTTLEDESC"))
                        {
                            if (dc.ColumnName.ToUpperInvariant() == "BOTTLETYPE" || dc.ColumnName.ToUpperInvariant() == "BOTTLEDESC")
                            {
                                // BOTTLETYPE writes bottle code j itself; BOTTLEDESC looks up the
                                // ANL_LIST name whose ACODE equals that bottle code, joining
                                // several names with ", ". In other formats these columns fall
                                // through to the later branches.
                                if (dc.ColumnName.ToUpperInvariant() == "BOTTLETYPE")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(DrSampAnalysis[j]["bottlecode"], CultureInfo.InvariantCulture) + "\",");
                                    valueCount++;
                                }
                                else if (dc.ColumnName.ToUpperInvariant() == "BOTTLEDESC")
                                {
                                    StringBuilder cmdStringCommDesc = new StringBuilder();
                                    string strBotDesc = "";

                                    cmdStringCommDesc.Length = 0;
                                    cmdStringCommDesc.Append("SELECT ANAME FROM ANL_LIST WHERE ACODE = '"+ Convert.ToString(DrSampAnalysis[j]["bottlecode"], CultureInfo.InvariantCulture).Replace("'", "''") +"'");
                                    using (DataSet dsCommDesc = TheConnection.ExecuteDataSet(CommandType.Text, cmdStringCommDesc.ToString()))
                                    {
                                        foreach (DataRow theRow in dsCommDesc.Tables[0].Rows)
                                        {
                                            strBotDesc = strBotDesc + ", " + (Convert.ToString(theRow[0], CultureInfo.InvariantCulture));
                                        }
                                    }

                                    // The leading comma from the join is dropped and the leftover
                                    // space is trimmed on write.
                                    if (!string.IsNullOrEmpty(strBotDesc))
                                    {
                                        strBotDesc = strBotDesc.Substring(1);
                                    }

                                    theStreamWriter.Write("\"" + strBotDesc.Trim() + "\",");
                                    valueCount++;
                                }
                            }
                        }
                        else if (labelFormat.Equals("1 per BottleType") && dc.ColumnName.ToUpperInvariant() == "CONTAINER_ID")
                        {
                            // Writes the CONT_ID of the container whose type equals bottle code j
                            // for this sample; ExecuteScalar takes the first match, and no row or
                            // DBNull writes an empty field.
                            if (dc.ColumnName.ToUpperInvariant() == "CONTAINER_ID")
                            {
                                StringBuilder cmdStringCommDesc = new StringBuilder();
                                string strCID = "";

                                cmdStringCommDesc.Length = 0;
                                cmdStringCommDesc.Append("SELECT CONT_ID FROM CONTAINER_HEADER WHERE CONT_TYPE = '" + Convert.ToString(DrSampAnalysis[j]["bottlecode"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND SAMPNO = '" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                object containerId = TheConnection.ExecuteScalar(CommandType.Text, cmdStringCommDesc.ToString());
                                if ((containerId != DBNull.Value) && (!string.IsNullOrEmpty(Convert.ToString(containerId))))
                                {
                                    strCID = Convert.ToString(containerId);
                                }

                                theStreamWriter.Write("\"" + strCID.Trim() + "\",");
                                valueCount++;
                            }
                        }
                        else if (dc.ColumnName.ToUpperInvariant() != "ANALYSES" && DsBarTender.Tables["ANALYSIS"].Columns.Contains(dc.ColumnName))
                        {
                            // For ANALYSIS columns other than ANALYSES, department mode takes the
                            // first analysis row in department j, while the other non-bottle
                            // formats take the row whose ACODE matches row j. In "1 per Sample" j
                            // is 0, so the first analysis row supplies the value.
                            if (blnIsDept)
                            {
                                DataRow[] dr2 = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND ADEPT ='" + Convert.ToString(DrSampAnalysis[j]["ADEPT"], CultureInfo.InvariantCulture) + "'");
                                if (dr2.Length > 0)
                                {
                                    strBarTenderLine[valueCount] = Convert.ToString(dr2[0][dc.ColumnName], CultureInfo.InvariantCulture);
                                }
                            }
                            else if (!labelFormat.Equals("1 per BottleType"))
                            {
                                if (DsBarTender.Tables["ANALYSIS"].Rows.Count > 0 && DrSampAnalysis.Length > 0)
                                {
                                    DataRow[] dr2 = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND ACODE ='" + Convert.ToString(DrSampAnalysis[j]["ACODE"], CultureInfo.InvariantCulture) + "'");
                                    if (dr2.Length > 0)
                                    {
                                        strBarTenderLine[valueCount] = Convert.ToString(dr2[0][dc.ColumnName], CultureInfo.InvariantCulture);
                                    }
                                }
                            }

                            // When nothing was stored (bottle format, or no matching row), the
                            // slot is still null and concatenation writes an empty quoted field.
                            theStreamWriter.Write("\"" + strBarTenderLine[valueCount] + "\",");
                            valueCount++;

                        }
                        else if ((dc.ColumnName.ToUpperInvariant() == "PSID" || DsBarTender.Tables["PSSCHEDULE"].Columns.Contains(dc.ColumnName)))
                        {
                            // Schedule values come from the first PSSCHEDULE row whose PSSAMPNO
                            // equals the sample; PSID is written from PSSAMPLEID.
                            DataRow[] dr2 = DsBarTender.Tables["PSSCHEDULE"].Select("PSSAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                            if (dr2.Length > 0)
                            {
                                if (dc.ColumnName.ToUpperInvariant() == "PSID")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(dr2[0]["PSSAMPLEID"]) + "\",");
                                    valueCount++;
                                }
                                else if (dc.ColumnName.ToUpperInvariant() == "PSREQTIME")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(dr2[0]["PSREQTIME"]) + "\",");
                                    valueCount++;
                                }
                                else if (dc.ColumnName.ToUpperInvariant() == "PSCOLOKTIME")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(dr2[0]["PSCOLOKTIME"]) + "\",");
                                    valueCount++;
                                }
                                else if (dc.ColumnName.ToUpperInvariant() == "PSOWNER")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(dr2[0]["PSOWNER"]) + "\",");
                                    valueCount++;
                                }
                                else if (dc.ColumnName.ToUpperInvariant() == "PSCOMMENT")
                                {
                                    theStreamWriter.Write("\"" + Convert.ToString(dr2[0]["PSCOMMENT"]) + "\",");
                                    valueCount++;
                                }
                            }
                            else
                            {
                                // With no schedule row, one empty field is written for the column.
                                theStreamWriter.Write("\"" + string.Empty + "\",");
                                valueCount++;
                            }
                        }
                        else if (DsBarTender.Tables["SUSERFLDS"].Columns.Contains(dc.ColumnName))
                        {
                            // When several SUSERFLDS rows share the sample number, the last one
                            // read supplies the value; with none, the slot stays null and an empty
                            // field is written.
                            DataRow[] dr1 = DsBarTender.Tables["SUSERFLDS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                            foreach (DataRow dr2 in dr1)
                            {
                                strBarTenderLine[valueCount] = Convert.ToString(dr2[dc.ColumnName], CultureInfo.InvariantCulture);
                            }

                            theStreamWriter.Write("\"" + strBarTenderLine[valueCount] + "\",");
                            valueCount++;
                        }
                        else
                        {
                            // NLABELS is written unquoted as 1 on every line; any other column not
                            // matched above gets an empty quoted field.
                            if (dc.ColumnName == "NLABELS")
                            {
                                theStreamWriter.Write("1,");
                            }
                            else
                            {
                                theStreamWriter.Write("\"" + string.Empty + "\",");
                            }
                            valueCount++;
                        }
                    }
                    // Every value, including the last, is followed by a comma, so data lines end
                    // with a trailing comma just like the header.
                    theStreamWriter.WriteLine();
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Builds an empty table whose string columns follow the header names, in order, read from
        /// the first line of the given file; quotes are stripped and a repeated name is added only
        /// once.
        /// </summary>
        private DataSet CreateLabelInfoDataset(string strNewBarTenderfilepath)
        {
            DataSet dsLabelInfo = null;
            using (DataSet ds = new DataSet())
            {
                ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
                try
                {
                    if (!string.IsNullOrEmpty(strNewBarTenderfilepath))
                    {
                        ds.Tables.Add("dtLabelInfo");
                        string delimiters = ",";
                        using (StreamReader theReader = new StreamReader(strNewBarTenderfilepath))
                        {
                            string theLine = theReader.ReadLine();

                            // The header ends with a comma, so splitting leaves an empty last
                            // piece, which is also turned into a column.
                            string[] myStrings = theLine.Split(delimiters.ToCharArray());
                            foreach (string strColumn in myStrings)
                            {
                                if (!ds.Tables["dtLabelInfo"].Columns.Contains(strColumn.Replace("\"", "")))
                                {
                                    ds.Tables["dtLabelInfo"].Columns.Add(strColumn.Replace("\"", ""), typeof(string));
                                }
                            }
                        }
                    }
                }
                catch {
                    throw;
                }
                dsLabelInfo = ds;
            }
            return dsLabelInfo;
        }

        /// <summary>
        /// Runs five queries with the same IN list and returns their results as tables named
        /// SAMPLE, ANALYSIS, SUSERFLDS, BOTTLELIST and PSSCHEDULE. An empty list skips every query
        /// and returns a dataset with no tables.
        /// </summary>
        private DataSet CreateBartenderFieldsDataset(string strSamplesLoggedIn)
        {
            StringBuilder cmdString = new StringBuilder();
            DataSet returnDataSet = null;
            using (DataSet bardTenderdataSet = new DataSet())
            {
                bardTenderdataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
                if (!string.IsNullOrEmpty(strSamplesLoggedIn))
                {
                    cmdString.Append("SELECT * FROM SAMPLE WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                    DataSet dsBarTender = TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                    try
                    {
                        // Each flag column is renamed and re-added as a string column, so the
                        // original value stays readable under the 1-suffixed name while the new
                        // column is filled.
                        dsBarTender.Tables[0].Columns["DOVAL"].ColumnName = "DOVAL1";
                        dsBarTender.Tables[0].Columns.Add("DOVAL", typeof(string));
                        dsBarTender.Tables[0].Columns["DCOPY"].ColumnName = "DCOPY1";
                        dsBarTender.Tables[0].Columns.Add("DCOPY", typeof(string));
                        dsBarTender.Tables[0].Columns["DOINV"].ColumnName = "DOINV1";
                        dsBarTender.Tables[0].Columns.Add("DOINV", typeof(string));
                        dsBarTender.Tables[0].Columns["DOSPEC"].ColumnName = "DOSPEC1";
                        dsBarTender.Tables[0].Columns.Add("DOSPEC", typeof(string));

                        foreach (DataRow DrSampSummary in dsBarTender.Tables[0].Rows)
                        {
                            if (dsBarTender.Tables[0].Columns.Contains("DOVAL"))
                            {
                                // A stored "-1" becomes true and anything else, including DBNull,
                                // becomes false; the string column keeps the text of the boolean.
                                DrSampSummary["DOVAL"] = (Convert.ToString(DrSampSummary["DOVAL1"]).Equals("-1")) ? true : false;
                            }
                            if (dsBarTender.Tables[0].Columns.Contains("DCOPY"))
                            {
                                DrSampSummary["DCOPY"] = (Convert.ToString(DrSampSummary["DCOPY1"]).Equals("-1")) ? true : false;
                            }
                            if (dsBarTender.Tables[0].Columns.Contains("DOINV"))
                            {
                                DrSampSummary["DOINV"] = (Convert.ToString(DrSampSummary["DOINV1"]).Equals("-1")) ? true : false;
                            }
                            if (dsBarTender.Tables[0].Columns.Contains("DOSPEC"))
                            {
                                DrSampSummary["DOSPEC"] = (Convert.ToString(DrSampSummary["DOSPEC1"]).Equals("-1")) ? true : false;
                            }
                        }
                        // Dropping the originals leaves only the string flag columns, whose names
                        // match the header entries DOVAL, DCOPY, DOINV and DOSPEC.
                        dsBarTender.Tables[0].Columns.Remove("DOVAL1");
                        dsBarTender.Tables[0].Columns.Remove("DCOPY1");
                        dsBarTender.Tables[0].Columns.Remove("DOINV1");
                        dsBarTender.Tables[0].Columns.Remove("DOSPEC1");
                        dsBarTender.Tables[0].TableName = "SAMPLE";

                        // Copy is needed because a table that already belongs to one DataSet
                        // cannot be added to another.
                        bardTenderdataSet.Tables.Add(dsBarTender.Tables[0].Copy());
                        dsBarTender = null;

                        cmdString.Length = 0;
                        cmdString.Append("SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                        dsBarTender = TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                        dsBarTender.Tables[0].TableName = "ANALYSIS";
                        bardTenderdataSet.Tables.Add(dsBarTender.Tables[0].Copy());
                        dsBarTender = null;

                        cmdString.Length = 0;
                        cmdString.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                        dsBarTender = TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                        dsBarTender.Tables[0].TableName = "SUSERFLDS";
                        bardTenderdataSet.Tables.Add(dsBarTender.Tables[0].Copy());
                        dsBarTender = null;

                        cmdString.Length = 0;
                        // BOTTLELIST holds one row per analysis whose ACODE has a bottle list
                        // entry, ordered by ANUM, with SAMPNO taken from ANALYSIS.
                        cmdString.Append("SELECT BOTTLELIST.ACODE, BOTTLECODE, ANALYSIS.SAMPNO FROM BOTTLELIST, ANALYSIS WHERE BOTTLELIST.ACODE = ANALYSIS.ACODE AND SAMPNO IN (" + strSamplesLoggedIn + ") ORDER BY ANALYSIS.ANUM");
                        dsBarTender = TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                        dsBarTender.Tables[0].TableName = "BOTTLELIST";
                        bardTenderdataSet.Tables.Add(dsBarTender.Tables[0].Copy());
                        dsBarTender = null;

                        cmdString.Length = 0;
                        // The schedule table is keyed by PSSAMPNO, which is why later lookups
                        // filter on that column rather than SAMPNO.
                        cmdString.Append("SELECT PSSAMPLEID, PSSAMPNO, PSREQTIME, PSOWNER, PSCOMMENT, PSCOLOKTIME FROM PSSCHEDULE WHERE PSSAMPNO IN (" + strSamplesLoggedIn + ")");
                        dsBarTender = TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                        dsBarTender.Tables[0].TableName = "PSSCHEDULE";
                        bardTenderdataSet.Tables.Add(dsBarTender.Tables[0].Copy());
                    }
                    catch {
                        throw;
                    }
                    finally {
                        // Only the last query result is still referenced here; earlier ones were
                        // set to null after their tables were copied.
                        if (dsBarTender != null)
                        {
                            dsBarTender.Dispose();
                        }
                    }
                }
                returnDataSet = bardTenderdataSet;
            }
            return returnDataSet;
        }

        /// <summary>
        /// Writes the header line without a line break: 42 fixed names, then SUSERFLDS columns that
        /// are neither in the fixed list (case-sensitive) nor HSEC (any case), then 11 trailing
        /// names. For example SUSERFLDS columns SAMPNO, HSEC and FIELD1 add only FIELD1 between the
        /// two fixed groups.
        /// </summary>
        private void CreateHeaderInFile(string strFilePath, DataSet DsBarTender)
        {
            //First create the Header Lines in first file
            try
            {
                if (File.Exists(strFilePath))
                {
                    // The file is removed first because AppendText would otherwise extend an
                    // existing file of the same random name.
                    File.Delete(strFilePath);
                }

                string[] defaultBarTenderColumns = { "SAMPNO", "NLABELS", "SSTATUS", "OWNER", "LOCCODE", "LOCDESCR", "LOGBATCH", "LOGUSER", "SUBDATE", "SAMPCOL", "COLDATE", "DUEDATE", "DOVAL", "VALUSER", "VALDATE", "REPNAME", "REPCOPIES", "DCOPY", "REPDATE", "REPADD1", "REPADD2", "REPADD3", "REPADD4", "REPADD5", "DOINV", "INVNAME", "BILLRATE", "PRICELIST", "INVDATE", "INVNO", "INVADD1", "INVADD2", "INVADD3", "INVADD4", "INVADD5", "PONUMBER", "PROJECT", "DOSPEC", "COMTMASK", "EXPDATE", "BOTTLETYPE", "ANAMES" };
                // Despite its name, this array lists the column names placed after the user
                // fields, not separator characters.
                string[] delimiters = { "PSID", "PSREQTIME", "PSCOLOKTIME", "PSOWNER", "PSCOMMENT", "BOTTLEDESC", "PRELOGBATCH", "ADUEDATE", "CONTAINER_ID", "ADEPT", "ANALYSES" };

                using (StreamWriter theStreamWriter1 = System.IO.File.AppendText(strFilePath))
                {
                    foreach (string strValue in defaultBarTenderColumns)
                    {
                        theStreamWriter1.Write("\"" + strValue + "\",");
                    }

                    foreach (DataColumn dc in DsBarTender.Tables["SUSERFLDS"].Columns)
                    {
                        if (!defaultBarTenderColumns.Contains(dc.ColumnName) && !dc.ColumnName.ToUpperInvariant().Equals("HSEC"))
                        {
                            theStreamWriter1.Write("\"" + dc.ColumnName + "\",");
                        }
                    }

                    // Each name is quoted and followed by a comma, so the header ends with a
                    // trailing comma.
                    foreach (string strValue in delimiters)
                    {
                        theStreamWriter1.Write("\"" + strValue + "\",");
                    }
                }
            }
            catch {
                throw;
            }
        }
        #endregion
    }
}
