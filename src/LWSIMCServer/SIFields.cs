/*
 * Holds the fields of one SI form as an ordered list and fills it from one of three sources: XML
 * written by WriteToXML, a direct SIFORMDEF query, or the in-memory SIMC data store. When it reads
 * from the data store, per-object values from LABOBJSPECINFO, SIDEFLT, SPECINFO or SIADEFLT are
 * laid over the form layout. The form name, and the form number where it is used, must be set on
 * the list before any Load call, because they choose the matching rows and are copied into the
 * fields that are built. The Add override replaces a field that has the same FieldNo and
 * FormNumber, while the data-store loaders call base.Add and bypass that check. Saving passes each
 * field to its own Save or CreateDBOperationStatements method, and for groups and group types it
 * runs the SQL text they return on the caller's transaction.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Text;
using System.Data.Common;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// SIFields is a collection of LWList<SIField>
    /// and defines all routines to create SIFields collection, as well
    /// as methods to fetch, insert and update rows in the LWDATA.SIFORMDEF and LWDATA.LABOBJSPECINFO tables that
    /// correspond to a SI form in SIMC.
    /// </summary>
    public class SIFields : LWList<SIField>,ILWListOperations
    {
        /// <summary>
        /// Private parameterless constructor, so every usable instance must be built with user info
        /// and a connection.
        /// </summary>
        private SIFields()
        {
        }

        /// <summary>Pseudo-Constructor</summary>
        /// <param name="uInfo">Object of Class Userinfo</param>
        /// <param name="theConnection">Database object associated with LIMSPLUS Client connection</param>
		public SIFields(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // The form name starts empty and the form number starts at 1; callers set SIFormName,
            // and SIFormNo where needed, before loading.
            this.sIFormName = String.Empty;
            this.sIFormNo = 1;
        }
        
        /// <summary>Property that returns a Database object</summary>
        public Database TheConnection
        {
            // This same connection is handed to every SIField the list creates and is used by the
            // group Save overloads to run their statements.
            get { return theConnection; }
        }

        #region IMPLEMENTATION of ILWListOperations methods
        /// <summary>This function is not implemented in LIMSPLUS Client. Not used</summary>
        /// <returns>Void</returns>
        public void LoadDefault()
        {
            // Part of ILWListOperations; any call throws.
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>Writes the XML corresponding to LWList<SIField> of SIFORMDEF table</summary>
        /// <returns>XElement object</returns>
        public XElement WriteToXML()
        {
            // Stays null when the list is empty, so callers get null rather than an empty SIFIELDS
            // element.
            XElement root = null;
            try
            {
                if (this.list.Count > 0)
                {
                    // Builds one SIFIELD element per field in list order, with numbers written in
                    // invariant culture so LoadFromXML parses them back the same way. The
                    // XAttribute constructor throws ArgumentNullException on a null value, so
                    // every string property written here (Label, DataType, CurrentValue, Name,
                    // FieldFontName, FieldOther) must be non-null. Form name and number are not
                    // written here; LoadFromXML reads them from the parent element.
                    root = new XElement("SIFIELDS",
                                 from field in this.list
                                 select new XElement("SIFIELD",
                                            new XAttribute("SIFLDNUM", field.FieldNo.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDPROMPT", field.Label),
                                            new XAttribute("FLDTYPE", field.DataType),
                                            new XAttribute("FLDMAXCHARS", field.Width.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDVALUE", field.CurrentValue),
                                            new XAttribute("NAME", field.Name),
                                            new XAttribute("FLDTOP", field.FieldTop.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDLEFT", field.FieldLeft.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDFONTSIZE", field.FieldFontSize.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDFONTCOLOR", field.FieldFontColor.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDREQUIRED", field.FieldRequired.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDFONTNAME", field.FieldFontName),
                                            new XAttribute("CTLLENGTH", field.FieldLength.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("FLDOTHER", field.FieldOther),
                                            new XAttribute("TABORDER", field.FieldTabIndex.ToString(CultureInfo.InvariantCulture))
                                       )
                            );
                    
                }
            }
            catch
            {
                throw;
            }
            return root;
        }

        /// <summary>Loads a LWList<SIField> with SIFORMDEF table rows</summary>
        /// <returns>bool</returns>
        public bool LoadFromXML(XElement ele)
        {
            // Expects ele to be the parent element that carries SIFORMNO and SIFORMNAME attributes
            // and holds a SIFIELDS child.
            try
            {
                if (ele.Element("SIFIELDS") != null)
                {
                    // The query is deferred, so it runs once for Count() and again in the foreach,
                    // building each SIField twice. Reading .Value on a missing numeric attribute
                    // throws NullReferenceException; TABORDER is the only numeric attribute that
                    // may be absent. Empty numeric attributes become 0, and absent string
                    // attributes become null through the (string) cast. For example,
                    // FLDMAXCHARS="" gives Width 0 and FLDMAXCHARS="40" gives 40.
                    IEnumerable<SIField> result = from eleSIField in ele.Element("SIFIELDS").Elements("SIFIELD")
                                                  select new SIField(uInfo, this.theConnection)
                                                  {
                                                      // SIFORMNO and SIFORMNAME come from the parent
                                                      // element, so every field read in one call gets the
                                                      // same form number and name.
                                                      FieldNo = !String.IsNullOrEmpty(eleSIField.Attribute("SIFLDNUM").Value) ? Convert.ToInt32((string)eleSIField.Attribute("SIFLDNUM"), CultureInfo.InvariantCulture) : 0,
                                                      Label = (string)eleSIField.Attribute("FLDPROMPT"),
                                                      DataType = (string)eleSIField.Attribute("FLDTYPE"),
                                                      Width = !String.IsNullOrEmpty(eleSIField.Attribute("FLDMAXCHARS").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDMAXCHARS"), CultureInfo.InvariantCulture) : 0,
                                                      CurrentValue = (string)eleSIField.Attribute("FLDVALUE"),
                                                      Name = (string)eleSIField.Attribute("NAME"),
                                                      FormNumber = !String.IsNullOrEmpty(ele.Attribute("SIFORMNO").Value) ? Convert.ToInt32((string)ele.Attribute("SIFORMNO"), CultureInfo.InvariantCulture) : 0,
                                                      SIFormName = (string)ele.Attribute("SIFORMNAME"),

                                                      FieldTop = !String.IsNullOrEmpty(eleSIField.Attribute("FLDTOP").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDTOP"), CultureInfo.InvariantCulture) : 0,
                                                      FieldLeft = !String.IsNullOrEmpty(eleSIField.Attribute("FLDLEFT").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDLEFT")) : 0,
                                                      FieldFontSize = !String.IsNullOrEmpty(eleSIField.Attribute("FLDFONTSIZE").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDFONTSIZE"), CultureInfo.InvariantCulture) : 0,
                                                      FieldFontColor = !String.IsNullOrEmpty(eleSIField.Attribute("FLDFONTCOLOR").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDFONTCOLOR"), CultureInfo.InvariantCulture) : 0,
                                                      FieldRequired = !String.IsNullOrEmpty(eleSIField.Attribute("FLDREQUIRED").Value) ? Convert.ToInt32((string)eleSIField.Attribute("FLDREQUIRED"), CultureInfo.InvariantCulture) : 0,
                                                      FieldFontName = (string)eleSIField.Attribute("FLDFONTNAME"),
                                                      FieldLength = !String.IsNullOrEmpty(eleSIField.Attribute("CTLLENGTH").Value) ? Convert.ToInt32((string)eleSIField.Attribute("CTLLENGTH"), CultureInfo.InvariantCulture) : 0,
                                                      FieldOther = (string)eleSIField.Attribute("FLDOTHER"),
                                                      FieldTabIndex = eleSIField.Attribute("TABORDER") == null ? 0 : Convert.ToInt32((string)eleSIField.Attribute("TABORDER"), CultureInfo.InvariantCulture)
                                                  };
                    // The existing fields are cleared only when the XML yields at least one field.
                    // An empty SIFIELDS element leaves the list unchanged but still returns true.
                    // Adding goes through the Add override, so when two XML fields share a FieldNo
                    // and FormNumber, the later one replaces the earlier.
                    if (result != null && result.Count() > 0)
                    {
                        this.Clear();
                        foreach (SIField field in result)
                        {
                            this.Add(field);
                        }
                    }
                    return true;
                }
                // Returns false without touching the list when there is no SIFIELDS child.
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>Check whether instance of SIField is in LWList<SIField>. 
        /// Set Overwrite True in case instance already exists in the list</summary>
        /// <param name="searchObject">Instance of SIField which needs to be checked in LWList<SIField></param>
        /// <returns>bool</returns>
        public override bool IsObjectExist(SIField searchObject)
        {
            // Besides answering the question, this method replaces the first stored field that has
            // the same FieldNo and FormNumber with searchObject. For example, if the list holds
            // field 3 of form 1 with label "A", searching for a new field 3 of form 1 with label
            // "B" swaps in the "B" object and returns true.
            bool retVal = false;
            try
            {
                for (int i = 0; i < this.list.Count; i++)
                {
                    if (list[i].FieldNo == searchObject.FieldNo && list[i].FormNumber == searchObject.FormNumber)
                    {
                        retVal = true;
                        base.Replace(i, searchObject);
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        /// <summary>Overrides base class implmentation to add instance of SIField to the list if not exists</summary>
        /// <param name="item">Instance of SIField</param>
        /// <returns>Void</returns>
        public override void Add(SIField item)
        {
            try
            {
                // Appends only when IsObjectExist found no match; when it did, that call has
                // already swapped the new item in place of the old one.
                if (!IsObjectExist(item))
                    base.Add(item);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>This can be Project/Group or Group Type</summary>
        /// <param name="objType">Enum object of ObjectType</param>
        /// <param name="objCode">String object containing Project/ Group Name or Project/ GroupType name</param>
        /// <returns>Void</returns>
        public void Load(ObjectType objType, string  objCode)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            StringBuilder messageBuilder = new StringBuilder();
            try
            {
               // Does nothing when SIMC.UseSIMCForCalculation is true. This overload reads only
               // the in-memory data store, so unlike the other loaders it does not check for a
               // connection.
               if(!SIMC.UseSIMCForCalculation)
                {
                    if (SIMC.use_62_platform)
                    {
                        int count = 0;
                        // Takes this form's SIFORMDEF rows from the data store in FIELDNUM order,
                        // matching on the stored form name upper-cased in invariant culture.
                        DataRow[] resultRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIFORMDEF"].Select(String.Format("SINFOFRM='{0}'", this.sIFormName.ToUpperInvariant()), "FIELDNUM ASC");
                        foreach (DataRow dr in resultRows)
                        {
                            int tabOrder = 0;
                            string labelField = string.Empty;
                            string defValue = string.Empty;

                            // Looks up the per-object value for this field in LABOBJSPECINFO,
                            // keyed by object id, object type, form name, form number and field
                            // name. GroupType maps to GROUP_TYPE; any other type uses its enum
                            // name upper-cased, so ObjectType.Project becomes PROJECT. Free-text
                            // values pass through EscapeFilterValue so that quotes in them do not
                            // break the filter literal.
                            DataRow[] valueTabOrderRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].Select(String.Format("OBJID='{0}' AND OBJTYPE='{1}' AND SIFORMNAME ='{2}' AND FORMNO ='{3}' AND SIFLDNAME = '{4}'",
                               EscapeFilterValue(objCode.ToUpperInvariant()), (objType == ObjectType.GroupType ? "GROUP_TYPE" : objType.ToString().ToUpperInvariant()), sIFormName.ToUpperInvariant(), sIFormNo, EscapeFilterValue(dr["SIFLDNAME"].ToString())));

                            // When a LABOBJSPECINFO row exists, its prompt and value replace the
                            // form's prompt and empty default; only the first matching row is
                            // used. The tab order always comes from SIFORMDEF.
                            if(valueTabOrderRow.Length != 0)
                            {
                                tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                                labelField = valueTabOrderRow[0]["FLDPROMPT"].ToString();
                                defValue = valueTabOrderRow[0]["FLDVALUE"].ToString();
                            }
                            else
                            {
                                tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                                labelField = dr["FLDPROMPT"].ToString();
                                defValue = string.Empty;
                            }

                            string siFieldName = dr["SIFLDNAME"].ToString();
                            string fieldType = dr["FLDTYPE"].ToString();
                            // Numbers are parsed from the row's string form with the current
                            // culture, so an empty or DBNull column gives "" and throws
                            // FormatException, which the catch below records and rethrows.
                            int width = Convert.ToInt32(dr["FLDMAXCHARS"].ToString(), CultureInfo.CurrentCulture);
                            
                            // The fourth constructor argument is always passed as an empty string.
                            SIField field = new SIField(tabOrder, labelField, siFieldName, "", fieldType, width, defValue, uInfo, this.theConnection);
                            field.SIFormName = sIFormName;
                            field.FormNumber = sIFormNo;
                            field.FieldTop = Convert.ToInt32(dr["FLDTOP"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldLeft = Convert.ToInt32(dr["FLDLEFT"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontSize = Convert.ToInt32(dr["FLDFONTSIZE"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontColor = Convert.ToInt32(dr["FLDFONTCOLOR"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldRequired = Convert.ToInt32(dr["FLDREQUIRED"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontName = dr["FLDFONTNAME"].ToString();
                            field.FieldLength = Convert.ToInt32(dr["CTLLENGTH"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldOther = dr["FLDOTHER"].ToString();
                            field.FieldTabIndex = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            // PropModifiedFlag is cleared for every type except Location and
                            // Project; for those two it keeps whatever value the SIField
                            // constructor set.
                            if (objType != ObjectType.Location && objType != ObjectType.Project)
                                field.PropModifiedFlag = false;
                            // base.Add skips this class's FieldNo/FormNumber replace check, and
                            // the list is not cleared first, so each call adds the loaded fields
                            // to whatever the list already holds.
                            base.Add(field);
                            count++;
                        }
                    }
                    else
                    {
                        // This branch takes values from a different table depending on the object
                        // type, instead of from LABOBJSPECINFO.
                        DataRow[] resultRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIFORMDEF"].Select(String.Format("SINFOFRM='{0}'", this.sIFormName.ToUpperInvariant()), "FIELDNUM ASC");
                        foreach (DataRow dr in resultRows)
                        {
                            // TABORDER is used both as the constructor's first argument and as the
                            // SIFLDNUM in the value lookups. For example, TABORDER 5 with prompt
                            // Color gives the filter SIFLDNUM = 5 AND FLDTITLE = 'Color'.
                            int tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            string labelField = dr["FLDPROMPT"].ToString();
                            DataRow[] valueRow = null;
                            // Location reads SIDEFLT by LOCCODE, Sample reads SPECINFO with ACODE
                            // '_SAMPLE_', and Analysis reads SIADEFLT by ACODE. Any other type
                            // leaves valueRow null, so its default value stays empty.
                            switch (objType)
                            {
                                case ObjectType.Location:
                                    valueRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIDEFLT"].Select(String.Format("LOCCODE='{0}' AND SIFLDNUM = {1} AND FLDTITLE = '{2}'",
                                                                                                                                     EscapeFilterValue(objCode.ToUpper(CultureInfo.InvariantCulture)), tabOrder, EscapeFilterValue(labelField)), "SIFLDNUM ASC");
                                    break;
                                case ObjectType.Sample:
                                    valueRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SPECINFO"].Select(String.Format("SAMPNO='{0}' AND ACODE = '_SAMPLE_' AND SIFLDNUM = {1} AND FLDTITLE = '{2}'",
                                                                                                                                                    EscapeFilterValue(objCode.ToUpper(CultureInfo.InvariantCulture)), tabOrder, EscapeFilterValue(labelField)), "SIFLDNUM ASC");                                    
                                    break;
                                case ObjectType.Analysis:
                                    valueRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIADEFLT"].Select(String.Format("ACODE='{0}' AND SIFLDNUM = {1} AND FLDTITLE = '{2}'",
                                                                                                                                      EscapeFilterValue(objCode.ToUpper(CultureInfo.InvariantCulture)), tabOrder, EscapeFilterValue(labelField)), "SIFLDNUM ASC");
                                    break;
                            }


                            string siFieldName = dr["SIFLDNAME"].ToString();
                            // Sets the shared form number to 0 on every row. The value persists
                            // after the call and is what later loaders copy into fields and use in
                            // LABOBJSPECINFO filters.
                            sIFormNo = 0;
                            string fieldType = dr["FLDTYPE"].ToString();
                            int width = Convert.ToInt32(dr["FLDMAXCHARS"].ToString(), CultureInfo.CurrentCulture);
                            string defValue = "";
                            // Only the first matching value row supplies the default value.
                            if (valueRow != null && valueRow.Length != 0)
                            {
                                defValue = valueRow[0]["FLDVALUE"].ToString();
                            }
                            // Fields built in this branch are not given SIFormName or FormNumber.
                            SIField field = new SIField(tabOrder, labelField, siFieldName, "", fieldType, width, defValue, uInfo, this.theConnection);
                            // The raw column objects are converted here, so a DBNull column makes
                            // Convert.ToInt32 throw InvalidCastException.
                            field.FieldTop = Convert.ToInt32(dr["FLDTOP"], CultureInfo.CurrentCulture);
                            field.FieldLeft = Convert.ToInt32(dr["FLDLEFT"], CultureInfo.CurrentCulture);
                            field.FieldFontSize = Convert.ToInt32(dr["FLDFONTSIZE"], CultureInfo.CurrentCulture);
                            field.FieldFontColor = Convert.ToInt32(dr["FLDFONTCOLOR"], CultureInfo.CurrentCulture);
                            field.FieldRequired = Convert.ToInt32(dr["FLDREQUIRED"], CultureInfo.CurrentCulture);
                            field.FieldFontName = dr["FLDFONTNAME"].ToString();
                            field.FieldLength = Convert.ToInt32(dr["CTLLENGTH"], CultureInfo.CurrentCulture);
                            field.FieldOther = dr["FLDOTHER"].ToString();
                            field.FieldTabIndex = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            // Only Location fields keep the flag the constructor set; the flag is
                            // cleared for all other types.
                            if (objType != ObjectType.Location)
                                field.PropModifiedFlag = false;
                            base.Add(field);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches the builder's text to the exception and then rethrows it with its
                // original stack.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlBuilder.ToString());
                throw;
            }
        }

        /// <summary>This overload accepts two parameter. sampleNo and analysis code</summary>
        /// <param name="sampleNo">Sample Number</param>
        /// <param name="aCode">Analysis code</param>
        /// <returns>Void</returns>
        public void Load(string sampleNo, string aCode)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            try
            {
                // Runs only with a non-null connection, even though it reads only from the data
                // store, and only when UseSIMCForCalculation is false.
                if (this.theConnection != null && !SIMC.UseSIMCForCalculation)
                {
                    if (SIMC.use_62_platform)
                    {
                        int count = 0;
                        DataRow[] resultRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIFORMDEF"].Select(String.Format("SINFOFRM='{0}'", this.sIFormName.ToUpperInvariant()), "FIELDNUM ASC");
                        foreach (DataRow dr in resultRows)
                        {
                            int tabOrder = 0;
                            string labelField = string.Empty;
                            string defValue = string.Empty;

                            // The object id joins the upper-cased sample number and analysis code
                            // with "_|_"; for example, s-1 and ph give S-1_|_PH. It is the same
                            // for every row.
                            string getObjectIDData = sampleNo.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant();
                            // Object type is fixed to SAMP_ANALYSIS, and the filter uses the
                            // current form name, form number and this row's field name.
                            DataRow[] valueTabOrderRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].Select(String.Format("OBJID='{0}' AND OBJTYPE='{1}' AND SIFORMNAME ='{2}' AND FORMNO ='{3}' AND SIFLDNAME = '{4}'",
                                EscapeFilterValue(getObjectIDData), "SAMP_ANALYSIS", sIFormName.ToUpperInvariant(), sIFormNo, EscapeFilterValue(dr["SIFLDNAME"].ToString())));

                            // A LABOBJSPECINFO row supplies the prompt and value; otherwise the
                            // form prompt is used with an empty value.
                            if (valueTabOrderRow.Length != 0)
                            {
                                tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(),CultureInfo.CurrentCulture);
                                labelField = valueTabOrderRow[0]["FLDPROMPT"].ToString();
                                defValue = valueTabOrderRow[0]["FLDVALUE"].ToString();
                            }
                            else
                            {
                                tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                                labelField = dr["FLDPROMPT"].ToString();
                                defValue = string.Empty;
                            }

                            string siFieldName = dr["SIFLDNAME"].ToString();
                            string fieldType = dr["FLDTYPE"].ToString();
                            int width = Convert.ToInt32(dr["FLDMAXCHARS"].ToString(), CultureInfo.CurrentCulture);
                            SIField field = new SIField(tabOrder, labelField, siFieldName, "", fieldType, width, defValue, uInfo, this.theConnection);
                            field.SIFormName = sIFormName;
                            field.FormNumber = sIFormNo;
                            field.FieldTop = Convert.ToInt32(dr["FLDTOP"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldLeft = Convert.ToInt32(dr["FLDLEFT"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontSize = Convert.ToInt32(dr["FLDFONTSIZE"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontColor = Convert.ToInt32(dr["FLDFONTCOLOR"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldRequired = Convert.ToInt32(dr["FLDREQUIRED"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldFontName = dr["FLDFONTNAME"].ToString();
                            field.FieldLength = Convert.ToInt32(dr["CTLLENGTH"].ToString(), CultureInfo.CurrentCulture);
                            field.FieldOther = dr["FLDOTHER"].ToString();
                            field.FieldTabIndex = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            // Every field loaded by this overload has its modified flag cleared.
                            field.PropModifiedFlag = false;
                            // As in the other data-store loader, this appends without the replace
                            // check and without clearing the list first.
                            base.Add(field);
                            count++;
                        }
                    }
                    else
                    {

                        DataRow[] resultRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SIFORMDEF"].Select(String.Format("SINFOFRM='{0}'", this.sIFormName.ToUpperInvariant()), "FIELDNUM ASC");
                        foreach (DataRow dr in resultRows)
                        {
                            int tabOrder = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            string labelField = dr["FLDPROMPT"].ToString();
                            // Matches SPECINFO by sample, analysis code, SIFLDNUM equal to the tab
                            // order, and title. DataTable.Select returns an empty array rather
                            // than null when nothing matches, so the later Length check is enough.
                            DataRow[] valueRow = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SPECINFO"].Select(String.Format("SAMPNO='{0}' AND ACODE = '{1}' AND SIFLDNUM = {2} AND FLDTITLE = '{3}'",
                                                                                                                                                  EscapeFilterValue(sampleNo.ToUpper(CultureInfo.InvariantCulture)), EscapeFilterValue(aCode.ToUpper(CultureInfo.InvariantCulture)), tabOrder, EscapeFilterValue(labelField)), "SIFLDNUM ASC");
                            // Resets the shared form number to 0, as in the other older-platform
                            // branch.
                            sIFormNo = 0;
                            string fieldType = dr["FLDTYPE"].ToString();
                            int width = Convert.ToInt32(dr["FLDMAXCHARS"].ToString(), CultureInfo.CurrentCulture);
                            string defValue = "";
                            if (valueRow.Length != 0)
                            {
                                defValue = valueRow[0]["FLDVALUE"].ToString();
                            }
                            // In this branch the field name argument is empty instead of
                            // SIFLDNAME, and no form name or number is assigned.
                            SIField field = new SIField(tabOrder, labelField, "", "", fieldType, width, defValue, uInfo, this.theConnection);
                            field.FieldTop = Convert.ToInt32(dr["FLDTOP"], CultureInfo.CurrentCulture);
                            field.FieldLeft = Convert.ToInt32(dr["FLDLEFT"], CultureInfo.CurrentCulture);
                            field.FieldFontSize = Convert.ToInt32(dr["FLDFONTSIZE"], CultureInfo.CurrentCulture);
                            field.FieldFontColor = Convert.ToInt32(dr["FLDFONTCOLOR"], CultureInfo.CurrentCulture);
                            field.FieldRequired = Convert.ToInt32(dr["FLDREQUIRED"], CultureInfo.CurrentCulture);
                            field.FieldFontName = dr["FLDFONTNAME"].ToString();
                            field.FieldLength = Convert.ToInt32(dr["CTLLENGTH"], CultureInfo.CurrentCulture);
                            field.FieldOther = dr["FLDOTHER"].ToString();
                            field.FieldTabIndex = Convert.ToInt32(dr["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                            field.PropModifiedFlag = false;
                            base.Add(field);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlBuilder.ToString());
                throw;
            }

        }

        /// <summary>Load overwritten for SIFields</summary>
        /// <returns>Void</returns>
        public override void Load()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            try
            {
                // This is the only loader that queries the database, and it does nothing when the
                // connection is null.
                if (this.theConnection != null)
                {
                    sqlBuilder.Append("SELECT SIFORMDEF.FIELDNUM AS \"FIELDNUM\", SIFORMDEF.FLDPROMPT AS \"FLDPROMPT\", SIFORMDEF.SIFLDNAME, SIFORMDEF.FLDTYPE, SIFORMDEF.FLDMAXCHARS, ");
                    sqlBuilder.Append("SIFORMDEF.FLDTOP, SIFORMDEF.FLDLEFT, SIFORMDEF.FLDFONTSIZE, SIFORMDEF.FLDFONTCOLOR, SIFORMDEF.FLDREQUIRED, SIFORMDEF.FLDFONTNAME, SIFORMDEF.CTLLENGTH, SIFORMDEF.FLDOTHER, SIFORMDEF.TABORDER  ");
                    // The stored form name, upper-cased, is placed directly inside the quoted SQL
                    // literal.
                    sqlBuilder.Append(String.Format("FROM SIFORMDEF WHERE SIFORMDEF.SINFOFRM = '{0}' ", this.sIFormName.ToUpperInvariant()));
                    sqlBuilder.Append("ORDER BY SIFORMDEF.FIELDNUM ASC");
                    // The text goes through CommonFunctions.GetCommandString with the user's
                    // database type before it runs; the catch records the same converted text.
                    using (IDataReader reader = this.theConnection.ExecuteReader(CommandType.Text, CommonFunctions.GetCommandString(sqlBuilder.ToString(), this.uInfo.DatabaseType)))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Here the constructor's first argument is FIELDNUM, whereas the
                                // data-store loaders pass TABORDER in that position.
                                int fieldNum = (int)Convert.ToInt32(reader["FIELDNUM"], CultureInfo.CurrentCulture);
                                string labelField = reader["FLDPROMPT"].ToString();
                                // This loader reads layout only, so every default value is empty.
                                string defValue = ""; 
                                string siFieldName = reader["SIFLDNAME"].ToString();
                                string fieldType = reader["FLDTYPE"].ToString();
                                int width = Convert.ToInt32(reader["FLDMAXCHARS"], CultureInfo.CurrentCulture);
                                SIField field = new SIField(fieldNum, labelField, siFieldName, "", fieldType, width, defValue, uInfo, this.theConnection);
                                // Copies the list's current form name and number into each field,
                                // so they must be set before calling.
                                field.SIFormName = sIFormName;
                                field.FormNumber = sIFormNo;
                                field.FieldTop = Convert.ToInt32(reader["FLDTOP"], CultureInfo.CurrentCulture);
                                field.FieldLeft = Convert.ToInt32(reader["FLDLEFT"], CultureInfo.CurrentCulture);
                                field.FieldFontSize = Convert.ToInt32(reader["FLDFONTSIZE"], CultureInfo.CurrentCulture);
                                field.FieldFontColor = Convert.ToInt32(reader["FLDFONTCOLOR"], CultureInfo.CurrentCulture);
                                field.FieldRequired = Convert.ToInt32(reader["FLDREQUIRED"], CultureInfo.CurrentCulture);
                                field.FieldFontName = reader["FLDFONTNAME"].ToString();
                                field.FieldLength = Convert.ToInt32(reader["CTLLENGTH"], CultureInfo.CurrentCulture);
                                field.FieldOther = reader["FLDOTHER"].ToString();
                                field.FieldTabIndex = Convert.ToInt32(reader["TABORDER"].ToString(), CultureInfo.CurrentCulture);
                                // This goes through the Add override, so reloading replaces fields
                                // with a matching FieldNo and FormNumber instead of adding them
                                // again.
                                this.Add(field);
                            }
                            // Closes the reader explicitly; the using block also disposes it.
                            reader.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Records the converted SQL text on the exception before rethrowing.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sqlBuilder.ToString(), this.uInfo.DatabaseType));
                throw ex;
            }
        }

        /// <summary>Unimplemented at SIFields</summary>
        /// <returns>Void</returns>
        public override void Save()
        {
            // Always throws; saving goes through the overloads that take keys and a transaction.
            throw new NotImplementedException();
        }

        /// <summary>It stores the values in LABOBJSPECINFO for a sample or analysis</summary>
        /// <param name="sampleNo">SampleNo</param>
        /// <param name="aCode">This is Analysis Code</param>
        /// <param name="theTrans">DbTransaction</param>
        /// <returns>Void</returns>
        public void Save(string sampleNo, string aCode, DbTransaction theTrans)
        {
            try
            {
                // Each field writes itself using the caller's transaction; this method runs no SQL
                // of its own.
                if (this.Count > 0)
                {
                    foreach (SIField field in this)
                    {
                        // On the 62 platform every field is saved; otherwise fields with FieldNo 0
                        // are skipped.
                        if (SIMC.use_62_platform)
                        {
                            field.Save(sampleNo, aCode, theTrans);
                        }
                        else
                        {
                            if (field.FieldNo != 0)
                                field.Save(sampleNo, aCode, theTrans);
                        }
                    }
                }
            }
            catch
            {
                throw;                    
            }
        }

        /// <summary>This saves the values in LABOBJSPECINFO for a sample group or a sample group type</summary>
        /// <param name="groupID">Object Id for group or group type</param>
        /// <param name="theTrans">DbTransaction</param>
        /// <returns>Void</returns>
        public void Save(string groupID, DbTransaction theTrans)
        {
            try
            {
                if (this.Count > 0)
                {
                    // Works in two passes: it first collects the SQL text returned by every
                    // field's Save, then runs the statements in list order. Null or empty entries
                    // are skipped.
                    List<string> sqlStatementList = new List<string>();
                    foreach (SIField field in this)
                    {
                        sqlStatementList.Add(field.Save(groupID, theTrans));
                    }

                    foreach (string sqlCommand in sqlStatementList)
                    {
                        try
                        {
                            if (!String.IsNullOrEmpty(sqlCommand))
                            {
                                this.TheConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sqlCommand, this.uInfo.DatabaseType));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Records the failing statement and rethrows. Statements already run
                            // remain in the caller's transaction, and the caller decides whether
                            // to commit or roll back.
                            CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlCommand);
                            throw;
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
        /// Builds a statement from every field, but runs them here only when objType is GroupType
        /// and a connection exists; for any other type the statements are built and not run in this
        /// method.
        /// </summary>
        internal void Save(ObjectType objType, string groupTypeID, DbTransaction theTrans)
        {
            try
            {
                if (this.Count > 0)
                {
                    List<string> sqlStatementList = new List<string>();
                    foreach (SIField field in this)
                    {
                        sqlStatementList.Add(field.CreateDBOperationStatements(objType,groupTypeID, theTrans));
                    }
                    // Holds the statement most recently attempted, so the catch can record which
                    // one failed.
                    String sqlCommand = String.Empty;
                    try
                    {
                        if (this.TheConnection != null)
                        {
                            if (objType == ObjectType.GroupType)
                            {
                                for (int j = 0; j < sqlStatementList.Count; j++)
                                {
                                    sqlCommand = sqlStatementList[j];
                                    this.TheConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sqlCommand, this.uInfo.DatabaseType));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlCommand);
                        throw;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #region Internal Properties
		/// <summary>
		/// Used as FORMNO in LABOBJSPECINFO filters and copied into each field's FormNumber by the
		/// loaders that set it.
		/// </summary>
		internal int SIFormNo
        {
            get { return sIFormNo; }
            set { sIFormNo = value; }
        }
		#endregion
        #region Public Properties
        public SIMC.WriteToAuditLogDelegate WriteToAuditLog { get; set; }
		#endregion

        /// <summary>
        /// Stores the value returned by FixSingleQuotes4SQL, and the loaders put this stored value
        /// into filters and SQL.
        /// </summary>
        string sIFormName;
        int sIFormNo;
        /// <summary>
        /// User info and connection are fixed at construction and passed to every SIField this list
        /// creates.
        /// </summary>
        readonly UserInfo uInfo;
        readonly Database theConnection;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal; for
        /// example, O'Brien becomes O''Brien. Null is returned as null, which String.Format writes
        /// as nothing.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Decodes SIFormName before displying in SIMC Designer (InfoFormName TextBox) 
        /// </summary>
        public string SIFormName
        {
            // The getter returns the stored value converted back through
            // RemoveSingleQuotesReplace4SQL, so it can differ from what the loaders use.
            get
            { return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.sIFormName); }
            // The setter stores the converted value that the loaders later upper-case and put into
            // filters and SQL.
            set
            { this.sIFormName = CommonFunctions.FixSingleQuotes4SQL(value); }
        }
    }
}
