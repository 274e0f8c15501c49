/*
 * Keeps a group's header fields and its child collections (parameters, members, SI forms,
 * comments, mail-list addresses, document objects), and moves them between a cached data store,
 * XML and the database. Group.LoadGroupHeader reads the header row from the repository's
 * GROUPHEADER table and then asks each child collection to load its own rows for the same group
 * ID. SaveGroupHeader and UpdateGroupHeader open one connection and one transaction, write the
 * header, then pass that transaction to each child's Save, so the header and child rows commit or
 * roll back together. GroupMembers.Save and GroupParams.Save replace a group's rows by deleting
 * them and then inserting each list entry.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;

using LWBusinessLayer;
using LWStateManagement;
using ElroVel;
using LWUtilityBase;

// ******************************************************************
// SIMCServer Group.cs
//
// This file contains the all the classes used for processing a
// SIMCClient Group.
// ******************************************************************

namespace LWSIMCServer
{
    /// <summary>
    /// One group: header values plus child collections that share this group's user info and
    /// Database object.
    /// </summary>
    public class Group
    {
        private readonly UserInfo       uInfo;
        private string                  groupID;
        private DocumentObjects         theDocumentObjects;
        /// <summary>
        /// Connection and transaction opened by SaveGroupHeader or UpdateGroupHeader; they are kept
        /// in fields so the catch and finally blocks can reach them.
        /// </summary>
        private DbTransaction           theTrans;
        private DbConnection            dbCon;
        private SIForms                 theSIForms;
        private Comments                theComments;
        private GroupParams             theGroupParams;
        private GroupMembers            theGroupMembers;
        private MailListAddresses       theMailListAddresses;
        private string                  groupType;
        private string                  groupTitle;
        private DateTime                createDate;
        private string                  createdBy;
        private string                  currentState;
        private DateTime                modDate;
        private string                  modUser;
        /// <summary>
        /// Used for every query and handed to each child collection; the database work in the save
        /// and create methods runs only when it is not null.
        /// </summary>
        private Database                theConnection = null;

        public DocumentObjects TheDocumentObjects
        {
            get { return theDocumentObjects; }
            set { theDocumentObjects = value; }
        }

        public SIForms GroupSIForms
        {
            get { return theSIForms; }
            set { theSIForms = value; }
        }

        public Comments TheComments
        {
            get { return theComments; }
            set { theComments = value; }
        }

        /// <summary>
        /// The setter stores the value after FixSingleQuotes4SQL and upper-cases it; the getter
        /// returns it through RemoveSingleQuotesReplace4SQL. The SQL in this class reads the field,
        /// not the property.
        /// </summary>
        public string GroupID
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupID); }
            set { groupID = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        public GroupParams TheGroupParams
        {
            get { return theGroupParams; }
            set { theGroupParams = value; }
        }

        public GroupMembers TheGroupMembers
        {
            get { return theGroupMembers; }
            set { theGroupMembers = value; }
        }

        /// <summary>
        /// Not upper-cased when set, but SaveGroupHeader and UpdateGroupHeader write it
        /// upper-cased; CreateNewGroup uses the stored field as is in its query.
        /// </summary>
        public string GroupType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupType); }
            set { groupType = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public string GroupTitle
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupTitle); }
            set { groupTitle = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        /// <summary>
        /// Filled by LoadGroupHeader; SaveGroupHeader writes DateTime.Now instead of this value.
        /// </summary>
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        /// <summary>
        /// SaveGroupHeader writes uInfo.UserName for CREATEDBY, not this value.
        /// </summary>
        public string CreatedBy
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(createdBy); }
            set { createdBy = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        /// <summary>
        /// SaveGroupHeader writes 'ACTIVE' for CURRENT_STATE, and UpdateGroupHeader leaves the
        /// column unchanged, so this value only reflects what was loaded.
        /// </summary>
        public string CurrentState
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(currentState); }
            set { currentState = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public DateTime ModDate
        {
            get { return modDate; }
            set { modDate = value; }
        }

        /// <summary>
        /// Both save methods write uInfo.UserName and the current time for MODUSER and MODDATE, not
        /// ModUser and ModDate.
        /// </summary>
        public string ModUser
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(modUser); }
            set { modUser = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        public MailListAddresses TheMailListAddresses
        {
            get { return theMailListAddresses; }
            set { theMailListAddresses = value; }
        }

        private Group() { }

        /// <summary>
        /// Starts every string field empty and both dates at SIMC.minDate, and creates empty child
        /// collections that share the same user info and Database, so the load and save methods can
        /// call into them straight away.
        /// </summary>
        public Group(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            this.groupID = String.Empty;
            this.groupType = String.Empty;
            this.groupTitle = String.Empty;
            this.createdBy = String.Empty;
            this.createDate = SIMC.minDate;
            this.currentState = String.Empty;
            this.modUser = String.Empty;
            this.modDate = SIMC.minDate;
            this.theGroupParams = new GroupParams(uInfo, theConnection);
            this.theGroupMembers = new GroupMembers(uInfo, theConnection);
            this.theDocumentObjects = new DocumentObjects(uInfo, theConnection);
            this.theSIForms = new SIForms(uInfo, theConnection);
            this.theComments = new Comments(uInfo, theConnection);
            this.theMailListAddresses = new MailListAddresses(uInfo, theConnection);
        }

        /// <summary>
        /// Reads from the GROUPHEADER table cached in SIMCDataRepository, not from the database.
        /// Only the first matching row is used; with no match, the fields keep their previous
        /// values and no child collection is loaded.
        /// </summary>
        internal void LoadGroupHeader(string groupID)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Builds a DataTable filter expression; for example, groupID "ab" gives the filter
                // GRPID='AB'.
                DataRow[] dRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["GROUPHEADER"].Select(String.Format("GRPID='{0}' ", groupID.ToUpperInvariant()));
                if (dRows.Length != 0)
                {
                    this.GroupType = dRows[0]["GRPTYPE"].ToString();
                    this.GroupTitle = dRows[0]["TITLE"].ToString();
                    // Parsed with the current culture, so the stored text must match that
                    // culture's date format; text that does not match throws FormatException,
                    // which propagates to the caller.
                    this.CreateDate = DateTime.Parse(dRows[0]["CREATEDATE"].ToString(), CultureInfo.CurrentCulture);
                    this.CreatedBy = dRows[0]["CREATEDBY"].ToString().ToUpperInvariant();
                    this.CurrentState = dRows[0]["CURRENT_STATE"].ToString();
                    this.ModUser = dRows[0]["MODUSER"].ToString().ToUpperInvariant();
                    this.ModDate = DateTime.Parse(dRows[0]["MODDATE"].ToString(), CultureInfo.CurrentCulture);
                    // Children get the raw argument; each child upper-cases it in its own filter
                    // or GroupID setter.
                    this.theGroupParams.LoadGroupParameters(groupID);
                    this.theGroupMembers.LoadGroupMembers(groupID);

                    // Replaces the empty collection made by the constructor with one keyed to this
                    // group (empty third key) before LoadDefault fills it.
                    theDocumentObjects = new DocumentObjects(ObjectType.Group, groupID, String.Empty, this.uInfo, theConnection);
                    this.theDocumentObjects.LoadDefault();

                    this.theSIForms.Load(ObjectType.Group, groupID);
                    this.theComments.Load(ObjectType.Group, groupID, String.Empty);
                    this.theMailListAddresses.Load(ObjectType.Group, groupID);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Queries the database directly, unlike LoadGroupHeader. ExecuteScalar returns null when
        /// no GROUPHEADER row has the upper-cased ID, giving false; any row returned gives true.
        /// </summary>
        public bool IsExists()
        {
            StringBuilder sb = new StringBuilder();
            bool readFlag = false;

            try
            {
                sb.Append("SELECT GRPID FROM GROUPHEADER WHERE GRPID='" + groupID.ToUpperInvariant() + "'");
                
                object existingGroupId = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                if (existingGroupId != null)
                {
                    readFlag = true;
                }
            }
            catch (Exception ex)
            {
                // Records the command text that was being run on the exception before it is
                // rethrown.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }

            return readFlag;
        }

        /// <summary>
        /// Inserts a new header row, then each child collection's rows, in one transaction. It
        /// commits only after all of them succeed; an exception rolls back the whole set and is
        /// rethrown.
        /// </summary>
        internal void SaveGroupHeader()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    // This connection stays open for all of the child saves and is closed in the
                    // finally block.
                    dbCon = theConnection.CreateConnection();
                    dbCon.Open();
                    theTrans = dbCon.BeginTransaction();

                    // GRPID and GRPTYPE are upper-cased and TITLE is written as stored. Both dates
                    // are the current time formatted by QueryDateTime for the database type, both
                    // user columns are the current user, and the state is 'ACTIVE'.
                    sb.Append("INSERT INTO GROUPHEADER (GRPID, GRPTYPE, TITLE, CREATEDATE, CREATEDBY, CURRENT_STATE, MODUSER, MODDATE) VALUES ( ");
                    sb.Append("'" + groupID.ToUpperInvariant() + "',");
                    sb.Append("'" + groupType.ToUpperInvariant() + "',");
                    sb.Append("'" + groupTitle + "',");                    
                    sb.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                    sb.Append("'" + uInfo.UserName.ToUpperInvariant() + "',");
                    sb.Append("'ACTIVE',");
                    sb.Append("'" + uInfo.UserName.ToUpperInvariant() + "',");
                    sb.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + "");
                    sb.Append(" )");

                    theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                    // Every child gets the same transaction. Members and params delete the group's
                    // existing rows before inserting, so saving replaces them rather than adding
                    // to them.
                    theGroupMembers.Save(this.groupID, theTrans);
                    theGroupParams.Save(this.groupID, theTrans);
                    theComments.Save(ObjectType.Group, this.groupID, String.Empty, theTrans);
                    theSIForms.Save(groupID, theTrans);
                    theMailListAddresses.Save(ObjectType.Group, groupID, theTrans);
                    theDocumentObjects.Save(theTrans);

                    // Commits the header together with all child rows; nothing is visible until
                    // this point.
                    theTrans.Commit();
                }
            }
            catch (Exception ex)
            {
                // Undoes the header row and any child rows written so far in this transaction.
                theTrans.Rollback();
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// Uses the same transaction pattern as SaveGroupHeader, but changes only GRPTYPE, TITLE,
        /// MODUSER and MODDATE; CREATEDATE, CREATEDBY and CURRENT_STATE keep their stored values.
        /// If no row has this ID, the UPDATE changes nothing and the child rows are still written.
        /// </summary>
        internal void UpdateGroupHeader()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    dbCon = theConnection.CreateConnection();
                    dbCon.Open();
                    theTrans = dbCon.BeginTransaction();

                    sb.Append("UPDATE GROUPHEADER SET ");
                    sb.Append("GRPTYPE='" + groupType.ToUpperInvariant() + "',");
                    sb.Append("TITLE='" + groupTitle + "',");                    
                    sb.Append("MODUSER='" + uInfo.UserName.ToUpperInvariant() + "',");
                    sb.Append("MODDATE=" + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType));
                    sb.Append(" WHERE GRPID='" + groupID.ToUpperInvariant() + "'");
                    
                    // Child collections are rewritten in the same order and transaction as in
                    // SaveGroupHeader.
                    theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                    theGroupMembers.Save(this.groupID, theTrans);
                    theGroupParams.Save(this.groupID, theTrans);
                    theComments.Save(ObjectType.Group, this.groupID, String.Empty, theTrans);
                    theSIForms.Save(groupID, theTrans);
                    theMailListAddresses.Save(ObjectType.Group, groupID, theTrans);

                    theDocumentObjects.Save(theTrans);
                    
                    theTrans.Commit();
                }
            }
            catch (Exception ex)
            {
                theTrans.Rollback();
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// Prepares an unsaved group of the given type. It reads that type's configuration XML from
        /// DATASTORE and adds one SI form for each PGSPECINFOPROMPT element and one parameter for
        /// each PGPARAMETERPROMPT element. Nothing is written to the database.
        /// </summary>
        internal void CreateNewGroup(string groupTypeID)
        {
            StringBuilder sb = new StringBuilder();

            // Set through the property, so the stored type has passed through FixSingleQuotes4SQL
            // before it is placed into the query.
            this.GroupType = groupTypeID;

            try
            {
                if (theConnection != null)
                {
                    sb.Append("SELECT DATA FROM DATASTORE WHERE KEY1='CONFIG' AND KEY2='PGMA' and KEY3='" + groupType + "'");

                    // If no DATASTORE row matches, ExecuteScalar returns null, Convert.ToString
                    // returns an empty string, and XElement.Parse throws; a type with no
                    // configuration therefore fails here.
                    XElement tempXElement = XElement.Parse(Convert.ToString(theConnection.ExecuteScalar(CommandType.Text, sb.ToString())));
                    if (tempXElement != null)
                    {
                        // Descendants matches prompts at any depth; a missing attribute or a
                        // non-numeric SERIALNO throws.
                        foreach (XElement tempXEle in tempXElement.Descendants("PGSPECINFOPROMPT"))
                        {
                            this.GroupSIForms.AddNewGroupTypeSIForm(this.GroupType, tempXEle.Attribute("SIFORM").Value, Convert.ToInt32(tempXEle.Attribute("SERIALNO").Value));
                        }

                        foreach (XElement tempXEle in tempXElement.Descendants("PGPARAMETERPROMPT"))
                        {
                            // Uses the single-argument Add rather than the four-string overload
                            // below, so the duplicate check and count-based numbering of that
                            // overload don't apply. ParamNumber comes from SERIALNO, and GroupID
                            // is left unset.
                            this.TheGroupParams.Add(new GroupParam(uInfo, theConnection)
                            {
                                ParamName = tempXEle.Attribute("PROMPT").Value,
                                ParamType = tempXEle.Attribute("PARAMETERTYPE").Value,
                                ParamValue = tempXEle.Attribute("PARAMETERVALUE").Value,
                                ParamNumber = Convert.ToInt32(tempXEle.Attribute("SERIALNO").Value)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
        }
    }

    /// <summary>
    /// One member row of a group: member ID, member type, position number and group, plus the user
    /// info and Database used to save it.
    /// </summary>
    public class GroupMember
    {
        private string groupID;

        private readonly Database theConnection;
        private readonly UserInfo uInfo;

        private string memberID;
        private string memberType;
        private int memberNumber;

        public UserInfo TheUserInfo
        {
            get { return this.uInfo; }
        }

        public Database TheConnection
        {
            get { return this.theConnection; }
        }

        /// <summary>
        /// GroupID is upper-cased when set; MemberID and MemberType are not, but comparisons and
        /// inserts upper-case them.
        /// </summary>
        public string GroupID
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupID); }
            set { groupID = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        public string MemberID
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(memberID); }
            set { memberID = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public string MemberType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(memberType); }
            set { memberType = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public int MemberNumber
        {
            get { return memberNumber; }
            set { memberNumber = value; }
        }

        private GroupMember() { }

        /// <summary>
        /// Leaves groupID null and MemberNumber at 0; Add and LoadGroupMembers set both right after
        /// construction.
        /// </summary>
        public GroupMember(string memberID, string memberType, UserInfo uInfo, Database theConnection)
        {
            MemberID = memberID;
            MemberType = memberType;
            this.theConnection = theConnection;
            this.uInfo = uInfo;
        }

        public GroupMember(UserInfo uInfo, Database theConnection)
        {
            this.groupID = string.Empty;
            this.memberID = string.Empty;
            this.memberType = string.Empty;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Inserts one GROUPMEMBERS row using the groupID argument, not this member's GroupID, and
        /// joins the caller's transaction without committing it. The number is written quoted, so
        /// member 3 becomes '3'.
        /// </summary>
        internal void Save(string groupID, DbTransaction theTrans)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    sb.Append("INSERT INTO GROUPMEMBERS (MEMBNUM, GRPID, MEMBTYPE, MEMBID) VALUES ( ");
                    sb.Append("'" + memberNumber.ToString() + "',");
                    sb.Append("'" + groupID.ToUpperInvariant() + "',");
                    sb.Append("'" + memberType.ToUpperInvariant() + "',");
                    sb.Append("'" + memberID.ToUpperInvariant() + "'");
                    sb.Append(")");

                    this.theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), this.uInfo.DatabaseType));
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
        }
    }

    /// <summary>
    /// A group's members, kept unique by group ID, member ID and member type.
    /// </summary>
    public class GroupMembers : LWList<GroupMember>, ILWListOperations
    {
        private readonly Database theConnection;
        private readonly UserInfo uInfo;

        private GroupMembers() { }
        
        public GroupMembers(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Compares the upper-cased values, so member "bob" of type "user" matches "BOB"/"USER" in
        /// the same group.
        /// </summary>
        public override bool IsObjectExist(GroupMember searchObject)
        {
            bool chkFlag = false;

            try
            {
                chkFlag = this.list.Exists(delegate(GroupMember tempGroupMember)
                {
                    if (tempGroupMember.GroupID.ToUpperInvariant() == searchObject.GroupID.ToUpperInvariant() && 
                        tempGroupMember.MemberID.ToUpperInvariant() == searchObject.MemberID.ToUpperInvariant() && 
                        tempGroupMember.MemberType.ToUpperInvariant() == searchObject.MemberType.ToUpperInvariant()) return true;
                    else return false;
                });
            }
            catch
            {
                throw;
            }

            return chkFlag;
        }

        /// <summary>
        /// Appends the member only when no equal entry exists; a duplicate is dropped. The number
        /// is Count + 1, so with two entries the new member gets 3. The number is not checked
        /// against existing MemberNumber values, so after loading numbers 1 and 5 a new member also
        /// gets 3.
        /// </summary>
        public void Add(string groupID, string memberID, string memberType)
        {
            GroupMember tempGroupMember = new GroupMember(memberID, memberType, uInfo, theConnection);
            tempGroupMember.GroupID = groupID;

            if (!IsObjectExist(tempGroupMember))
            {
                tempGroupMember.MemberNumber = list.Count + 1;
                list.Add(tempGroupMember);
            }
        }
        public void AddMemberDetails()
        {
            try
            {
                foreach (GroupMember tempGroupMember in list)
                {
                    if (tempGroupMember.MemberType == "SAMPLE")
                    {
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes one GROUPMEMBER element per entry, in list order, with the ID and type
        /// upper-cased. The group ID is not written; LoadFromXML reads it from the parent element's
        /// GROUPID attribute.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement memsEle = new XElement("GROUPMEMBERS", from theGroupMember in list
                                                            select new XElement("GROUPMEMBER",
                                                                new XAttribute("MEMBNUM", theGroupMember.MemberNumber.ToString()),
                                                                new XAttribute("MEMBERID", theGroupMember.MemberID.ToUpperInvariant()),
                                                                new XAttribute("MEMBERTYPE", theGroupMember.MemberType.ToUpperInvariant())));
            return memsEle;
        }

        /// <summary>
        /// Expects the element that carries GROUPID and contains GROUPMEMBERS, not the GROUPMEMBERS
        /// element that WriteToXML returns. It returns true when it finishes; errors propagate as
        /// exceptions.
        /// </summary>
        public Boolean LoadFromXML(XElement ele)
        {
            Boolean blnFlag = false;
            IEnumerable<GroupMember> grpMembers;

            try
            {
                // The query is deferred, so it runs in the loop below after the list has been
                // cleared. A missing or non-numeric MEMBNUM throws there and leaves the list
                // partly filled.
                grpMembers = from grpMember in ele.Elements("GROUPMEMBERS").Elements("GROUPMEMBER")
                             select new GroupMember((string)grpMember.Attribute("MEMBERID"),
                                                    (string)grpMember.Attribute("MEMBERTYPE"), this.uInfo, theConnection)
                             {
                                 GroupID = (string)ele.Attribute("GROUPID"),
                                 MemberNumber = Convert.ToInt32(grpMember.Attribute("MEMBNUM").Value)
                             };

                // Clears the list so the XML replaces the current members; MEMBNUM values from the
                // XML are kept as they are.
                this.Clear();
                foreach (GroupMember tempGrpMem in grpMembers)
                {
                    if (!IsObjectExist(tempGrpMem))
                        this.Add(tempGrpMem);
                }

                blnFlag = true;
            }
            catch
            {
                throw;
            }

            return blnFlag;
        }
        /// <summary>
        /// Reads the cached GROUPMEMBERS table, not the database. It appends rows with their stored
        /// MEMBNUM and does not clear the list first.
        /// </summary>
        internal void LoadGroupMembers(string groupID)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                DataRow[] dRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["GROUPMEMBERS"].Select(String.Format("GRPID='{0}'", groupID.ToUpperInvariant()));
                foreach (DataRow dr in dRows)
                {
                    GroupMember tempGroupMember = new GroupMember(dr["MEMBID"].ToString(), dr["MEMBTYPE"].ToString(), uInfo, theConnection);
                    tempGroupMember.GroupID = groupID;
                    tempGroupMember.MemberNumber = Convert.ToInt32(dr["MEMBNUM"]);

                    this.Add(tempGroupMember);
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw;
            }            
        }
        /// <summary>
        /// Deletes all of the group's GROUPMEMBERS rows, then inserts each list entry, all inside
        /// the caller's transaction. An empty list leaves the group with no member rows.
        /// </summary>
        internal void Save(string groupID, DbTransaction theTrans)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    sb.Append(String.Format("DELETE FROM GROUPMEMBERS WHERE GRPID='{0}'", groupID.ToUpperInvariant()));
                    theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));


                    foreach (GroupMember tempGroupMember in list)
                    {
                        tempGroupMember.Save(groupID, theTrans);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
        }
    }

    /// <summary>
    /// One named parameter of a group, with its value, type and position number.
    /// </summary>
    public class GroupParam
    {
        private string groupID;
        private string paramName;
        private string paramValue;
        private string paramType;

        private readonly Database theConnection;
        private readonly UserInfo uInfo;

        private int paramNumber;

        public Database TheConnection
        {
            get { return theConnection; }
        }

        public UserInfo TheUserInfo
        {
            get { return this.uInfo; }
        }

        /// <summary>
        /// GroupID is upper-cased when set; name, value and type are stored as given after
        /// FixSingleQuotes4SQL.
        /// </summary>
        public string GroupID
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(groupID); }
            set { groupID = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant(); }
        }

        public string ParamName
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(paramName); }
            set { paramName = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public string ParamValue
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(paramValue); }
            set { paramValue = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public string ParamType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(paramType); }
            set { paramType = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public int ParamNumber
        {
            get { return paramNumber; }
            set { paramNumber = value; }
        }

        private GroupParam() { }

        public GroupParam(UserInfo uInfo, Database theConnection)
        {
            this.paramName = string.Empty;
            this.paramValue = string.Empty;
            this.paramType = string.Empty;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// GroupID stays null and ParamNumber stays 0 until the caller sets them, as Add and
        /// LoadGroupParameters do.
        /// </summary>
        public GroupParam(string name, string value, string type, UserInfo uInfo, Database theConnection)
        {
            ParamName = name;
            ParamValue = value;
            ParamType = type;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Inserts one GROUPPARAMS row for the groupID argument, with name, value and type as
        /// stored (not upper-cased) and the number quoted. It runs in the caller's transaction.
        /// </summary>
        internal void Save(string groupID, DbTransaction theTrans)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    sb.Append("INSERT INTO GROUPPARAMS (GRPID, PARAMNAME, PARAMNUMB, PARAMVALUE, TYPE) VALUES ( ");
                    sb.Append("'" + groupID.ToUpperInvariant() + "',");
                    sb.Append("'" + paramName + "',");
                    sb.Append("'" + paramNumber.ToString() + "',");
                    sb.Append("'" + paramValue + "',");
                    sb.Append("'" + paramType + "'");
                    sb.Append(")");

                    this.theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), this.uInfo.DatabaseType));
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
        }
    }

    /// <summary>
    /// A group's parameters, kept unique by group ID and parameter name.
    /// </summary>
    public class GroupParams : LWList<GroupParam>, ILWListOperations
    {
        private readonly Database theConnection;
        private readonly UserInfo uInfo;

        private GroupParams() {}

        public GroupParams(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// A name already present in the group is ignored rather than updated; for example, adding
        /// "RATE" after "Rate" keeps the old value. A new entry is numbered Count + 1.
        /// </summary>
        public void Add(string groupID, string paramName, string paramValue, string paramType)
        {
            GroupParam tempGroupParam = new GroupParam(paramName, paramValue, paramType, uInfo, theConnection);
            tempGroupParam.GroupID = groupID;

            if (!IsObjectExist(tempGroupParam))
            {
                tempGroupParam.ParamNumber = list.Count + 1;
                list.Add(tempGroupParam);
            }
        } 

        /// <summary>
        /// Upper-cases both sides, so parameter names match regardless of case.
        /// </summary>
        public override bool IsObjectExist(GroupParam searchObject)
        {
            bool chkFlag = false;

            try
            {
                chkFlag = this.list.Exists(delegate(GroupParam tempGroupParam)
                {
                    if (tempGroupParam.GroupID.ToUpperInvariant() == searchObject.GroupID.ToUpperInvariant() && tempGroupParam.ParamName.ToUpperInvariant() == searchObject.ParamName.ToUpperInvariant()) return true;
                    else return false;
                });
            }
            catch
            {
                throw;
            }

            return chkFlag;
        }

        /// <summary>
        /// Writes one GROUPPARAM element per entry, in list order; the group ID is not included.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement paramsEle = new XElement("GROUPPARAMS", from theGroupParam in list
                                                             select new XElement("GROUPPARAM",
                                                                    new XAttribute("PARAMNUMB", theGroupParam.ParamNumber),
                                                                    new XAttribute("PARAMNAME", theGroupParam.ParamName),
                                                                    new XAttribute("PARAMTYPE", theGroupParam.ParamType),
                                                                    new XAttribute("PARAMVALUE", theGroupParam.ParamValue)));
            return paramsEle;
        }
        /// <summary>
        /// Like GroupMembers.LoadFromXML: it reads GROUPID from ele, clears the list, and adds each
        /// parsed parameter whose name is not already present. It keeps PARAMNUMB from the XML, and
        /// a bad PARAMNUMB throws after the list has been cleared.
        /// </summary>
        public Boolean LoadFromXML(XElement ele)
        {
            Boolean blnFlag = false;
            IEnumerable<GroupParam> grpParams;

            try
            {
                grpParams = from grpParam in ele.Elements("GROUPPARAMS").Elements("GROUPPARAM")
                            select new GroupParam((string)grpParam.Attribute("PARAMNAME"),
                                                  (string)grpParam.Attribute("PARAMVALUE"),
                                                  (string)grpParam.Attribute("PARAMTYPE"), this.uInfo, theConnection)
                             {
                                 GroupID = (string)ele.Attribute("GROUPID"),
                                 ParamNumber = Convert.ToInt32(grpParam.Attribute("PARAMNUMB").Value)
                             };

                this.Clear();
                foreach (GroupParam tempGrpParam in grpParams)
                {
                    if (!IsObjectExist(tempGrpParam))
                        this.Add(tempGrpParam);
                }

                blnFlag = true;
            }
            catch
            {
                throw;
            }

            return blnFlag;
        }
        /// <summary>
        /// Reads the cached GROUPPARAMS table and appends rows whose names are not yet in the list,
        /// keeping the stored PARAMNUMB; the list is not cleared first.
        /// </summary>
        internal void LoadGroupParameters(string groupID)
        {
            StringBuilder sb = new StringBuilder();
            
            try
            {
                DataRow[] dRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["GROUPPARAMS"].Select(String.Format("GRPID='{0}'", groupID.ToUpperInvariant()));
                foreach (DataRow dr in dRows)
                {
                    GroupParam tempGP = new GroupParam(dr["PARAMNAME"].ToString(), dr["PARAMVALUE"].ToString(), dr["TYPE"].ToString(), uInfo, theConnection);

                    tempGP.GroupID = groupID;
                    tempGP.ParamNumber = Convert.ToInt32(dr["PARAMNUMB"]);

                    if (!IsObjectExist(tempGP))
                        this.Add(tempGP);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes all of the group's GROUPPARAMS rows, then inserts each list entry in the
        /// caller's transaction, so the table ends up matching the list.
        /// </summary>
        internal void Save(string groupID, DbTransaction theTrans)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (theConnection != null)
                {
                    sb.Append(String.Format("DELETE FROM GROUPPARAMS WHERE GRPID='{0}'", groupID.ToUpperInvariant()));
                    theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));


                    foreach (GroupParam tempGroupParam in list)
                    {
                        tempGroupParam.Save(groupID, theTrans);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sb.ToString(), uInfo.DatabaseType));
                throw ex;
            }
        }
    }
}
