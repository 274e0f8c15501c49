/*
 * Keeps an in-memory list of document attachments for one sample, analysis or group, keyed by
 * document number. The constructors fix the owner IDs and the OBJTYPE string. Load fills the list
 * from the cached SIMCDataRepository tables, using LABOBJOBJECTS when SIMC.use_62_platform is set
 * and ANLOBJECT otherwise, and routes every row through Add, which assigns numbers and drops
 * duplicates. Save and the string overload of Remove pass each DocumentObject to its own
 * persistence calls inside the caller's transaction. WriteToXML writes metadata only, so
 * LoadFromXML rebuilds the list and reads each document's bytes back from the database with a
 * parameterized query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWUtilityBase;

namespace LWSIMCServer
{
    public class DocumentObjects : LWList<DocumentObject>, ILWListOperations
    {
        /// <summary>
        /// Marker text for a linked document: Data whose UTF-16 decoding equals this is classed
        /// LINKED, and LoadDocObjectDataFromDB returns its UTF-16 bytes when no row is found.
        /// </summary>
        internal const String link2File = "LINK2FILE";
        private readonly UserInfo uInfo;
        private readonly Database theConnection;
        /// <summary>
        /// The three owner IDs are normally stored after FixSingleQuotes4SQL and upper-casing, and
        /// their getters return them through RemoveSingleQuotesReplace4SQL. As a result, a field
        /// and its property can differ.
        /// </summary>
        private String sampleNo;
        private String aCode;
        private String groupID;
        /// <summary>
        /// The enum picks the query branch in Load and LoadDocObjectDataFromDB. The string beside
        /// it is the OBJTYPE given to new documents and used as a 6.2 filter.
        /// </summary>
        private readonly ObjectType theObjectType;
        private readonly string objectType;

        public Database TheConnection
        {
            get { return theConnection; }
        }

        public string ACode
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(aCode); }
            set
            {
                aCode = CommonFunctions.FixSingleQuotes4SQL(value)
                    .ToUpper(CultureInfo.InvariantCulture);
            }
        }

        public string SampleNo
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(sampleNo); }
            set
            {
                sampleNo = CommonFunctions.FixSingleQuotes4SQL(value)
                    .ToUpper(CultureInfo.InvariantCulture);
            }
        }

        public string GroupID
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupID); }
            set { groupID = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        internal ObjectType TheObjectType
        {
            get { return theObjectType; }
        }

        /// <summary>
        /// Leaves every field at its default, so the owner strings are null rather than empty.
        /// </summary>
        private DocumentObjects()
        {
        }

        /// <summary>
        /// The owner strings start empty, so Load's IsNullOrEmpty check loads nothing until a
        /// sample or group ID is set.
        /// </summary>
        public DocumentObjects(UserInfo uInfo, Database theConnection)
        {
            sampleNo = string.Empty;
            aCode = string.Empty;
            groupID = string.Empty;
            objectType = string.Empty;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        public DocumentObjects(UserInfo uInfo, string sampleNo, Database theConnection)
            : this(uInfo, theConnection)
        {
            // Writes the field directly rather than through SampleNo, so this value is kept as
            // passed, without the quote handling and upper-casing the setter applies.
            this.sampleNo = sampleNo;
            aCode = string.Empty;
            theObjectType = ObjectType.Sample;
            objectType = "SAMPLE";
        }

        public DocumentObjects(UserInfo uInfo, string sampleNo, string aCode, Database theConnection)
            : this(uInfo, theConnection)
        {
            // Goes through the setters, so both values are quote-handled and upper-cased.
            SampleNo = sampleNo;
            ACode = aCode;
            theObjectType = ObjectType.Analysis;
            objectType = "SAMP_ANALYSIS";
        }

        public DocumentObjects(ObjectType objType, string objId, string aCode, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            theObjectType = objType;
            // For any objType outside these three cases, objectType stays the empty string set by
            // the chained constructor.
            switch (objType)
            {
                case ObjectType.Analysis:
                    SampleNo = objId.ToUpperInvariant();
                    ACode = aCode.ToUpperInvariant();
                    objectType = "SAMP_ANALYSIS";
                    break;
                case ObjectType.Sample:
                    SampleNo = objId.ToUpperInvariant();
                    // On the 6.2 platform, sample-level documents carry the pseudo analysis code
                    // _SAMPLE_; otherwise the code is empty.
                    ACode = SIMC.use_62_platform ? "_SAMPLE_" : string.Empty;
                    objectType = "SAMPLE";
                    break;
                case ObjectType.Group:
                    GroupID = objId.ToUpperInvariant();
                    ACode = string.Empty;
                    objectType = "GROUP";
                    break;
            }
        }

        /// <summary>
        /// The duplicate check uses the incoming DocumentNumber. An object whose number is zero or
        /// less gets the number after the highest in the list; any other number is kept.
        /// </summary>
        public override void Add(DocumentObject theDocumentObject)
        {
            // Duplicates are judged by DocumentNumber alone. For example, with numbers {1, 4} in
            // the list, an incoming 0 becomes 5, an incoming 4 is dropped, and an incoming 7 is
            // kept as 7.
            if (!IsObjectExist(theDocumentObject))
            {
                if (theDocumentObject.DocumentNumber <= 0)
                    theDocumentObject.DocumentNumber = list.Count < 1 ? 1 : list.Max(d => d.DocumentNumber) + 1;
                list.Add(theDocumentObject);
            }
        }

        /// <summary>
        /// Builds a new document for this list's owner with the next free number, fills its Data
        /// and appends it. A null originalFileSpecification throws at the ToUpper call. The new
        /// object is returned whether or not it was appended.
        /// </summary>
        public DocumentObject Add(string documentDescription, string originalFileSpecification)
        {
            DocumentObject addDocumentObject;
            try
            {
                addDocumentObject = new DocumentObject(uInfo, theConnection)
                {
                    SampleNo = sampleNo,
                    ACode = aCode,
                    GroupID = groupID,
                    ObjectType = objectType,
                    DocumentNumber = list.Count < 1 ? 1 : list.Max(d => d.DocumentNumber) + 1,
                    DocumentDescription = documentDescription,
                    OriginalFileSpecification = originalFileSpecification.ToUpper(CultureInfo.InvariantCulture),
                    Compressed = 0
                };
                // Data must be set before the object is appended, so every list entry carries its
                // bytes.
                addDocumentObject.Data = addDocumentObject.GetData();

                // The number follows the highest in the list, so it is free even when stored
                // numbers have gaps. GetData has already run by this point.
                if (!IsObjectExist(addDocumentObject))
                {
                    list.Add(addDocumentObject);
                }
            }
            catch
            {
                // A bare throw rethrows with the original stack trace; the same pattern recurs in
                // the methods below.
                throw;
            }
            return addDocumentObject;
        }

        /// <summary>
        /// Removes only from the in-memory list; nothing is deleted from the store.
        /// </summary>
        public bool Remove(DocumentObject theDocumentObject)
        {
            bool returnValue = false;
            try
            {
                if (IsObjectExist(theDocumentObject))
                {
                    // IsObjectExist matches on number only, but List.Remove looks the element up
                    // with its Equals, so this can still return false.
                    returnValue = list.Remove(theDocumentObject);
                }
            }
            catch
            {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes the first document whose file spec, sample number and analysis code match,
        /// ignoring case, first in the store within theTrans and then from the list. GroupID is not
        /// compared.
        /// </summary>
        public bool Remove(string sampleNo,
            string aCode,
            string originalFileSpecification,
            DbTransaction theTrans)
        {
            bool removeDocumentObject;
            int removeIndex;
            try
            {
                // With no match FindIndex returns -1, and the indexer on the next step throws
                // ArgumentOutOfRangeException.
                removeIndex = list.FindIndex(theDocObject =>
                    theDocObject.OriginalFileSpecification.ToUpper(CultureInfo.InvariantCulture) ==
                    originalFileSpecification.ToUpper(CultureInfo.InvariantCulture) &&
                    theDocObject.SampleNo.ToUpper(CultureInfo.InvariantCulture) ==
                    sampleNo.ToUpper(CultureInfo.InvariantCulture) &&
                    theDocObject.ACode.ToUpper(CultureInfo.InvariantCulture) ==
                    aCode.ToUpper(CultureInfo.InvariantCulture));
                removeDocumentObject = list[removeIndex].DeleteDocumentObject(theTrans);
                // The list entry is dropped only when the store delete reports success, so the
                // list keeps every document that is still stored.
                if (removeDocumentObject)
                    list.RemoveAt(removeIndex);
            }
            catch
            {
                throw;
            }
            return removeDocumentObject;
        }

        /// <summary>
        /// Scans the whole list; true if any entry has the same DocumentNumber.
        /// </summary>
        public override bool IsObjectExist(DocumentObject searchObject)
        {
            bool returnValue = false;
            foreach (DocumentObject documentObject in list)
            {
                if (documentObject.DocumentNumber.Equals(searchObject.DocumentNumber))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads from the repository's cached DataTables, not the database directly, though it
        /// still requires a connection. It does nothing when UseSIMCForCalculation is set or when
        /// both sampleNo and groupID are empty. Existing list entries are not cleared first, so
        /// reloading drops rows whose numbers are already present.
        /// </summary>
        public override void Load()
        {
            StringBuilder sb = new StringBuilder();
            var useNew62Design = SIMC.use_62_platform ? true : false;
            try
            {
                if (theConnection != null && !SIMC.UseSIMCForCalculation &&
                    (!string.IsNullOrEmpty(groupID) || !string.IsNullOrEmpty(sampleNo)))
                {
                    if (useNew62Design)
                    {
                        DataRow[] labObjects = null;
                        switch (theObjectType)
                        {
                            case ObjectType.Analysis:
                                // Analysis documents are keyed by a composite OBJID. For example,
                                // sample S100 and code FE are looked up as OBJID 'S100_|_FE' with
                                // OBJTYPE SAMP_ANALYSIS.
                                labObjects = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJOBJECTS"]
                                    .Select(string.Format("OBJID = '{0}' AND OBJTYPE = '{1}'",
                                        sampleNo.ToUpperInvariant() + "_|_" +
                                        aCode.ToUpperInvariant(), "SAMP_ANALYSIS"));
                                break;
                            case ObjectType.Sample:
                                labObjects = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJOBJECTS"]
                                    .Select(string.Format("OBJID = '{0}' AND OBJTYPE = '{1}'",
                                        sampleNo.ToUpperInvariant(),
                                        objectType.ToUpperInvariant()));
                                break;
                            case ObjectType.Group:
                                labObjects = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJOBJECTS"]
                                    .Select(string.Format("OBJID = '{0}' AND OBJTYPE = '{1}'", groupID.ToUpperInvariant(),
                                        objectType.ToUpperInvariant()));
                                break;
                        }
                        foreach (DataRow labRow in labObjects)
                        {
                            DocumentObject theDocumentObject = new DocumentObject(uInfo, theConnection);
                            byte[] spDO;
                            // Dispatches on the OBJTYPE string, not the enum, to decide which
                            // owner fields to fill from OBJID.
                            switch (objectType.ToUpperInvariant())
                            {
                                case "SAMP_ANALYSIS":
                                    // Column 0 is read as the composite OBJID and split back on
                                    // the separator, so 'S100_|_FE' yields SampleNo S100 and ACode
                                    // FE.
                                    string sampObjId = labRow[0].ToString();
                                    string[] sampObjArr =
                                        sampObjId.Split(new string[] { "_|_" },
                                            StringSplitOptions.None);
                                    if (sampObjArr != null)
                                    {
                                        theDocumentObject.SampleNo = sampObjArr[0];
                                        theDocumentObject.ACode = sampObjArr[1];
                                    }

                                    break;
                                case "SAMPLE":
                                    theDocumentObject.SampleNo = labRow["OBJID"].ToString();
                                    break;
                                case "GROUP":
                                    theDocumentObject.GroupID = labRow["OBJID"].ToString();
                                    break;
                            }
                            // The type is copied from the row rather than from this list.
                            theDocumentObject.ObjectType = labRow["OBJTYPE"].ToString();
                            // OBJNUMB is parsed with the current culture. Add keeps the parsed
                            // number and uses it for the duplicate check.
                            theDocumentObject.DocumentNumber =
                                Convert.ToInt32(labRow["OBJNUMB"].ToString(), CultureInfo.CurrentCulture.NumberFormat);
                            theDocumentObject.DocumentDescription = labRow["OBJDESCR"].ToString();
                            theDocumentObject.OriginalFileSpecification =
                                labRow["OBJSPEC"].ToString().ToUpper(CultureInfo.InvariantCulture);
                            theDocumentObject.Compressed = 0;
                            theDocumentObject.ModUser = labRow["MODUSER"].ToString();
                            // A null or DBNull OBJDATA becomes an empty array. An empty array
                            // decodes to empty text and matches neither test in
                            // SetDocumentObjectAssociationType, so it is classed IMPORTED.
                            spDO = (labRow["OBJDATA"] != DBNull.Value && labRow["OBJDATA"] != null)
                                ? (byte[]) labRow["OBJDATA"]
                                : new byte[0];
                            theDocumentObject.Data = spDO;
                            theDocumentObject.DocObjectAssociationType = SetDocumentObjectAssociationType(spDO);
                            // Cleared after all the assignments above, so the freshly loaded
                            // object starts as unmodified.
                            theDocumentObject.PropModifiedFlag = false;
                            // Add keeps the stored OBJNUMB, so when two rows share a number only
                            // the first one read is kept.
                            Add(theDocumentObject);
                        }
                    }
                    else
                    {
                        DataRow[] anlObjects = new DataRow[0];
                        switch (theObjectType)
                        {
                            case ObjectType.Sample:
                                // In ANLOBJECT, sample-level documents are rows with ACODE
                                // _SAMPLE_. Rows are sorted by OBJNUMB ascending.
                                anlObjects = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANLOBJECT"].Select("SAMPNO='" + sampleNo.ToUpperInvariant() + "' AND ACODE='_SAMPLE_'", "OBJNUMB ASC");
                                break;

                            case ObjectType.Analysis:
                                anlObjects = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANLOBJECT"].Select("SAMPNO='" + sampleNo.ToUpperInvariant() + "" + "' AND ACODE='" + aCode.ToUpperInvariant() + "" + "'", "OBJNUMB ASC");
                                break;
                        }
                        // Only Sample and Analysis are handled in this branch. For a Group list,
                        // anlObjects stays empty and nothing is loaded.
                        foreach (DataRow dataRow in anlObjects)
                        {
                            DocumentObject documentObject = new DocumentObject(uInfo, theConnection);
                            documentObject.SampleNo = dataRow["SAMPNO"].ToString();
                            documentObject.ACode = dataRow["ACODE"].ToString();
                            documentObject.DocumentNumber = Convert.ToInt32(dataRow["OBJNUMB"].ToString(), CultureInfo.CurrentCulture.NumberFormat);
                            // DBNull.ToString also yields an empty string, so a DB null
                            // description arrives as empty text as well.
                            documentObject.DocumentDescription = ((dataRow["OBJDESCR"] != null) ? dataRow["OBJDESCR"].ToString() : "");
                            documentObject.OriginalFileSpecification = dataRow["OBJSPEC"].ToString();
                            documentObject.Compressed = 0;
                            documentObject.ModUser = dataRow["MODUSER"].ToString();
                            // This branch casts OBJDATA directly, so a DBNull value here throws
                            // InvalidCastException.
                            byte[] objectData = (byte[]) dataRow["OBJDATA"];
                            documentObject.Data = objectData;
                            documentObject.DocObjectAssociationType = SetDocumentObjectAssociationType(objectData);
                            // hSec is read only in this pre-6.2 branch.
                            documentObject.HSec = Convert.ToInt32(dataRow["hSec"].ToString());
                            documentObject.PropModifiedFlag = false;
                            Add(documentObject);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exception, sb.ToString());
                throw;
            }
        }

        /// <summary>
        /// Returns LINKED when the bytes decode as UTF-16 to link2File, or when they equal the
        /// fixed byte array below byte for byte; anything else is IMPORTED. A null array throws in
        /// GetString.
        /// </summary>
        private static DocumentObjectAssociationType SetDocumentObjectAssociationType(byte[] byteArray)
        {
            DocumentObjectAssociationType returnAssociationType;
            try
            {
                string theText = Encoding.Unicode.GetString(byteArray);
                byte[] linkFileBytes = {
                    76, //L
                    73, //I
                    78, //N
                    75, //K
                    50, //2
                    70, //F
                    73, //I
                    76, //L
                    69 //E
                }; // "Link2File is the text equivalent 
                if (theText == link2File || linkFileBytes.SequenceEqual(byteArray))
                {
                    returnAssociationType = DocumentObjectAssociationType.LINKED;
                }
                else
                {
                    returnAssociationType = DocumentObjectAssociationType.IMPORTED;
                }
            }
            catch
            {
                throw;
            }
            return returnAssociationType;
        }

        /// <summary>
        /// Saves each entry in list order within the caller's transaction. The first exception
        /// stops the loop, and committing or rolling back the earlier writes is left to the caller.
        /// </summary>
        public void Save(DbTransaction theTrans)
        {
            try
            {
                foreach (DocumentObject documentObject in list)
                {
                    documentObject.SaveDocumentObject(theTrans);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes each document from the store within the transaction but leaves the list entries
        /// in place.
        /// </summary>
        private void DeleteDocumentObjects(DbTransaction theTrans)
        {
            try
            {
                foreach (DocumentObject documentObject in list)
                {
                    documentObject.DeleteDocumentObject(theTrans);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The LinkDemand requires the immediate caller to hold Execution permission under code
        /// access security.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.Execution)]
        public void OpenDocument(string sampleNo, string aCode, string theDocumentObjectFileName)
        {
            try
            {
                // Unlike the group overload, this match upper-cases with the current culture. The
                // first match is opened, and no match throws ArgumentOutOfRangeException.
                int findIndex = list.FindIndex(theDocObject => theDocObject.OriginalFileSpecification.ToUpper() == theDocumentObjectFileName.ToUpper() && theDocObject.SampleNo.ToUpper() == sampleNo.ToUpper() && theDocObject.ACode.ToUpper() == aCode.ToUpper());
                list[findIndex].OpenDocument();
            }
            catch
            {
                throw;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
             Flags = System.Security.Permissions.SecurityPermissionFlag.Execution)]
        public void OpenDocument(string groupID, string sampleNo, string aCode, string theDocumentObjectFileName)
        {
            try
            {
                // Also requires GroupID to match, with all comparisons upper-cased invariantly.
                int findIndex = list.FindIndex(theDocObject => theDocObject.OriginalFileSpecification.ToUpperInvariant() == theDocumentObjectFileName.ToUpperInvariant() && theDocObject.SampleNo.ToUpperInvariant() == sampleNo.ToUpperInvariant() && theDocObject.ACode.ToUpperInvariant() == aCode.ToUpperInvariant() && theDocObject.GroupID.ToUpperInvariant() == groupID.ToUpperInvariant());
                list[findIndex].OpenDocument();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the file path produced by the matched document. virtualPath is passed by
        /// reference so that document can set it.
        /// </summary>
        public string OpenDocument_WEB(string sampleNo, string aCode, string theDocumentObjectFileName, ref string virtualPath)
        {
            string returnFilePath;
            int findIndex;
            try
            {
                findIndex = list.FindIndex(theDocObject => theDocObject.OriginalFileSpecification.ToUpper() == theDocumentObjectFileName.ToUpper() && theDocObject.SampleNo.ToUpper() == sampleNo.ToUpper() && theDocObject.ACode.ToUpper() == aCode.ToUpper());
                returnFilePath = list[findIndex].OpenDocument_WEB(ref virtualPath);
            }
            catch
            {
                throw;
            }
            return returnFilePath;
        }

        public string OpenDocument_WEB(string groupID, string sampleNo, string aCode, string theDocumentObjectFileName, ref string virtualPath)
        {
            string returnFilePath;
            int findIndex;
            try
            {
                findIndex = list.FindIndex(theDocObject => theDocObject.OriginalFileSpecification.ToUpperInvariant() == theDocumentObjectFileName.ToUpperInvariant() && theDocObject.SampleNo.ToUpperInvariant() == sampleNo.ToUpperInvariant() && theDocObject.ACode.ToUpperInvariant() == aCode.ToUpperInvariant() && theDocObject.GroupID.ToUpperInvariant() == groupID.ToUpperInvariant());
                returnFilePath = list[findIndex].OpenDocument_WEB(ref virtualPath);
            }
            catch
            {
                throw;
            }
            return returnFilePath;
        }

        /// <summary>
        /// Behaves exactly like Load.
        /// </summary>
        public void LoadDefault()
        {
            Load();
        }

        #region XML Operations

        /// <summary>
        /// Writes metadata only, without the document bytes, so LoadFromXML must fetch Data again.
        /// The number is written with the invariant culture, and the association type as the enum's
        /// name.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement documentObjectsElement = new XElement("DOCUMENTOBJECTS",
                list.Select(
                    documentObject =>
                        new XElement("DOCUMENTOBJECT",
                            new XAttribute("DOCUMENTDESCRIPTION", documentObject.DocumentDescription),
                            new XAttribute("ORIGINALFILESPECIFICATION", documentObject.OriginalFileSpecification),
                            new XAttribute("DOCUMENTNUMBER", documentObject.DocumentNumber.ToString(CultureInfo.InvariantCulture)),
                            new XAttribute("DOCOBJECTASSOCIATIONTYPE", documentObject.DocObjectAssociationType),
                            new XAttribute("SAMPLENO", documentObject.SampleNo),
                            new XAttribute("ACODE", documentObject.ACode),
                            new XAttribute("GROUPID", documentObject.GroupID),
                            new XAttribute("OBJTYPE", documentObject.ObjectType)))
                );
            return documentObjectsElement;
        }

        /// <summary>
        ///   Fills the document objects from XML, reading each document's data from the DB
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            bool loadedFromXML;
            IEnumerable<DocumentObject> loadedDocObjects;
            try
            {
                // The query is lazy: the DocumentObjects are built, with one database read each,
                // only when the foreach below enumerates them.
                loadedDocObjects = from documentObjectElement in
                          ele.Element("DOCUMENTOBJECTS").Elements("DOCUMENTOBJECT")
                                   select new DocumentObject(uInfo, theConnection)
                                   {
                                       DocumentDescription =
                                           (string)documentObjectElement.Attribute("DOCUMENTDESCRIPTION"),
                                       OriginalFileSpecification =
                                           (string) documentObjectElement.Attribute("ORIGINALFILESPECIFICATION"),
                                       DocumentNumber = !string.IsNullOrEmpty(documentObjectElement.Attribute("DOCUMENTNUMBER").Value)?
                                            int.Parse((string)documentObjectElement.Attribute("DOCUMENTNUMBER"), CultureInfo.InvariantCulture)
                                            :0,
                                       DocObjectAssociationType =
                                           GetDocObjectType((string) documentObjectElement.Attribute("DOCOBJECTASSOCIATIONTYPE")),
                                       SampleNo = (string) documentObjectElement.Attribute("SAMPLENO"),
                                       ACode = (string) documentObjectElement.Attribute("ACODE"),
                                       GroupID = (string) documentObjectElement.Attribute("GROUPID"),
                                       ObjectType = (string) documentObjectElement.Attribute("OBJTYPE"),
                                       Data = LoadDocObjectDataFromDB((string) documentObjectElement.Attribute("SAMPLENO"),
                                           (string) documentObjectElement.Attribute("ACODE"),
                                           (string) documentObjectElement.Attribute("GROUPID"),
                                           (string) documentObjectElement.Attribute("OBJTYPE"),
                                           !string.IsNullOrEmpty(documentObjectElement.Attribute("DOCUMENTNUMBER").Value) ?
                                            int.Parse((string)documentObjectElement.Attribute("DOCUMENTNUMBER"), CultureInfo.InvariantCulture)
                                            : 0)
                                   };

                // The list is cleared before the deferred query runs, so an exception partway
                // through leaves it holding only the documents added so far.
                list.Clear();
                foreach (DocumentObject d in loadedDocObjects)
                {
                    Add(d);
                }

                // Only reached without an exception, so the method returns true or throws.
                loadedFromXML = true;
            }
            catch
            {
                throw;
            }
            return loadedFromXML;
        }

        /// <summary>
        /// Maps IMPORTED, compared case-insensitively under the current culture, to IMPORTED and
        /// any other text to LINKED. A null value throws.
        /// </summary>
        private static DocumentObjectAssociationType GetDocObjectType(string docType)
        {
            return docType.ToUpper() == "IMPORTED"
                       ? DocumentObjectAssociationType.IMPORTED
                       : DocumentObjectAssociationType.LINKED;
        }

        /// <summary>
        /// Returns the stored OBJDATA for one document. It falls back to the UTF-16 bytes of
        /// link2File when there is no connection, when UseSIMCForCalculation is set, or when no row
        /// matches, and that fallback is classed LINKED. If several rows match, the last one read
        /// wins.
        /// </summary>
        private byte[] LoadDocObjectDataFromDB(string sampNo, string aCode, string groupID, string objType,
                                               int documentNumber)
        {
            byte[] objectData = Encoding.Unicode.GetBytes(link2File);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (theConnection != null && !SIMC.UseSIMCForCalculation)
                {
                    if (SIMC.use_62_platform)
                    {
                        switch (theObjectType)
                        {
                            case ObjectType.Sample:
                            case ObjectType.Analysis:
                            case ObjectType.Group:
                                // On 6.2 a document is the LABOBJOBJECTS row that Load reads and
                                // Save writes, found by the document's own type: the lists that
                                // samples and analyses build from XML carry the type Analysis.
                                sb.Length = 0;
                                sb.Append("SELECT OBJDATA FROM LABOBJOBJECTS WHERE OBJID=" + theConnection.BuildParameterName("OBJID") +
                                          " AND OBJTYPE=" + theConnection.BuildParameterName("OBJTYPE") + " AND OBJNUMB = " + theConnection.BuildParameterName("OBJNUMB"));
                                break;
                        }
                        using (DbCommand command = theConnection.GetSqlStringCommand(sb.ToString()))
                        {
                            if (theObjectType == ObjectType.Sample || theObjectType == ObjectType.Analysis || theObjectType == ObjectType.Group)
                            {
                                // OBJID is derived from the document's own OBJTYPE string:
                                // SAMP_ANALYSIS joins sample and code as in Load, GROUP uses the
                                // group ID, and any other type uses the sample number.
                                theConnection.AddInParameter(command, "OBJID", DbType.String, (objType.ToUpperInvariant() == "SAMP_ANALYSIS" ? sampNo + "_|_" + aCode
                                    : objType.ToUpperInvariant() == "GROUP" ? groupID : sampNo).ToUpperInvariant());
                                theConnection.AddInParameter(command, "OBJTYPE", DbType.String, objType.ToUpperInvariant());
                                // The number is bound as a string, formatted with the current
                                // culture.
                                theConnection.AddInParameter(command, "OBJNUMB", DbType.String, documentNumber.ToString());
                            }
                            using (var reader = theConnection.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        objectData = (byte[])reader[0];
                                    }
                                    reader.Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        switch (theObjectType)
                        {
                            // Groups get no query in this branch.
                            case ObjectType.Sample:

                                sb.Length = 0;
                                // As in Load, sample documents are matched with the literal ACODE
                                // _SAMPLE_ instead of the passed code.
                                sb.Append("SELECT OBJDATA FROM ANLOBJECT WHERE SAMPNO=" + theConnection.BuildParameterName("SAMPNO") +
                                          " AND ACODE='_SAMPLE_' AND OBJNUMB = " +
                                    theConnection.BuildParameterName("OBJNUMB"));
                                break;
                            case ObjectType.Analysis:
                                sb.Length = 0;
                                sb.Append("SELECT OBJDATA FROM ANLOBJECT WHERE SAMPNO=" + theConnection.BuildParameterName("SAMPNO") +
                                          " AND ACODE=" + theConnection.BuildParameterName("ACODE") + " AND OBJNUMB = " + theConnection.BuildParameterName("OBJNUMB"));
                                break;
                        }
                        using (DbCommand command = theConnection.GetSqlStringCommand(sb.ToString()))
                        {
                            if (theObjectType == ObjectType.Sample || theObjectType == ObjectType.Analysis)
                            {
                                theConnection.AddInParameter(command, "SAMPNO", DbType.String, sampNo.ToUpperInvariant());
                                if (theObjectType == ObjectType.Analysis)
                                    theConnection.AddInParameter(command, "ACODE", DbType.String, aCode.ToUpperInvariant());
                                theConnection.AddInParameter(command, "OBJNUMB", DbType.String, documentNumber.ToString());
                            }
                            using (var reader = theConnection.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        objectData = (byte[])reader[0];
                                    }
                                    reader.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return objectData;
        }
        #endregion
    }
}
