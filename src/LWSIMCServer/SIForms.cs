/*
 * Holds the SI forms attached to a sample, location, analysis, group or group type. The list is
 * filled from tables in the shared SIMCDataRepository store or from XML, and is written out as XML
 * or saved form by form. Every entry goes through Add, which numbers forms that arrive without a
 * number and drops a second form with the same name and number. The Load overloads read numbered
 * LABOBJSPECINFO rows when SIMC.use_62_platform is set, and otherwise take a single form name from
 * the object's own table; they add nothing when SIMC.UseSIMCForCalculation is set.
 * AddNewGroupTypeSIForm first makes sure the repository holds the group type and form data, then
 * adds from it, and the Save overloads pass one caller transaction to each form in list order.
 */
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// list for holding the SI forms
    /// </summary>
    public class SIForms : LWList<SIForm>, ILWListOperations
    {
        #region Fields
        // connection passed from sample set
        private readonly UserInfo uInfo;
        /// <summary>
        /// Passed to every SIForm and SIFields this list creates, so all of them share one
        /// database.
        /// </summary>
        private readonly Database theConnection;

        #endregion

        #region Properties
        public Database TheConnection
        {
            get { return theConnection; }
        }
        public SIMC.WriteToAuditLogDelegate WriteToAuditLog { get; set; }

        #endregion

        #region Constructors

        private SIForms() { }

        public SIForms(UserInfo uInfo,
                       Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        #endregion

        #region Methods

        /// <summary>
        /// override the add method to check the item before adding it to the list
        /// </summary>
        /// <param name="item"></param>

        public override void Add(SIForm item)
        {
            // An item without a number is numbered from the list size: with two forms present the
            // next becomes 3. Numbers read from data are kept. Both branches give Count + 1.
            if (item.SIFormNo < 1)
            {
                if (list.Count < 1)
                { item.SIFormNo = 1; }
                else
                { item.SIFormNo = list.Count + 1; }
            }

            // A form whose name and number already appear is dropped without error, so loading the
            // same rows twice leaves one entry for each.
            if (!IsObjectExist(item))
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// overriding the IsObjectExist to check the Object with form name and number
        /// </summary>
        /// <param name="searchObject"></param>
        /// <returns>If item exists in the list it returns true Otherwise it returns false</returns>

        public override bool IsObjectExist(SIForm searchObject)
        {
            bool returnValue = false;
            try
            {
                // A match needs both the same name, read through the getter, and the same number:
                // with ("A", 1) present, ("A", 2) is still added. DeleteSIForm, by contrast,
                // matches names ignoring case.
                returnValue = list.Exists(tempSIForm => (searchObject.SIFormName == tempSIForm.SIFormName && searchObject.SIFormNo == tempSIForm.SIFormNo) ? 1 == 1 : 1 == 0);
            }
            catch
            {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Not Implemented here. Use the overloaded version
        /// </summary>
        public override void Load()
        {
            throw new NotImplementedException();
        }

        public void Load(ObjectType objType, string objCode)
        {
            var sqlCommand = new StringBuilder();

            try
            {
                // In calculation mode nothing is read and the list stays as it was.
                if (!SIMC.UseSIMCForCalculation)
                {
                    if (SIMC.use_62_platform)
                    {
                        // The LABOBJSPECINFO table must already be in the store; when it has no
                        // rows, nothing is added.
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].Rows.Count > 0)
                        {
                            List<string> columnList = new List<string>();
                            columnList.Add("SIFORMNAME");
                            columnList.Add("FORMNO");
                            // Rows are matched on the upper-cased code and on an object type word:
                            // "GROUP_TYPE" for GroupType, otherwise the upper-cased enum name, so
                            // Location searches for "LOCATION".
                            var resultSIForms = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].Select("OBJID = '" + objCode.ToUpperInvariant() + "' AND OBJTYPE = '" + (objType == ObjectType.GroupType ? "GROUP_TYPE" : objType.ToString().ToUpperInvariant()) + "'");
                            // The matches are cut to distinct name/number pairs, so rows (A,1),
                            // (A,1), (B,2) yield two forms. The length check comes first because
                            // CopyToDataTable throws on an empty sequence.
                            if (resultSIForms.Length > 0) { resultSIForms = resultSIForms.CopyToDataTable().DefaultView.ToTable(true, columnList.ToArray()).Select(); }
                            foreach (DataRow siForms in resultSIForms)
                            {
                                var siform = new SIForm(uInfo, theConnection);
                                siform.SIFormName = siForms["SIFORMNAME"].ToString();
                                // The stored number is parsed here and kept by Add.
                                siform.SIFormNo = Convert.ToInt32(siForms["FORMNO"].ToString(), CultureInfo.CurrentCulture);
                                // Fields are loaded before Add, so a form that Add drops as a
                                // duplicate has still read its fields.
                                siform.LoadSIFields(objType, objCode);
                                Add(siform);
                            }
                        }
                    }
                    else
                    {
                        string sIFormName = string.Empty;
                        // Only Sample and Location (COMTMASK column) and Analysis (SIFORM column)
                        // are read, each from the first matching row; any other type leaves the
                        // name empty and adds nothing.
                        switch (objType)
                        {
                            case ObjectType.Sample:
                                var sampleSIFoms = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SAMPLE"].Select(string.Format("SAMPNO = '{0}'", objCode.ToUpperInvariant()));
                                if (sampleSIFoms.Length > 0)
                                    sIFormName = sampleSIFoms[0]["COMTMASK"].ToString();
                                break;
                            case ObjectType.Location:
                                var locationSIFoms = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select(string.Format("LOCCODE = '{0}'", objCode.ToUpperInvariant()));
                                if (locationSIFoms.Length > 0)
                                    sIFormName = locationSIFoms[0]["COMTMASK"].ToString();
                                break;
                            case ObjectType.Analysis:
                                var analysis = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select(string.Format("ACODE = '{0}'", objCode.ToUpperInvariant()));
                                if (analysis.Length > 0)
                                    sIFormName = analysis[0]["SIFORM"].ToString();
                                break;
                        }

                        if (!string.IsNullOrEmpty(sIFormName))
                        {
                            var siform = new SIForm(uInfo, theConnection);
                            siform.SIFormName = sIFormName;
                            // Number 0 makes Add assign the next list number.
                            siform.SIFormNo = 0;
                            siform.LoadSIFields(objType, objCode);
                            Add(siform);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ex is passed by ref, so SetLastSQLCauseException may replace it with the
                // exception that is then thrown.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sqlCommand.ToString(), uInfo.DatabaseType));
                throw ex;
            }

        }

        /// <summary>
        /// Load the SI forms of the analysis of a sample.
        /// </summary>
        public void Load(string sampleNo, string aCode)
        {
            var sqlCommand = new StringBuilder();
            try
            {
                if (!SIMC.UseSIMCForCalculation)
                {
                    if (SIMC.use_62_platform)
                    {
                        // The sample and analysis are keyed as one OBJID: "s1" and "ph" become
                        // "S1_|_PH", with OBJTYPE SAMP_ANALYSIS. Unlike the other overload, rows
                        // are not cut to distinct pairs here, so repeated name/number rows rely on
                        // Add to drop them.
                        DataRow[] resultSIForms = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].
                            Select(String.Format("OBJID='{0}' AND OBJTYPE ='{1}'", (sampleNo.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant()), "SAMP_ANALYSIS"));

                        foreach (DataRow siform in resultSIForms)
                        {
                            SIForm ssiform = new SIForm(uInfo, theConnection);
                            ssiform.SIFormName = siform["SIFORMNAME"].ToString();
                            ssiform.SIFormNo = Convert.ToInt32(siform["FORMNO"].ToString(), CultureInfo.CurrentCulture);
                            ssiform.LoadSIFields(sampleNo, aCode);
                            Add(ssiform);
                        }
                    }
                    else
                    {
                        // Without the 6.2 platform only the sample's COMTMASK form is used; the
                        // analysis code matters only to the field load.
                        string sIFormName = string.Empty;
                        DataRow[] resultSamples = SIMCDataRepository.Instance().TheSIMCDataStore.
                            Tables["SAMPLE"].Select(String.Format("SAMPNO = '{0}'", sampleNo.ToUpperInvariant()));
                        if (resultSamples.Length > 0)
                            sIFormName = resultSamples[0]["COMTMASK"].ToString();

                        if (!string.IsNullOrEmpty(sIFormName))
                        {
                            SIForm siform = new SIForm(uInfo, theConnection);
                            siform.SIFormName = sIFormName;
                            siform.SIFormNo = 0;
                            siform.LoadSIFields(sampleNo, aCode);
                            Add(siform);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sqlCommand.ToString(), uInfo.DatabaseType));
                throw ex;
            }

        }

        /// <summary>
        /// For saving a list of userdefined field set - Not implemented in this version
        /// </summary>
        public override void Save()
        {
            throw new NotImplementedException();
        }

        public XElement WriteToXML()
        {
            XElement xmlEle;
            try
            {
                // Produces SIFORMS holding one SIFORM per entry in list order, with the name
                // upper-cased, the number in invariant digits and the form's fields XML as the
                // child.
                xmlEle = new XElement("SIFORMS",
                    from theSiForm in list
                    select new XElement("SIFORM",
                        new XAttribute("SIFORMNAME", theSiForm.SIFormName.ToUpperInvariant()),
                        new XAttribute("SIFORMNO", theSiForm.SIFormNo.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        theSiForm.TheSIFields.WriteToXML()
                    ));
            }
            catch
            {
                throw;
            }
            return xmlEle;
        }

        /// <summary>
        /// Load the SI forms from xml
        /// </summary>
        /// <param name="ele">Input xml element</param>
        /// <returns>After loading from xml returns true otherwise false</returns>
        public bool LoadFromXML(XElement ele)
        {
            bool returnValue = false;
            IEnumerable<SIForm> listSiForms;
            try
            {
                // SIFORMS is looked up as a child of ele, so ele is the parent of what WriteToXML
                // returns. The query is deferred: each SIForm and its fields are built during the
                // foreach after Clear, so a bad element part way through leaves the list cleared
                // and partly filled. An empty SIFORMNO becomes 0 and is renumbered by Add.
                listSiForms = from theSIForm in ele.Element("SIFORMS").Elements("SIFORM")
                              select new SIForm(uInfo, theConnection)
                              {
                                  SIFormName = (string)theSIForm.Attribute("SIFORMNAME"),
                                  SIFormNo = (!string.IsNullOrEmpty(theSIForm.Attribute("SIFORMNO").Value)) ?
                                              Convert.ToInt32((string)theSIForm.Attribute("SIFORMNO"), System.Globalization.CultureInfo.InvariantCulture)
                                              : 0,
                                  TheSIFields = LoadSIFieldsFromXML(theSIForm)
                              };
                if (listSiForms != null)
                {
                    Clear();
                    foreach (SIForm siform in listSiForms)
                    {
                        // Going through Add numbers only the forms read without a number, in
                        // document order.
                        Add(siform);
                    }
                }
                // Failures surface as exceptions, so a normal return is always true.
                returnValue = true;
            }
            catch
            {
                throw;
            }
            return returnValue;
        }

        private SIFields LoadSIFieldsFromXML(XElement ele)
        {
            SIFields siFields;
            siFields = new SIFields(uInfo, theConnection);
            try
            {
                // The whole SIFORM element is given to SIFields.LoadFromXML.
                siFields.LoadFromXML(ele);
            }
            catch
            {
                throw;
            }
            return siFields;
        }

        public void Save(string sampleNo, string analysisCode, DbTransaction theTrans)
        {
            try
            {
                if (Count > 0)
                {
                    // Forms are saved in list order on the one transaction; an exception from one
                    // form stops the loop and leaves later forms unsaved.
                    foreach (SIForm theSiForm in list)
                    {
                        theSiForm.Save(sampleNo, analysisCode, theTrans);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the SIForms in the folder (which are added SIForms for the
        /// Folder masters or environment)
        /// </summary>
        /// <param name="groupID">GroupID of the Group</param>
        /// <param name="theTrans">Input Database Transaction</param>
        public void Save(string groupID, DbTransaction theTrans)
        {

            try
            {
                if (Count > 0)
                {
                    foreach (SIForm theSiForm in list)
                    {
                        // Same rule for groups: list order, one transaction, and the first
                        // exception stops the rest.
                        theSiForm.Save(groupID, theTrans);
                    }
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Method to call the Load Default
        /// </summary> 
        public void LoadDefault()
        {
            throw new NotImplementedException();
        }

        public void AddNewGroupTypeSIForm(string groupTypeId, string theSIFormName, int siFormNumber)
        {
            StringBuilder sqlCommand = new StringBuilder();
            try
            {
                // Runs only on the 6.2 platform outside calculation mode; otherwise the call does
                // nothing.
                if (SIMC.use_62_platform && !SIMC.UseSIMCForCalculation)
                {
                    // Check the repository contains any SIForms, if not load the repository
                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Count > 1 && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LABOBJSPECINFO"))
                    {

                        // Looks for the exact row for this group type, form name and number, with
                        // FORMNO compared as text. If that row is absent, the group type's
                        // repository data is loaded for that ID.
                        var resultSIForm = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].
                            Select(String.Format("OBJID='{0}' AND OBJTYPE ='{1}' AND SIFORMNAME = '{2}' AND FORMNO = '{3}' ", groupTypeId.ToUpperInvariant(), "GROUP_TYPE", theSIFormName.ToUpperInvariant(), siFormNumber));
                        if (resultSIForm.Length == 0)
                        {
                            SIMCDataRepository.Instance().LoadGroupTypeRepositoryData(TheConnection, uInfo, groupTypeId.ToUpperInvariant());
                        }
                    }
                    else
                    {
                        // The store is null, holds at most one table, or lacks LABOBJSPECINFO, so
                        // the group type data is loaded without checking.
                        SIMCDataRepository.Instance().LoadGroupTypeRepositoryData(TheConnection, uInfo, groupTypeId.ToUpperInvariant());
                    }

                    // The form's repository data is loaded on every call, before the rows are
                    // searched again.
                    SIMCDataRepository.Instance().LoadSIFormRepositoryData(TheConnection, uInfo, theSIFormName);
                    DataRow[] resultSIForms = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJSPECINFO"].
                            Select(String.Format("OBJID='{0}' AND OBJTYPE ='{1}' AND SIFORMNAME = '{2}' AND FORMNO = '{3}' ", groupTypeId.ToUpperInvariant(), "GROUP_TYPE", theSIFormName.ToUpperInvariant(), siFormNumber));
                    // Existing rows keep their stored number; if more than one row matches, Add
                    // reduces them to one entry.
                    if (resultSIForms.Length > 0)
                    {
                        foreach (DataRow siForm in resultSIForms)
                        {
                            SIForm sSiForm = new SIForm(uInfo, theConnection);
                            sSiForm.SIFormName = siForm["SIFORMNAME"].ToString();
                            sSiForm.SIFormNo = Convert.ToInt32(siForm["FORMNO"].ToString(), CultureInfo.CurrentCulture);
                            sSiForm.LoadSIFields(ObjectType.GroupType, groupTypeId);
                            Add(sSiForm);
                        }
                    }
                    else
                    {
                        // With no stored row, a new form is added without a number, so
                        // siFormNumber is not applied and Add gives it Count + 1.
                        SIForm siForm = new SIForm(uInfo, theConnection);
                        siForm.SIFormName = theSIFormName;
                        Add(siForm);
                        // Add runs before LoadSIFields here, so the number Add assigns is the one
                        // copied onto the fields.
                        siForm.LoadSIFields(ObjectType.GroupType, groupTypeId);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void DeleteSIForm(ObjectType objType, string groupTypeID, string theSIFormName, int siFormNo)
        {
            try
            {
                if (Count > 0)
                {
                    // Takes the first form whose name matches ignoring case and whose number
                    // matches exactly; no match, or an empty list, deletes nothing. The form stays
                    // in the list. The caller's name, not the stored one, goes to Delete, which
                    // also ignores the number.
                    SIForm form = list.FirstOrDefault(p => p.SIFormName.Equals(theSIFormName, StringComparison.OrdinalIgnoreCase) && p.SIFormNo.Equals(siFormNo));
                    if (form != null)
                    {
                        form.Delete(objType, groupTypeID, theSIFormName);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void Save(ObjectType objType, string groupTypeID, DbTransaction theTrans)
        {
            try
            {
                if (Count > 0)
                {
                    foreach (SIForm theSiForm in list)
                    {
                        // Group and group type variant: list order, one transaction, and the first
                        // exception stops the rest.
                        theSiForm.Save(objType, groupTypeID, theTrans);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
