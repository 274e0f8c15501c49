/*
 * Represents one SI form: a name and number paired with an SIFields collection that is built with
 * the same user info and database. The load methods copy the name and number onto that collection
 * and then load it, unless SIMC.UseSIMCForCalculation is set. The save methods hand the caller's
 * transaction on to the collection. Delete removes the form's LABOBJSPECINFO rows for a group or
 * group type directly through the connection.
 */
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace LWSIMCServer
{
    public class SIForm
    {
        #region Fields


        // connection passed from sample set
        private readonly UserInfo uInfo;
        /// <summary>
        /// Shared with the SIFields collection built in the constructor, and used by Delete; when
        /// it is null, Delete does nothing.
        /// </summary>
        private readonly Database theConnection;
        private SIFields theSIFields;
        private string sIFormName;
        /// <summary>
        /// Zero until set; SIForms.Add replaces any value below 1 with the list's next number.
        /// </summary>
        private int sIFormNo;

        #endregion

        #region Properties

        // connection passed from sample set
        public Database TheConnection
        {
            get { return theConnection; }
        }
        public SIFields TheSIFields
        {
            get { return theSIFields; }
            set { theSIFields = value; }
        }
        public string SIFormName
        {
            // The field holds the value as FixSingleQuotes4SQL returned it, and reads pass through
            // RemoveSingleQuotesReplace4SQL. Code in this class that uses sIFormName directly, as
            // LoadSIFields does, therefore hands on the stored form rather than the getter's
            // result.
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(sIFormName); }
            set { sIFormName = CommonFunctions.FixSingleQuotes4SQL(value); }
        }
        public int SIFormNo
        {
            get { return sIFormNo; }
            internal set { sIFormNo = value; }
        }
        public SIMC.WriteToAuditLogDelegate WriteToAuditLog { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Blocks construction without user info and a connection.
        /// </summary>
        private SIForm() { }

        public SIForm(UserInfo uInfo,
                      Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            theSIFields = new SIFields(uInfo, theConnection);
        }

        #endregion

        #region Methods

        internal void LoadSIFields(ObjectType objType, string objCode)
        {
            try
            {
                // Name and number are copied before the flag check, so the fields carry them even
                // when loading is skipped.
                theSIFields.SIFormName = sIFormName;
                theSIFields.SIFormNo = sIFormNo;
                if (!SIMC.UseSIMCForCalculation)
                {
                    theSIFields.Load(objType, objCode);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to load SIfields
        /// </summary>
        /// <param name="sampleNo">Sample Number</param>
        /// <param name="aCode">Analysis code</param>
        internal void LoadSIFields(string sampleNo, string aCode)
        {
            try
            {
                theSIFields.SIFormName = sIFormName;
                theSIFields.SIFormNo = sIFormNo;
                if (!SIMC.UseSIMCForCalculation)
                {
                    theSIFields.Load(sampleNo, aCode);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the SIFields (used for Group Analysis)
        /// </summary>
        /// <param name="groupID">Group ID of the group</param>
        /// <param name="theTrans">Input Database Transaction</param>
        internal void Save(string groupID, DbTransaction theTrans)
        {

            try
            {
                // Each Save overload forwards to the matching SIFields.Save on the caller's
                // transaction; committing it is left to the caller.
                theSIFields.Save(groupID, theTrans);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Saves the SIFields
        /// </summary>
        /// <param name="sampleNo">Sample Number</param>
        /// <param name="aCode">Analysis Code</param>
        /// <param name="theTrans">Input Database Transaction</param>
        internal void Save(string sampleNo, string aCode, DbTransaction theTrans)
        {

            try
            {
                theSIFields.Save(sampleNo, aCode, theTrans);
            }
            catch
            {
                throw;
            }

        }

        internal void Save(ObjectType objType, string groupTypeID, DbTransaction theTrans)
        {
            try
            {
                theSIFields.Save(objType, groupTypeID, theTrans);
            }
            catch
            {
                throw;
            }

        }

        internal void Delete(ObjectType objType, string groupTypeID, string theSIFormName)
        {
            try
            {
                // Only GroupType and Group are handled; any other object type, or a null
                // connection, leaves the database untouched. For example, Group, "abc", "form1"
                // deletes rows with OBJID "ABC", OBJTYPE "GROUP" and SIFORMNAME "FORM1". The form
                // number is not part of the filter, so every number of that name goes. A null ID
                // or name throws on ToUpperInvariant.
                if (objType == ObjectType.GroupType && TheConnection != null)
                {
                    DeleteObjectSpecInfo(groupTypeID.ToUpperInvariant(), "GROUP_TYPE", theSIFormName.ToUpperInvariant());

                }
                if (objType == ObjectType.Group && TheConnection != null)
                {
                    DeleteObjectSpecInfo(groupTypeID.ToUpperInvariant(), "GROUP", theSIFormName.ToUpperInvariant());

                }

            }
            catch
            {
                throw;
            }

        }

        private void DeleteObjectSpecInfo(string objectId, string objectType, string formName)
        {
            // BuildParameterName gives each placeholder the syntax of the connected provider, and
            // the three values go in as typed parameters rather than as SQL text.
            var sqlCommand = string.Format("DELETE FROM LABOBJSPECINFO WHERE OBJID = {0} AND OBJTYPE = {1} AND SIFORMNAME = {2}", TheConnection.BuildParameterName("OBJID"), TheConnection.BuildParameterName("OBJTYPE"), TheConnection.BuildParameterName("SIFORMNAME"));
            using (DbCommand command = TheConnection.GetSqlStringCommand(sqlCommand))
            {
                TheConnection.AddInParameter(command, "OBJID", DbType.String, objectId);
                TheConnection.AddInParameter(command, "OBJTYPE", DbType.String, objectType);
                TheConnection.AddInParameter(command, "SIFORMNAME", DbType.String, formName);
                // No transaction is passed, so the delete runs on its own rather than inside a
                // caller's save transaction.
                TheConnection.ExecuteNonQuery(command);
            }
        }
        #endregion
    }
}
