/*
 * Represents one instrument data file with its samples and serializes them as an LW_INTF_DATA_SET
 * element. The file-path constructor reads the file's last-write time and then seeds
 * DatasetAttributes. Those entries, together with the InstrumentName passed to CreateXML, become
 * the element's attributes, and each sample in theSampleList adds a child element. The Analyst and
 * Comment setters keep their dictionary entries in step. Errors other than file-info failures go
 * into the shared exception collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LWPlatform;


namespace LWNextGenerationIISO
{
    public class LW_INTF_DATA_SET
    {
        private string filePath;
        private string fileDateTime;

        List<LW_INTF_SAMPLE> theSampleList;
        /// <summary>
        /// A separate Results object with its own sample list; CreateXML serializes only
        /// theSampleList, not these samples.
        /// </summary>
        Results theresult;
        Dictionary<String, String> DatasetAttributes;
        private String instrumentName;
        LWNextGenerationIISOExceptions exception;

        public string FilePath
        {
            get { return filePath; }
        }

        public string FileDateTime
        {
            get { return fileDateTime; }
        }

        public String InstrumentName
        {
            get { return instrumentName; }
        }

        public LW_INTF_DATA_SET()
        {
            theSampleList = new List<LW_INTF_SAMPLE>();
            theresult = new Results();            
            filePath = "";
            instrumentName = "";
            // The default timestamp is the current UTC time in round-trip form; it is replaced by
            // the file's write time when a path is given.
            fileDateTime = DateTime.Now.ToUniversalTime().ToString("o");
            analyst = "";
            comment = "";
            // Starts empty; with this constructor alone, the XML carries only entries set through
            // Analyst, Comment or CreateXML.
            DatasetAttributes = new Dictionary<String, String>();
            exception = LWNextGenerationIISOExceptions.GetLWNextGenerationIISOExceptions();
        } 

        public LW_INTF_DATA_SET(string filePath, Read mode):this()
        {            
            this.filePath = filePath;
            ReadFileInfo(mode);
            // Must follow ReadFileInfo so that FileDateTime holds the file time, and must run only
            // once, because Add throws on an existing key.
            SetAttributes();
        }

        private string analyst;
        private string comment;

        public string Analyst
        {
            get
            {
                return analyst;
            }
            set
            {
                analyst = value;
                DatasetAttributes["Analyst"] = analyst;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
                DatasetAttributes["Comment"] = comment;
            }
        }

        public Results Theresult
        {
            get { return theresult; }
        }
        
        public List<LW_INTF_SAMPLE> TheSampleList
        {
            get { return theSampleList; }
        }

        private void ReadFileInfo(Read mode)
        {
            try
            {
                DateTime lastmodifydate = File.GetLastWriteTime(filePath);
                // The local write time in "o" format includes the UTC offset, unlike the UTC
                // default set by the constructor.
                fileDateTime = CustomDateTime.DateTimeInRoundtripFormat(lastmodifydate); 

            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one throws failures to the constructor's caller,
                // with FileSpecification set to the path.
                throw (new LWNextGenerationIISOException(ex,Error.SECURITY_LEVEL.CONFIDENTIAL.ToString(),Error.LOG_TYPE.ERROR.ToString() ) {FileSpecification = filePath}) ;
            }
        }

        private bool ReadExcelFile(string FilePath)
        {
            try
            {                                
            // HDR=YES treats the first row as column names; IMEX=1 reads mixed-type columns as
            // text.
            string connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};" + "Extended Properties=\"Excel 8.0;IMEX=1;HDR={1};\"", FilePath, "YES");

                OleDbConnection excelCon = new OleDbConnection(connectionString);
                excelCon.Open();

                DataTable sheetData = excelCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                string sheetName = null;
                // Uses the first table the schema lists; a workbook with no tables makes Rows[0]
                // throw, and the catch turns that into false.
                if (sheetData.Rows[0]["TABLE_NAME"] != null)
                    sheetName = sheetData.Rows[0]["TABLE_NAME"].ToString();

                string commandText = "select * from [{0}]";
                
                // The connection is needed only for the schema; the adapter opens its own
                // connection from the same string.
                excelCon.Close();
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(String.Format(commandText, sheetName), connectionString);
                DataSet excelData = new DataSet();
                dataAdapter.Fill(excelData);

               return true;
            }
            
            catch (Exception ex)
            {
                LWNextGenerationIISOException objCurrException =
                exception.CurrentLWException(ex, "", "");
                exception.AddException(objCurrException);
                return false;
            }
        }

        internal XElement CreateXML(string InstrumentName)
        {
            XElement nodeObj = null;

            try
            {
                // Writing the name into the dictionary rather than the field leaves the
                // InstrumentName property unchanged.
                this.DatasetAttributes["InstrumentName"] = InstrumentName;
                nodeObj = new XElement("LW_INTF_DATA_SET",
                                                from filespecAtt in this.DatasetAttributes select new XAttribute(filespecAtt.Key, 
                                                                     String.IsNullOrEmpty(filespecAtt.Value) ? "" : filespecAtt.Value),
                                                 from sList in theSampleList
                                                 select sList.CreateXML());
            }
            catch (Exception ex)
            {
                LWNextGenerationIISOException objCurrException =exception.CurrentLWException(ex, "", "");
                exception.AddException(objCurrException);
            }
            // Null when building the element failed.
            return nodeObj;
        }

        private void SetAttributes()
        {
            DatasetAttributes.Add("FileSpecification", filePath);
            DatasetAttributes.Add("FileDateTime", fileDateTime);
            DatasetAttributes.Add("InstrumentName", instrumentName);
            DatasetAttributes.Add("Analyst", analyst);
            DatasetAttributes.Add("Comment", comment);
        }

        public LW_INTF_SAMPLE AddSample(String SampleName)
        {
           
            try
            {
                LW_INTF_SAMPLE sample = new LW_INTF_SAMPLE(SampleName);
                theSampleList.Add(sample);
            }
            catch (Exception ex)
            {
                LWNextGenerationIISOException objCurrException =
                    exception.CurrentLWException(ex, "", "");

                objCurrException.SampleName = SampleName;
                exception.AddException(objCurrException);
            }
            // Returns the newly added sample on success. If construction failed, this is the
            // previous last sample, or an ArgumentOutOfRangeException when the list is empty.
            return theSampleList[theSampleList.Count - 1];
        }
    }
}
