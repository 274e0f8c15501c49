/*
 * Keeps an in-memory list of Sample objects tied to one user and one database connection, and
 * moves them between the database, XML and that list. New samples are built from a location code
 * and a temporary number, and DueDateEngine sets their due dates before they join the list;
 * existing samples are loaded by number, and a number already listed is skipped. WriteToXML and
 * LoadFromXML turn the list into SAMPLES/SAMPLE elements and back, and both rely on the same
 * attribute names, some of them held in the public constants. SaveChangesToDatabase then inserts
 * the samples that do not exist yet and updates the rest through one shared workflow wrapper,
 * returning a sample number for each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using LWSIMCServer.LWDueDateEngine;
using LWStateManagement;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using LWBusinessLayer.Converters;
using LWUtilityBase;

namespace LWSIMCServer
{
    // *****************************************Samples **************************************
    public class Samples : LWList<Sample>, ILWListOperations
    {
        /// <summary>
        /// Assigned only through the public constructor chain. Every Sample, DueDateEngine, child
        /// collection and WfaState call made in this class gets this same connection.
        /// </summary>
        private Database theConnection;

        #region Public Variables and properties

        /// <summary>
        /// WriteToXML and LoadFromXML both use these names, so renaming one changes the XML format
        /// in both directions. XML written under an old name then loads that field as null or an
        /// empty string, because LoadFromXML treats each of these attributes as optional.
        /// </summary>
        public const string XmlLatRealAttrName = "LATITUDEREAL";
        public const string XmlLongRealAttrName = "LONGITUDEREAL";
        public const string XmlLatExpectedAttrName = "LATITUDEEXPECTED";
        public const string XmlLongExpectedAttrName = "LONGITUDEEXPECTED";
        public const string XmlColDueDateAttrName = "COLDUEDATE";
        public const string XmlAddressAttrName = "ADDRESS";
        /// <summary>
        /// The value written under this name is computed from CurrentState when writing, while
        /// LoadFromXML stores the text as it finds it in SampleCollectionStatus.
        /// </summary>
        public const string XmlCollectionStatusAttrName = "SAMPLECOLLECTIONSTATUS";
        /// <summary>
        /// Carries sample.Report, written as an empty string when Report is null.
        /// </summary>
        public const string XmlCollectionGroupReportAttrName = "REPORT";
        public const string XmlAddressRealAttrName = "ADDRESSREAL";
        public const string XmlCurrentStateAttrName = "SAMPLECURRENTSTATE";

        /// <summary>
        /// Exposes the connection given at construction. It can be null, in which case every load
        /// and create method throws.
        /// </summary>
        public Database TheConnection
        {
            get { return theConnection; }
        }

        #endregion

        #region private Variables

        /// <summary>
        /// Readonly, so a list keeps the user it was created for. It goes, together with
        /// theConnection, into each Sample, DueDateEngine and child collection built here.
        /// </summary>
        private readonly UserInfo uInfo;

        /// <summary>
        /// Can differ from the list's Count. For example, loading three samples into an empty list
        /// through LoadFromXML leaves it at 0 while Count is 3.
        /// </summary>
        private int sampleCount; // used to count 

        #endregion

        #region Constructors

        /// <summary>
        /// The private constructor prevents creating a list without a user and a connection.
        /// </summary>
        private Samples()
        {
        }

        /// <summary>
        /// Each other public constructor chains to this one first, so the clear handler is attached
        /// before any sample is added.
        /// </summary>
        public Samples(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            sampleCount = 0;
            // Keeps sampleCount at zero whenever the base list is cleared.
            onListClear += Samples_onListClear;
        }

        public Samples(string locCode, string tempSampNo, UserInfo uInfo, Database theConnection) : this(uInfo, theConnection)
        {
            try
            {
                // The list is empty at this point, so on success the new sample sits at index 0
                // and sampleCount is 1.
                Add(locCode, tempSampNo);
            }
            catch
            {
                // The bare throw keeps the original stack trace. A failure in building the sample
                // or computing its due dates aborts construction, so the caller gets no Samples
                // object.
                throw;
            }
        }

        public Samples(string locCode, string tempSampNo, UserInfo uInfo, Database theConnection, LocCodeLoadOptions theLocCodeLoadOptions) : this(uInfo, theConnection)
        {
            try
            {
                // Same as the two-string constructor, except that theLocCodeLoadOptions is handed
                // unchanged to the Sample constructor.
                Add(locCode, tempSampNo, theLocCodeLoadOptions);
            }
            catch
            {
                throw;
            }
        }

        public Samples(string sampleNo, UserInfo uInfo, Database theConnection) : this(uInfo, theConnection)
        {
            try
            {
                // With the list still empty, IsSampleNumberExists returns false, so the sample is
                // loaded and sampleCount ends at 1.
                Add(sampleNo);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Additional Overloaded Member Functions

        // Adds an Initialized (One that we know we will need to use
        // immediately and we have the locCode and 
        // temporary name on hand 
        public Sample Add(string locCode, string tempSampNo)
        {
            Sample tempSample;
            try
            {
                // Checked before anything is built. With a null connection, no Sample or engine is
                // created and the list is left as it was.
                if (theConnection != null)
                {
                    // The due dates are computed before the sample joins the list, so callers
                    // never see a new sample without them. If the engine throws, the sample is not
                    // added and sampleCount is unchanged.
                    tempSample = new Sample(locCode, tempSampNo, uInfo, theConnection);
                    // A new engine is made for each call, built from the same user and connection
                    // as the sample.
                    var dueDateEngine = new DueDateEngine(uInfo, theConnection);
                    dueDateEngine.ComputeDueDatesForSample(tempSample);

                    // sampleCount is only changed by the Add, Insert and Remove overloads here and
                    // reset by the clear event. Samples added through LoadFromXML are not counted.
                    Add(tempSample);
                    sampleCount++;
                }
                else
                {
                    // Thrown as a plain Exception, so callers cannot tell this case apart by
                    // catching a narrower type.
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }

            // Reached only on success, because every other path leaves by throwing.
            return tempSample;
        }

        /// <summary>
        /// Follows the same steps as Add(locCode, tempSampNo), but puts the sample at index and
        /// shifts later samples up by one. For example, inserting at 0 into a list of 2 gives 3
        /// samples with the new one first.
        /// </summary>
        public Sample Insert(string locCode, string tempSampNo, int index)
        {
            Sample tempSample;
            try
            {
                if (theConnection != null)
                {
                    tempSample = new Sample(locCode, tempSampNo, uInfo, theConnection);

                    var dueDateEngine = new DueDateEngine(uInfo, theConnection);
                    dueDateEngine.ComputeDueDatesForSample(tempSample);

                    // index follows List.Insert rules. A value below 0 or above Count throws after
                    // the due dates have already been computed.
                    Insert(index, tempSample);
                    // Counted only after Insert succeeds, so a bad index leaves sampleCount
                    // unchanged.
                    sampleCount++;
                }
                else
                {
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }

            return tempSample;
        }

        /// <summary>
        /// Same as Add(locCode, tempSampNo), apart from theLocCodeLoadOptions, which goes unchanged
        /// to the Sample constructor.
        /// </summary>
        public Sample Add(string locCode, string tempSampNo, LocCodeLoadOptions theLocCodeLoadOptions)
        {
            Sample tempSample;
            try
            {
                if (theConnection != null)
                {
                    tempSample = new Sample(locCode, tempSampNo, uInfo, theConnection, theLocCodeLoadOptions);

                    var dueDateEngine = new DueDateEngine(uInfo, theConnection);
                    // Each of the three overloads that create a new sample from a location code
                    // runs the engine before adding it. The overloads that load an existing sample
                    // by number do not run it.
                    dueDateEngine.ComputeDueDatesForSample(tempSample);

                    Add(tempSample);
                    sampleCount++;
                }
                else
                {
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }

            return tempSample;
        }

        // Adds an Existing Sample and 
        // instantiates it from the database
        // REM: Sample List Browse Services
        public Sample Add(string sampleNo)
        {
            //List of Analyses is initially empty 
            Sample tempSample = null;
            try
            {
                if (theConnection != null)
                {
                    // An existing sample is loaded only once. If the number is already listed,
                    // nothing is added and null is returned, so callers must handle a null result.
                    if (!IsSampleNumberExists(sampleNo))
                    {
                        // For example, with "S1" already listed, Add(" s1 ") returns null without
                        // building a Sample, while Add("S2") loads S2, adds it and returns it.
                        tempSample = new Sample(sampleNo, uInfo, theConnection);

                        Add(tempSample);
                        // Incremented only when a sample was really added. A skipped duplicate
                        // leaves sampleCount as it was.
                        sampleCount++;
                    }
                }
                else
                {
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }

            return tempSample;
        }

        // Adds an Existing Sample and
        // instantiates it from the database
        // REM: Route Sheets services
        public Sample Add(string sampleNo, string[] acodeArray)
        {
            //List of Analyses is initially empty 
            Sample tempSample = null;
            try
            {
                if (theConnection != null)
                {
                    // As with Add(sampleNo), a number already in the list yields null and no
                    // reload.
                    if (!IsSampleNumberExists(sampleNo))
                    {
                        // acodeArray is passed unchanged to the Sample constructor. The duplicate
                        // check looks only at the number, so a listed sample is not reloaded even
                        // when a different acodeArray is given.
                        tempSample = new Sample(sampleNo, acodeArray, uInfo, theConnection);

                        Add(tempSample);
                        sampleCount++;
                    }
                }
                else
                {
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }

            return tempSample;
        }

        /// <summary>
        /// Returns nothing, so the caller has to find the loaded sample in the list afterwards, for
        /// example through GetItem. The extra true argument selects a different Sample constructor
        /// from the one Add(sampleNo) uses.
        /// </summary>
        public void LoadAnalysisResult(string sampleNo)
        {
            try
            {
                if (theConnection != null)
                {
                    var tempSample = new Sample(sampleNo, uInfo, theConnection, true);

                    // Duplicates are checked after the Sample is constructed from the database, so
                    // the load cost is paid even when the sample is discarded. The match is an
                    // exact SampNo comparison, unlike IsSampleNumberExists.
                    if (!IsObjectExist(tempSample))
                    {
                        Add(tempSample);
                        sampleCount++;
                    }
                }
                else
                {
                    throw new Exception("Connection not set");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches by exact, case-sensitive SampNo, so Remove("s1") leaves a sample numbered "S1"
        /// in place. This differs from IsSampleNumberExists, which upper-cases and trims its
        /// argument.
        /// </summary>
        public bool Remove(string sampNo)
        {
            // The method returns right after removing the entry, so changing the list inside the
            // foreach never reaches the next MoveNext. Only the first match is removed.
            foreach (var tSample in list)
            {
                if (tSample.SampNo != sampNo)
                {
                    continue;
                }

                list.Remove(tSample);
                // Decremented only on a successful removal, matching the increments made by the
                // Add and Insert overloads.
                sampleCount--;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first sample with exactly this SampNo, or null if none is found.
        /// </summary>
        public Sample GetItem(string sampNo)
        {
            // A linear scan in list order, so its cost grows with the list length, and after Sort
            // a different duplicate may come first.
            for (int pos = 0; pos < list.Count; pos++)
            {
                if (list[pos].SampNo == sampNo)
                {
                    return list[pos];
                }
            }

            return null;
        }

        #endregion

        #region Events and Event Handlers

        /// <summary>
        /// Attached in the main constructor, so every instance built through the public
        /// constructors resets its counter when the list is cleared.
        /// </summary>
        private void Samples_onListClear(object sender, EventArgs e)
        {
            sampleCount = 0;
        }

        #endregion

        #region ILWListOperations Members

        #region ILWOperations Members

        /// <summary>
        /// Every call throws NotImplementedException. The list is filled through the Add and Insert
        /// overloads, LoadAnalysisResult or LoadFromXML.
        /// </summary>
        public void LoadDefault()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds one SAMPLES element with a SAMPLE child for each list entry, in list order; an
        /// empty list gives an empty SAMPLES element. Each SAMPLE holds the scalar fields as
        /// attributes, followed by the elements written by the sample's comments, SI forms, user
        /// fields, analyses, address list, exceptions and document objects, in that order.
        /// </summary>
        public XElement WriteToXML()
        {
            // Flags such as DOVAL and DOINV are written with bool.ToString as True or False, which
            // the bool casts in LoadFromXML accept. Nullable coordinates and times are written as
            // an empty string when null, and LoadFromXML hands those values to ValueConverter.
            // VALUSER is upper-cased on write, so a ValUser of "abc" comes back from LoadFromXML
            // as "ABC".
            XElement element;
            // LoadFromXML reads back every child element written here except the one from
            // sample.Exceptions. It reads no attribute for RouteSheetCopies and sets that field to
            // 0.
            try
            {
                // Dates and numbers are written with the invariant culture so LoadFromXML can
                // parse them the same way on any server locale. For example, a BillRate of 12.5 is
                // written as "12.5" and never as "12,5". Nullable values are written as an empty
                // string so the attribute is always present.
                element = new XElement("SAMPLES",
                                       list.Select(
                                                   sample =>
                                                   new XElement("SAMPLE", new XAttribute("SAMPNO", sample.SampNo),
                                                                new XAttribute("LOCCODE", sample.LocCode),
                                                                new XAttribute("SSTATUS", sample.SStatus),
                                                                new XAttribute("LOCDESCR", sample.LocDescr),
                                                                new XAttribute("PROJECT", sample.Project),
                                                                new XAttribute("REPNAME", sample.RepName),
                                                                new XAttribute("INVNAME", sample.InvName),
                                                                new XAttribute("LOGBATCH", sample.LogBatch),
                                                                new XAttribute("LOGUSER", sample.LogUser),
                                                                new XAttribute("SUBDATE", sample.SubDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("REPADD1", sample.RepAdd1),
                                                                new XAttribute("REPADD2", sample.RepAdd2),
                                                                new XAttribute("REPADD3", sample.RepAdd3),
                                                                new XAttribute("REPADD4", sample.RepAdd4),
                                                                new XAttribute("REPADD5", sample.RepAdd5),
                                                                new XAttribute("INVADD1", sample.InvAdd1),
                                                                new XAttribute("INVADD2", sample.InvAdd2),
                                                                new XAttribute("INVADD3", sample.InvAdd3),
                                                                new XAttribute("INVADD4", sample.InvAdd4),
                                                                new XAttribute("INVADD5", sample.InvAdd5),
                                                                new XAttribute("COLDATE", sample.ColDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("DUEDATE", sample.DueDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("RDUEDATE", sample.RDueDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("INVDATE", sample.InvDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("EXPDATE", sample.ExpDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("REPDATE", sample.RepDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("SAMPCOL", sample.SampCol),
                                                                new XAttribute("PRICELIST", sample.PriceList),
                                                                new XAttribute("PONUMBER", sample.PONumber),
                                                                new XAttribute("BILLRATE", sample.BillRate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("SIFORM", sample.SIForm),
                                                                new XAttribute("INVNO", sample.InvNo.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("OWNER", sample.Owner),
                                                                new XAttribute("DOVAL", sample.DoVal.ToString()),
                                                                new XAttribute("VALUSER", sample.ValUser.ToUpper(CultureInfo.InvariantCulture)),
                                                                new XAttribute("VALDATE", sample.ValDate.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("DOSPEC", sample.DoSpec.ToString()),
                                                                new XAttribute("DOINV", sample.DoInv.ToString()),
                                                                new XAttribute("REPCOPIES", sample.RepCopies.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("DCOPY", sample.DCopy.ToString()),
                                                                new XAttribute("DUEOPT", sample.DueOpt),
                                                                new XAttribute("HOLDDAYS", sample.HoldDays.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("RHOLDDAYS", sample.RHoldDays.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("PRICEBYSAMPLE", sample.PriceBySample.ToString()),
                                                                new XAttribute("SAMPLEPRICE", sample.SamplePrice.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("SAMPLEPRICEISSET", sample.SamplePriceIsSet.ToString()),
                                                                new XAttribute("READOWNER", sample.ReadOwner),
                                                                new XAttribute("PSLOGDEPT", sample.ProcessSchedulerLoginDept),
                                                                new XAttribute("ISADDTOPS", (sample.IsAddToPS == null ? string.Empty : sample.IsAddToPS.ToString())),
                                                                new XAttribute("NUMBEROFLABELS", sample.NumberOfLabels.ToString(CultureInfo.InvariantCulture)),
                                                                new XAttribute("SAMPLENOTCOLLECTEDREASON", sample.SampleNotCollectedReason),
                                                                new XAttribute("PSINITIALSTATUS", sample.PSInitialStatus),
                                                                new XAttribute(XmlCurrentStateAttrName, sample.CurrentState),
                                                                new XAttribute(XmlLatRealAttrName, (sample.LatitudeReal == null ? string.Empty :
                                                                        (sample.LatitudeReal == null ? string.Empty : sample.LatitudeReal.Value.ToString(CultureInfo.InvariantCulture)))),
                                                                new XAttribute(XmlLongRealAttrName, (sample.LongitudeReal == null ? string.Empty :
                                                                        (sample.LongitudeReal == null ? string.Empty : sample.LongitudeReal.Value.ToString(CultureInfo.InvariantCulture)))),
                                                                new XAttribute(XmlLatExpectedAttrName, (sample.LatitudeExpected == null ? string.Empty :
                                                                        (sample.LatitudeExpected == null ? string.Empty : sample.LatitudeExpected.Value.ToString(CultureInfo.InvariantCulture)))),
                                                                new XAttribute(XmlLongExpectedAttrName, (sample.LongitudeExpected == null ? string.Empty :
                                                                        (sample.LongitudeExpected == null ? string.Empty : sample.LongitudeExpected.Value.ToString(CultureInfo.InvariantCulture)))),
                                                                new XAttribute(XmlColDueDateAttrName, (sample.ColDueDate == null ? string.Empty : sample.ColDueDate.ToString())),
                                                                new XAttribute(XmlAddressAttrName, (sample.Address == null ? string.Empty : sample.Address.ToString())),
                                                                new XAttribute(XmlCollectionStatusAttrName, WfaState.CollectionStatusStringValue(sample.CurrentState, uInfo, theConnection)),
                                                                new XAttribute(XmlCollectionGroupReportAttrName, (sample.Report == null ? string.Empty : sample.Report.ToString())),
                                                                new XAttribute(XmlAddressRealAttrName, (sample.AddressReal == null ? string.Empty : sample.AddressReal.ToString())),
                                                                new XAttribute("SPRIORITY", sample.SPriority.ToString()),
                                                                new XAttribute("REQTIME", (sample.ReqTime == null || !sample.ReqTime.HasValue || sample.ReqTime == null ? string.Empty : sample.ReqTime.Value.ToString(CultureInfo.InvariantCulture))),
                                                                new XAttribute("CUSTOMER", (String.IsNullOrEmpty(sample.Customer) ? string.Empty : sample.Customer)),
                                                                new XAttribute("DEPARTMENT", (String.IsNullOrEmpty(sample.Department) ? string.Empty : sample.Department)),
                                                                new XAttribute("COLOKTIME", (sample.ColokTime.HasValue ? sample.ColokTime.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)),
                                                                new XAttribute("LABRELEASETIME", (sample.LabReleaseTime.HasValue ? sample.LabReleaseTime.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)),
                                                                new XAttribute("PRODUCTOKTIME", (sample.ProductOkTime.HasValue ? sample.ProductOkTime.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)),
                                                                new XAttribute("PARENTID", (String.IsNullOrEmpty(sample.ParentId) ? string.Empty : sample.ParentId)),
                                                                new XAttribute("PAUSED", sample.Paused.ToString()),
                                                                new XAttribute("SHIPTIME", (sample.ShipTime.HasValue ? sample.ShipTime.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)),
                                                                new XAttribute("DISABLED", sample.Disabled.ToString()),
                                                                new XAttribute("OKTOCOLLECT", sample.OkToCollect.ToString()),
                                                                new XAttribute("ORIGINALTIME", (sample.OriginalTime.HasValue ? sample.OriginalTime.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)),
                                                                sample.TheComments.WriteToXML(),
                                                                sample.SampleSIForms.WriteToXML(),
                                                                sample.SampleUserFields.WriteToXML(),
                                                                sample.Analyses.WriteToXML(),
                                                                sample.AddressList.WriteToXML(),
                                                                sample.Exceptions.WriteToXML(),
                                                                sample.DocObjects.WriteToXML()
                                                       )
                                       )
                                      );
            }
            catch
            {
                throw;
            }

            // Returned only after every sample's attributes and child elements have been built.
            return element;
        }

        /// <summary>
        /// Appends to whatever the list already holds instead of replacing it, and reads only the
        /// direct SAMPLE children of sampsElement. SPRIORITY, PAUSED, DISABLED and OKTOCOLLECT give
        /// 0 when missing. CUSTOMER, DEPARTMENT, PARENTID, ADDRESS and ADDRESSREAL give null, while
        /// SAMPLECURRENTSTATE, REPORT, PSLOGDEPT, PSINITIALSTATUS and SAMPLECOLLECTIONSTATUS give
        /// an empty string.
        /// </summary>
        public bool LoadFromXML(XElement sampsElement)
        {
            // BILLRATE, INVNO, REPCOPIES, HOLDDAYS and SAMPLEPRICE must be present but may be
            // empty, which loads as 0: BILLRATE="" gives 0 and "12.5" gives 12.5. RHOLDDAYS and
            // NUMBEROFLABELS may also be missing, and then give 0. The flags DOVAL, DOSPEC, DOINV,
            // DCOPY, PRICEBYSAMPLE and SAMPLEPRICEISSET must be present, while a missing or empty
            // ISADDTOPS gives null. Text attributes read through a string cast become null when
            // missing.
            try
            {
                // Each SAMPLE element becomes a new Sample built from its attributes. Attributes
                // that Load reads with a null check may be absent; the ones read directly must be
                // present or the read fails. For example, SUBDATE and the other dates go straight
                // to DateTime.Parse, and a missing attribute makes Parse throw
                // ArgumentNullException.
                IEnumerable<Sample> samples =
                    sampsElement.Elements("SAMPLE").Select(s => new Sample(uInfo, theConnection)
                                                                {
                                                                    SampNo = (string)s.Attribute("SAMPNO"),
                                                                    LocCode = (string)s.Attribute("LOCCODE"),
                                                                    SStatus = (string)s.Attribute("SSTATUS"),
                                                                    LocDescr = (string)s.Attribute("LOCDESCR"),
                                                                    Project = (string)s.Attribute("PROJECT"),
                                                                    RepName = (string)s.Attribute("REPNAME"),
                                                                    InvName = (string)s.Attribute("INVNAME"),
                                                                    LogBatch = (string)s.Attribute("LOGBATCH"),
                                                                    LogUser = (string)s.Attribute("LOGUSER"),
                                                                    SubDate = DateTime.Parse((string)s.Attribute("SUBDATE"), CultureInfo.InvariantCulture),
                                                                    RepAdd1 = (string)s.Attribute("REPADD1"),
                                                                    RepAdd2 = (string)s.Attribute("REPADD2"),
                                                                    RepAdd3 = (string)s.Attribute("REPADD3"),
                                                                    RepAdd4 = (string)s.Attribute("REPADD4"),
                                                                    RepAdd5 = (string)s.Attribute("REPADD5"),
                                                                    InvAdd1 = (string)s.Attribute("INVADD1"),
                                                                    InvAdd2 = (string)s.Attribute("INVADD2"),
                                                                    InvAdd3 = (string)s.Attribute("INVADD3"),
                                                                    InvAdd4 = (string)s.Attribute("INVADD4"),
                                                                    InvAdd5 = (string)s.Attribute("INVADD5"),
                                                                    ColDate = DateTime.Parse((string)s.Attribute("COLDATE"), CultureInfo.InvariantCulture),
                                                                    DueDate = DateTime.Parse((string)s.Attribute("DUEDATE"), CultureInfo.InvariantCulture),
                                                                    RDueDate = DateTime.Parse((string)s.Attribute("RDUEDATE"), CultureInfo.InvariantCulture),
                                                                    InvDate = DateTime.Parse((string)s.Attribute("INVDATE"), CultureInfo.InvariantCulture),
                                                                    ExpDate = DateTime.Parse((string)s.Attribute("EXPDATE"), CultureInfo.InvariantCulture),
                                                                    RepDate = DateTime.Parse((string)s.Attribute("REPDATE"), CultureInfo.InvariantCulture),
                                                                    SampCol = (string)s.Attribute("SAMPCOL"),
                                                                    PriceList = (string)s.Attribute("PRICELIST"),
                                                                    PONumber = (string)s.Attribute("PONUMBER"),
                                                                    BillRate = (!string.IsNullOrEmpty(s.Attribute("BILLRATE").Value) ? double.Parse((string)s.Attribute("BILLRATE"), CultureInfo.InvariantCulture) : 0),
                                                                    SIForm = (string)s.Attribute("SIFORM"),
                                                                    InvNo = (!string.IsNullOrEmpty(s.Attribute("INVNO").Value) ? int.Parse((string)s.Attribute("INVNO"), CultureInfo.InvariantCulture) : 0),
                                                                    Owner = (string)s.Attribute("OWNER"),
                                                                    DoVal = (bool)s.Attribute("DOVAL"),
                                                                    ValUser = (string)s.Attribute("VALUSER"),
                                                                    ValDate = DateTime.Parse((string)s.Attribute("VALDATE"), CultureInfo.InvariantCulture),
                                                                    DoSpec = (bool)s.Attribute("DOSPEC"),
                                                                    DoInv = (bool)s.Attribute("DOINV"),
                                                                    RepCopies = (!string.IsNullOrEmpty(s.Attribute("REPCOPIES").Value) ? int.Parse((string)s.Attribute("REPCOPIES"), CultureInfo.InvariantCulture) : 0),
                                                                    DCopy = (bool)s.Attribute("DCOPY"),
                                                                    DueOpt = (string)s.Attribute("DUEOPT"),
                                                                    HoldDays = (!string.IsNullOrEmpty(s.Attribute("HOLDDAYS").Value) ? (int)s.Attribute("HOLDDAYS") : 0),
                                                                    RHoldDays = ((s.Attribute("RHOLDDAYS") == null || string.IsNullOrEmpty(s.Attribute("RHOLDDAYS").Value)) ? 0 : int.Parse((string)s.Attribute("RHOLDDAYS"), CultureInfo.InvariantCulture)),
                                                                    PriceBySample = (bool)s.Attribute("PRICEBYSAMPLE"),
                                                                    SamplePrice = (!string.IsNullOrEmpty(s.Attribute("SAMPLEPRICE").Value) ? double.Parse((string)s.Attribute("SAMPLEPRICE"), CultureInfo.InvariantCulture) : 0),
                                                                    SamplePriceIsSet = (bool)s.Attribute("SAMPLEPRICEISSET"),
                                                                    ReadOwner = (string)s.Attribute("READOWNER"),
                                                                    ProcessSchedulerLoginDept = (s.Attribute("PSLOGDEPT") != null ? (string)s.Attribute("PSLOGDEPT") : string.Empty),
                                                                    IsAddToPS = (s.Attribute("ISADDTOPS") == null ? null
                                                                                     : (String.IsNullOrEmpty((string)s.Attribute("ISADDTOPS")) ? null : (bool?)s.Attribute("ISADDTOPS"))),
                                                                    NumberOfLabels = ((s.Attribute("NUMBEROFLABELS") == null || string.IsNullOrEmpty(s.Attribute("NUMBEROFLABELS").Value)) ? 0 : int.Parse((string)s.Attribute("NUMBEROFLABELS"), CultureInfo.InvariantCulture)),
                                                                    PSInitialStatus = (s.Attribute("PSINITIALSTATUS") != null ? s.Attribute("PSINITIALSTATUS").Value : string.Empty),
                                                                    CurrentState = (s.Attribute(Samples.XmlCurrentStateAttrName) == null ? string.Empty : (string)s.Attribute(Samples.XmlCurrentStateAttrName)),
                                                                    RouteSheetCopies = 0,
                                                                    LatitudeReal = (s.Attribute(Samples.XmlLatRealAttrName) == null ? (double?)null : (double?)ValueConverter.ConvertToNullableDouble(s.Attribute(XmlLatRealAttrName).Value)),
                                                                    LongitudeReal = (s.Attribute(Samples.XmlLongRealAttrName) == null ? (double?)null : (double?)ValueConverter.ConvertToNullableDouble(s.Attribute(XmlLongRealAttrName).Value)),
                                                                    LatitudeExpected = (s.Attribute(Samples.XmlLatExpectedAttrName) == null ? (double?)null : (double?)ValueConverter.ConvertToNullableDouble(s.Attribute(XmlLatExpectedAttrName).Value)),
                                                                    LongitudeExpected = (s.Attribute(Samples.XmlLongExpectedAttrName) == null ? (double?)null : (double?)ValueConverter.ConvertToNullableDouble(s.Attribute(XmlLongExpectedAttrName).Value)),
                                                                    ColDueDate = (s.Attribute(Samples.XmlColDueDateAttrName) == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute(Samples.XmlColDueDateAttrName).Value)),
                                                                    Address = (s.Attribute(Samples.XmlAddressAttrName) == null ? null : s.Attribute(Samples.XmlAddressAttrName).Value.ToString()),
                                                                    SampleCollectionStatus = (s.Attribute(XmlCollectionStatusAttrName) == null ? string.Empty : s.Attribute(XmlCollectionStatusAttrName).Value),
                                                                    Report = (s.Attribute(XmlCollectionGroupReportAttrName) == null ? string.Empty : s.Attribute(XmlCollectionGroupReportAttrName).Value),
                                                                    AddressReal = (s.Attribute(XmlAddressRealAttrName) == null ? null : s.Attribute(Samples.XmlAddressRealAttrName).Value.ToString()),
                                                                    SPriority = (s.Attribute("SPRIORITY") == null ? 0 : Convert.ToInt32(s.Attribute("SPRIORITY").Value)),
                                                                    ReqTime = (s.Attribute("REQTIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("REQTIME").Value, CultureInfo.InvariantCulture)),
                                                                    Customer = (s.Attribute("CUSTOMER") == null ? null : s.Attribute("CUSTOMER").Value),
                                                                    Department = (s.Attribute("DEPARTMENT") == null ? null : s.Attribute("DEPARTMENT").Value),
                                                                    ColokTime = (s.Attribute("COLOKTIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("COLOKTIME").Value, CultureInfo.InvariantCulture)),
                                                                    LabReleaseTime = (s.Attribute("LABRELEASETIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("LABRELEASETIME").Value, CultureInfo.InvariantCulture)),
                                                                    ProductOkTime = (s.Attribute("PRODUCTOKTIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("PRODUCTOKTIME").Value, CultureInfo.InvariantCulture)),
                                                                    ParentId = (s.Attribute("PARENTID") == null ? null : s.Attribute("PARENTID").Value),
                                                                    Paused = (s.Attribute("PAUSED") == null ? 0 : Convert.ToInt32(s.Attribute("PAUSED").Value)),
                                                                    ShipTime = (s.Attribute("SHIPTIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("SHIPTIME").Value, CultureInfo.InvariantCulture)),
                                                                    Disabled = (s.Attribute("DISABLED") == null ? 0 : Convert.ToInt32(s.Attribute("DISABLED").Value)),
                                                                    OkToCollect = (s.Attribute("OKTOCOLLECT") == null ? 0 : Convert.ToInt32(s.Attribute("OKTOCOLLECT").Value)),
                                                                    OriginalTime = (s.Attribute("ORIGINALTIME") == null ? (DateTime?)null : (DateTime?)ValueConverter.ConvertToNullableDateTime(s.Attribute("ORIGINALTIME").Value, CultureInfo.InvariantCulture)),
                                                                    TheComments = LoadCommentsFromXML(s),
                                                                    SampleSIForms = LoadSIFormsFromXML(s),
                                                                    SampleUserFields = LoadUserFieldsFromXML(s),
                                                                    Analyses = LoadAnalysesFromXML(s),
                                                                    AddressList = LoadMailAddressesFromXML(s),
                                                                    DocObjects = LoadDocObjectsFromXML(s)
                                                                });

                // The query is lazy, so the Sample objects are only built while this loop
                // enumerates them. A bad element stops the loop part way, and the samples before
                // it stay in the list. This uses the base Add and not Add(string), so a duplicate
                // SAMPNO is not rejected and sampleCount is not increased.
                foreach (Sample sample in samples)
                {
                    // Each sample here was built with this list's uInfo and theConnection, and the
                    // object initializer has already set its six child collections.
                    Add(sample);
                }
            }
            catch
            {
                throw;
            }

            // Reached only after every SAMPLE element has been built and added; any failure comes
            // out as an exception, never as false.
            return true;
        }

        /// <summary>
        /// Each of these helpers builds a new, empty collection bound to this list's user and
        /// connection, fills it from the SAMPLE element and returns it, so no two samples share a
        /// child collection. An exception from a child's LoadFromXML stops LoadFromXML at that
        /// sample.
        /// </summary>
        private Comments LoadCommentsFromXML(XElement xEle)
        {
            var commentsMgr = new Comments(uInfo, theConnection);

            try
            {
                // xEle is the whole SAMPLE element, not one of its children.
                commentsMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return commentsMgr;
        }

        private SIForms LoadSIFormsFromXML(XElement xEle)
        {
            var sIFormsMgr = new SIForms(uInfo, theConnection);

            try
            {
                // Receives the same SAMPLE element as the other helpers.
                sIFormsMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return sIFormsMgr;
        }

        private UserFields LoadUserFieldsFromXML(XElement xEle)
        {
            var userFieldsMgr = new UserFields(uInfo, theConnection);

            try
            {
                userFieldsMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return userFieldsMgr;
        }

        private AssignedAnalyses LoadAnalysesFromXML(XElement xEle)
        {
            var anaMgr = new AssignedAnalyses(uInfo, theConnection);

            try
            {
                // The analyses are filled from the SAMPLE element in the same way as the other
                // child collections.
                anaMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return anaMgr;
        }

        private MailListAddresses LoadMailAddressesFromXML(XElement xEle)
        {
            var mailAddressesMgr = new MailListAddresses(uInfo, theConnection);

            try
            {
                mailAddressesMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return mailAddressesMgr;
        }

        private DocumentObjects LoadDocObjectsFromXML(XElement xEle)
        {
            var documentObjectsMgr = new DocumentObjects(uInfo, theConnection);

            try
            {
                // The document objects are the last collection the object initializer assigns for
                // each sample.
                documentObjectsMgr.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }

            return documentObjectsMgr;
        }

        #endregion

        /// <summary>
        /// Subscribes the same delegate to the WriteToAuditLog event of each sample now in the
        /// list.
        /// </summary>
        public void AddAuditTrailWriter(SIMC.WriteToAuditLogDelegate writeToAuditLog)
        {
            // A null writer is ignored, so no sample gets a null subscription.
            if (writeToAuditLog == null)
            {
                return;
            }

            // Only samples already in the list get the writer. Samples added later must be wired
            // separately, and calling this twice subscribes the writer twice.
            foreach (var sample in this)
            {
                // The += adds this writer to any handlers the sample already has instead of
                // replacing them.
                sample.WriteToAuditLog += writeToAuditLog;
            }
        }

        // To check the sample object exists in the list
        public override bool IsObjectExist(Sample searchObject)
        {
            // Starts false, so an empty list gives false without running the predicate.
            var criteriaMatch = false;

            try
            {
                // The match is an exact, case-sensitive SampNo comparison, so searchObject must
                // not be null.
                criteriaMatch = list.Exists(tempSample =>
                {
                    if (searchObject.SampNo == tempSample.SampNo)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                );
            }
            catch
            {
                throw;
            }

            return criteriaMatch;
        }

        /// <summary>
        /// Add(sampleNo) and Add(sampleNo, acodeArray) use this to decide whether to load. An empty
        /// list gives false even for a null sampleNumber, because the predicate never runs.
        /// </summary>
        public bool IsSampleNumberExists(string sampleNumber)
        {
            var criteriaMatch = false;

            try
            {
                criteriaMatch = list.Exists(tempSample =>
                {
                    // Only the argument is upper-cased and trimmed. A listed sample whose SampNo
                    // has lower case or spaces will not match, so " s1 " matches "S1" but never
                    // "s1". A null sampleNumber throws when the list is not empty.
                    if (sampleNumber.ToUpper().Trim().Equals(tempSample.SampNo))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                );
            }
            catch
            {
                throw;
            }

            return criteriaMatch;
        }

        /// <summary>
        /// Throws on every call, like LoadDefault.
        /// </summary>
        public override void Load()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns one sample number per list entry, in list order. The first failure is rethrown,
        /// and samples already saved or updated before it stay written.
        /// </summary>
        public List<string> SaveChangesToDatabase()
        {
            // Filled as the loop goes, but returned only if every sample succeeds. After an
            // exception, the caller gets none of the numbers already written.
            var sampleNumbers = new List<string>();
            try
            {
                LwWorkflowWrapper wfWrapper = null;

                // Samples are handled in list order, so calling Sort first changes both the order
                // of the writes and the order of the returned numbers.
                foreach (var sample in list)
                {
                    // A sample that does not yet exist in the database is inserted, and the number
                    // that Save returns is collected. This matters because that number can differ
                    // from the temporary one the sample was created with. Existing samples are
                    // updated and keep their current SampNo.
                    if (!sample.Exists())
                    {
                        // Save is called without the workflow wrapper; only updates use it.
                        sampleNumbers.Add(sample.Save());
                        continue;
                    }
                    else
                    {
                        // One workflow wrapper is created lazily and shared by every update in
                        // this call. If no sample needs updating, no wrapper is ever built.
                        if (wfWrapper == null)
                            wfWrapper = new LwWorkflowWrapper(new LWPlatform.SampleWorkflowArgs());

                        sample.Update(wfWrapper);
                        // Read after Update returns, so it is whatever SampNo holds at that point.
                        sampleNumbers.Add(sample.SampNo);
                    }
                }
            }
            catch
            {
                throw;
            }

            return sampleNumbers;
        }

        /// <summary>
        /// Throws on every call; SaveChangesToDatabase is the method that writes samples.
        /// </summary>
        public override void Save()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sorts in place with SampleComparer, whose order is defined in that class. GetItem,
        /// Remove and the duplicate checks scan the whole list, so their answers do not depend on
        /// the order unless duplicates exist.
        /// </summary>
        public void Sort()
        {
            // The null and empty checks avoid calling Sort on a list that has nothing to order.
            if (list != null && list.Count > 0)
            {
                list.Sort(
                          new SampleComparer());
            }
        }

        #endregion
    }
}
