/*
 * Stores, lists, streams and deletes binary document attachments in the ANLOBJECT table over OLE
 * DB. Rows are keyed by sample number, ACODE and object number: sample attachments always use the
 * fixed code "_SAMPLE_", while analysis attachments use the code the caller supplies. Each
 * operation builds a Database from the caller's login details through CreateDatabase and binds
 * positional parameters with AddTextParameter. Any failure is rethrown as a FaultException whose
 * exception data carries the last SQL text under "LASTSQL". Uploads are drained into a byte array
 * and then inserted or updated. Downloads write the blob to a temporary file and return it open,
 * deleting it when the WCF operation completes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using PRILETOR.LWServiceDataContracts;
using LWBusinessLayer;
using LWSampleServiceContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSampleServices
{
    /// <summary>
    /// PerCall gives every request its own instance, and the class has no fields, so all state
    /// lives in method locals and nothing is shared between calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class LWDocumentObjectService : ILWDocumentObjectService
    {
        #region ILWDocumentObjectService members

        #region Normal methods
        /// <summary>
        /// Returns a GenericDatabase over the OLE DB provider factory. Both branches pass
        /// ConnectionString to it. Null comes back only when ConnectionString is blank after
        /// trimming and DatabaseName is null or empty. Every public method that calls this treats
        /// null as "skip the database work" and returns its empty result (an empty list, null,
        /// false or a blank object).
        /// </summary>
        private static Database CreateDatabase(LWUser theLWLoginDetails)
        {
            Database tmpDatabase = null;
            try
            {
                if (!string.IsNullOrEmpty(theLWLoginDetails.ConnectionString.Trim()))
                {
                    tmpDatabase = new GenericDatabase(theLWLoginDetails.ConnectionString, OleDbFactory.Instance);
                }
                else if (!string.IsNullOrEmpty(theLWLoginDetails.DatabaseName))
                {
                    tmpDatabase = new GenericDatabase(theLWLoginDetails.ConnectionString, OleDbFactory.Instance);
                }
            }
            catch
            {
                throw;
            }

            return tmpDatabase;
        }

        /// <summary>
        /// Adds a positional text parameter to the command.
        /// </summary>
        /// <param name="theCommand">The command.</param>
        /// <param name="theValue">The value.</param>
        private static void AddTextParameter(DbCommand theCommand, string theValue)
        {
            // OLE DB binds "?" placeholders by position, not by name, so the order of calls to
            // this helper must match the order of placeholders in the SQL. A null value is sent as
            // an empty string, so every parameter carries a value.
            OleDbParameter tmpParameter = new OleDbParameter();
            tmpParameter.Value = theValue ?? string.Empty;
            theCommand.Parameters.Add(tmpParameter);
        }

        /// <summary>
        /// Reads the bytes from stream.
        /// </summary>
        /// <param name="theStream">The the stream.</param>
        /// <returns></returns>
        private static byte[] ReadBytesFromStream(Stream theStream)
        {
            // Drains the whole stream into an exactly sized array, starting with a 64 KB buffer
            // and doubling it when full. Example with 70,000 bytes: reads fill 65,536 bytes, one
            // probe byte is read, the buffer grows to 131,072 with that byte at index 65,536,
            // reading resumes to 70,000, and the result is cropped to 70,000. An empty stream
            // gives a zero-length array.
            try
            {
                //Initial size of buffer  
                int bufferSize = 0;
                // optimal initial buffersize = 64 kb  
                if (bufferSize < 1)
                    bufferSize = 64 * 1024;
                //Final output buffer  
                byte[] tmpbyteBuffer = new byte[bufferSize];
                int totalread = 0;
                int readin;

                // The requested count is the free space left in the buffer. The loop ends when
                // Read returns 0.
                while ((readin = theStream.Read(tmpbyteBuffer, totalread, tmpbyteBuffer.Length - totalread)) > 0)
                {
                    totalread += readin;

                    //If count doesnt suffice, double the buffer size and copy contents  
                    if (totalread == tmpbyteBuffer.Length)
                    {
                        // Once the buffer is full, the next Read would ask for 0 bytes, return 0
                        // and end the loop early. Reading one byte tells end of stream apart from
                        // "more data". A stream of exactly 65,536 bytes stops here without growing
                        // the buffer.
                        int nextByte = theStream.ReadByte();
                        if (nextByte == -1)
                            break;

                        byte[] tmpNewBuffer = new byte[tmpbyteBuffer.Length * 2];
                        Array.Copy(tmpbyteBuffer, tmpNewBuffer, tmpbyteBuffer.Length);
                        // The probe byte has already been taken off the stream, so it is stored at
                        // the first free slot and counted before reading resumes.
                        tmpNewBuffer[totalread] = (byte)nextByte;
                        tmpbyteBuffer = tmpNewBuffer;
                        totalread++;
                    }
                }
                //Trim the array  
                byte[] tmpCropedBuffer = new byte[totalread];
                Array.Copy(tmpbyteBuffer, tmpCropedBuffer, totalread);
                // Return the buffer  
                return tmpCropedBuffer;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The stream is closed on both success and failure, so the caller's message stream
                // cannot be used after this returns.
                if (theStream != null)
                    theStream.Close();
            }
        }

        /// <summary>
        /// Creates the temporary name of the file.
        /// </summary>
        /// <param name="theLWUser">The the LW user.</param>
        /// <param name="fileExtn">The file extn.</param>
        /// <returns></returns>
        private static string CreateTemporaryFileName(LWUser theLWUser, string fileExtn)
        {
            // Builds "<TempPath>\LW<random>.<extension>", for example "...\LW48213.PDF" for
            // extension "PDF". A null or empty extension yields an empty string.
            StringBuilder tmpSb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(fileExtn))
                {
                    tmpSb.Append(theLWUser.TempPath + @"\" + "LW");
                    Random tmpRn = new Random();
                    // Next(1000, 999999) gives 1000 to 999998. A new Random is created on every
                    // call, so two files made in the same call carry no guarantee of distinct
                    // names.
                    int rndNumber = tmpRn.Next(1000, 999999);
                    tmpSb.Append(rndNumber + "." + fileExtn);
                }
            }
            catch
            {
                throw;
            }
            return tmpSb.ToString();
        }
        #endregion

        #region SAMPLE ATTACHMENT

        /// <summary>
        /// Saves the sample attachment.
        /// </summary>
        /// <param name="theLWDocObjectMessage">The LW doc object message.</param>
        public void SaveSampleAttachment(LWDocObjectMessage theLWDocObjectMessage)
        {
            // Holds whichever SQL text was built last, so the catch block can report the statement
            // that was being run when the failure happened.
            StringBuilder tmpStrBldr = new StringBuilder();
            if (theLWDocObjectMessage != null)
            {
                try
                {
                    LWDocObjectInfo tmpLwDocObject = theLWDocObjectMessage.TheLWDocObjectInfo;
                    Stream tmpLwDocObjStream = theLWDocObjectMessage.TheDocObjectStream;
                    if (tmpLwDocObject != null && tmpLwDocObjStream != null)
                    {
                        // The upload is fully read, and its stream closed, before any database
                        // work starts. A read failure therefore reaches the fault handler before
                        // any SQL is built.
                        byte[] objData = ReadBytesFromStream(tmpLwDocObjStream);
                        LWUser tmpLWUser = tmpLwDocObject.TheLWLoginDetails;
                        Database tmpDatabase = CreateDatabase(tmpLwDocObject.TheLWLoginDetails);
                        if (tmpDatabase != null)
                        {
                            // Overwrites the incoming object's ACode. Whatever the caller sent, a
                            // sample attachment is always stored under "_SAMPLE_".
                            tmpLwDocObject.ACode = "_SAMPLE_";
                            tmpStrBldr.Length = 0;
                            // Existence check on the full key. ExecuteScalar returns null when no
                            // row matches, and that null picks INSERT over UPDATE below.
                            tmpStrBldr.Append("SELECT OBJNUMB FROM ANLOBJECT WHERE SAMPNO=? AND ACODE=? AND OBJNUMB =?");
                            DbCommand tmpSelectCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                            Object tmpObject = tmpDatabase.ExecuteScalar(tmpSelectCommand);
                            tmpStrBldr.Length = 0;
                            if (tmpObject == null)
                            {
                                tmpStrBldr.Append("INSERT INTO ANLOBJECT(SAMPNO, ACODE, OBJNUMB, OBJDESCR, OBJSPEC, COMPRESSED, MODDATE, MODUSER, OBJDATA, HSEC"
                                                    + ") VALUES ( ");
                                tmpStrBldr.Append("?,?,?,?,?,");
                                // Compressed and the modification time are written into the SQL
                                // text as literals, not bound as parameters. The text for the
                                // current local time comes from CommonFunctions.QueryDateTime,
                                // given the user's DatabaseType. Only the remaining "?" marks take
                                // parameters.
                                tmpStrBldr.Append(tmpLwDocObject.Compressed + ",");
                                tmpStrBldr.Append(CommonFunctions.QueryDateTime(DateTime.Now, tmpLWUser.DatabaseType.ToString()) + ",");
                                tmpStrBldr.Append("?,");
                                //Data
                                tmpStrBldr.Append("?,");
                                // A newly inserted row always gets HSEC = 0.
                                tmpStrBldr.Append("0"); //hsec
                                tmpStrBldr.Append(")");
                            }
                            else
                            {
                                // An existing row only has OBJDATA replaced. Description, spec,
                                // MODDATE and MODUSER keep their earlier values.
                                tmpStrBldr.Append("UPDATE ANLOBJECT SET OBJDATA = ? WHERE ");
                                tmpStrBldr.Append("SAMPNO = ? AND ");
                                tmpStrBldr.Append("ACODE = ? AND ");
                                tmpStrBldr.Append("OBJNUMB = ?");
                            }
                            DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                            // For INSERT the six text parameters must come first (SAMPNO, ACODE,
                            // OBJNUMB, OBJDESCR, OBJSPEC, MODUSER), matching the placeholder
                            // order. Key values are upper-cased, and ObjNumber is sent as
                            // invariant-culture text.
                            if (tmpObject == null)
                            {
                                AddTextParameter(tmpCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjDescription);
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjSpec.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLWUser.UserInitials.ToUpperInvariant());
                            }
                            // The blob parameter is added between the two conditional blocks
                            // because it is the seventh placeholder in INSERT but the first in
                            // UPDATE.
                            OleDbParameter tmpParameter = new OleDbParameter();
                            tmpParameter.Value = objData;
                            tmpCommand.Parameters.Add(tmpParameter);
                            if (tmpObject != null)
                            {
                                AddTextParameter(tmpCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                            }
                            tmpDatabase.ExecuteNonQuery(tmpCommand);
                            tmpDatabase = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Keeps any non-null LASTSQL already attached deeper down, and otherwise
                    // records this method's last statement, before wrapping.
                    if (!ex.Data.Contains("LASTSQL"))
                    { ex.Data.Add("LASTSQL", tmpStrBldr.ToString()); }
                    else
                    {
                        if (ex.Data["LASTSQL"] == null)
                            ex.Data["LASTSQL"] = tmpStrBldr.ToString();
                    }
                    // The client gets a typed FaultException built from the original exception,
                    // with its message as the invariant-culture reason.
                    throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
                }
            }
        }

        /// <summary>
        /// Gets the sample attachments.
        /// </summary>
        /// <param name="sampleNo">The sample no.</param>
        /// <param name="theLWLoginDetails">The LW login details.</param>
        /// <returns></returns>
        public IList<LWDocObjectInfo> GetSampleAttachments(String sampleNo, LWUser theLWLoginDetails)
        {
            Database tmpDatabase = null;
            // Returned empty when no database is created or no row matches.
            List<LWDocObjectInfo> tmpListLwDocObjInfo = new List<LWDocObjectInfo>();
            StringBuilder tmpStrBldrr = new StringBuilder();
            try
            {
                tmpDatabase = CreateDatabase(theLWLoginDetails);
                if (tmpDatabase != null)
                {
                    // Listing is limited to sample attachments, whatever ACODE values the sample
                    // has.
                    string tmpACode = "_SAMPLE_";

                    tmpStrBldrr.Append("SELECT SAMPNO,ACODE,OBJNUMB,OBJDESCR,OBJSPEC,COMPRESSED,MODDATE,MODUSER,OBJDATA,HSEC FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? ");
                    DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldrr.ToString());
                    // The sample number is bound exactly as given, unlike the save methods, which
                    // upper-case it.
                    AddTextParameter(tmpCommand, sampleNo);
                    AddTextParameter(tmpCommand, tmpACode);
                    using (DataSet tmpDataSet = tmpDatabase.ExecuteDataSet(tmpCommand))
                    {
                        // OBJDATA and HSEC are selected, but only the descriptive columns are
                        // copied into each item below.
                        tmpDataSet.Locale = CultureInfo.CurrentCulture;
                        foreach (DataRow tmpRow in tmpDataSet.Tables[0].Rows)
                        {
                            LWDocObjectInfo tmpObject = new LWDocObjectInfo();
                            tmpObject.ACode = tmpRow["ACODE"].ToString();
                            tmpObject.SampleNo = tmpRow["SAMPNO"].ToString();
                            // Numbers and MODDATE are converted through their string form using
                            // the current culture, so the date text must parse in the service's
                            // culture.
                            tmpObject.ObjNumber = Convert.ToInt32(tmpRow["OBJNUMB"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ObjDescription = tmpRow["OBJDESCR"].ToString();
                            tmpObject.ObjSpec = tmpRow["OBJSPEC"].ToString();
                            tmpObject.Compressed = Convert.ToInt32(tmpRow["COMPRESSED"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ModificationDate = Convert.ToDateTime(tmpRow["MODDATE"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ModifiedBy = tmpRow["MODUSER"].ToString();
                            tmpListLwDocObjInfo.Add(tmpObject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldrr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldrr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return tmpListLwDocObjInfo;
        }

        /// <summary>
        /// Gets the sample attachment stream.
        /// </summary>
        /// <param name="sampleNo">The sample no.</param>
        /// <param name="objNumber">The obj number.</param>
        /// <param name="theLWLoginDetails">The LW login details.</param>
        /// <returns></returns>
        public Stream GetSampleAttachmentStream(String sampleNo, Int32 objNumber, LWUser theLWLoginDetails)
        {
            Database tmpDatabase = null;
            StringBuilder tmpStrBldrr = new StringBuilder();
            try
            {
                tmpDatabase = CreateDatabase(theLWLoginDetails);
                if (tmpDatabase != null)
                {
                    byte[] bytes = null;
                    string tempFileName = String.Empty;
                    string objSpec = String.Empty;
                    string tmpACode = "_SAMPLE_";
                    // Object number 0 is treated as 1.
                    objNumber = (objNumber == 0) ? 1 : objNumber;
                    tmpStrBldrr.Append("SELECT OBJSPEC, OBJDATA FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? AND OBJNUMB = ?");
                    DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldrr.ToString());
                    AddTextParameter(tmpCommand, sampleNo);
                    AddTextParameter(tmpCommand, tmpACode);
                    AddTextParameter(tmpCommand, objNumber.ToString(CultureInfo.InvariantCulture));
                    using (IDataReader tmpReader = tmpDatabase.ExecuteReader(tmpCommand))
                    {
                        //Read the Data
                        if (tmpReader == null)
                            return null;
                        // If several rows match, the last one read wins. No row leaves bytes null,
                        // and the method then returns null.
                        while (tmpReader.Read())
                        {
                            objSpec = tmpReader[0].ToString();
                            // OBJDATA must come back as a byte array. Any other value makes the
                            // cast throw, and the outer handler turns that into a fault.
                            bytes = (byte[])tmpReader[1];
                        }
                    }
                    //Create temp file from the Data
                    if (bytes != null)
                    {
                        // The extension is everything after the last dot: "REPORT.PDF" gives
                        // "PDF". With no dot, LastIndexOf gives -1, so the whole spec is used.
                        string tmpExtn = objSpec.Substring(objSpec.LastIndexOf(".", StringComparison.OrdinalIgnoreCase) + 1);
                        tempFileName = CreateTemporaryFileName(theLWLoginDetails, tmpExtn);
                        // FileMode.Create truncates any existing file with the same random name.
                        using (FileStream fileStream = new FileStream(tempFileName, FileMode.Create))
                        {
                            fileStream.Write(bytes, 0, bytes.Length);
                        }
                        //Get File and Return File as Stream
                        try
                        {
                            // The temp file is reopened and returned unread. The
                            // OperationCompleted handler registered next runs after WCF has
                            // finished sending the reply. It closes the stream and then deletes
                            // the file, because a file still open in this stream cannot be deleted
                            // earlier. A failure while opening or registering is swallowed, and
                            // the method falls through to return null.
                            FileStream theResultStream = new FileStream(tempFileName, FileMode.Open);
                            //Remove file at the end of call
                            OperationContext.Current.OperationCompleted += ((sender, e) =>
                            {
                                if (theResultStream != null)
                                {
                                    theResultStream.Close();
                                    theResultStream.Dispose();
                                    if (File.Exists(tempFileName))
                                    {
                                        File.Delete(tempFileName);
                                    }
                                }
                            });

                            return theResultStream;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldrr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldrr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            // Reached when no database is created, no row is found, or opening the temp file
            // failed.
            return null;
        }

        /// <summary>
        /// Deletes the sample attachment.
        /// </summary>
        /// <param name="theLWDocObject">The the LW doc object.</param>
        /// <returns></returns>
        public Boolean DeleteSampleAttachment(LWDocObjectInfo theLWDocObject)
        {
            Database tmpDatabase = null;
            StringBuilder tmpStrBldr = new StringBuilder();
            bool retValue = false;
            string tmpACode = "_SAMPLE_";

            // A null request returns false without touching the database.
            if (theLWDocObject == null)
                return retValue;
            try
            {
                tmpDatabase = CreateDatabase(theLWDocObject.TheLWLoginDetails);
                if (tmpDatabase != null)
                {
                    // Removes at most the rows for one object number under "_SAMPLE_". Sample
                    // number and code are bound as given, without upper-casing.
                    tmpStrBldr.Append("DELETE FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? AND OBJNUMB =? ");
                    DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                    AddTextParameter(tmpCommand, theLWDocObject.SampleNo);
                    AddTextParameter(tmpCommand, tmpACode);
                    AddTextParameter(tmpCommand, theLWDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                    tmpDatabase.ExecuteNonQuery(tmpCommand);
                    // True means the DELETE ran, even if it removed no rows. Failures raise a
                    // fault instead of returning false.
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            return retValue;
        }
        #endregion

        #region ANALYSIS ATTACHMENT

        /// <summary>
        /// Saves the analysis attachment.
        /// </summary>
        /// <param name="theLWDocObjectMessage">The LW doc object message.</param>
        public void SaveAnalysisAttachment(LWDocObjectMessage theLWDocObjectMessage)
        {
            StringBuilder tmpStrBldr = new StringBuilder();
            if (theLWDocObjectMessage != null)
            {
                try
                {
                    // Same flow as SaveSampleAttachment, except the caller's ACode is kept.
                    LWDocObjectInfo tmpLwDocObject = theLWDocObjectMessage.TheLWDocObjectInfo;
                    Stream tmpLwDocObjStream = theLWDocObjectMessage.TheDocObjectStream;
                    if (tmpLwDocObject != null && tmpLwDocObjStream != null)
                    {
                        byte[] objData = ReadBytesFromStream(tmpLwDocObjStream);
                        LWUser tmpLWUser = tmpLwDocObject.TheLWLoginDetails;
                        Database tmpDatabase = CreateDatabase(tmpLWUser);
                        if (tmpDatabase != null)
                        {
                            //Check if record exists
                            tmpStrBldr.Length = 0;
                            // Existence check on sample number, code and object number. A null
                            // scalar result chooses INSERT.
                            tmpStrBldr.Append("SELECT OBJNUMB FROM ANLOBJECT WHERE SAMPNO=? AND ACODE=? AND OBJNUMB =?");
                            DbCommand tmpSelectCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                            AddTextParameter(tmpSelectCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                            Object tmpObject = tmpDatabase.ExecuteScalar(tmpSelectCommand);
                            tmpStrBldr.Length = 0;
                            if (tmpObject == null)
                            {
                                tmpStrBldr.Append("INSERT INTO ANLOBJECT(SAMPNO, ACODE, OBJNUMB, OBJDESCR, OBJSPEC, COMPRESSED, MODDATE, MODUSER, OBJDATA, HSEC"
                                                    + ") VALUES ( ");
                                tmpStrBldr.Append("?,?,?,?,?,");
                                // As in the sample save, Compressed and the current time become
                                // literals, and HSEC is fixed at 0.
                                tmpStrBldr.Append(tmpLwDocObject.Compressed + ",");
                                tmpStrBldr.Append(CommonFunctions.QueryDateTime(DateTime.Now, tmpLWUser.DatabaseType.ToString()) + ",");
                                tmpStrBldr.Append("?,");
                                //Data
                                tmpStrBldr.Append("?,");
                                tmpStrBldr.Append("0"); //hsec
                                tmpStrBldr.Append(")");
                            }
                            else
                            {
                                // An existing row only has OBJDATA replaced.
                                tmpStrBldr.Append("UPDATE ANLOBJECT SET OBJDATA = ? WHERE ");
                                tmpStrBldr.Append("SAMPNO = ? AND ");
                                tmpStrBldr.Append("ACODE = ? AND ");
                                tmpStrBldr.Append("OBJNUMB = ?");
                            }
                            DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                            if (tmpObject == null)
                            {
                                AddTextParameter(tmpCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjDescription);
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjSpec.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLWUser.UserInitials.ToUpperInvariant());
                            }
                            // The blob parameter sits seventh for INSERT and first for UPDATE,
                            // which fixes where it is added relative to the key parameters.
                            OleDbParameter tmpParameter = new OleDbParameter();
                            tmpParameter.Value = objData;
                            tmpCommand.Parameters.Add(tmpParameter);
                            if (tmpObject != null)
                            {
                                AddTextParameter(tmpCommand, tmpLwDocObject.SampleNo.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ACode.ToUpperInvariant());
                                AddTextParameter(tmpCommand, tmpLwDocObject.ObjNumber.ToString(CultureInfo.InvariantCulture));
                            }
                            tmpDatabase.ExecuteNonQuery(tmpCommand);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Attaches the last built statement under LASTSQL unless a non-null value is
                    // already present, then wraps the exception as a fault.
                    if (!ex.Data.Contains("LASTSQL"))
                    { ex.Data.Add("LASTSQL", tmpStrBldr.ToString()); }
                    else
                    {
                        if (ex.Data["LASTSQL"] == null)
                            ex.Data["LASTSQL"] = tmpStrBldr.ToString();
                    }
                    throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
                }
            }
        }

        /// <summary>
        /// Gets the analysis attachment.
        /// </summary>
        /// <param name="sampleNo">The sample no.</param>
        /// <param name="aCode">A code.</param>
        /// <param name="theLWLoginDetails">The LW login details.</param>
        /// <returns></returns>
        public LWDocObjectInfo GetAnalysisAttachment(String sampleNo, string aCode, LWUser theLWLoginDetails)
        {
            Database tmpDatabase = null;
            // Always returns an object, never null. When nothing matches, its fields are left at
            // their defaults.
            LWDocObjectInfo tmpObject = new LWDocObjectInfo();
            StringBuilder tmpStrBldrr = new StringBuilder();
            try
            {
                tmpDatabase = CreateDatabase(theLWLoginDetails);
                if (tmpDatabase != null)
                {
                    // The query filters on sample number and code only, so several object numbers
                    // may match.
                    tmpStrBldrr.Append("SELECT SAMPNO,ACODE,OBJNUMB,OBJDESCR,OBJSPEC,COMPRESSED,MODDATE,MODUSER,OBJDATA,HSEC FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? ");
                    DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldrr.ToString());
                    AddTextParameter(tmpCommand, sampleNo);
                    AddTextParameter(tmpCommand, aCode);
                    using (DataSet tmpDataSet = tmpDatabase.ExecuteDataSet(tmpCommand))
                    {
                        tmpDataSet.Locale = CultureInfo.InvariantCulture;
                        // Only the first returned row is used. Unlike the sample listing, HSEC is
                        // also read here.
                        if (tmpDataSet.Tables[0].Rows.Count > 0)
                        {
                            tmpObject.ACode = tmpDataSet.Tables[0].Rows[0]["ACODE"].ToString();
                            tmpObject.SampleNo = tmpDataSet.Tables[0].Rows[0]["SAMPNO"].ToString();
                            // Values are parsed from their string form with the current culture,
                            // despite the invariant Locale set on the DataSet.
                            tmpObject.ObjNumber = Convert.ToInt32(tmpDataSet.Tables[0].Rows[0]["OBJNUMB"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ObjDescription = tmpDataSet.Tables[0].Rows[0]["OBJDESCR"].ToString();
                            tmpObject.ObjSpec = tmpDataSet.Tables[0].Rows[0]["OBJSPEC"].ToString();
                            tmpObject.Compressed = Convert.ToInt32(tmpDataSet.Tables[0].Rows[0]["COMPRESSED"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ModificationDate = Convert.ToDateTime(tmpDataSet.Tables[0].Rows[0]["MODDATE"].ToString(), CultureInfo.CurrentCulture);
                            tmpObject.ModifiedBy = tmpDataSet.Tables[0].Rows[0]["MODUSER"].ToString();
                            tmpObject.HSec = Convert.ToInt32(tmpDataSet.Tables[0].Rows[0]["HSEC"].ToString(), CultureInfo.CurrentCulture);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldrr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldrr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            return tmpObject;
        }

        /// <summary>
        /// Gets the analysis attachment stream.
        /// </summary>
        /// <param name="sampleNo">The sample no.</param>
        /// <param name="aCode">A code.</param>
        /// <param name="theLWLoginDetails">The LW login details.</param>
        /// <returns></returns>
        public Stream GetAnalysisAttachmentStream(String sampleNo, string aCode, LWUser theLWLoginDetails)
        {
            Database tmpDatabase = null;
            StringBuilder tmpStrBldrr = new StringBuilder();
            try
            {
                tmpDatabase = CreateDatabase(theLWLoginDetails);
                if (tmpDatabase != null)
                {
                    byte[] bytes = null;
                    string tempFileName = String.Empty;
                    string objSpec = String.Empty;
                    // No object-number filter: if several rows share the sample and code, the loop
                    // below keeps the last one read.
                    tmpStrBldrr.Append("SELECT OBJSPEC, OBJDATA FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? ");
                    DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldrr.ToString());
                    AddTextParameter(tmpCommand, sampleNo);
                    AddTextParameter(tmpCommand, aCode);
                    using (IDataReader tmpReader = tmpDatabase.ExecuteReader(tmpCommand))
                    {
                        //Read the Data
                        if (tmpReader == null)
                            return null;
                        while (tmpReader.Read())
                        {
                            objSpec = tmpReader[0].ToString();
                            bytes = (byte[])tmpReader[1];
                        }
                    }
                    //Create temp file from the Data
                    if (bytes != null)
                    {
                        // "DATA.XLS" gives "XLS". An empty or dot-ended spec gives an empty
                        // extension, an empty file name, and a FileStream failure that becomes a
                        // fault.
                        string tmpExtn = objSpec.Substring(objSpec.LastIndexOf(".", StringComparison.OrdinalIgnoreCase) + 1);
                        tempFileName = CreateTemporaryFileName(theLWLoginDetails, tmpExtn);
                        using (FileStream fileStream = new FileStream(tempFileName, FileMode.Create))
                        {
                            fileStream.Write(bytes, 0, bytes.Length);
                        }
                        //Get File and Return File as Stream
                        try
                        {
                            // Handed back open. The OperationCompleted handler closes it and
                            // deletes the temp file once WCF has sent the reply.
                            FileStream theResultStream = new FileStream(tempFileName, FileMode.Open);
                            //Remove file at the end of call
                            OperationContext.Current.OperationCompleted += ((sender, e) =>
                            {
                                if (theResultStream != null)
                                {
                                    theResultStream.Close();
                                    theResultStream.Dispose();
                                    if (File.Exists(tempFileName))
                                    {
                                        File.Delete(tempFileName);
                                    }
                                }
                            });

                            return theResultStream;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldrr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldrr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            // Returned when no database is created, no row or blob is found, or reopening the temp
            // file failed.
            return null;
        }

        /// <summary>
        /// Deletes the analysis attachment.
        /// </summary>
        /// <param name="theLWDocObject">The the LW doc object.</param>
        /// <returns></returns>
        public Boolean DeleteAnalysisAttachment(LWDocObjectInfo theLWDocObject)
        {
            Database tmpDatabase = null;
            StringBuilder tmpStrBldr = new StringBuilder();
            bool retValue = false;
            try
            {
                // A null request skips everything and returns false.
                if (theLWDocObject != null)
                {
                    tmpDatabase = CreateDatabase(theLWDocObject.TheLWLoginDetails);
                    if (tmpDatabase != null)
                    {
                        // Deletes every object number stored under this sample and code, not just
                        // one attachment.
                        tmpStrBldr.Append("DELETE FROM ANLOBJECT WHERE SAMPNO = ? AND ACODE = ? ");
                        DbCommand tmpCommand = tmpDatabase.GetSqlStringCommand(tmpStrBldr.ToString());
                        AddTextParameter(tmpCommand, theLWDocObject.SampleNo);
                        AddTextParameter(tmpCommand, theLWDocObject.ACode);
                        tmpDatabase.ExecuteNonQuery(tmpCommand);
                        // True once the command has run, whatever the number of rows removed.
                        retValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                { ex.Data.Add("LASTSQL", tmpStrBldr.ToString()); }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = tmpStrBldr.ToString();
                }
                throw new FaultException<LWServiceFaultException>(LWServiceFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            return retValue;
        }

        #endregion

        #endregion

        /// <summary>
        /// Determine whether the service is running.
        /// </summary>
        /// <returns></returns>
        public Boolean IsServiceRunning()
        {
            //Simply check if the service is hosted
            return true;
        }
    }
}
