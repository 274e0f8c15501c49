/*
 * Keeps a sample's, group's or location's mail list addresses as an LWList of MailListAddress and
 * moves them between the LABOBJMAILLIST table, the in-memory SIMC data store and XML. Database and
 * data store reads both build one address per LABOBJMAILLIST row and turn each remaining column
 * into a MailListAddressUserField. Saving rebuilds rows with DELETE then INSERT statements run in
 * the caller's transaction. The ObjectType overload replaces all of an object's rows, while the
 * sample-number overload rewrites only addresses whose PropModifiedFlag is set and then clears it.
 * Addresses built through setters come out flagged as modified, but Load(sampleNo) clears the
 * flag, so what the sample-number Save writes depends on which loader filled the list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LWBusinessLayer;
using LWUtilityBase;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// A list of mail list addresses that can be filled from the database, the SIMC data store or
    /// XML, and saved back. Every address created here receives the same user info and connection
    /// that were passed to the list's constructor.
    /// </summary>
    public class MailListAddresses : LWList<MailListAddress>, ILWListOperations
    {
        /// <summary>
        /// Database used by the SQL-backed methods. When it is null, Load(sampleNo) and both Save
        /// overloads do nothing and raise no error. FillMailListAddressDetails calls it without
        /// that check.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Supplies DatabaseType for command and date formatting, and HSec for the hSec column
        /// written on every insert.
        /// </summary>
        private readonly UserInfo uInfo;

        public Database TheConnection => theConnection;

        /// <summary>
        /// Kept private so a list can't be created without a connection and user info.
        /// </summary>
        private MailListAddresses()
        {
        }

        public MailListAddresses(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL or filter literal.
        /// </summary>
        /// <param name="value">The value to quote.</param>
        /// <returns>The escaped value, empty for null.</returns>
        private static string QuoteSafe(string value)
        {
            // Doubling works for both SQL literals and DataTable.Select filter literals. For
            // example, AB'C becomes AB''C, which both read back as AB'C.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Converts the list of mail list addresses to XML
        /// </summary>
        public XElement WriteToXML()
        {
            // Each address becomes a MAILLISTADDRESS child that holds its five scalar values as
            // attributes and its user fields' own XML as content. MLRNUM is written with the
            // invariant culture, and XAttribute writes PRIMARY as true or false, which the (bool)
            // cast in LoadFromXML reads back.
            XElement theReturn;
            try
            {
                
                //root
                theReturn = new XElement("MAILLISTADDRESSES", from MailListAddress address in list
                                                              select new XElement("MAILLISTADDRESS", new XAttribute("MLRNUM", address.MLRNum.ToString(CultureInfo.InvariantCulture)),
                                                                  new XAttribute("DOCTYPE", address.DocType),
                                                                  new XAttribute("ADDRTYPE", address.AddrType),
                                                                  new XAttribute("PRIMARY", address.Primary),
                                                                  new XAttribute("MLREFERENCE", address.MlReference),
                                                                  address.MailUserFields.WriteToXML()));
               
            }
            catch
            {
                // The catch only rethrows, so any exception reaches the caller unchanged.
                throw;
            }
            return theReturn;
        }

        /// <summary>
        /// Expects the parent of a MAILLISTADDRESSES element, that is the element that WriteToXML's
        /// result was added to, not that result itself. Without that child, Element returns null
        /// and building the query throws at once.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            bool theReturn;
            IEnumerable<MailListAddress> theCol;
            try
            {
                //get count of mail addresses
                theCol = from eleAddress in ele.Element("MAILLISTADDRESSES").Elements("MAILLISTADDRESS")
                         select new MailListAddress(uInfo, theConnection)
                         {

                             // The object initializer's setters run against the defaults of the
                             // two-argument constructor. Any value that differs, and
                             // MailUserFields in every case, sets PropModifiedFlag, so
                             // Save(sampleNo, trans) will rewrite the address. A missing MLRNUM
                             // casts to a null string and converts to 0. A missing PRIMARY makes
                             // the (bool) cast throw. A missing MLREFERENCE becomes empty.
                             MLRNum = Convert.ToInt32((string)eleAddress.Attribute("MLRNUM"), CultureInfo.InvariantCulture),
                             DocType = (string)eleAddress.Attribute("DOCTYPE"),
                             AddrType = (string)eleAddress.Attribute("ADDRTYPE"),
                             Primary = (bool)eleAddress.Attribute("PRIMARY"),
                             MlReference = eleAddress.Attribute("MLREFERENCE") != null ? eleAddress.Attribute("MLREFERENCE").Value : string.Empty,
                             MailUserFields = LoadMailUserFieldsFromXML(eleAddress)
                         };
                //load one by one
                if (theCol.Count() > 0)
                {
                    // Count() above already ran the deferred query once, and the foreach runs it
                    // again. Each address and its user fields are therefore built twice, and only
                    // the second set is added. With no MAILLISTADDRESS elements the list is left
                    // as it was, and true is still returned.
                    Clear();
                    foreach (var item in theCol)
                    {
                        Add(item);
                    }
                }
                // true is the only value returned; every failure surfaces as an exception.
                theReturn = true;
            }
            catch
            {
                throw;
            }
            return theReturn;
        }
        /// <summary>
        /// Loads MailListAddressUserFields from xml
        /// </summary>
        private MailListAddressUserFields LoadMailUserFieldsFromXML( XElement xEle)
        {
            // A fresh collection is made for each address. Its LoadFromXML is given the
            // MAILLISTADDRESS element, the same element that WriteToXML places the user fields'
            // XML inside.
            MailListAddressUserFields theReturn = new MailListAddressUserFields(uInfo,theConnection);
            try
            {
                theReturn.LoadFromXML(xEle);
            }
            catch
            {

                throw;
            }
            return theReturn;
        }
        /// <summary>
        /// Determines whether the object exists in the list based on the key.
        /// </summary>
        /// <param name="searchObject">The search object.</param>
        public override bool IsObjectExist(MailListAddress searchObject)
        {
            // Matches on MLRNum alone, so addresses from different named lists that share a number
            // count as one. The loop scans the whole list even after a match, and an empty list
            // gives false.
            bool theReturn = false;
            foreach (MailListAddress item in list)
            {
                if (item.MLRNum == searchObject.MLRNum) theReturn = true ;
            }
            return theReturn;
        }
       /// <summary>
       /// Loads the mail list addresses of the specified sample. Sample Management Screen Only
       /// </summary>
       /// <param name="sampleNo">The sample no.</param>
       /// <exception cref="Exception"></exception>
        public void Load(string sampleNo)
        {
            StringBuilder cmdStr = new StringBuilder();

            try
            {
                // With no connection the method returns at once and the list keeps its current
                // contents.
                if (theConnection != null)
                {
                    // Reads the sample's rows straight from the database in OBJNUMB order.
                    cmdStr.Append("SELECT * FROM LABOBJMAILLIST ");
                    // The sample number is uppercased for the query only. For example, s1 gives
                    // WHERE OBJID ='S1' AND OBJTYPE = 'SAMPLE'. A null sampleNo throws here and is
                    // reported with the partial command text.
                    cmdStr.Append("WHERE OBJID ='" + QuoteSafe(sampleNo.ToUpper()) + "' AND OBJTYPE = 'SAMPLE' ");
                    cmdStr.Append("ORDER BY OBJNUMB");

                    using (System.Data.IDataReader dataReader = theConnection.ExecuteReader(System.Data.CommandType.Text, CommonFunctions.GetCommandString(cmdStr.ToString(), uInfo.DatabaseType)))
                    {
                        // The list is cleared only once a reader comes back, so a null reader
                        // leaves the old addresses in place.
                        if (dataReader != null)
                        {
                            //Clear the list down
                            Clear();

                            while (dataReader.Read())
                            {
                                //get the remaining fields                                
                                int mLRnum = Convert.ToInt32(dataReader["OBJNUMB"].ToString(), CultureInfo.CurrentCulture);
                                string docType = dataReader["DOCTYPE"].ToString();
                                string addrType = dataReader["ADDRTYPE"].ToString();
                                // A NULL PRIMARY is treated as 0 before ConvertIntToBool. OBJNUMB
                                // above is parsed as text with the current culture, and a NULL
                                // there becomes an empty string, which makes Convert.ToInt32
                                // throw.
                                bool primary = (CommonFunctions.ConvertIntToBool(dataReader["PRIMARY"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["PRIMARY"])));

                                // This constructor sets the fields directly and calls
                                // MailUserFields.Load with the sample number as passed, not
                                // uppercased, and the row's OBJNUMB. MlReference is not read from
                                // the row here, so it stays empty for these addresses.
                                MailListAddress newAddress = new MailListAddress(mLRnum, docType, addrType, primary, sampleNo, uInfo, theConnection);
                                // Marks the address as unchanged, so Save(sampleNo, trans) skips
                                // it until a setter changes something.
                                newAddress.PropModifiedFlag = false;

                                //add the address to the underlying list
                                base.Add(newAddress);
                            }

                            //finally close the reader.
                            dataReader.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hands the exception and the command text built so far to
                // SetLastSQLCauseException, then rethrows the caught exception.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdStr.ToString());
                throw;
            }
        }
        /// <summary>
        /// Loads the specified object type.
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <param name="objectCode">The object code.</param>
        public void Load(ObjectType objType, string objectCode)
        {
            // Does nothing unless SIMC.LoadAndUpdateLabObjMailList is set. The inner test also
            // skips all work when SIMC.UseSIMCForCalculation is set, and in both cases the list
            // keeps its contents. All reads in this overload come from the in-memory SIMC data
            // store, not from theConnection.
            if (SIMC.LoadAndUpdateLabObjMailList)
            {
                // This overload builds no SQL, so cmdStr stays empty and the catch reports an
                // empty command text.
                StringBuilder cmdStr = new StringBuilder();
                try
                {
                    if (!SIMC.UseSIMCForCalculation)
                    {
                        // A location has no address rows of its own here. Its USERFLDS row names a
                        // mail list through MAILLIST_REF, and the addresses are copied from that
                        // list's NAMED_LIST rows. Without a MAILLIST_REF column the whole branch
                        // is skipped.
                        if (objType == ObjectType.Location)
                        {
                            //skip if the MAILLIST_REF column is not present
                            if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["USERFLDS"].Columns.Contains("MAILLIST_REF"))
                            {
                                //get the mail list reference from the location
                                var rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["USERFLDS"].Select("LOCCODE = '" + QuoteSafe(objectCode.ToUpper(CultureInfo.InvariantCulture)) + "'");
                                // Only the first USERFLDS row that matches the location code is
                                // used. The code is uppercased with the invariant culture before
                                // matching.
                                if (rows.Length > 0)
                                {
                                    // ToString turns a DBNull MAILLIST_REF into an empty string,
                                    // which the next test treats as no mail list.
                                    object mlCode = rows[0]["MAILLIST_REF"].ToString();
                                    if (mlCode != null && !string.IsNullOrEmpty(mlCode.ToString()))
                                    {
                                        //fill the mail list addresses collection
                                        var rows1 = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJMAILLIST"].Select("OBJID = '" + QuoteSafe(mlCode.ToString()) + "' AND OBJTYPE = 'NAMED_LIST'", "OBJNUMB ASC");
                                        // The list is cleared only when the named list has rows,
                                        // so an unknown or empty named list leaves the previous
                                        // addresses in place. Rows come sorted by OBJNUMB
                                        // ascending.
                                        if (rows1.Length > 0)
                                        {
                                            this.Clear();
                                            foreach (System.Data.DataRow item in rows1)
                                            {

                                                // Each address is built with the two-argument
                                                // constructor and then filled through setters, so it
                                                // ends up with PropModifiedFlag set.
                                                MailListAddress newAddress = new MailListAddress(uInfo, theConnection);
                                                newAddress.MlReference = mlCode.ToString().ToUpper();
                                                // OBJNUMB is converted with the current culture. A
                                                // DBNull there throws, because DBNull can't be
                                                // converted to Int32.
                                                newAddress.MLRNum = Convert.ToInt32(item["OBJNUMB"], CultureInfo.CurrentCulture);
                                                newAddress.DocType = item["DOCTYPE"].ToString();
                                                newAddress.AddrType = item["ADDRTYPE"].ToString();
                                                newAddress.Primary = (CommonFunctions.ConvertIntToBool(item["PRIMARY"] == DBNull.Value ? 0 : Convert.ToInt32(item["PRIMARY"])));

                                                //Populate Mail List Address User Field values
                                                MailListAddressUserFields newMailList = new MailListAddressUserFields(uInfo, theConnection);
                                                // Every column outside the known key, type and flag
                                                // columns becomes a user field, so the fields follow
                                                // whatever columns the data store's LABOBJMAILLIST
                                                // table has.
                                                for (int j = 0; j < item.Table.Columns.Count; j++)
                                                {
                                                    // Names are compared uppercased with the invariant
                                                    // culture, so differently cased columns such as
                                                    // MlReference are excluded as well.
                                                    if (item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "MLREFERENCE" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "MLRNUM" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "DOCTYPE" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "ADDRTYPE" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "PRIMARY" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "HSEC" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJID" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJNUMB" &&
                                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJTYPE"
                                                        )
                                                    {
                                                        // The column name keeps its stored case and Caption
                                                        // becomes the abbreviation. DataType.ToString gives
                                                        // the full type name, such as System.String or
                                                        // System.DateTime, which Save later matches
                                                        // uppercased. MaxLength is -1 for columns that
                                                        // aren't strings or have no limit set.
                                                        string name = item.Table.Columns[j].ColumnName;
                                                        string abbreviation = item.Table.Columns[j].Caption;
                                                        string dataType = item.Table.Columns[j].DataType.ToString();
                                                        int width = item.Table.Columns[j].MaxLength;
                                                        // DBNull.ToString gives an empty string, so a NULL
                                                        // value and an empty one look the same to Save.
                                                        string currentValue = item[j].ToString();
                                                        MailListAddressUserField newMailListAddressUserField = new MailListAddressUserField(name, abbreviation, dataType, width, currentValue, theConnection);
                                                        newMailList.Add(newMailListAddressUserField);
                                                    }
                                                }
                                                // The MailUserFields setter always sets
                                                // PropModifiedFlag, even when the collection is
                                                // empty.
                                                newAddress.MailUserFields = newMailList;

                                                this.Add(newAddress);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (objType == ObjectType.Sample)
                        {
                            //add all rows in the datastore to the mail list addresses
                            this.Clear();
                            // Unlike the location branch, the list is cleared before searching, so
                            // a sample with no rows ends with an empty list. objectCode is matched
                            // as given, not uppercased. Rows are sorted by MLREFERENCE and then
                            // OBJNUMB, so the addresses come grouped by their named list.
                            var rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJMAILLIST"].Select("OBJTYPE='SAMPLE' AND OBJID ='" + QuoteSafe(objectCode.ToString()) + "'", "MLREFERENCE, OBJNUMB ASC");
                            foreach (var item in rows)
                            {
                                MailListAddress newAddress = new MailListAddress(uInfo, theConnection);
                                newAddress.MLRNum = Convert.ToInt32(item["OBJNUMB"], CultureInfo.CurrentCulture);
                                newAddress.DocType = item["DOCTYPE"].ToString();
                                newAddress.AddrType = item["ADDRTYPE"].ToString();
                                newAddress.Primary = (CommonFunctions.ConvertIntToBool(item["PRIMARY"] == DBNull.Value ? 0 : Convert.ToInt32(item["PRIMARY"])));

                                //Populate Mail List Address User Field values
                                MailListAddressUserFields newMailList = new MailListAddressUserFields(uInfo, theConnection);
                                for (int j = 0; j < item.Table.Columns.Count; j++)
                                {
                                    // colName is uppercased, so user fields from this branch get
                                    // uppercase names, unlike the other loaders, which keep the
                                    // column's own case.
                                    string colName = item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture);
                                    switch (colName)
                                    {
                                        // MLREFERENCE is taken inside this switch rather than read
                                        // by name, so a table without that column leaves
                                        // MlReference empty instead of failing.
                                        case "MLREFERENCE":
                                            newAddress.MlReference = item[j].ToString();
                                            break;
                                        // These columns are either held by the address itself or
                                        // identify the owning object, so none of them becomes a
                                        // user field. Save writes hSec from the user info instead.
                                        case "OBJNUMB":
                                        case "DOCTYPE":
                                        case "ADDRTYPE":
                                        case "PRIMARY":
                                        case "HSEC":
                                        case "OBJID":
                                        case "OBJTYPE":
                                            break;  //don't add it to the list as these are known fields

                                        // Any other column becomes a user field, including MODDATE
                                        // when present. The sample saves leave a MODDATE field out
                                        // of the column list and write the current server time
                                        // instead.
                                        default:
                                            {
                                                string name = colName;
                                                string abbreviation = item.Table.Columns[j].Caption;
                                                string dataType = item.Table.Columns[j].DataType.ToString();
                                                int width = item.Table.Columns[j].MaxLength;
                                                string currentValue = item[j].ToString();
                                                MailListAddressUserField newMailListAddressUserField = new MailListAddressUserField(name, abbreviation, dataType, width, currentValue, theConnection);
                                                newMailList.Add(newMailListAddressUserField);
                                            }
                                            break;
                                    }                                  
                                }
                                newAddress.MailUserFields = newMailList;
                                this.Add(newAddress);
                            }

                        }
                        else if (objType == ObjectType.Group)
                        {
                            //add all rows in the datastore to the mail list addresses
                            this.Clear();
                            // Works like the sample branch but for OBJTYPE 'GROUP'. The list is
                            // cleared even when no rows match.
                            var rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJMAILLIST"].Select("OBJTYPE='GROUP' AND OBJID ='" + QuoteSafe(objectCode.ToString()) + "'", "MLREFERENCE, OBJNUMB ASC");
                            foreach (var item in rows)
                            {
                                MailListAddress newAddress = new MailListAddress(uInfo, theConnection);
                                // MLREFERENCE is read by name here, so the data store table must
                                // have that column, or the row indexer throws an
                                // ArgumentException.
                                newAddress.MlReference = item["MLREFERENCE"].ToString();
                                newAddress.MLRNum = Convert.ToInt32(item["OBJNUMB"], CultureInfo.CurrentCulture);
                                newAddress.DocType = item["DOCTYPE"].ToString();
                                newAddress.AddrType = item["ADDRTYPE"].ToString();
                                newAddress.Primary = (CommonFunctions.ConvertIntToBool(item["PRIMARY"] == DBNull.Value ? 0 : Convert.ToInt32(item["PRIMARY"])));

                                //Populate Mail List Address User Field values
                                MailListAddressUserFields newMailList = new MailListAddressUserFields(uInfo, theConnection);
                                for (int j = 0; j < item.Table.Columns.Count; j++)
                                {
                                    // Excludes the same columns as the sample branch's switch, but
                                    // field names here keep the column's stored case.
                                    if (item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "MLREFERENCE" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJNUMB" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "DOCTYPE" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "ADDRTYPE" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "PRIMARY" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "HSEC" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJID" &&
                                        item.Table.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJTYPE"
                                        )
                                    {
                                        // For example, a string column Remark with MaxLength 40
                                        // and value Urgent yields a field named Remark of type
                                        // System.String, width 40 and value Urgent.
                                        string name = item.Table.Columns[j].ColumnName;
                                        string abbreviation = item.Table.Columns[j].Caption;
                                        string dataType = item.Table.Columns[j].DataType.ToString();
                                        int width = item.Table.Columns[j].MaxLength;
                                        string currentValue = item[j].ToString();
                                        MailListAddressUserField newMailListAddressUserField = new MailListAddressUserField(name, abbreviation, dataType, width, currentValue, theConnection);
                                        newMailList.Add(newMailListAddressUserField);
                                    }
                                }
                                newAddress.MailUserFields = newMailList;
                                this.Add(newAddress);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdStr.ToString());
                    throw;
                }
            }
        }
        /// <summary>
        /// Saves the specified object type. Overloaded method
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <param name="objectID">The object identifier.</param>
        /// <param name="theTrans">The transaction.</param>
        public void Save( ObjectType objType, string objectID, System.Data.Common.DbTransaction theTrans)
        {
            // Does nothing unless SIMC.LoadAndUpdateLabObjMailList is set. Every address is
            // written whatever its PropModifiedFlag, and this overload never resets the flag.
            if (SIMC.LoadAndUpdateLabObjMailList)
            {
                //Update the SQL Server database
                StringBuilder cmdStr = new StringBuilder();
                try
                {
                    // With a null connection nothing is written and no error is raised.
                    if (theConnection != null)
                    {
                        cmdStr = new StringBuilder();
                        if (objType == ObjectType.Sample)
                        {
                            //First Delete all records belonging to this sample from LABOBJMAILLIST.
                            cmdStr.Append("DELETE FROM LABOBJMAILLIST WHERE ");
                            // All of the sample's stored rows are deleted even when the list is
                            // empty, so saving an empty list removes the sample's whole mail list.
                            cmdStr.Append(" OBJID ='" + QuoteSafe(objectID) + "' AND OBJTYPE = 'SAMPLE'");
                            // The delete and the inserts that follow all run on theTrans, so the
                            // caller's commit or rollback covers the whole replacement.
                            theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, cmdStr.ToString());

                            //Then Insert the rows in the given list
                            foreach (MailListAddress ma in this)
                            {
                                // cmdStr is reset rather than replaced, so the catch still sees
                                // the last statement tried.
                                cmdStr.Length = 0;
                                // PRIMARY is double-quoted because it is a reserved word in SQL.
                                // The column names here and the values below come from two loops
                                // with the same HSEC and MODDATE filter. Changing one filter
                                // without the other would shift every later value into the wrong
                                // column.
                                cmdStr.Append("INSERT INTO LABOBJMAILLIST (OBJID, OBJTYPE, MLREFERENCE, OBJNUMB ,DOCTYPE,ADDRTYPE,\"PRIMARY\",");
                                foreach (MailListAddressUserField field in ma.MailUserFields)
                                {
                                    if (field.Name.ToUpper() != "HSEC" && field.Name.ToUpper() != "MODDATE")
                                    {
                                        // Field names are placed in the statement as column names,
                                        // so each must match a LABOBJMAILLIST column.
                                        cmdStr.Append(field.Name + ",");
                                    }
                                }
                                // hSec and MODDate always come last and take their values from the
                                // user info and the server clock, which is why any loaded HSEC or
                                // MODDATE field is skipped above.
                                cmdStr.Append("hSec,MODDate) VALUES (");
                                // For example, objectID s1 with MlReference LISTA, MLRNum 2,
                                // DocType D1, AddrType A1 and one string field Remark gives VALUES
                                // ('S1','SAMPLE','LISTA','2','D1','A1', then the Primary integer,
                                // the Remark text, hSec and the server time.
                                cmdStr.Append("'" + QuoteSafe(objectID.ToUpperInvariant()) + "',");
                                cmdStr.Append("'SAMPLE',");
                                cmdStr.Append("'" + QuoteSafe(ma.MlReference) + "',");
                                // OBJNUMB is written as a quoted string. The invariant culture
                                // keeps the digits free of group separators.
                                cmdStr.Append("'" + ma.MLRNum.ToString(CultureInfo.InvariantCulture) + "',");
                                cmdStr.Append("'" + QuoteSafe(ma.DocType) + "',");
                                cmdStr.Append("'" + QuoteSafe(ma.AddrType) + "',");
                                // Primary is written unquoted, as the integer returned by
                                // ConvertBoolToInt.
                                cmdStr.Append(CommonFunctions.ConvertBoolToInt(ma.Primary).ToString() + ",");
                                foreach (MailListAddressUserField field in ma.MailUserFields)
                                {
                                    if (field.Name.ToUpper() != "HSEC" && field.Name.ToUpper() != "MODDATE")
                                    {
                                        // The switch keys on the field's DataType string. Fields
                                        // loaded from a DataTable carry full .NET type names,
                                        // which uppercase to SYSTEM.STRING and SYSTEM.DATETIME.
                                        switch (field.DataType.ToUpper())
                                        {
                                            case "SYSTEM.STRING":
                                                // String values go through FixSingleQuotes4SQL,
                                                // while the default case uses QuoteSafe.
                                                cmdStr.Append("'" + CommonFunctions.FixSingleQuotes4SQL(field.CurrentValue) + "',");
                                                break;

                                            case "SYSTEM.DATETIME":
                                                // An empty date is written as '' rather than NULL.
                                                // Any other date text is parsed with the invariant
                                                // culture and formatted for the database type by
                                                // QueryDateTime, and text that doesn't parse throws
                                                // a FormatException, which aborts the save.
                                                if (string.IsNullOrEmpty(field.CurrentValue))
                                                {
                                                    cmdStr.Append("'',");
                                                }
                                                else
                                                {
                                                    cmdStr.Append(CommonFunctions.QueryDateTime(Convert.ToDateTime(field.CurrentValue, CultureInfo.InvariantCulture), uInfo.DatabaseType) + ",");
                                                }
                                                break;

                                            // Every other type, numbers included, is written as a
                                            // quoted string.
                                            default:
                                                cmdStr.Append("'" + QuoteSafe(field.CurrentValue) + "',");
                                                break;
                                        }
                                    }
                                }
                                // hSec always comes from the user info, never from a loaded HSEC
                                // field.
                                cmdStr.Append(uInfo.HSec.ToString() + ",");
                                // MODDate gets the server's current UTC time expression for this
                                // database type.
                                cmdStr.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) ?? "");
                                cmdStr.Append(")");



                                // Only the INSERT goes through GetCommandString; the DELETE above
                                // is run as written.
                                theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(cmdStr.ToString(), uInfo.DatabaseType));
                            }
                        }
                        else if (objType == ObjectType.Group)
                        {
                            // Group rows are replaced only when the list has addresses, so an
                            // empty list leaves the group's stored rows untouched.
                            if (this.Count > 0)
                            {
                                //First Delete all records belonging to this group from LABOBJMAILLIST.
                                cmdStr.Append("DELETE FROM LABOBJMAILLIST WHERE ");
                                cmdStr.Append(" OBJID ='" + QuoteSafe(objectID) + "' AND OBJTYPE = 'GROUP'");
                                theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, cmdStr.ToString());

                                //Then Insert the rows in the given list
                                foreach (MailListAddress ma in this)
                                {
                                    cmdStr.Length = 0;
                                    // The group statement has no MODDate column. Only HSEC is
                                    // filtered out here, so a MODDATE user field, if present, is
                                    // written with its loaded value.
                                    cmdStr.Append("INSERT INTO LABOBJMAILLIST (OBJID, OBJTYPE, MLREFERENCE, OBJNUMB ,DOCTYPE,ADDRTYPE,\"PRIMARY\",");
                                    foreach (MailListAddressUserField field in ma.MailUserFields)
                                    {
                                        if (field.Name.ToUpper() != "HSEC")
                                        {
                                            cmdStr.Append(field.Name + ",");
                                        }
                                    }
                                    cmdStr.Append("hSec) VALUES (");
                                    cmdStr.Append("'" + QuoteSafe(objectID.ToUpperInvariant()) + "',");
                                    cmdStr.Append("'GROUP',");
                                    cmdStr.Append("'" + QuoteSafe(ma.MlReference) + "',");
                                    cmdStr.Append("'" + ma.MLRNum.ToString(CultureInfo.InvariantCulture) + "',");
                                    cmdStr.Append("'" + QuoteSafe(ma.DocType) + "',");
                                    cmdStr.Append("'" + QuoteSafe(ma.AddrType) + "',");
                                    cmdStr.Append(CommonFunctions.ConvertBoolToInt(ma.Primary).ToString() + ",");
                                    foreach (MailListAddressUserField field in ma.MailUserFields)
                                    {
                                        if (field.Name.ToUpper() != "HSEC")
                                        {
                                            switch (field.DataType.ToUpper())
                                            {
                                                case "SYSTEM.STRING":
                                                    cmdStr.Append("'" + CommonFunctions.FixSingleQuotes4SQL(field.CurrentValue) + "',");
                                                    break;

                                                case "SYSTEM.DATETIME":
                                                    if (string.IsNullOrEmpty(field.CurrentValue))
                                                    {
                                                        cmdStr.Append("'',");
                                                    }
                                                    else
                                                    {
                                                        cmdStr.Append(CommonFunctions.QueryDateTime(Convert.ToDateTime(field.CurrentValue, CultureInfo.InvariantCulture), uInfo.DatabaseType) + ",");
                                                    }
                                                    break;

                                                default:
                                                    cmdStr.Append("'" + QuoteSafe(field.CurrentValue) + "',");
                                                    break;
                                            }
                                        }
                                    }
                                    // hSec closes both the column list and the value list, and
                                    // takes its value from the user info's HSec.
                                    cmdStr.Append(uInfo.HSec.ToString() ?? "");
                                    cmdStr.Append(")");



                                    theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(cmdStr.ToString(), uInfo.DatabaseType));
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdStr.ToString());
                    throw;
                }
            }
        }
        /// <summary>
        /// Save List to database. This object will persist the mail list addresses
        /// of the sample
        /// </summary>
        /// <param name="sampleNo">The sample no.</param>
        /// <param name="theTrans">The transaction.</param>
        public void Save(string sampleNo, System.Data.Common.DbTransaction theTrans)
        {
            // Unlike the ObjectType overload, this one is not gated by
            // SIMC.LoadAndUpdateLabObjMailList and writes only addresses whose PropModifiedFlag is
            // set. Addresses removed from the list are not deleted from the table, and an empty
            // list writes nothing.
            StringBuilder cmdStr = new StringBuilder();
            try
            {
                if (theConnection != null)
                {
                    if (Count > 0)
                    {   

                        foreach (MailListAddress ma in this)
                        {


                            // Unflagged addresses, such as those that come straight from
                            // Load(sampleNo), are skipped.
                            if (ma.PropModifiedFlag)
                            {
                                cmdStr = new StringBuilder();
                                cmdStr.Append("DELETE FROM LABOBJMAILLIST WHERE ");
                                cmdStr.Append(" OBJID ='" + QuoteSafe(sampleNo) + "' AND OBJTYPE = 'SAMPLE' ");
                                // Each changed address replaces only its own row, which is found
                                // by sample and current OBJNUMB. A row stored under a previous
                                // number stays in place.
                                cmdStr.Append(" AND OBJNUMB = '" + ma.MLRNum.ToString(CultureInfo.InvariantCulture) + "'");
                                theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, cmdStr.ToString());

                                cmdStr.Length = 0;
                                // Uses the same column and value layout as the sample branch of
                                // the ObjectType overload, with hSec and MODDate last.
                                cmdStr.Append("INSERT INTO LABOBJMAILLIST (OBJID, OBJTYPE, MLREFERENCE, OBJNUMB ,DOCTYPE,ADDRTYPE,\"PRIMARY\",");
                                foreach (MailListAddressUserField field in ma.MailUserFields)
                                {
                                    if (field.Name.ToUpper() != "HSEC" && field.Name.ToUpper() != "MODDATE")
                                    {
                                        cmdStr.Append(field.Name + ",");
                                    }
                                }
                                cmdStr.Append("hSec,MODDate) VALUES (");
                                cmdStr.Append("'" + QuoteSafe(sampleNo.ToUpperInvariant()) + "',");
                                cmdStr.Append("'SAMPLE',");
                                cmdStr.Append("'" + QuoteSafe(ma.MlReference) + "',");
                                cmdStr.Append("'" + ma.MLRNum.ToString(CultureInfo.InvariantCulture) + "',");
                                cmdStr.Append("'" + QuoteSafe(ma.DocType) + "',");
                                cmdStr.Append("'" + QuoteSafe(ma.AddrType) + "',");
                                cmdStr.Append(CommonFunctions.ConvertBoolToInt(ma.Primary).ToString() + ",");
                                foreach (MailListAddressUserField field in ma.MailUserFields)
                                {
                                    // With no braces, the if governs only the switch, and keeps
                                    // HSEC and MODDATE fields out of the values to match the
                                    // column list.
                                    if (field.Name.ToUpper() != "HSEC" && field.Name.ToUpper() != "MODDATE")
                                        switch (field.DataType.ToUpper())
                                        {
                                            case "SYSTEM.STRING":
                                                cmdStr.Append("'" + CommonFunctions.FixSingleQuotes4SQL(field.CurrentValue) + "',");
                                                break;
                                            case "SYSTEM.DATETIME":
                                                if (string.IsNullOrEmpty(field.CurrentValue))
                                                {
                                                    cmdStr.Append("'',");
                                                }
                                                else
                                                {
                                                    cmdStr.Append(CommonFunctions.QueryDateTime(Convert.ToDateTime(field.CurrentValue, CultureInfo.InvariantCulture), uInfo.DatabaseType) + ",");
                                                }
                                                break;

                                            default:
                                                cmdStr.Append("'" + QuoteSafe(field.CurrentValue) + "',");
                                                break;
                                        }
                                }
                                cmdStr.Append(uInfo.HSec.ToString() + ",");
                                cmdStr.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) ?? "");
                                cmdStr.Append(")");
                                // Debug.WriteLine is compiled only into DEBUG builds, so release
                                // builds skip this trace.
                                System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, cmdStr.ToString()));
                                theConnection.ExecuteNonQuery(theTrans, System.Data.CommandType.Text, CommonFunctions.GetCommandString(cmdStr.ToString(), uInfo.DatabaseType));
                                // The flag is cleared only after the insert succeeds. If a later
                                // address fails, earlier ones stay cleared even if the caller's
                                // transaction rolls them back, so a retry won't rewrite them
                                // unless they are flagged again.
                                ma.PropModifiedFlag = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, cmdStr.ToString());
                throw;
            }
        }
        /// <summary>
        /// Fill Mail List Address details from Labels by Sample Application
        /// </summary>
        /// <param name="mailListName">This is a named mail list</param>
        
        public void FillMailListAddressDetails(string mailListName)
        {
            // Appends a named list's addresses, read straight from the database. The list is not
            // cleared first, so calling this twice, or for two lists, adds every row again.
            StringBuilder cmdStr = new StringBuilder();
            try
            {
                // A null name throws on Trim, and the exception is rethrown. A blank name does
                // nothing. The name is trimmed only for this test; the query and MlReference use
                // it uppercased but untrimmed.
                if (!string.IsNullOrEmpty(mailListName.Trim()))
                {

                    cmdStr.Length = 0;
                    // The statement runs as written, without GetCommandString, and theConnection
                    // is used with no null check.
                    cmdStr.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJID ='" + QuoteSafe(mailListName.ToUpperInvariant()) + "' AND OBJTYPE = 'NAMED_LIST' ORDER BY OBJNUMB");

                    using (System.Data.DataSet theDataSet = theConnection.ExecuteDataSet(System.Data.CommandType.Text, cmdStr.ToString()))
                    {
                        if (theDataSet != null)
                        {
                            if (theDataSet.Tables[0].Rows.Count > 0)
                            {
                                // Tables[0] holds the single SELECT's result. Disposing it
                                // afterwards doesn't affect the addresses, which copy each value
                                // out as a string.
                                using (System.Data.DataTable theDataTable = theDataSet.Tables[0])
                                {
                                    for (int i = 0; i < theDataTable.Rows.Count; i++)
                                    {
                                        MailListAddress newAddress = new MailListAddress(uInfo, theConnection);
                                        newAddress.MlReference = mailListName.ToString().ToUpper();
                                        // As in the other loaders, OBJNUMB is converted with the
                                        // current culture and a NULL value throws, while a NULL
                                        // PRIMARY counts as 0.
                                        newAddress.MLRNum = Convert.ToInt32(theDataTable.Rows[i]["OBJNUMB"], CultureInfo.CurrentCulture);
                                        newAddress.DocType = theDataTable.Rows[i]["DOCTYPE"].ToString();
                                        newAddress.AddrType = theDataTable.Rows[i]["ADDRTYPE"].ToString();
                                        newAddress.Primary = (CommonFunctions.ConvertIntToBool(theDataTable.Rows[i]["PRIMARY"] == DBNull.Value ? 0 : Convert.ToInt32(theDataTable.Rows[i]["PRIMARY"])));

                                        //Populate Mail List Address User Field values
                                        MailListAddressUserFields newMailList = new MailListAddressUserFields(uInfo, theConnection);
                                        // Excludes the same columns as the location branch of
                                        // Load(objType, code), so the same columns end up as user
                                        // fields, and each address comes out flagged as modified.
                                        for (int j = 0; j < theDataTable.Columns.Count; j++)
                                        {
                                            if (theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "MLREFERENCE" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "MLRNUM" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "DOCTYPE" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "ADDRTYPE" &&

                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "PRIMARY" &&

                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "HSEC" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJID" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJNUMB" &&
                                                theDataTable.Columns[j].ColumnName.ToUpper(CultureInfo.InvariantCulture) != "OBJTYPE"
                                                )
                                            {
                                                string name = theDataTable.Columns[j].ColumnName;
                                                string abbreviation = theDataTable.Columns[j].Caption;
                                                string dataType = theDataTable.Columns[j].DataType.ToString();
                                                int width = theDataTable.Columns[j].MaxLength;
                                                string currentValue = theDataTable.Rows[i][j].ToString();
                                                MailListAddressUserField newMailListAddressUserField = new MailListAddressUserField(name, abbreviation, dataType, width, currentValue, theConnection);
                                                newMailList.Add(newMailListAddressUserField);
                                            }
                                        }
                                        newAddress.MailUserFields = newMailList;


                                        // Rows are added in OBJNUMB order, after whatever the list
                                        // already held.
                                        Add(newAddress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {


                // Only rethrows; unlike the other database readers, this method attaches no
                // command text to the exception.
                throw;

            }
        }// End of the procedure
    }
}
