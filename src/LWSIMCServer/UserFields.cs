/*
 * Holds the user-defined field values for one location or one sample as a list of UserField items.
 * Load fills the list from the first matching row of an in-memory data store, using USERFLDS for
 * locations and SUSERFLDS for every other object type, and turns each non-key column into one
 * field. Save writes sample fields back to the SUSERFLDS database table inside the caller's
 * transaction. It deletes the sample's existing row and inserts a fresh one, but only when some
 * field is flagged as modified, and it then clears every flag. WriteToXML and LoadFromXML carry
 * the fields as XML attributes, and the parameterless Load, Save, LoadDefault and IsObjectExist
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWUtilityBase;

namespace LWSIMCServer
{
    public class UserFields : LWList<UserField>, ILWListOperations
    {
        /// <summary>
        /// Used for the SQL in Save and passed to each UserField that is created. When it is null,
        /// Save does nothing.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Supplies the database type used to format command text and the HSec value written into
        /// each inserted row.
        /// </summary>
        private readonly UserInfo uInfo;
        public Database TheConnection
        {
            get { return this.theConnection; }
        }

        /// <summary>
        /// Private, so a list can only be built with a user and a connection.
        /// </summary>
        private UserFields() { }

        public UserFields(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        public void LoadDefault()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Produces one USERFIELDS element with a USERFIELD child for each item, each child
        /// carrying five attributes. Width is written in invariant culture so that LoadFromXML's
        /// invariant int.Parse reads it back; a width of 20 becomes WIDTH="20". A null Name,
        /// Abbreviation, DataType or CurrentValue makes the XAttribute constructor throw
        /// ArgumentNullException.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement xdUserFields;
            try
            {
                xdUserFields = new XElement("USERFIELDS",
                                            this.list.Select((UserField usrField) =>
                                                new XElement("USERFIELD",
                                                          new XAttribute("NAME", usrField.Name),
                                                          new XAttribute("ABBREVIATION", usrField.Abbreviation),
                                                          new XAttribute("DATATYPE", usrField.DataType),
                                                          new XAttribute("WIDTH", usrField.Width.ToString(CultureInfo.InvariantCulture)),
                                                          new XAttribute("CURRENTVALUE", usrField.CurrentValue)
                                                          )));

            }
            catch
            {
                throw;
            }
            return xdUserFields;
        }

        /// <summary>
        /// Expects ele to contain a USERFIELDS child rather than be that element; if the child is
        /// missing, the call throws. A missing text attribute becomes null through the string cast,
        /// but a missing WIDTH makes int.Parse throw. The query is lazy: Count() runs it once and
        /// the foreach runs it again, creating new UserField objects the second time.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            bool result;
            try
            {
                IEnumerable<UserField> UserFields =
                        from eleUserField in ele.Element("USERFIELDS").Elements("USERFIELD")
                        select new UserField(theConnection)
                        {
                            Name = (string)eleUserField.Attribute("NAME"),
                            Abbreviation = (string)eleUserField.Attribute("ABBREVIATION"),
                            DataType = (string)eleUserField.Attribute("DATATYPE"),
                            Width = int.Parse((string)eleUserField.Attribute("WIDTH"), CultureInfo.InvariantCulture),
                            CurrentValue = (string)eleUserField.Attribute("CURRENTVALUE")
                        };
                // The list is cleared only when the XML holds at least one field, so an empty
                // USERFIELDS keeps the current list and still returns true.
                if (UserFields.Count() > 0)
                {
                    this.Clear();
                    foreach (UserField usrf in UserFields)
                    {
                        Add(usrf);
                    }
                }
                result = true;
            }
            catch
            {
                throw;
            }
            return result;
        }

        public override bool IsObjectExist(UserField searchObject)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The code is upper-cased and its single quotes are doubled for the DataTable.Select
        /// filter; for example, ab'c becomes AB''C. Only the first matching row is read. When no
        /// row matches, the current list is left unchanged.
        /// </summary>
        public void Load(ObjectType objType, string objCode)
        {
            StringBuilder sbError = new StringBuilder();
            try
            {
                DataRow[] rows = null;
                if (objType == ObjectType.Location)
                {
                    rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["USERFLDS"].Select("LOCCODE = '" + objCode.ToUpper(CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                }
                else
                {
                    rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SUSERFLDS"].Select("SAMPNO = '" + objCode.ToUpper(CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                }
                if (rows.Length > 0)
                {
                    this.Clear();

                    // Walks the table's columns and skips LOCCODE, SAMPNO and HSEC in any letter
                    // case. For each remaining column, the name becomes Name, the Caption becomes
                    // Abbreviation, the CLR type's full name (such as System.Int32) becomes
                    // DataType, and MaxLength becomes Width.
                    for (int i = 0; i < rows[0].Table.Columns.Count; i++)
                    {
                        if (rows[0].Table.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "LOCCODE" && rows[0].Table.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "SAMPNO" && rows[0].Table.Columns[i].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "HSEC")
                        {
                            string uFieldValue = "";
                            string uFieldName = rows[0].Table.Columns[i].ColumnName;
                            string uFieldAb = rows[0].Table.Columns[i].Caption;
                            string uFieldDataType = rows[0].Table.Columns[i].DataType.ToString();
                            int uFieldSize = rows[0].Table.Columns[i].MaxLength;
                            // Date values are stored as round-trip "o" strings, which Save later
                            // reads back with invariant culture. DBNull yields an empty string,
                            // which fails TryParse and stays empty.
                            if (uFieldDataType == "System.DateTime")
                            {
                                string strDate = rows[0][i].ToString();
                                DateTime dtValue;
                                if (DateTime.TryParse(strDate, out dtValue))
                                    uFieldValue = Convert.ToDateTime(dtValue).ToString("o");
                                else uFieldValue = "";
                            }
                            else
                            {
                                uFieldValue = rows[0][i].ToString();
                            }
                            UserField uf = new UserField(uFieldName, uFieldAb, uFieldDataType, uFieldSize, uFieldValue, theConnection);
                            // Sample fields start out unmodified, so Save rewrites the row only
                            // after a later change. Location fields keep the flag that the
                            // UserField constructor assigns.
                            if (objType != ObjectType.Location)
                                uf.PropModifiedFlag = false;
                            base.Add(uf);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sbError.ToString());
                throw;
            }
        }

        public override void Load()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing when there is no connection, when the list is empty, or when no field is
        /// flagged modified. Otherwise it runs a count query without the transaction, then deletes
        /// and inserts within theTrans, and finally resets every field's flag.
        /// </summary>
        public void Save(string sampleNo, DbTransaction theTrans)
        {
            StringBuilder sbError = new StringBuilder();
            try
            {
                if (theConnection != null)
                {
                    if (this.Count > 0)
                    {
                        // A single modified field is enough to rewrite the whole row with every
                        // field's value.
                        UserField usrFld = this.FirstOrDefault(p => p.PropModifiedFlag == true);
                        if (usrFld != null)
                        {
                            sbError.Append("SELECT COUNT(*) FROM SUSERFLDS WHERE ");
                            sbError.Append(" SAMPNO='" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(CultureInfo.InvariantCulture)) + "'");

                            object usrFldCount = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(sbError.ToString(), uInfo.DatabaseType));

                            // When the scalar comes back non-null, the sample's existing SUSERFLDS
                            // rows are deleted so that the INSERT below replaces them rather than
                            // adding a second row.
                            if (usrFldCount != null)
                            {
                                sbError.Length = 0;
                                sbError.Append("DELETE FROM SUSERFLDS WHERE ");
                                sbError.Append(" SAMPNO='" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(CultureInfo.InvariantCulture)) + "'");
                                System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", this.GetType().Name, sbError.ToString()));
                                theConnection.ExecuteNonQuery(theTrans, CommandType.Text, sbError.ToString());
                            }

                            // Column names are taken from the in-memory SUSERFLDS table, so every
                            // field name must exist there. GetUserFieldColumnName throws
                            // otherwise, and the catch below reports that as a schema mismatch.
                            DataTable sampleUserFieldTable = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SUSERFLDS"];
                            sbError.Length = 0;
                            sbError.Append("INSERT INTO SUSERFLDS (SAMPNO,");
                            // The column loop and the value loop use the same filter and order, so
                            // the nth column lines up with the nth value. SAMPNO is written first
                            // and hSec last, which is why LOCCODE and HSEC are skipped here.
                            foreach (UserField uf in this)
                            {
                                if (uf.Name.ToUpper(CultureInfo.InvariantCulture) != "LOCCODE" && uf.Name.ToUpper(CultureInfo.InvariantCulture) != "HSEC")
                                {
                                    sbError.Append(GetUserFieldColumnName(sampleUserFieldTable, uf.Name) + ",");
                                }
                            }
                            sbError.Append("hSec) VALUES (");
                            sbError.Append("'" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(CultureInfo.InvariantCulture)) + "',");
                            foreach (UserField uf in this)
                            {
                                if (uf.Name.ToUpper(CultureInfo.InvariantCulture) != "LOCCODE" && uf.Name.ToUpper(CultureInfo.InvariantCulture) != "HSEC")
                                {
                                    // Strings are quoted with their single quotes fixed. Dates go
                                    // through QueryDateTime for the database type, or become ''
                                    // when empty. Numeric types are parsed in the current culture
                                    // and written in invariant culture, with an empty value
                                    // becoming 0; for example, "3,5" as System.Double under a
                                    // comma-decimal culture becomes 3.5. Any other type is parsed
                                    // as decimal.
                                    switch (uf.DataType.ToUpper(CultureInfo.InvariantCulture))
                                    {
                                        case "SYSTEM.STRING":
                                            sbError.Append("'" + CommonFunctions.FixSingleQuotes4SQL(uf.CurrentValue) + "',");
                                            break;
                                        case "SYSTEM.DATETIME":
                                            if (string.IsNullOrEmpty(uf.CurrentValue))
                                            { sbError.Append("'',"); }
                                            else
                                            {
                                                // Invariant culture reads the "o" strings that Load
                                                // produces.
                                                sbError.Append(CommonFunctions.QueryDateTime(Convert.ToDateTime(uf.CurrentValue, CultureInfo.InvariantCulture), uInfo.DatabaseType) + ",");
                                            }
                                            break;
                                        case "SYSTEM.INT16":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : short.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        case "SYSTEM.INT32":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : int.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        case "SYSTEM.INT64":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : long.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        case "SYSTEM.DECIMAL":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : decimal.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        case "SYSTEM.DOUBLE":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : double.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        case "SYSTEM.SINGLE":
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : float.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                        default:
                                            sbError.Append(string.IsNullOrEmpty(uf.CurrentValue) ? "0" : decimal.Parse(uf.CurrentValue, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                                            sbError.Append(",");
                                            break;
                                    }
                                }
                            }
                            // Fills the final hSec column named in the column list.
                            sbError.Append(uInfo.HSec.ToString());
                            sbError.Append(")");

                            System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", this.GetType().Name, sbError.ToString()));
                            theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sbError.ToString(), uInfo.DatabaseType));

                            // Flags are cleared only after the INSERT succeeds. If anything throws
                            // first, the flags stay set and a later Save writes the row again.
                            foreach (UserField uf in this)
                            {
                                uf.PropModifiedFlag = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including number parse errors, is reported as a schema mismatch
                // that wraps the original exception and records the SQL built so far.
                Exception schemaException = new Exception("'USERFLDS' and 'SUSERFLDS' table has schema mismatch. " + ex.Message, ex);
                CommonSIMCFunctions.SetLastSQLCauseException(ref schemaException, sbError.ToString());
                throw schemaException;
            }
        }

        public override void Save()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the table's own spelling of the column. DataColumnCollection lookups ignore
        /// letter case, so abc maps to a column named ABC.
        /// </summary>
        private static string GetUserFieldColumnName(DataTable table, string name)
        {
            if (table == null || string.IsNullOrEmpty(name) || !table.Columns.Contains(name))
                throw new ArgumentException("Unknown user field column: " + name);
            return table.Columns[name].ColumnName;
        }
    }
}
