/*
 * Stores one numbered comment and writes it to the results database inside a caller-supplied
 * transaction. Setting TheComment or CommentNumber to a new value raises PropertyChanged, and the
 * handler attached in the field initializer sets PropModifiedFlag. Save uses that flag to decide
 * whether to write anything. When it writes, Save first calls DeleteComment with the same key and
 * transaction, then inserts the new row. SIMC.use_62_platform chooses the table layout:
 * LABOBJCOMMENTS keyed by a composite OBJID, or COMMENTS/DLCOMMENTS keyed by sample and test code.
 * Values reach the database as positional OleDb parameters that AddParameters adds in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Text;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary> 
    /// Instantiate/manage comments for SIMC interface
    /// </summary>
    public class Comment : INotifyPropertyChanged
    {
        /// <summary>
        /// The initializer attaches a handler, so PropertyChanged is never null. Every change
        /// raised through RaisePropertyChanged marks the instance as modified and due for the next
        /// Save.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler
            (
                (sender, e) =>
                {
                    Comment obj = sender as Comment;
                    obj.PropModifiedFlag = true;
                }
            );

        #region Private Fields
        /// <summary>
        /// Holds the value after CommonFunctions.FixSingleQuotes4SQL. The TheComment getter returns
        /// it passed back through RemoveSingleQuotesReplace4SQL.
        /// </summary>
        private string theComment;
        private int commentNumber;
        /// <summary>
        /// Assigned only by the public constructors. If it is null, both Save and DeleteComment
        /// throw "connection not set".
        /// </summary>
        private readonly Database theConnection;
        private readonly UserInfo uInfo;
        /// <summary>
        /// Set true by the PropertyChanged handler. Save checks it before deleting and inserting,
        /// and clears it only on the COMMENTS path, after its insert runs.
        /// </summary>
        private bool propModifiedFlag;
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter compares the incoming value with the stored field and raises a change only
        /// when they differ. The 6.2 insert binds this getter's result as the COMMENTTEXT
        /// parameter.
        /// </summary>
        public string TheComment
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(theComment); } 
            set
            {
                if (theComment != value)
                {
                    theComment = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("TheComment");
                }
            }
        }
        /// <summary>
        /// Becomes COMMENTNUMB in the 6.2 table, where it is part of the row key used by both Save
        /// and DeleteComment.
        /// </summary>
        public int CommentNumber
        {
            get { return commentNumber; }
            set
            {
                if (commentNumber != value)
                {
                    commentNumber = value;
                    RaisePropertyChanged("CommentNumber");
                }
            }
        }
        public Database TheConnection
        {
            get { return theConnection; }
        }
        /// <summary>
        /// Internal so that the saving code, or code elsewhere in the assembly, can clear or force
        /// the modified state without raising PropertyChanged.
        /// </summary>
        internal bool PropModifiedFlag
        {
            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so callers cannot build an instance without a UserInfo and a Database.
        /// </summary>
        private Comment() { }
        /// <summary>
        /// Starts the comment as an empty string so the getter never sees null. Assigning fields
        /// directly here raises no change, so a comment built this way is unmodified until a
        /// property is set.
        /// </summary>
        public Comment(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;

            theComment = string.Empty;
        }
        /// <summary>
        /// Goes through the property setters, so a non-empty comment or a non-zero number raises
        /// PropertyChanged. Example: ("abc", 0) marks the comment modified through the text alone,
        /// because 0 equals the default and raises nothing.
        /// </summary>
        public Comment(UserInfo uInfo, Database theConnection, string theComment, int commentNumber)
            : this(uInfo, theConnection)
        {
            TheComment = theComment;
            CommentNumber = commentNumber;
        }
        #endregion

        #region Public and Internals Methods
        internal void Save(ObjectType objType, string objCode, string aCode, DbTransaction theTrans)
        {
            try
            {
                // Uses an empty analyte name and replicate 0, which only matter for the Replicate
                // and Analyte object types.
                Save(objType, objCode, aCode, string.Empty, 0, theTrans);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes the comment only when PropModifiedFlag is set. Both the delete and the insert run
        /// on theTrans, so they commit or roll back together. With the flag clear, nothing is sent
        /// to the database.
        /// </summary>
        internal void Save(ObjectType objType, string objCode, string aCode, string analyteName, int replicateNumber, DbTransaction theTrans)
        {
            StringBuilder theQuery = new StringBuilder();
            List<object> queryParams = new List<object>();

            bool is62PlatformSupported = SIMC.use_62_platform ? true : false;

            try
            {
                // Checked before any query is built, so an instance with no connection fails at
                // once and runs no statements.
                if (theConnection != null)
                {
                    theQuery.Length = 0;

                    #region "Comments: 6.2"
                    if (is62PlatformSupported)
                    {
                        #region CommentsDB
                        if (PropModifiedFlag)
                        {
                            // Removes any existing row with the same OBJID, OBJTYPE and
                            // COMMENTNUMB first, so the INSERT below replaces rather than
                            // duplicates the comment.
                            DeleteComment(objType, objCode, aCode, commentNumber, analyteName, replicateNumber, theTrans);

                            // The placeholders below must follow this column order: OBJID, the
                            // OBJTYPE literal, COMMENTNUMB, COMMENTTEXT, the inline date, MODUSER,
                            // then HSEC after the switch.
                            theQuery.Append("INSERT INTO LABOBJCOMMENTS (OBJID, OBJTYPE, COMMENTNUMB, COMMENTTEXT, MODDATE, MODUSER, HSEC ) VALUES ( ");

                            switch (objType)
                            {
                                // OBJID joins the upper-cased sample code and test code with
                                // "_|_". For example, objCode "s1" and aCode "ph" give "S1_|_PH".
                                case ObjectType.Analysis:
                                    theQuery.Append("?,");
                                    queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant());
                                    // OBJTYPE is written as a literal in the SQL, not as a
                                    // parameter, so it adds no entry to queryParams.
                                    theQuery.Append("'SAMP_ANALYSIS',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    // MODDATE is emitted inline as text formatted for
                                    // uInfo.DatabaseType, and it takes no parameter slot.
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                                // Location, Sample and Group use the upper-cased objCode alone as
                                // OBJID and differ only in the OBJTYPE literal.
                                case ObjectType.Location:
                                    theQuery.Append("?,");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    theQuery.Append("'LOCATION',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                                case ObjectType.Sample:
                                    theQuery.Append("?,");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    theQuery.Append("'SAMPLE',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                                case ObjectType.Group:
                                    theQuery.Append("?,");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    theQuery.Append("'GROUP',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                                // The replicate key appends the analyte and replicate number. For
                                // example, "s1", "ph", "lead", 2 give "S1_|_PH_|_LEAD_|_2".
                                // DeleteComment must build the same string to find the row.
                                case ObjectType.Replicate:
                                    theQuery.Append("?,");
                                    queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant() + "_|_" + replicateNumber.ToString());
                                    theQuery.Append("'SAMP_ANALYSIS_REPL',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                                case ObjectType.Analyte:
                                    theQuery.Append("?,");
                                    // The analyte key is the replicate key without the replicate
                                    // number, for example "S1_|_PH_|_LEAD".
                                    queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant());
                                    theQuery.Append("'SAMP_ANALYSIS_ANALYTE',");
                                    theQuery.Append("?,");
                                    queryParams.Add(commentNumber.ToString());
                                    theQuery.Append("?,");
                                    queryParams.Add(this.TheComment);
                                    theQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ",");
                                    theQuery.Append("?");
                                    queryParams.Add(uInfo.UserName.ToUpperInvariant());
                                    break;
                            }

                            // HSEC is appended after the switch, so it is always the last
                            // placeholder and the last parameter.
                            theQuery.Append(",?");
                            queryParams.Add(uInfo.HSec.ToString());
                            theQuery.Append(" )");

                            // The "?" text goes through CommonFunctions.GetCommandString with the
                            // database type before the command object is created.
                            DbCommand cmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(theQuery.ToString(), uInfo.DatabaseType));

                            // OleDb placeholders are positional, so the parameters are bound
                            // purely by their order in queryParams.
                            AddParameters(cmd, queryParams);

                            theConnection.ExecuteNonQuery(cmd, theTrans);                              
                        }                          
                        #endregion
                    }
                    else
                    {
                        // On this path only Sample and Analysis build a statement. Any other
                        // object type leaves theQuery empty, and the guard further down then skips
                        // execution.
                        if (SIMC.use_62_platform)
                        {
                            #region 6.5.0
                            switch (objType)
                            {
                                case ObjectType.Sample:
                                    #region LABRESULT_650_LABOBJCOMMENTS.ReceivingComment
                                    if (PropModifiedFlag)
                                    {
                                        // Uses the short overload, which clears every COMMENTS row
                                        // for the sample/test key, whatever the comment number.
                                        DeleteComment(objType, objCode, aCode, commentNumber, theTrans);

                                        theQuery.Append("INSERT INTO COMMENTS (SAMPNO, ACODE, COMMENTS, hSec) VALUES (");
                                        theQuery.Append("?,");
                                        queryParams.Add(objCode.ToUpperInvariant());
                                        // The literal '_SAMPLE_' in ACODE marks a sample-level
                                        // comment. DeleteComment matches on the same marker.
                                        theQuery.Append("'_SAMPLE_',");
                                        // The comment text is written as a quoted literal from the
                                        // stored field rather than as a parameter. queryParams
                                        // therefore holds only SAMPNO and hSec here (plus ACODE in
                                        // the Analysis case).
                                        theQuery.Append("'" + theComment + "',");
                                        theQuery.Append("?");
                                        queryParams.Add(uInfo.HSec.ToString());
                                        theQuery.Append(")");
                                    }
                                    #endregion
                                    break;
                                case ObjectType.Analysis:
                                    #region LABRESULT_650_LABOBJCOMMENTS.TestComment
                                    if (PropModifiedFlag)
                                    {
                                        DeleteComment(objType, objCode, aCode, commentNumber, theTrans);

                                        theQuery.Append("INSERT INTO COMMENTS (SAMPNO, ACODE, COMMENTS, hSec) VALUES (");
                                        theQuery.Append("?,");
                                        queryParams.Add(objCode.ToUpperInvariant());
                                        theQuery.Append("?,");
                                        queryParams.Add(aCode.ToUpperInvariant());
                                        theQuery.Append("'" + theComment + "',");
                                        theQuery.Append("?");
                                        queryParams.Add(uInfo.HSec.ToString());
                                        theQuery.Append(")");
                                    } 
                                    #endregion
                                    break;
                            }
                            #endregion
                        }
                        else
                        {
                            #region RIMS 6.4
                            switch (objType)
                            {
                                case ObjectType.Sample:
                                    #region LABRESULT_64_SAMPCOMMENT.ReceivingComment
                                    if (PropModifiedFlag)
                                    {
                                        DeleteComment(objType, objCode, aCode, commentNumber, theTrans);

                                        theQuery.Append("INSERT INTO COMMENTS (SAMPNO, ACODE, COMMENTS, hSec) VALUES (");
                                        theQuery.Append("?,");
                                        queryParams.Add(objCode.ToUpperInvariant());
                                        theQuery.Append("'_SAMPLE_',");
                                        theQuery.Append("'" + theComment + "',");
                                        theQuery.Append("?");
                                        queryParams.Add(uInfo.HSec.ToString());
                                        theQuery.Append(")");
                                    } 
                                    #endregion
                                    break;
                                case ObjectType.Analysis:
                                    #region LABRESULT_64_SAMPCOMMENT.TestComment
                                    if (PropModifiedFlag)
                                    {
                                        DeleteComment(objType, objCode, aCode, commentNumber, theTrans);

                                        theQuery.Append("INSERT INTO COMMENTS (SAMPNO, ACODE, COMMENTS, hSec) VALUES (");
                                        theQuery.Append("?,");
                                        queryParams.Add(objCode.ToUpperInvariant());
                                        theQuery.Append("?,");
                                        queryParams.Add(aCode.ToUpperInvariant());
                                        theQuery.Append("'" + theComment + "',");
                                        theQuery.Append("?");
                                        queryParams.Add(uInfo.HSec.ToString());
                                        theQuery.Append(")");                              
                                    }
                                    #endregion
                                    break;
                            }                    
                            #endregion
                        }
                        
                        // Runs only when a branch above built a statement. Otherwise the flag
                        // stays set, and nothing is executed.
                        if (theQuery.Length > 0)
                        {
                            // Writes the SQL text, with placeholders, to debug output. It does not
                            // include the parameter values.
                            Debug.WriteLine(string.Format("{0} : {1}", this.GetType().Name, theQuery.ToString()));
                            DbCommand cmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(theQuery.ToString(), uInfo.DatabaseType));
                            AddParameters(cmd, queryParams);
                            theConnection.ExecuteNonQuery(cmd, theTrans);

                            // Clears the modified state only after ExecuteNonQuery returns. If the
                            // command throws, the flag stays set, and a later Save will try again.
                            PropModifiedFlag = false;
                        }
                    } 
                    #endregion
                }
                else
                {
                    throw (new Exception("connection not set"));
                }
            }
            catch
            {
                // Rethrows the original exception unchanged, so callers see the database error
                // with its stack.
                throw;
            }
        }

        /// <summary>
        /// Delete a comment and associated records from the Results DB
        /// </summary>
        /// <param name="objType">SIMC defined object type for comment</param>
        /// <param name="objCode">LW sample/location code</param>
        /// <param name="aCode">LW Lims Abbr</param>
        /// <param name="commentNumber">assigned comment number</param>
        /// <param name="theTrans">database transaction</param>
        internal void DeleteComment(ObjectType objType, string objCode, string aCode, int commentNumber, DbTransaction theTrans)
        {
            try
            {
                // An empty analyte name and replicate 0 fill the two keys that only the Replicate
                // and Analyte cases read.
                DeleteComment(objType, objCode, aCode, commentNumber, string.Empty, 0, theTrans);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Delete a comment and associated records from the Results DB
        /// </summary>
        /// <param name="objType">SIMC defined object type for comment</param>
        /// <param name="objCode">LW sample/location code</param>
        /// <param name="aCode">LW Lims Abbr</param>
        /// <param name="commentNumber">assigned comment number</param>
        /// <param name="analyteName">analyte name</param>
        /// <param name="replicateNumber">replicate number</param>
        /// <param name="theTrans">database transaction</param>
        internal void DeleteComment(ObjectType objType, string objCode, string aCode, int commentNumber, string analyteName, int replicateNumber, DbTransaction theTrans)
        {
            StringBuilder theQuery = new StringBuilder();
            List<object> queryParams = new List<object>();
            // Read once into a local, so the branch taken here matches the one Save took in the
            // same call.
            bool is62PlatformSupported = SIMC.use_62_platform ? true : false;
            try
            {
                if (theConnection != null)
                {
                    theQuery.Length = 0;

                    if (is62PlatformSupported)
                    {
                        // On the 6.2 layout, the WHERE clause always binds OBJID and then
                        // COMMENTNUMB as its two positional parameters. Only the row for this one
                        // comment number is removed.
                        theQuery.Append("DELETE FROM LABOBJCOMMENTS WHERE ");

                        switch (objType)
                        {
                            case ObjectType.Analysis:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='SAMP_ANALYSIS'");
                                // This key must match, character for character, the OBJID that
                                // Save inserts for the same object type, or the old row would
                                // survive next to the new one.
                                queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant());
                                queryParams.Add(commentNumber.ToString());
                                break;
                            case ObjectType.Location:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='LOCATION' ");
                                queryParams.Add(objCode.ToUpperInvariant());
                                queryParams.Add(commentNumber.ToString());
                                break;
                            case ObjectType.Sample:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='SAMPLE' ");
                                queryParams.Add(objCode.ToUpperInvariant());
                                queryParams.Add(commentNumber.ToString());
                                break;
                            case ObjectType.Group:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='GROUP' ");
                                queryParams.Add(objCode.ToUpperInvariant());
                                queryParams.Add(commentNumber.ToString());
                                break;
                            case ObjectType.Replicate:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='SAMP_ANALYSIS_REPL'");
                                queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant() + "_|_" + replicateNumber.ToString());
                                queryParams.Add(commentNumber.ToString());
                                break;
                            case ObjectType.Analyte:
                                theQuery.Append("OBJID=? AND COMMENTNUMB=? AND OBJTYPE='SAMP_ANALYSIS_ANALYTE'");
                                queryParams.Add(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant());
                                queryParams.Add(commentNumber.ToString());
                                break;
                        }

                        DbCommand cmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(theQuery.ToString(), uInfo.DatabaseType));
                        AddParameters(cmd, queryParams);
                        theConnection.ExecuteNonQuery(cmd, theTrans);

                    }
                    else
                    {
                        if (SIMC.use_62_platform)
                        {
                            #region 6.5.0
                            switch (objType)
                            {
                                case ObjectType.Analysis:
                                    // On the COMMENTS layout, commentNumber is not part of the
                                    // filter. Every comment for the sample/test pair is deleted.
                                    theQuery.Append("DELETE FROM COMMENTS WHERE SAMPNO=? AND ACODE=?");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    queryParams.Add(aCode.ToUpperInvariant());
                                    break;
                                case ObjectType.Location:
                                    // Location comments on this layout live in DLCOMMENTS, keyed
                                    // only by the upper-cased location code.
                                    theQuery.Append("DELETE FROM DLCOMMENTS WHERE LOCCODE=?");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    break;
                                case ObjectType.Sample:
                                    // Matches only sample-level rows through the '_SAMPLE_'
                                    // marker, so test comments on the same sample are kept.
                                    theQuery.Append("DELETE FROM COMMENTS WHERE SAMPNO=? AND ACODE ='_SAMPLE_'");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    break;
                            }
                            #endregion
                        }
                        else
                        {
                            #region 6.4
                            switch (objType)
                            {
                                case ObjectType.Analysis:
                                    theQuery.Append("DELETE FROM COMMENTS WHERE SAMPNO=? AND ACODE=?");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    queryParams.Add(aCode.ToUpperInvariant());
                                    break;
                                case ObjectType.Location:
                                    theQuery.Append("DELETE FROM DLCOMMENTS WHERE LOCCODE=?");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    break;
                                case ObjectType.Sample:
                                    theQuery.Append("DELETE FROM COMMENTS WHERE SAMPNO=? AND ACODE ='_SAMPLE_'");
                                    queryParams.Add(objCode.ToUpperInvariant());
                                    break;
                            }
                            #endregion
                        }

                        // Runs inside theTrans, so when Save calls this, the delete is undone if
                        // the following insert fails and the transaction is rolled back.
                        DbCommand cmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(theQuery.ToString(), uInfo.DatabaseType));
                        AddParameters(cmd, queryParams);
                        theConnection.ExecuteNonQuery(cmd, theTrans);
                    }
                }
                else
                {
                    throw (new Exception("connection not set"));
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates one OleDbParameter per value, with no name or type set, and adds them in
        /// enumeration order. This matches the order of the "?" markers in the query.
        /// </summary>
        private static void AddParameters(DbCommand cmd, IEnumerable<object> values)
        {
            foreach (object value in values)
            {
                System.Data.OleDb.OleDbParameter parameter = new System.Data.OleDb.OleDbParameter();
                parameter.Value = value;
                cmd.Parameters.Add(parameter);
            }
        }
        
        /// <summary>
        /// Every call reaches the initializer's handler, which sets PropModifiedFlag. Any other
        /// subscribers are notified with the property name as well.
        /// </summary>
        private void RaisePropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
        #endregion
    }
}
