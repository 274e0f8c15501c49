/*
 * Keeps the user-defined columns of the LABOBJMAILLIST table as a list of MailListAddressUserField
 * items, each holding a column name, caption, .NET type name, maximum length and value. Both Load
 * methods query the table through the shared connection, skip nine fixed key columns and build one
 * item per remaining column. The first Load takes values from the first row that matches a sample
 * and number; the other keeps only the column layout and leaves every value empty. WriteToXML and
 * LoadFromXML carry the same five attributes to and from XML. Every load clears the list only when
 * it has items to add, so an empty result keeps the earlier contents.
 */
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// Items are added through the base list. Each item gets this instance's connection, so the
    /// items share the database the list was loaded from.
    /// </summary>
    public class MailListAddressUserFields : LWList<MailListAddressUserField>, ILWListOperations
    {
        /// <summary>
        /// When this is null, both Load methods return at once and change nothing.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Only its DatabaseType is read, to turn the SQL text into a command string. Both Load
        /// methods need it to be non-null once the connection is set.
        /// </summary>
        private readonly UserInfo uInfo;

        public Database TheConnection
        {
            get { return theConnection; }
        }

        /// <summary>
        /// Leaves both the connection and the user info null, so any Load on such an instance does
        /// nothing.
        /// </summary>
        private MailListAddressUserFields() : base() { }

        /// <summary>
        /// A constructor to set the user info and the connection used for the mail list address user fields
        /// </summary>
        /// <param name="uInfo">An instance of "UserInfo" class containing userInfo details</param>
        /// <param name="theConnection">An object of "Database" class</param>
        public MailListAddressUserFields(UserInfo uInfo, Database theConnection)
            : base()
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// A method to create and return an XML representation of the contents
        /// of this class
        /// </summary>
        /// <returns>An XML of this instance</returns>
        public System.Xml.Linq.XElement WriteToXML()
        {
            System.Xml.Linq.XElement element;
            try
            {
                // An empty list yields an empty MALILISTADDRUSERFIELDS element. Width is written
                // in invariant culture so that LoadFromXML can parse it back. XAttribute throws
                // ArgumentNullException for a null value, so a null Name, Abbreviation, DataType
                // or CurrentValue aborts the whole write.
                element = new System.Xml.Linq.XElement("MALILISTADDRUSERFIELDS",
                from usrField in this.list
                select new System.Xml.Linq.XElement("MALILISTADDRUSERFIELD",
                    new System.Xml.Linq.XAttribute("NAME", usrField.Name),
                    new System.Xml.Linq.XAttribute("ABBREVIATION", usrField.Abbreviation),
                    new System.Xml.Linq.XAttribute("DATATYPE", usrField.DataType),
                    new System.Xml.Linq.XAttribute("WIDTH", usrField.Width.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("CURRENTVALUE", usrField.CurrentValue)));
            }
            catch
            {
                // Rethrows with the original stack trace and adds nothing. Any failure reaches the
                // caller unchanged.
                throw;
            }
            return element;
        }

        /// <summary>
        /// A method to load the values from the xml element
        /// </summary>
        /// <param name="ele"> XElement containing details of this class object</param>
        /// <returns>true if values are loaded successfully else false</returns>
        public bool LoadFromXML(System.Xml.Linq.XElement ele)
        {
            bool returnValue;
            System.Collections.Generic.IEnumerable<MailListAddressUserField> mailListAddrUserFields;
            try
            {
                // ele must be the parent of the element WriteToXML returns, because the query
                // looks for a MALILISTADDRUSERFIELDS child. If that child is missing, Elements is
                // called on null and throws. The query is lazy: Count enumerates it once, the
                // foreach enumerates it again, and only the objects from the second pass are
                // added.
                mailListAddrUserFields = from eleUserField in
                                     ele.Element("MALILISTADDRUSERFIELDS").Elements("MALILISTADDRUSERFIELD")
                                    select new MailListAddressUserField(this.theConnection)
                                    {
                                        // Missing attributes become null strings. A missing WIDTH
                                        // becomes 0, because Convert.ToInt32 returns 0 for a null
                                        // string. A WIDTH that is not a number throws
                                        // FormatException.
                                        Name = (string)eleUserField.Attribute("NAME"),
                                        Abbreviation = (string)eleUserField.Attribute("ABBREVIATION"),
                                        DataType = (string)eleUserField.Attribute("DATATYPE"),
                                        Width = System.Convert.ToInt32((string)eleUserField.Attribute("WIDTH"), System.Globalization.CultureInfo.InvariantCulture),
                                        CurrentValue = (string)eleUserField.Attribute("CURRENTVALUE")
                                    };

                // With no field elements, the current items stay and the method still returns
                // true.
                if (mailListAddrUserFields.Count() > 0)
                {
                    this.Clear();
                    foreach (MailListAddressUserField mailListAddrUserField in mailListAddrUserFields)
                    {
                        this.Add(mailListAddrUserField);
                    }
                }
                // True whenever no exception occurs, even when nothing was loaded. False is never
                // returned; failures surface as exceptions.
                returnValue = true;
            }
            catch
            {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// A method to load user fields for the mail address
        /// </summary>
        /// <param name="sampleNo">Sample No for which the user fields are required </param>
        /// <param name="mlrNum">MLR Number for which the user fields are required</param>
        public void Load(string sampleNo, int mlrNum)
        {
            // Declared outside the try so that the catch block can attach the SQL text built so
            // far to the exception.
            System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

            try
            {
                if (this.theConnection != null)
                {
                    cmdText.Append("SELECT * FROM LABOBJMAILLIST WHERE ");
                    // The sample number is upper-cased in invariant culture and has its quotes
                    // doubled for SQL. Only SAMPLE objects are selected.
                    cmdText.Append("(OBJID='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(System.Globalization.CultureInfo.InvariantCulture)) +
                     "') AND OBJTYPE='SAMPLE' ");
                    // mlrNum is formatted with the current culture.
                    cmdText.Append("AND (OBJNUMB= " + mlrNum.ToString() + ")");

                    using (System.Data.DataSet mlAddUserFields = this.theConnection.ExecuteDataSet(System.Data.CommandType.Text,
                            LWBusinessLayer.CommonFunctions.GetCommandString(cmdText.ToString(), this.uInfo.DatabaseType)))
                    {
                        if (mlAddUserFields != null)
                        {
                            // No matching row leaves the list unchanged, as a null connection
                            // does.
                            if (Enumerable.Any(mlAddUserFields.Tables[0].Rows.OfType<System.Data.DataRow>()))
                            {
                                this.Clear();
                                using (System.Data.DataTable userFieldsTable = mlAddUserFields.Tables[0])
                                {

                                    // Each column not in the excluded set becomes one field. For
                                    // example, columns SAMPNO, OBJID, ATTN and CITY give two
                                    // fields, ATTN and CITY, in table order.
                                    for (int columnIndex = 0; columnIndex < userFieldsTable.Columns.Count; columnIndex++)
                                    {
                                        // Column names are compared in upper case, so Objid and
                                        // OBJID are both skipped.
                                        if ((userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "SAMPNO") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "MLRNUM") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "DOCTYPE") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "ADDRTYPE") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "PRIMARY") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJID") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJTYPE") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJNUMB") &&
                                            (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "HSEC"))
                                        {
                                            string usrFieldName = userFieldsTable.Columns[columnIndex].ColumnName;
                                            // DataColumn.Caption returns the column name when no
                                            // caption is set, so the abbreviation often equals the
                                            // name.
                                            string usrFieldAbbrev = userFieldsTable.Columns[columnIndex].Caption;
                                            // This is the CLR type name, for example
                                            // "System.String", not a database type name.
                                            string usrFieldDataType = userFieldsTable.Columns[columnIndex].DataType.ToString();
                                            // MaxLength is -1 when the provider gives no length,
                                            // for example for numeric columns.
                                            int usrFieldWidth = userFieldsTable.Columns[columnIndex].MaxLength;
                                            // Only the first matching row supplies values, even
                                            // when several rows match. A DBNull value becomes an
                                            // empty string.
                                            string usrFieldValue = userFieldsTable.Rows[0][columnIndex].ToString();

                                            MailListAddressUserField mlUserField = new MailListAddressUserField(usrFieldName,
                                                                                                                usrFieldAbbrev,
                                                                                                                usrFieldDataType,
                                                                                                                usrFieldWidth,
                                                                                                                usrFieldValue,
                                                                                                                this.theConnection);
                                            base.Add(mlUserField);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Attaches the SQL text to the exception, then rethrows it unchanged. An error
                // that occurs while the query is still being built carries only the text appended
                // up to that point.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdText.ToString());
                throw;
            }
        }

        /// <summary>
        ///  A method to load user fields for the mail address
        /// </summary>
        public override void Load()
        {
            System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

            try
            {
                if (this.theConnection != null)
                {
                    // No WHERE clause is used. The rows are read only to learn the column layout.
                    cmdText.Append("SELECT * FROM LABOBJMAILLIST");

                    using (System.Data.DataSet mlAddUserFields = this.theConnection.ExecuteDataSet(System.Data.CommandType.Text,
                            LWBusinessLayer.CommonFunctions.GetCommandString(cmdText.ToString(), this.uInfo.DatabaseType)))
                    {
                        if (mlAddUserFields != null)
                        {
                            // Even though no row values are used, an empty table still leaves the
                            // list unchanged, because this check comes before the list is cleared.
                            if (Enumerable.Any(mlAddUserFields.Tables[0].Rows.OfType<System.Data.DataRow>()))
                            {
                                // Clears only once rows exist, so a failing query keeps the old
                                // fields.
                                this.Clear();
                                using (System.Data.DataTable userFieldsTable = mlAddUserFields.Tables[0])
                                {

                                    for (int columnIndex = 0; columnIndex < userFieldsTable.Columns.Count; columnIndex++)
                                    {
                                        if ((userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "SAMPNO") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "MLRNUM") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "DOCTYPE") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "ADDRTYPE") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "PRIMARY") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJID") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJTYPE") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "OBJNUMB") &&
                                           (userFieldsTable.Columns[columnIndex].ColumnName.ToUpper(System.Globalization.CultureInfo.InvariantCulture) != "HSEC"))
                                        {
                                            string usrFieldName = userFieldsTable.Columns[columnIndex].ColumnName;
                                            string usrFieldAbbrev = userFieldsTable.Columns[columnIndex].Caption;
                                            string usrFieldDataType = userFieldsTable.Columns[columnIndex].DataType.ToString();
                                            int usrFieldWidth = userFieldsTable.Columns[columnIndex].MaxLength;
                                            // Every field gets an empty value, so this overload
                                            // gives only the column definitions and never row
                                            // data.
                                            string usrFieldValue = "";

                                            MailListAddressUserField mlUserField = new MailListAddressUserField(usrFieldName,
                                                                                                                usrFieldAbbrev,
                                                                                                                usrFieldDataType,
                                                                                                                usrFieldWidth,
                                                                                                                usrFieldValue,
                                                                                                                this.theConnection);
                                            base.Add(mlUserField);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Same handling as the other Load: the full SELECT text is attached to the
                // exception, and the original exception is rethrown.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdText.ToString());
                throw;
            }
        }
    }

}
