/*
 * Builds, and in one path runs, the SQL that stores a single specification-info field value in
 * LABOBJSPECINFO or SPECINFO for the SAMPLE, SAMP_ANALYSIS, GROUP and GROUP_TYPE object kinds.
 * SIField adds a field's number, form, label and layout values to the name, current value and
 * connection held by CustomField. Each setter raises a change notification only when the value
 * differs. Every save path first selects the row by its key to choose between UPDATE and INSERT,
 * and uses UserInfo for the database type and user name. Save(sampleNo, aCode, ...) executes its
 * statement, while Save(groupID, ...) and CreateDBOperationStatements return the built text
 * instead.
 */
using System;
using System.Text;
using PRILETOR.LWServiceDataContracts;
using LWBusinessLayer;
using LWBusinessLayer.Extensions;
using SC = LWBusinessLayer.CommonFunctions;

namespace LWSIMCServer
{
    /// <summary>
    /// Name, CurrentValue, TheConnection, PropModifiedFlag and RaisePropertyChanged are used here
    /// without being declared, so they come from CustomField; the save paths build their keys and
    /// values from them.
    /// </summary>
    public class SIField : CustomField
    {
        #region Class Level Members

        /// <summary>
        /// Set by both public constructors and left null by the private one. DatabaseType selects
        /// the command text and date expression, UserName is upper-cased into MODUSER, and HSec is
        /// written to SPECINFO rows.
        /// </summary>
        private readonly UserInfo uInfo;
        /// <summary>
        /// Key column for the SPECINFO paths (SIFLDNUM) and for the GROUP and GROUP_TYPE lookups
        /// (FIELDNUM). The LABOBJSPECINFO sample paths key on Name instead and write this value
        /// into FIELDNUM only on insert.
        /// </summary>
        private int fieldNo;
        private string label;
        /// <summary>
        /// Written as FORMNO and part of every LABOBJSPECINFO lookup and update, so one object can
        /// hold separate rows for the same field on different forms.
        /// </summary>
        private int formNumber;
        /// <summary>
        /// Held in the form returned by FixSingleQuotes4SQL and upper-cased. It is written only on
        /// INSERT, into SIFORMNAME, and is never part of a lookup key.
        /// </summary>
        private string siFormName;
        private int fieldTop;
        private int fieldLeft;
        private int fieldFontSize;
        private int fieldFontColor;
        private int fieldRequired;
        private string fieldFontName;
        private int fieldLength;
        private string fieldOther;
        private int fieldTabIndex;
        /// <summary>
        /// Optional callback, called only by the SAMP_ANALYSIS path of Save after its write
        /// succeeds, with the value read before the write as OldValue. If it is null, no audit
        /// entry is made.
        /// </summary>
        public SIMC.WriteToAuditLogDelegate WriteToAuditLog;
        #endregion

        #region Properties

        public int FieldNo
        {
            get { return fieldNo; }
            set
            {
                // Each setter returns early when the value is unchanged, so RaisePropertyChanged
                // fires only on a real change. Every property below follows the same pattern.
                if (fieldNo == value)
                    return;
                fieldNo = value;
                RaisePropertyChanged("FieldNo");
            }
        }

        /// <summary>
        /// The backing field holds the value as passed through FixSingleQuotes4SQL, and Save writes
        /// that stored form straight into FLDPROMPT or FLDTITLE. The getter returns the result of
        /// RemoveSingleQuotesReplace4SQL. The setter compares the new raw value with the stored,
        /// converted text.
        /// </summary>
        public string Label
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(label); }
            set
            {
                if (label == value)
                    return;
                label = CommonFunctions.FixSingleQuotes4SQL(value);
                RaisePropertyChanged("Label");
            }
        }

        internal int FormNumber
        {
            get { return formNumber; }
            set
            {
                if (formNumber == value)
                    return;
                formNumber = value;
                RaisePropertyChanged("FormNumber");
            }
        }

        /// <summary>
        /// Stores the converted value upper-cased. Save calls ToUpperInvariant on it again when
        /// inserting, which leaves it as it is.
        /// </summary>
        internal string SIFormName
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(siFormName); }
            set
            {
                if (siFormName == value)
                    return;
                siFormName = SC.FixSingleQuotes4SQL(value).ToUpperInvariant();
                RaisePropertyChanged("SIFormName");
            }
        }

        /// <summary>
        /// FieldTop through FieldTabIndex hold layout values only; none of the save methods writes
        /// them.
        /// </summary>
        public int FieldTop
        {
            get { return fieldTop; }
            set
            {
                if (fieldTop == value)
                    return;
                fieldTop = value;
                RaisePropertyChanged("FieldTop");
            }
        }

        public int FieldLeft
        {
            get { return fieldLeft; }
            set
            {
                if (fieldLeft == value)
                    return;
                fieldLeft = value;
                RaisePropertyChanged("FieldLeft");
            }
        }

        public int FieldFontSize
        {
            get { return fieldFontSize; }
            set
            {
                if (fieldFontSize == value)
                    return;
                fieldFontSize = value;
                RaisePropertyChanged("FieldFontSize");
            }
        }

        public int FieldFontColor
        {
            get { return fieldFontColor; }
            set
            {
                if (fieldFontColor == value)
                    return;
                fieldFontColor = value;
                RaisePropertyChanged("FieldFontColor");
            }
        }

        public int FieldRequired
        {
            get { return fieldRequired; }
            set
            {
                if (fieldRequired == value)
                    return;
                fieldRequired = value;
                RaisePropertyChanged("FieldRequired");
            }
        }

        /// <summary>
        /// Stored and returned through the same quote conversions as Label, but no save path writes
        /// this value.
        /// </summary>
        public string FieldFontName
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(fieldFontName); }
            set
            {
                if (fieldFontName == value)
                    return;
                fieldFontName = CommonFunctions.FixSingleQuotes4SQL(value);
                RaisePropertyChanged("FieldFontName");
            }
        }

        public int FieldLength
        {
            get { return fieldLength; }
            set
            {
                if (fieldLength == value)
                    return;
                fieldLength = value;
                RaisePropertyChanged("FieldLength");
            }
        }

        public string FieldOther
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(fieldOther); }
            set
            {
                if (fieldOther == value)
                    return;
                fieldOther = CommonFunctions.FixSingleQuotes4SQL(value);
                RaisePropertyChanged("FieldOther");
            }
        }

        public int FieldTabIndex
        {
            get { return fieldTabIndex; }
            set
            {
                if (fieldTabIndex == value)
                    return;
                fieldTabIndex = value;
                RaisePropertyChanged("FieldTabIndex");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves uInfo and every string field null.
        /// </summary>
        private SIField()
        {
        }

        /// <summary>
        /// Sets the three string fields to String.Empty rather than null, so the getters and the
        /// concatenation in Save have a value. siFormName is not initialised, so SIFormName must be
        /// set before any INSERT path runs, because those paths call ToUpperInvariant on it.
        /// </summary>
        public SIField(UserInfo uInfo, Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection)
            : base(theConnection)
        {
            label = String.Empty;
            fieldFontName = String.Empty;
            fieldOther = String.Empty;
            this.uInfo = uInfo;
        }

        /// <summary>
        /// Assigns FieldNo and Label through their properties, so label is stored in its converted
        /// form and change notifications are raised. The other values go to the CustomField
        /// constructor. FieldFontName, FieldOther and SIFormName stay null.
        /// </summary>
        public SIField(int fieldNo, string label, string name, string abbrev, string dataType, int width, string currentValue, UserInfo uInfo, Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection)
            : base(name, abbrev, dataType, width, currentValue, theConnection)
        {
            FieldNo = fieldNo;
            Label = label;
            this.uInfo = uInfo;
        }
        #endregion

        #region Save

        /// <summary>
        /// Writes this field's CurrentValue for one sample on the caller's transaction.
        /// SIMC.use_62_platform and whether aCode is given choose the table and key. Nothing is
        /// written when the connection is missing or PropModifiedFlag is false. After a successful
        /// write the flag is cleared, so a second call without a new change does nothing.
        /// </summary>
        public void Save(string sampleNo, string aCode, System.Data.Common.DbTransaction theTrans)
        {
            StringBuilder strBld = new StringBuilder();
            try
            {
                if (TheConnection == null)
                    return;
                // When SIMC.use_62_platform is set, values go to LABOBJSPECINFO keyed by OBJID,
                // OBJTYPE, SIFLDNAME and FORMNO. Otherwise they go to SPECINFO keyed by SAMPNO,
                // ACODE and SIFLDNUM.
                if (SIMC.use_62_platform)
                {
                    #region New SI Data Management
                    if (!string.IsNullOrEmpty(aCode))
                    {
                        #region SAMP_ANALYSIS sif
                        // An unmodified field returns here, before any query is sent.
                        if (PropModifiedFlag == false)
                            return;
                        strBld.Length = 0;
                        // OBJID joins the upper-cased sample number and analysis code with "_|_":
                        // sampleNo "s1" and aCode "ph" give "S1_|_PH". The lookup also reads
                        // FLDVALUE so the previous value can go into the audit entry.
                        strBld.Append(string.Format("SELECT LABOBJSPECINFO.FIELDNUM, LABOBJSPECINFO.FLDVALUE FROM LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID='{0}' AND LABOBJSPECINFO.OBJTYPE='SAMP_ANALYSIS' AND SIFLDNAME='{1}' AND FORMNO={2}",
                            CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant()),
                            Name,
                            formNumber));

                        using (var rdr = TheConnection.ExecuteReader(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType)))
                        {
                            // A null reader ends the call with nothing written and
                            // PropModifiedFlag still set.
                            if (rdr == null)
                                return;

                            string oldValue = null;
                            if (rdr.Read())
                            {
                                // oldValue stays null both when no row exists and when the row's
                                // FLDVALUE is NULL. The IsDBNull check is needed because GetString
                                // throws on a NULL column.
                                oldValue = rdr.IsDBNull(1) ? null : rdr.GetString(1);
                                strBld.Length = 0;
                                strBld.Append("UPDATE LABOBJSPECINFO SET ");
                                strBld.Append("FLDVALUE='" + CurrentValue + "',");
                                // The text from QueryDateTimeServerUtcNow is appended without
                                // quotes, unlike the other values. The SPECINFO paths pass
                                // DateTime.Now to QueryDateTime instead.
                                strBld.Append("MODDATE =" + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                                strBld.Append("MODUSER ='" + uInfo.UserName.ToUpperInvariant() + "' ");
                                // The WHERE clause repeats the lookup key, so the update targets
                                // the row the SELECT found.
                                strBld.Append(string.Format("WHERE OBJID='{0}' AND OBJTYPE ='SAMP_ANALYSIS' AND SIFLDNAME='{1}' AND FORMNO='{2}'",
                                    CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant()),
                                    Name,
                                    formNumber));
                            }
                            else
                            {
                                strBld.Length = 0;
                                // No row exists for this key yet, so a new one is inserted with
                                // the form name, field number and label as well as the value.
                                strBld.Append("INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) ");
                                strBld.Append("VALUES ( ");
                                strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant()) + "',");
                                strBld.Append("'SAMP_ANALYSIS',");
                                strBld.Append("'" + Name + "',");
                                strBld.Append("'" + formNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                                strBld.Append("'" + siFormName.ToUpperInvariant() + "',");
                                strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                                strBld.Append("'" + CurrentValue + "',");
                                strBld.Append("'" + label + "',");
                                strBld.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                                strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "'");
                                strBld.Append(")");
                            }
                            // The reader is closed before the write runs on the same transaction,
                            // because an open ADO.NET data reader generally blocks further
                            // commands on its connection.
                            rdr.Close();
                            // Debug.WriteLine is compiled only into DEBUG builds, so release
                            // builds do not trace the statement.
                            System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, strBld.ToString()));
                            TheConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType));
                            // The flag is cleared only after ExecuteNonQuery returns, so a failed
                            // write leaves the field marked as modified.
                            PropModifiedFlag = false;

                            // PropertyName combines FieldNo and Name: FieldNo 3 with Name "COLOR"
                            // gives "SI_SI3_COLOR". KeyPropertyValue is sampleNo exactly as
                            // passed, without the analysis code or upper-casing.
                            if (WriteToAuditLog != null)
                            {
                                WriteToAuditLog(new PropertyAuditLogData
                                {
                                    OldValue = oldValue,
                                    NewValue = CurrentValue,
                                    PropertyName = string.Format("SI_SI{0}_{1}", FieldNo, Name),
                                    KeyPropertyValue = sampleNo,
                                    ObjectType = LWAuditObjectType.Sample
                                });
                            }

                        }
                        #endregion

                    }
                    else
                    {
                        #region SAMPLE sif
                        // Sample-level value: OBJID is the upper-cased sample number alone and
                        // OBJTYPE is 'SAMPLE'. This path reads no old value and makes no audit
                        // entry.
                        if (PropModifiedFlag == false)
                            return;
                        strBld.Length = 0;
                        // Only whether a row exists matters here, so only FIELDNUM is selected.
                        strBld.Append(string.Format("SELECT LABOBJSPECINFO.FIELDNUM FROM LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID='{0}' AND LABOBJSPECINFO.OBJTYPE='SAMPLE' AND SIFLDNAME='{1}' AND FORMNO={2}",
                            CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()),
                            Name,
                            formNumber));

                        using (var rdr = TheConnection.ExecuteReader(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType)))
                        {
                            if (rdr == null)
                                return;

                            if (rdr.Read())
                            {
                                strBld.Length = 0;
                                strBld.Append("UPDATE LABOBJSPECINFO SET ");
                                strBld.Append("FLDVALUE='" + CurrentValue + "',");
                                strBld.Append("MODDATE =" + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                                strBld.Append("MODUSER ='" + uInfo.UserName.ToUpperInvariant() + "' ");
                                strBld.Append(string.Format("WHERE OBJID='{0}' AND OBJTYPE ='SAMPLE' AND SIFLDNAME='{1}' AND FORMNO='{2}'",
                                    CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()),
                                    Name,
                                    formNumber));
                            }
                            else
                            {
                                strBld.Length = 0;
                                strBld.Append("INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) ");
                                strBld.Append("VALUES ( ");
                                strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()) + "',");
                                strBld.Append("'SAMPLE',");
                                strBld.Append("'" + Name + "',");
                                strBld.Append("'" + formNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                                strBld.Append("'" + siFormName.ToUpperInvariant() + "',");
                                strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                                strBld.Append("'" + CurrentValue + "',");
                                strBld.Append("'" + label + "',");
                                strBld.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                                strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "'");
                                strBld.Append(")");
                            }
                            rdr.Close();
                            System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, strBld.ToString()));
                            TheConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType));
                            PropModifiedFlag = false;
                        }
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    // Without use_62_platform the SPECINFO table is used, keyed by sample,
                    // analysis code and field number rather than by field name and form.
                    if (!string.IsNullOrEmpty(aCode))
                    {
                        #region SPECINFO (existing sif)
                        if (PropModifiedFlag == false)
                            return;
                        strBld.Length = 0;
                        strBld.Append(string.Format("SELECT SPECINFO.SIFLDNUM FROM SPECINFO WHERE SAMPNO='{0}' AND ACODE='{1}' AND SIFLDNUM='{2}'", CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()), CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpperInvariant()), fieldNo));
                        // ExecuteScalar returns null when the SELECT finds no row, which leads to
                        // the INSERT branch; any row found leads to the UPDATE.
                        object oValue = TheConnection.ExecuteScalar(theTrans, System.Data.CommandType.Text, strBld.ToString());
                        if (oValue != null)
                        {
                            strBld.Length = 0;
                            strBld.Append("UPDATE SPECINFO SET");
                            strBld.Append(" FLDVALUE = '" + CurrentValue + "',");
                            // These SPECINFO paths take MODDATE from DateTime.Now on this machine,
                            // passed through QueryDateTime, and also write uInfo.HSec.
                            strBld.Append(" MODDATE = " + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                            strBld.Append(" MODUSER = '" + uInfo.UserName.ToUpperInvariant() + "',");
                            strBld.Append(" HSEC = " + uInfo.HSec);
                            strBld.Append(string.Format(" WHERE SAMPNO = '{0}' AND ACODE='{1}' and SIFLDNUM='{2}'", CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()), CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpperInvariant()), fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        else
                        {
                            strBld.Length = 0;
                            strBld.Append("INSERT INTO SPECINFO (SAMPNO, ACODE, SIFLDNUM, FLDTITLE, FLDVALUE, MODDATE, MODUSER, hSec) VALUES (");
                            strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()) + "',");
                            strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpperInvariant()) + "',");
                            strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                            strBld.Append("'" + label + "',");
                            strBld.Append("'" + CurrentValue + "',");
                            strBld.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                            strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "',");
                            strBld.Append("'" + uInfo.HSec + "'");
                            strBld.Append(")");

                        }
                        System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, strBld.ToString()));
                        TheConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType));
                        oValue = null;
                        PropModifiedFlag = false;

                        #endregion
                    }
                    else
                    {
                        #region SPECINFO (existing sif)
                        if (PropModifiedFlag == false)
                            return;
                        strBld.Length = 0;
                        // Sample-level rows store the literal '_SAMPLE_' in ACODE, so they sit in
                        // SPECINFO beside the analysis rows under the same sample number.
                        strBld.Append(string.Format("SELECT SPECINFO.SIFLDNUM FROM SPECINFO WHERE SAMPNO='{0}' AND ACODE='_SAMPLE_' AND SIFLDNUM='{1}'", CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()), fieldNo));
                        object oValue = TheConnection.ExecuteScalar(theTrans, System.Data.CommandType.Text, strBld.ToString());
                        if (oValue != null)
                        {
                            strBld.Length = 0;
                            strBld.Append("UPDATE SPECINFO SET");
                            strBld.Append(" FLDVALUE = '" + CurrentValue + "',");
                            strBld.Append(" MODDATE = " + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                            strBld.Append(" MODUSER = '" + uInfo.UserName.ToUpperInvariant() + "',");
                            strBld.Append(" HSEC = " + uInfo.HSec);
                            strBld.Append(string.Format(" WHERE SAMPNO = '{0}' AND ACODE='_SAMPLE_' and SIFLDNUM='{1}'", CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()), fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        else
                        {
                            strBld.Length = 0;
                            strBld.Append("INSERT INTO SPECINFO (SAMPNO, ACODE, SIFLDNUM, FLDTITLE, FLDVALUE, MODDATE, MODUSER, hSec) VALUES (");
                            strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpperInvariant()) + "',");
                            strBld.Append("'_SAMPLE_',");
                            strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                            strBld.Append("'" + label + "',");
                            strBld.Append("'" + CurrentValue + "',");
                            strBld.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                            strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "',");
                            strBld.Append("'" + uInfo.HSec + "'");
                            strBld.Append(")");

                        }
                        System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, strBld.ToString()));
                        TheConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType));
                        oValue = null;
                        PropModifiedFlag = false;

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // SetLastSQLCauseException receives whatever strBld holds at the failure: the
                // SELECT if the lookup failed, the UPDATE or INSERT if the write failed, or an
                // empty string if no text was built. The bare throw then rethrows the exception
                // with its stack trace.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, strBld.ToString());
                throw;
            }
        }

        /// <summary>
        /// Builds the UPDATE or INSERT for a GROUP's value of this field and returns the text
        /// without executing it. It returns an empty string when there is no connection, no change
        /// or no reader. The lookup runs on theTrans when one is given.
        /// </summary>
        public string Save(string groupID, System.Data.Common.DbTransaction theTrans)
        {
            StringBuilder strBld = new StringBuilder();
            try
            {
                if (TheConnection == null)
                    return string.Empty;

                #region Save GROUP SIF Data

                if (PropModifiedFlag == false)
                    return string.Empty;
                strBld.Length = 0;
                // Unlike the sample paths, GROUP rows are found by FIELDNUM and FORMNO, not by
                // SIFLDNAME. The INSERT still writes Name into SIFLDNAME.
                strBld.Append(string.Format("SELECT LABOBJSPECINFO.FIELDNUM FROM LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID='{0}' AND LABOBJSPECINFO.OBJTYPE='GROUP' AND FIELDNUM={1}" +
                            " AND FORMNO={2}",
                    CommonFunctions.FixSingleQuotes4SQL(groupID.ToUpperInvariant()),
                    fieldNo,
                    formNumber));

                using (var rdr = TheConnection.ExecuteReaderWithOptionalTransaction(TheConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType)), theTrans))
                {
                    if (rdr == null)
                        return string.Empty;
                    if (rdr.Read())
                    {
                        strBld.Length = 0;
                        strBld.Append("UPDATE LABOBJSPECINFO SET ");
                        strBld.Append("FLDVALUE='" + CurrentValue + "',");
                        strBld.Append("MODDATE =" + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                        strBld.Append("MODUSER ='" + uInfo.UserName.ToUpperInvariant() + "' ");
                        strBld.Append(string.Format("WHERE OBJID = '{0}' AND OBJTYPE = 'GROUP' AND FIELDNUM = '{1}' AND FORMNO = '{2}'",
                            CommonFunctions.FixSingleQuotes4SQL(groupID.ToUpperInvariant()),
                            fieldNo,
                            formNumber));
                    }
                    else
                    {
                        strBld.Length = 0;
                        strBld.Append("INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) ");
                        strBld.Append("VALUES ( ");
                        strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(groupID.ToUpperInvariant()) + "',");
                        strBld.Append("'GROUP',");
                        strBld.Append("'" + Name + "',");
                        strBld.Append("'" + formNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                        strBld.Append("'" + siFormName.ToUpperInvariant() + "',");
                        strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                        strBld.Append("'" + CurrentValue + "',");
                        strBld.Append("'" + label + "',");
                        strBld.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                        strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "'");
                        strBld.Append(")");
                    }
                    rdr.Close();
                    // The flag is cleared once the text is built, so a repeated call returns an
                    // empty string until PropModifiedFlag is set again.
                    PropModifiedFlag = false;
                }

                #endregion
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, strBld.ToString());
                throw;
            }
            return strBld.ToString();
        }

        /// <summary>
        /// Builds the UPDATE or INSERT for a GROUP_TYPE's value of this field and returns the text
        /// without running it. Unlike both Save overloads, it neither checks nor clears
        /// PropModifiedFlag, so it produces a statement on every call.
        /// </summary>
        public string CreateDBOperationStatements(ObjectType objType, string groupTypeID, System.Data.Common.DbTransaction theTrans)
        {
            StringBuilder strBld = new StringBuilder();
            try
            {
                if (TheConnection == null)
                    return string.Empty;

                // Any objType other than GroupType returns an empty string, because strBld is
                // never filled.
                if (objType == ObjectType.GroupType)
                {
                    strBld.Length = 0;
                    // Lookup key: the upper-cased groupTypeID as OBJID, OBJTYPE 'GROUP_TYPE', the
                    // field number and the form number.
                    strBld.Append(string.Format("SELECT LABOBJSPECINFO.FIELDNUM FROM LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID='{0}' AND LABOBJSPECINFO.OBJTYPE='GROUP_TYPE' AND FIELDNUM = '{1}' AND FORMNO = '{2}'",
                       CommonFunctions.FixSingleQuotes4SQL(groupTypeID.ToUpperInvariant()),
                       fieldNo,
                       formNumber));

                    using (var rdr = TheConnection.ExecuteReaderWithOptionalTransaction(TheConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(strBld.ToString(), uInfo.DatabaseType)), theTrans))
                    {
                        if (rdr == null)
                            return string.Empty;

                        if (rdr.Read())
                        {
                            strBld.Length = 0;
                            strBld.Append("UPDATE LABOBJSPECINFO SET ");
                            strBld.Append("FLDVALUE='" + CurrentValue + "',");
                            strBld.Append("MODDATE =" + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                            strBld.Append("MODUSER ='" + uInfo.UserName.ToUpperInvariant() + "' ");
                            strBld.Append(string.Format("WHERE OBJID='{0}' AND OBJTYPE ='GROUP_TYPE' AND FIELDNUM = '{1}' AND FORMNO = '{2}'",
                                CommonFunctions.FixSingleQuotes4SQL(groupTypeID.ToUpperInvariant()),
                                fieldNo,
                                formNumber));
                        }
                        else
                        {
                            strBld.Length = 0;
                            strBld.Append("INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) ");
                            strBld.Append("VALUES ( ");
                            strBld.Append("'" + CommonFunctions.FixSingleQuotes4SQL(groupTypeID.ToUpperInvariant()) + "',");
                            strBld.Append("'GROUP_TYPE',");
                            strBld.Append("'" + Name + "',");
                            strBld.Append("'" + formNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                            strBld.Append("'" + siFormName.ToUpperInvariant() + "',");
                            strBld.Append("'" + fieldNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + "',");
                            strBld.Append("'" + CurrentValue + "',");
                            strBld.Append("'" + label + "',");
                            strBld.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                            strBld.Append("'" + uInfo.UserName.ToUpperInvariant() + "'");
                            strBld.Append(")");
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, strBld.ToString());
                throw;
            }

            // Returns the UPDATE or INSERT text left in strBld after the lookup.
            return strBld.ToString();
        }
        #endregion
    }
}
