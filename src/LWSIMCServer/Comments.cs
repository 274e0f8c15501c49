using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using LWUtilityBase;

namespace LWSIMCServer
{
    
    /// <summary>
    /// Collection of Comment objects for one laboratory object. Loading and saving need the object
    /// type and codes from the caller, so the parameterless Load and Save do nothing.
    /// </summary>
    public class Comments : LWList<Comment>, ILWListOperations 
    {
        private readonly Database theConnection;
        private readonly UserInfo uInfo;

        /// <summary>
        /// Get the database connection that this data persists to.
        /// </summary>
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }
        }

        private Comments() 
        {
        }

        /// <summary>
        /// Create a comment list associated with a user and database.
        /// </summary>
        /// <param name="uInfo">The user information object.</param>
        /// <param name="theConnection">The database connection.</param>
        public Comments(UserInfo uInfo, Database theConnection) 
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Determine if an object exists in the list already.
        /// </summary>
        /// <param name="searchObject">The comment object to compare against in the list.</param>
        /// <returns>The bool indicating whether the object already esists in the list.</returns>
        public override bool IsObjectExist(Comment searchObject)
        {
            // Duplicates are found by comment text alone, ignoring case, so "pH low" and "PH LOW"
            // count as the same comment whatever their numbers.
            return list.Exists(theCommentObj => theCommentObj.TheComment.ToUpperInvariant() == searchObject.TheComment.ToUpperInvariant());
        }

        /// <summary>
        /// Currently, this method isn't used. Substituting the overload version.
        /// </summary>
        public override void Load()
        {
            // load common comments if any : the object codes will come from the caller
            // Do nothing because the parameters (ObjType, ObjCode, ACode) will be given by the caller which is another higher level 
            // object and the current object is merely a collection of Comments. Use Load(ObjType, ObjCode, ACode) to load
            // the comments for a given object. 
        }

        /// <summary>
        /// Basically calls the second version of Load() with empty strings and numbers.
        /// </summary>
        /// <param name="objType">The object type.</param>
        /// <param name="objCode">The object code.</param>
        /// <param name="aCode">The analysis code.</param>
        public void Load(ObjectType objType, string objCode, string aCode = null)
        {
            try
            {
                Load(objType, objCode, aCode, string.Empty, 0);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Load the comments for the given object from the cached data store.
        /// </summary>
        /// <param name="objType">The object type.</param>
        /// <param name="objCode">The sample number.</param>
        /// <param name="aCode">The analysis code.</param>
        /// <param name="analyteName">The analyte name.</param>
        /// <param name="replicateNumber">The replicate number.</param>
        public void Load(ObjectType objType, string objCode, string aCode, string analyteName, int replicateNumber)
        {
            StringBuilder selStmt = new StringBuilder();
            // The platform flag is read once here, so one load uses a single storage layout
            // throughout.
            bool use62version = SIMC.use_62_platform;

            try
            {
                // When SIMC is used for calculation, nothing is read and the list keeps whatever
                // it held before.
                if (!SIMC.UseSIMCForCalculation)
                {
                    // we are either going to get an empty data table or a data table with rows that we defined.  So we
                    // don't want the Data Table to be the source from a stored proc, it is populated from a cache data table.
                    DataRow[] rows = null;
                    switch (objType)
                    {
                        case ObjectType.Analysis:
                            // if the 62 version isn't turned on we wouild skip a preformance enhancement 
                            // because the sample no/acode and analyte/repl don't map to each other in the 4.8 version the 6.2 version does
                            if (use62version)
                            {
                                // In the newer layout, an analysis is keyed by sample and analysis
                                // code joined with "_|_". For example, sample "s1" and code "ph"
                                // give OBJID "S1_|_PH".
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='SAMP_ANALYSIS' ",
                            EscapeSqlLiteral(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant())));
                            }
                            else
                            {
                                // The older layout keeps separate SAMPNO and ACODE columns, so the
                                // two codes are matched separately rather than joined.
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["COMMENTS"].Select(string.Format("SAMPNO='{0}' AND ACODE='{1}'",
                                   EscapeSqlLiteral(objCode.ToUpperInvariant()), EscapeSqlLiteral(aCode.ToUpperInvariant())));
                            }
                            break;
                        case ObjectType.Location:
                            if (use62version)
                            {
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='LOCATION' ",
                                EscapeSqlLiteral(objCode.ToUpperInvariant())));
                            }
                            else
                            {
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["DLCOMMENTS"].Select(string.Format("LOCCODE='{0}'",
                                   EscapeSqlLiteral(objCode.ToUpperInvariant())));
                            }
                            break;
                        case ObjectType.Sample:
                            if (use62version)
                            {
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='SAMPLE' ",
                              EscapeSqlLiteral(objCode.ToUpperInvariant())));
                            }
                            else
                            {
                                // In the older layout, sample-level comments sit in the same table
                                // as analysis comments, under the fixed ACODE "_SAMPLE_".
                                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["COMMENTS"].Select(string.Format("SAMPNO='{0}' AND ACODE='_SAMPLE_'",
                                 EscapeSqlLiteral(objCode.ToUpperInvariant())));
                            }
                            break;
                        // Group, replicate and analyte comments exist only in LABOBJCOMMENTS, so
                        // these cases query it whatever the platform flag says.
                        case ObjectType.Group: // there is not group for 4.8
                            rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='GROUP' ",
                          EscapeSqlLiteral(objCode.ToUpperInvariant())));
                            break;
                        case ObjectType.Replicate:
                            // The replicate key adds analyte and replicate number to the analysis
                            // key. For example, "S1", "PH", "LEAD" and 2 give
                            // "S1_|_PH_|_LEAD_|_2".
                            rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='SAMP_ANALYSIS_REPL' ",
                          EscapeSqlLiteral(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant() + "_|_" + replicateNumber.ToString())));
                            break;
                        case ObjectType.Analyte:
                            rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LABOBJCOMMENTS"].Select(string.Format("OBJID='{0}' AND OBJTYPE='SAMP_ANALYSIS_ANALYTE' ",
                          EscapeSqlLiteral(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant() + "_|_" + analyteName.ToUpperInvariant())));
                            break;
                    }

                    // The list is cleared only after the query has succeeded, so a failing Select
                    // leaves the earlier contents in place. An ObjectType with no case here leaves
                    // rows null, and the loop then throws.
                    Clear();
                    foreach (DataRow row in rows)
                    {
                        Comment tempComment = new Comment(uInfo, theConnection);
                        if (use62version)
                        {
                            // The newer layout stores a comment number with each row. The older
                            // layout has none, so 0 is passed and Add assigns the next position.
                            tempComment = new Comment(uInfo, theConnection, row["COMMENTTEXT"].ToString(), Convert.ToInt32(row["COMMENTNUMB"].ToString()));
                        }
                        else
                        {
                            tempComment = new Comment(uInfo, theConnection, row["COMMENTS"].ToString(), 0);
                        }

                        // Loaded comments are marked unmodified so that they are not saved again.
                        // Location comments keep their flag as the constructor left it.
                        if (objType != ObjectType.Location)
                            tempComment.PropModifiedFlag = false;

                        Add(tempComment);
                    }
                }
            }
            catch
            {
                throw;                    
            }
        }

        /// <summary>
        /// Currently, this method isn't used. Substituting the overload version.
        /// </summary>
        public override void Save()
        {
            // Save common comments if any : the object codes will come from the caller
        }

        /// <summary>
        /// Basically calls the second version of Save() with empty strings and numbers.
        /// </summary>
        /// <param name="objType">The object type.</param>
        /// <param name="objCode">The object code.</param>
        /// <param name="aCode">The analysis code.</param>
        /// <param name="theTrans">The DB transaction within which the comment exists.</param>
        public void Save(ObjectType objType, string objCode, string aCode, DbTransaction theTrans)
        {
            try
            {
                Save(objType, objCode, aCode, string.Empty, 0, theTrans);
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Save each comment in the list within the given transaction.
        /// </summary>
        /// <param name="objType">The object type.</param>
        /// <param name="objCode">The object code.</param>
        /// <param name="aCode">The analysis code.</param>
        /// <param name="analyteName">The analyte name.</param>
        /// <param name="replicateNumber">The replicate number.</param>
        /// <param name="theTrans">The DB transaction within which the comment exists.</param>
        public void Save(ObjectType objType, string objCode, string aCode, string analyteName, int replicateNumber, DbTransaction theTrans)
        {
            try
            {
                // Each comment saves itself, keyed by its comment number. Nothing is deleted
                // first, so rows removed from the list stay in the database.
                if (Count > 0)
                {
                    // cannot delete the object like the Preps because it will cause issues on the UI side
                    // take advantage of the fact that save/update comments are defined by the comment number 
                    foreach (Comment theComment in list)
                        theComment.Save(objType, objCode, aCode, analyteName, replicateNumber,
                            theTrans);
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Delete the comments of the given object.
        /// </summary>
        /// <param name="objType">The object type.</param>
        /// <param name="objCode">The object code.</param>
        /// <param name="aCode">The analysis code.</param>
        /// <param name="theTrans">The DB transaction within which the comment exists.</param>
        private void DeleteComments(ObjectType objType, string objCode, string aCode, DbTransaction theTrans)
        {
            StringBuilder selStmt = new StringBuilder();
            bool use62version = SIMC.use_62_platform;

            try
            {
                if (theConnection != null)
                {
                    // In the newer layout, replicate and analyte types add no condition, so the
                    // statement holds only the bare "DELETE ... WHERE " prefix and is still run by
                    // the check further down.
                    selStmt.Length = 0;
                    if (use62version)
                    {
                        selStmt.Append("DELETE FROM LABOBJCOMMENTS WHERE ");
                        switch (objType)
                        {
                            case ObjectType.Analysis:
                                selStmt.Append(string.Format("OBJID='{0}' AND OBJTYPE='SAMP_ANALYSIS'", EscapeSqlLiteral(objCode.ToUpperInvariant() + "_|_" + aCode.ToUpperInvariant())));
                                break;
                            case ObjectType.Location:
                                selStmt.Append(string.Format("OBJID='{0}' AND OBJTYPE='LOCATION' ",
                                   EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                break;
                            case ObjectType.Sample:
                                selStmt.Append(string.Format("OBJID='{0}' AND OBJTYPE='SAMPLE' ",
                                    EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                break;
                            case ObjectType.Group:
                                selStmt.Append(string.Format("OBJID='{0}' AND OBJTYPE='GROUP' ",
                                  EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                break;

                        }
                    }
                    else
                    {
                        // This branch runs only when the flag read above was false. Both inner
                        // branches build identical older-layout statements.
                        if (SIMC.use_62_platform)
                        {
                            switch (objType)
                            {
                                case ObjectType.Analysis:
                                    selStmt.Append(string.Format("DELETE FROM COMMENTS WHERE SAMPNO='{0}' AND ACODE='{1}'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant()), EscapeSqlLiteral(aCode.ToUpperInvariant())));
                                    break;
                                case ObjectType.Location:
                                    selStmt.Append(string.Format("DELETE FROM DLCOMMENTS WHERE LOCCODE='{0}'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                    break;
                                case ObjectType.Sample:
                                    selStmt.Append(string.Format("DELETE FROM COMMENTS WHERE SAMPNO='{0}' AND ACODE ='_SAMPLE_'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                    break;
                            }
                        }
                        else
                        {
                            switch (objType)
                            {
                                case ObjectType.Analysis:
                                    selStmt.Append(string.Format("DELETE FROM COMMENTS WHERE SAMPNO='{0}' AND ACODE='{1}'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant()), EscapeSqlLiteral(aCode.ToUpperInvariant())));
                                    break;
                                case ObjectType.Location:
                                    selStmt.Append(string.Format("DELETE FROM DLCOMMENTS WHERE LOCCODE='{0}'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                    break;
                                case ObjectType.Sample:
                                    selStmt.Append(string.Format("DELETE FROM COMMENTS WHERE SAMPNO='{0}' AND ACODE ='_SAMPLE_'",
                                        EscapeSqlLiteral(objCode.ToUpperInvariant())));
                                    break;
                            }
                        }
                    }

                    // Types with no matching case leave the builder empty, and then no statement
                    // is sent.
                    if (selStmt.Length > 0)
                    {
                        // The delete runs inside the caller's transaction. The text is adapted to
                        // the user's database type first.
                        theConnection.ExecuteNonQuery(theTrans, CommandType.Text, CommonFunctions.GetCommandString(selStmt.ToString(), this.uInfo.DatabaseType));
                    }
                }
            }
            catch 
            {
                throw;                    
            }
        }

        /// <summary>
        /// Doubling single quotes keeps a value such as O'Neil inside the quoted SQL literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Numbering rule: number 0 takes one more than the highest number in the list. For example,
        /// with #1, #2 and #5 in the list the new comment becomes #6. A number equal to Count is
        /// bumped to Count+1, so with 4 items an incoming #4 becomes #5. Any other nonzero number
        /// is kept as it is.
        /// </summary>
        public override void Add(Comment item)
        {
            // make sure the comment number goes to the end
            // for example if there are 5 comments and one of
            // them (# 4) gets deleted, now there are only 4
            // but the comment number is 1,2,3,5 and the
            // next comment comes through and the number is 5
            // the data base update works off the key of the 
            // object, which is samp number , analysis, analyte, 
            // replicate and the comment number .. this would
            // cause a key violtation ( sample,analysis,analyte,
            // 1,5 ) so this would fix that issue and make sure
            // the comment number is the end
            if (item.CommentNumber == 0)
            {
                int itemCount = this.list.Count == 0 ? 0 : this.list.Max(c => c.CommentNumber);
                item.CommentNumber = itemCount + 1;
            }
            else
            {
                if (item.CommentNumber == list.Count)
                    item.CommentNumber = list.Count + 1;
            }
            base.Add(item);
        }

        public XElement WriteToXML()
        {
            // Numbers are written with the invariant culture, so LoadFromXML can parse them on any
            // machine.
            XElement ele = new XElement("COMMENTS",
                from theComment in list
                select
                new XElement("COMMENT",
                new XAttribute("COMMENTNUMB", theComment.CommentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                new XAttribute("VALUE", theComment.TheComment)));
            return ele;
        }

        public bool LoadFromXML(XElement ele)
        {
            bool retValue = false;
            int tempValue;
            IEnumerable<Comment> comments;                    
            try
            {
                // check to see if there are any comments first and create a list for the comments
                if (ele.Element("COMMENTS") != null)
                {
                    // Deferred query: the Comment objects are built during the foreach below,
                    // after Clear. A missing or non-numeric COMMENTNUMB becomes 0, and Add then
                    // renumbers it.
                    comments = from theComment in ele.Element("COMMENTS").Elements("COMMENT") select 
                        new Comment(uInfo, theConnection) {CommentNumber= (Int32.TryParse((string)theComment.Attribute("COMMENTNUMB"), out tempValue) ?  Convert.ToInt32((string)theComment.Attribute("COMMENTNUMB"),System.Globalization.CultureInfo.InvariantCulture)
                        : 0 ), TheComment = (string)theComment.Attribute("VALUE")};
                    // The list is replaced only when a COMMENTS element is present. Without one,
                    // the method returns false and the list is left unchanged.
                    Clear();
                    // now cycle through the comments and add them
                    foreach (Comment theComment in comments)
                        Add(theComment);

                    // we did load some comments so return true
                    retValue = true;
                }
            }
            catch 
            {
                throw;
            }
            return retValue;
        }
    }
}
