/*
 * Holds one document attached to a sample, an analysis or a group, and moves it between a local
 * file, an in-memory byte array and a database table. Setters for description, file specification,
 * data and association type raise PropertyChanged, and the default handler sets PropModifiedFlag,
 * which SaveDocumentObject checks before it deletes the matching row and inserts a fresh one.
 * SIMC.use_62_platform selects the LABOBJOBJECTS table, keyed by OBJID and OBJTYPE, or the
 * ANLOBJECT table, keyed by SAMPNO and ACODE. OpenDocument and OpenDocument_WEB write imported
 * bytes to a randomly named file so that the document can be opened locally or served, and GetData
 * fills the byte array on first use.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LWSIMCServer
{
    /// <summary>
    /// Instances must be built with the public constructor so that uInfo and theConnection are set,
    /// because saving, deleting and opening all read them. The string fields keep the form returned
    /// by FixSingleQuotes4SQL, and the SQL builders embed them directly.
    /// </summary>
    public class DocumentObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Enterprise Library database that runs every statement; save and delete do nothing and
        /// return false when it is null.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Supplies the user name, database type, HSec value and per-user folder that save, delete
        /// and OpenDocument use.
        /// </summary>
        private readonly UserInfo uInfo;
        private string documentDescription;
        /// <summary>
        /// Doubles as the path read by LoadData and GetData and as the OBJSPEC key column, so
        /// changing it changes which row a delete matches.
        /// </summary>
        private string originalFileSpecification;
        /// <summary>
        /// Document bytes, bound as the OBJDATA parameter on insert and written out by the open
        /// methods.
        /// </summary>
        private byte[] data;
        // Document id
        private int documentNumber;

        // Parent id for the objectype
        private string sampleNo;          //non applicable GROUP as objecttype
        private string aCode;             //non applicable GROUP or SAMPLE as objecttype
        /// <summary>
        /// Written as an unquoted number into ANLOBJECT.COMPRESSED; the LABOBJOBJECTS insert
        /// ignores it.
        /// </summary>
        private int compressed;
        private string modUser;
        /// <summary>
        /// Decides whether the open methods start the file path itself (LINKED) or write the stored
        /// bytes out (IMPORTED).
        /// </summary>
        private DocumentObjectAssociationType docObjectAssociationType;
        private string groupID;
        private string objectType;

        /// <summary>
        /// Path of the last file written by OpenDocument or OpenDocument_WEB; the web variant
        /// returns it.
        /// </summary>
        private string tempFileName;
        /// <summary>
        /// Set by the PropertyChanged handler and cleared after a successful insert; while false,
        /// SaveDocumentObject writes nothing.
        /// </summary>
        private bool propModifiedFlag = false;

        public Database TheConnection => theConnection;

        public string DocumentDescription
        {
            // Reads back through RemoveSingleQuotesReplace4SQL, while the setter stores the
            // FixSingleQuotes4SQL form for use in SQL text.
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(documentDescription); }
            set
            {
                // Raising the event marks the object modified, so a later save replaces the
                // database row.
                this.documentDescription = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                this.RaisePropertyChanged("DocumentDescription");
            }
        }


        public string OriginalFileSpecification
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.originalFileSpecification); }
            set
            {
                // Also raises PropertyChanged, so pointing the document at another file marks it
                // for saving.
                this.originalFileSpecification = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                this.RaisePropertyChanged("OriginalFileSpecification");
            }
        }

        public byte[] Data
        {
            get { return this.data; }
            set
            {
                // Assigning bytes here marks the object modified, unlike LoadData and GetData,
                // which write the field directly.
                this.data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        public DocumentObjectAssociationType DocObjectAssociationType
        {
            get { return this.docObjectAssociationType; }
            set
            {
                this.docObjectAssociationType = value;
                this.RaisePropertyChanged("DocObjectAssociationType");
            }
        }

        /// <summary>
        /// Not read by this class; the ANLOBJECT insert takes HSec from uInfo instead.
        /// </summary>
        internal int HSec { get; set; }

        public string ModUser
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.modUser); }
            // Upper-cased with the invariant culture and raising no PropertyChanged, so setting it
            // alone does not trigger a save.
            set { this.modUser = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture); }
        }
        /// <summary>
        /// Plain field access with no change event.
        /// </summary>
        internal int Compressed
        {
            get { return this.compressed; }
            set { this.compressed = value; }
        }
        /// <summary>
        /// Upper-cased and escaped; used in the ANLOBJECT key and in the SAMP_ANALYSIS OBJID.
        /// </summary>
        public string ACode
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.aCode); }
            set { this.aCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Key part for both tables; setting it raises no PropertyChanged, so it does not mark the
        /// object modified.
        /// </summary>
        public string SampleNo
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.sampleNo); }
            set { this.sampleNo = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture); }
        }
        /// <summary>
        /// Embedded quoted in ANLOBJECT statements and unquoted in LABOBJOBJECTS deletes.
        /// </summary>
        public int DocumentNumber
        {
            get { return this.documentNumber; }
            set { this.documentNumber = value; }
        }
        /// <summary>
        /// Becomes OBJID when ObjectType is GROUP.
        /// </summary>
        public string GroupID
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.groupID); }
            set { this.groupID = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }
        /// <summary>
        /// Kept in the case given, but the save and delete switches compare its upper-invariant
        /// form against SAMP_ANALYSIS, SAMPLE and GROUP.
        /// </summary>
        public string ObjectType
        {
            get { return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.objectType); }
            set { this.objectType = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        /// <summary>
        /// Callers inside the assembly may set or clear it to force or suppress a save.
        /// </summary>
        internal bool PropModifiedFlag
        {
            get { return this.propModifiedFlag; }
            set { this.propModifiedFlag = value; }
        }

        /// <summary>
        /// Initialised with a handler, so the event is never null and every raise sets
        /// PropModifiedFlag on the sender even when no one else subscribes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (sender, e) =>
        {
            var obj = sender as DocumentObject;
            obj.PropModifiedFlag = true;
        };

        /// <summary>
        /// Leaves uInfo and theConnection null; only the parameterised constructor gives a usable
        /// instance.
        /// </summary>
        private DocumentObject()
        {

        }
        public DocumentObject(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // Goes through the ModUser setter, so the stored name is escaped and upper-cased.
            this.ModUser = this.uInfo.UserName;
            // Fields are assigned directly so that no PropertyChanged fires and a new object
            // starts unmodified.
            this.sampleNo = string.Empty;
            this.aCode = string.Empty;
            this.groupID = string.Empty;
            this.originalFileSpecification = string.Empty;
            this.documentDescription = string.Empty;
            this.objectType = string.Empty;
        }

        /// <summary>
        /// Reads the whole file at originalFileSpecification into data and returns true, or lets
        /// the file exception propagate.
        /// </summary>
        public bool LoadData()
        {
            try
            {
                using (FileStream fs = new FileStream(originalFileSpecification, FileMode.Open))
                using (BinaryReader Br = new BinaryReader(fs))
                {
                    // Assigns the field rather than the Data property, so PropModifiedFlag is left
                    // as it was.
                    data = Br.ReadBytes((int)fs.Length);
                    return true;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Replaces the stored row for this document within the caller's transaction. It returns
        /// false when there is no connection, and true otherwise, including when nothing was
        /// modified and no statement ran.
        /// </summary>
        public bool SaveDocumentObject(DbTransaction theTrans)
        {
            bool returnValue = false;
            StringBuilder sb = new StringBuilder();
            // Read once here for the outer branch; the else path reads SIMC.use_62_platform again.
            var use62Platform = SIMC.use_62_platform;

            try
            {
                if (this.theConnection != null)
                {
                    if (use62Platform)
                    {
                        // Only a modified object is written; otherwise sb stays empty and the
                        // execution step below is skipped.
                        if (this.PropModifiedFlag)
                        {
                            // Deletes the existing row with the same key first, so the insert that
                            // follows leaves one row per document.
                            this.DeleteDocumentObject(theTrans);
                            sb.Append("INSERT INTO LABOBJOBJECTS (OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, OBJDATA) VALUES ( ");

                            // OBJID depends on the object type; for example SampleNo S100 with
                            // ACode PH gives 'S100_|_PH' for SAMP_ANALYSIS and 'S100' for SAMPLE.
                            switch (this.objectType.ToUpperInvariant())
                            {
                                case "SAMP_ANALYSIS":
                                    sb.Append("'" + this.sampleNo.ToUpperInvariant() + "_|_" + this.aCode.ToUpperInvariant() + "',");
                                    break;
                                case "SAMPLE":
                                    sb.Append("'" + this.sampleNo.ToUpperInvariant() + "',");
                                    break;
                                case "GROUP":
                                    sb.Append("'" + this.groupID.ToUpperInvariant() + "',");
                                    break;
                            }

                            sb.Append("'" + this.objectType.ToUpperInvariant() + "',");
                            // The document number is sent as a quoted literal here.
                            sb.Append("'" + this.documentNumber.ToString() + "',");
                            sb.Append("'" + this.documentDescription + "',");
                            sb.Append("'" + this.originalFileSpecification.ToUpperInvariant() + "',");
                            // MODDATE comes from the expression QueryDateTimeServerUtcNow returns
                            // for this database type, while the ANLOBJECT branches use the
                            // client's DateTime.Now.
                            sb.Append(LWBusinessLayer.CommonFunctions.QueryDateTimeServerUtcNow(this.uInfo.DatabaseType) + ",");
                            sb.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.uInfo.UserName).ToUpperInvariant() + "',");
                            // The placeholder for OBJDATA is bound to the byte array through an
                            // OleDb parameter below rather than written into the text.
                            sb.Append("?");
                            sb.Append(")");
                        }
                    }
                    else
                    {
                        // Inside the non-62 branch this re-checks the same flag; the two ANLOBJECT
                        // inserts below build identical text.
                        if (SIMC.use_62_platform)
                        {
                            if (this.PropModifiedFlag)
                            {
                                this.DeleteDocumentObject(theTrans);
                                // The ANLOBJECT row is keyed by sample number and analysis code,
                                // with no object type column.
                                sb.Append("INSERT INTO ANLOBJECT(SAMPNO, ACODE, OBJNUMB, OBJDESCR, OBJSPEC, COMPRESSED, MODDATE, MODUSER, OBJDATA, HSEC) VALUES ( ");
                                sb.Append("'" + this.sampleNo.ToUpperInvariant() + "',");
                                sb.Append("'" + this.aCode.ToUpperInvariant() + "',");
                                sb.Append("'" + this.documentNumber.ToString() + "',");
                                sb.Append("'" + this.documentDescription + "',");
                                sb.Append("'" + this.originalFileSpecification.ToUpperInvariant() + "',");
                                // Compressed is written unquoted, so 0 gives "0,".
                                sb.Append(this.compressed.ToString() + ",");
                                sb.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, this.uInfo.DatabaseType) + ",");
                                sb.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.uInfo.UserName).ToUpper() + "',");
                                // The blob placeholder precedes HSec, which matches the column
                                // order of the INSERT list.
                                sb.Append("?,");
                                sb.Append(this.uInfo.HSec.ToString() ?? "");
                                sb.Append(")");
                            }
                        }
                        else
                        {
                            if (this.PropModifiedFlag)
                            {
                                this.DeleteDocumentObject(theTrans);
                                sb.Append("INSERT INTO ANLOBJECT(SAMPNO, ACODE, OBJNUMB, OBJDESCR, OBJSPEC, COMPRESSED, MODDATE, MODUSER, OBJDATA, HSEC) VALUES ( ");
                                sb.Append("'" + this.sampleNo.ToUpperInvariant() + "',");
                                sb.Append("'" + this.aCode.ToUpperInvariant() + "',");
                                sb.Append("'" + this.documentNumber.ToString() + "',");
                                sb.Append("'" + this.documentDescription + "',");
                                sb.Append("'" + this.originalFileSpecification.ToUpperInvariant() + "',");
                                sb.Append(this.compressed.ToString() + ",");
                                sb.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, this.uInfo.DatabaseType) + ",");
                                sb.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.uInfo.UserName).ToUpper() + "',");
                                sb.Append("?,");
                                sb.Append(this.uInfo.HSec.ToString() ?? "");
                                sb.Append(")");
                            }
                        }
                    }

                    // An empty builder means nothing was modified, so no command is sent.
                    if (sb.Length > 0)
                    {
                        var dbCommandWrapper = theConnection.GetSqlStringCommand(LWBusinessLayer.CommonFunctions.GetCommandString(sb.ToString(), this.uInfo.DatabaseType));
                        // A single positional parameter fills the only "?" in the statement.
                        System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter();
                        param.Value = this.data;
                        dbCommandWrapper.Parameters.Add(param);
                        Debug.WriteLine(string.Format("{0} : {1}", this.GetType().Name, sb.ToString()));
                        this.theConnection.ExecuteNonQuery(dbCommandWrapper, theTrans);
                        // Cleared only after ExecuteNonQuery returns; if it throws, the flag stays
                        // set and a retry repeats the delete and insert.
                        this.PropModifiedFlag = false;
                    }

                    // Also reached when no statement ran, so true means only that a connection was
                    // present.
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                // Passes the failing exception and the SQL built so far to
                // SetLastSQLCauseException, then rethrows the original.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sb.ToString());
                throw;
            }
            return returnValue;
        }
        /// <summary>
        /// Deletes the row matching this document's key within the given transaction; it returns
        /// false only when there is no connection.
        /// </summary>
        public bool DeleteDocumentObject(DbTransaction theTrans)
        {
            bool returnValue = false;
            StringBuilder sb = new StringBuilder();
            var use62Platform = SIMC.use_62_platform;

            try
            {
                if (this.theConnection != null)
                {
                    // On the 62 platform the WHERE clause uses OBJID and OBJTYPE built the same
                    // way as in the insert, plus the document number and upper-cased spec.
                    if (use62Platform)
                    {
                        switch (this.objectType.ToUpperInvariant())
                        {
                            case "SAMP_ANALYSIS":
                                sb.Length = 0;
                                // The OBJTYPE literal is fixed here, while the other cases use the
                                // object's own type in upper case.
                                sb.Append($"DELETE FROM LABOBJOBJECTS WHERE OBJID='{this.sampleNo.ToUpperInvariant() + "_|_" + this.aCode.ToUpperInvariant()}' AND OBJTYPE='{"SAMP_ANALYSIS"}' AND OBJNUMB={this.documentNumber} AND OBJSPEC='{this.originalFileSpecification.ToUpperInvariant()}'");
                                break;
                            case "SAMPLE":
                                sb.Length = 0;
                                sb.Append($"DELETE FROM LABOBJOBJECTS WHERE OBJID='{this.sampleNo.ToUpperInvariant()}' AND OBJTYPE='{this.objectType.ToUpperInvariant()}' AND OBJNUMB={this.documentNumber} AND OBJSPEC='{this.originalFileSpecification.ToUpperInvariant()}'");
                                break;
                            case "GROUP":
                                sb.Length = 0;
                                sb.Append($"DELETE FROM LABOBJOBJECTS WHERE OBJID='{this.groupID.ToUpperInvariant()}' AND OBJTYPE='{this.objectType.ToUpperInvariant()}' AND OBJNUMB={this.documentNumber} AND OBJSPEC='{this.originalFileSpecification.ToUpperInvariant()}'");
                                break;
                        }
                    }
                    else
                    {
                        // ANLOBJECT rows are matched on SAMPNO, ACODE, OBJSPEC and a quoted
                        // OBJNUMB, the same in both branches.
                        if (SIMC.use_62_platform)
                        {
                            sb.Length = 0;
                            sb.Append("DELETE FROM ANLOBJECT WHERE SAMPNO='" + this.sampleNo.ToUpperInvariant() + "' AND ACODE='" + this.aCode.ToUpperInvariant() + "' AND OBJSPEC='" + this.originalFileSpecification.ToUpperInvariant() + "' AND OBJNUMB='" + this.documentNumber.ToString() + "'");
                        }
                        else
                        {
                            sb.Length = 0;
                            sb.Append("DELETE FROM ANLOBJECT WHERE SAMPNO='" + this.sampleNo.ToUpperInvariant() + "' AND ACODE='" + this.aCode.ToUpperInvariant() + "' AND OBJSPEC='" + this.originalFileSpecification.ToUpperInvariant() + "' AND OBJNUMB='" + this.documentNumber.ToString() + "'");
                        }
                    }

                    Debug.WriteLine(string.Format("{0} : {1}", this.GetType().Name, sb.ToString()));
                    // Runs the text through GetCommandString for the database type and executes it
                    // in the caller's transaction.
                    this.theConnection.ExecuteNonQuery(theTrans, CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(sb.ToString(), this.uInfo.DatabaseType));
                    returnValue = true;
                }

            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sb.ToString());
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Opens the document. A linked file is started directly; imported data is written to a temporary file
        /// in the user's folder, opened, and deleted when the viewing process exits.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(
             System.Security.Permissions.SecurityAction.LinkDemand,
             Flags = System.Security.Permissions.SecurityPermissionFlag.Execution)]
        public void OpenDocument()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.originalFileSpecification))
                {
                    // A linked document is handed to the shell as a path, with no bytes written.
                    if (this.docObjectAssociationType == DocumentObjectAssociationType.LINKED)
                    {
                        System.Diagnostics.Process.Start(this.originalFileSpecification);
                    }
                    else if (this.docObjectAssociationType == DocumentObjectAssociationType.IMPORTED)
                    {
                        Random rnd = new Random();
                        // The extension runs from the last dot, so a spec such as report.PDF gives
                        // .PDF; a spec with no dot makes Substring throw.
                        int i = this.originalFileSpecification.LastIndexOf(".");
                        string extension = this.originalFileSpecification.Substring(i, this.originalFileSpecification.Length - i);
                        // Next(1001, 99999) yields 1001 to 99998, giving a name such as
                        // LW4821.PDF.
                        this.tempFileName = "LW" + rnd.Next(1001, 99999).ToString() + extension;
                        string UserPath = this.uInfo.UserFolderPath;
                        // The per-user folder is created on demand before the file is written into
                        // it.
                        if (!Directory.Exists(UserPath))
                        {
                            Directory.CreateDirectory(UserPath);
                        }
                        this.tempFileName = UserPath + @"\" + this.tempFileName;
                        // If a file with that random name already exists, nothing is written and
                        // no viewer is started.
                        if (!File.Exists(this.tempFileName))
                        {
                            FileStream fs = new System.IO.FileStream(this.tempFileName, System.IO.FileMode.Create);
                            System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
                            w.Write(this.data);
                            w.Flush();
                            w.Close();
                            fs.Close();
                            fs.Dispose();

                            // Shell execution opens the temporary file with whatever program is
                            // registered for its extension.
                            var p = new System.Diagnostics.Process();
                            var startInfo = new System.Diagnostics.ProcessStartInfo
                            {
                                UseShellExecute = true,
                                FileName = this.tempFileName
                            };
                            p.StartInfo = startInfo;
                            // Exited fires only when EnableRaisingEvents is true, and the handler
                            // then deletes the temporary file.
                            p.EnableRaisingEvents = true;
                            p.Exited += this.theProcess_Exited;
                            p.Start();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes imported bytes to a random file under virtualPath and returns that path;
        /// virtualPath itself is not changed.
        /// </summary>
        public string OpenDocument_WEB(ref string virtualPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.originalFileSpecification))
                {
                    if (this.docObjectAssociationType == DocumentObjectAssociationType.LINKED)
                    {
                        // Do nothing at the LINKED file. It should reference UNC path to access locally.
                    }
                    else if (this.docObjectAssociationType == DocumentObjectAssociationType.IMPORTED)
                    {
                        // Builds the temporary name the same way as OpenDocument, with the
                        // extension taken from the spec's last dot.
                        Random rnd = new Random();
                        int i = this.originalFileSpecification.LastIndexOf(".");
                        string extension = this.originalFileSpecification.Substring(i, this.originalFileSpecification.Length - i);
                        this.tempFileName = "LW" + rnd.Next(1001, 99999).ToString() + extension;
                        // virtualPath is used as a directory path, joined with a backslash.
                        this.tempFileName = $"{virtualPath}\\{this.tempFileName}";
                        // When the name already exists the method writes nothing, yet still
                        // returns the path.
                        if (!File.Exists(this.tempFileName))
                        {
                            FileStream fs = new System.IO.FileStream(this.tempFileName, System.IO.FileMode.Create);
                            System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
                            w.Write(this.data);
                            w.Flush();
                            w.Close();
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // For a linked document, or one with no spec, this returns whatever path an earlier
            // open call left, or null.
            return this.tempFileName;
        }
        /// <summary>
        /// Removes the temporary file named in the exited process's StartInfo, which OpenDocument
        /// set to tempFileName.
        /// </summary>
        void theProcess_Exited(object sender, EventArgs e)
        {
            try
            {
                // The path comes from the sender, so each started viewer cleans up its own file.
                File.Delete(((System.Diagnostics.Process)sender).StartInfo.FileName);
            }
            catch
            {
                // The file may still be in use by the viewer; it is left in place.
            }
        }

        /// <summary>
        /// Returns data, filling it on first request when it is null or empty; later calls return
        /// the cached bytes.
        /// </summary>
        public byte[] GetData()
        {
            try
            {
                // Non-empty data is returned unchanged, even if the file on disk has changed.
                if (this.data == null || this.data.Length == 0)
                {
                    if (this.docObjectAssociationType == DocumentObjectAssociationType.LINKED)
                    {
                        // A linked document stores the UTF-16 bytes of LINK2FILE, 18 bytes, in
                        // place of file content.
                        this.data = System.Text.Encoding.Unicode.GetBytes("LINK2FILE");
                    }
                    else if (this.docObjectAssociationType == DocumentObjectAssociationType.IMPORTED)
                    {
                        if (!string.IsNullOrEmpty(this.originalFileSpecification))
                        {
                            // ReadBytesFromStream closes this stream in its finally block.
                            FileStream fs = new FileStream(this.originalFileSpecification, FileMode.Open);
                            this.data = ReadBytesFromStream(fs);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return this.data;
        }

        /// <summary>
        /// Reads a stream of unknown length to its end into an array of the exact size, and closes
        /// the stream whatever the outcome.
        /// </summary>
        private byte[] ReadBytesFromStream(Stream theStream)
        {
            try
            {
                // The buffer always starts at 65,536 bytes.
                int initialLength = 0;
                if (initialLength < 1)
                {
                    initialLength = 65536;
                }
                byte[] buffer = new byte[initialLength];
                int read = 0;

                int chunk;
                // Each Read fills the free tail of the buffer; a return of 0 means end of stream.
                while ((chunk = theStream.Read(buffer, read, buffer.Length - read)) > 0)
                {
                    read += chunk;

                    // A full buffer may mean the stream ended exactly at its size, so one extra
                    // byte is read to find out.
                    if (read == buffer.Length)
                    {
                        // Example: a 100,000-byte file fills 65,536 bytes, this byte becomes the
                        // 65,537th, the buffer grows to 131,072, and reading continues until
                        // 100,000 bytes are held.
                        int nextByte = theStream.ReadByte();

                        if (nextByte == -1)
                        {
                            break;
                        }

                        // Doubling keeps the number of copies logarithmic in the stream length.
                        byte[] newBuffer = new byte[buffer.Length * 2];
                        Array.Copy(buffer, newBuffer, buffer.Length);
                        newBuffer[read] = (byte)nextByte;
                        buffer = newBuffer;
                        read++;
                    }
                }
                // Trims the result to the bytes actually read, so an empty stream gives a
                // zero-length array.
                byte[] ret = new byte[read];
                Array.Copy(buffer, ret, read);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the caller's stream is always closed here.
                if (theStream != null)
                {
                    theStream.Close();
                    theStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name; the default handler marks the
        /// object modified.
        /// </summary>
        private void RaisePropertyChanged(string p)
        {
            // The event is initialised with a handler, so this check succeeds unless every handler
            // is later removed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
            }
        }
    }
}
