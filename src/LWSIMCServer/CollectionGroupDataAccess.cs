/*
 * Reads and writes collection groups stored in CIM_CollectionGroups, and the links between groups
 * and samples. Per-group sample counts, a latest-change time and a derived status are computed in
 * SQL, and every read query is mapped into CollectionGroup objects by one shared reader loop. Each
 * command is built as text with positional "?" placeholders, and parameters are added in
 * placeholder order. Every command except the count query runs through the helpers that take the
 * instance transaction. Paged listing picks a SQL Server OFFSET/FETCH query or an Oracle
 * row_number query from userInfo.DatabaseType. Inserts, updates and deletes raise WriteToAuditLog
 * after the database call, but only when a handler is attached.
 */
using PRILETOR.LWServiceDataContracts;
using LWBusinessLayer;
using LWBusinessLayer.Extensions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace LWSIMCServer
{
    /// <summary>
    /// Holds no per-call state: each public method opens its own command, so one instance can serve
    /// several calls that share the same connection settings and optional transaction.
    /// </summary>
    public class CollectionGroupDataAccess
    {
        /// <summary>
        /// Supplies the provider factory used to create every command, and executes those commands.
        /// </summary>
        private readonly Database db;
        /// <summary>
        /// Passed to every reader and non-query helper call; it stays null when the two-argument
        /// constructor is used.
        /// </summary>
        private readonly DbTransaction transaction;
        /// <summary>
        /// DatabaseType chooses the SQL dialect for LIKE escaping, paging and the server time
        /// expression; UserNumber is written as CreatedBy and UpdatedBy.
        /// </summary>
        private readonly UserInfo userInfo;

        /// <summary>
        /// These names must match the column aliases produced by the SQL text below. For example,
        /// CreatedOnColumnName "CreatedDate" matches "cg.CreatedOn as CreatedDate", and
        /// UpdatedOnColumnName matches the cgss.maxmoddate alias.
        /// </summary>
        private const string IdColumnName = "Id";
        private const string NameColumnName = "Name";
        private const string DescriptionColumnName = "Description";
        private const string OwnerIdColumnName = "OwnerId";
        private const string OwnerLastNameColumnName = "LASTNAME";
        private const string OwnerFirstNameColumnName = "FIRSTNAME";
        private const string OwnerInitialsColumnName = "INITIALS";
        private const string ReportColumnName = "CTReport";
        private const string CreatedByColumnName = "CreatedBy";
        private const string CreatedOnColumnName = "CreatedDate";
        /// <summary>
        /// ModUser is taken from the sample row whose MODDATE equals the group's latest sample
        /// MODDATE, so it names whoever made the most recent sample change.
        /// </summary>
        private const string UpdatedByColumnName = "ModUser";
        private const string UpdatedOnColumnName = "MaxModDate";
        private const string PendingCountColumnName = "PendingCount";
        private const string CollectedCountColumnName = "CollectedCount";
        private const string NotCollectedCountColumnName = "NotCollectedCount";
        private const string CollectionGroupIdColumnName = "CollectionGroupId";
        /// <summary>
        /// Used only as a marker in GetCollectionGroupsCount: it signals that the filter needs the
        /// aggregated form of the count query, where STATUS is computed.
        /// </summary>
        private const string StatusColumnName = "Status";
        private const string ReviwedCountColumnName = "ReviewedCount";
        private const string SamplesCountColumnName = "SamplesCount";
        private const string NotReadyCountColumnName = "NotReadyCount";

        /// <summary>
        /// Raised after a successful write, with one PropertyAuditLogData per change; every raise
        /// site checks for a null handler first.
        /// </summary>
        public event SIMC.WriteToAuditLogDelegate WriteToAuditLog;

        /// <summary>
        /// Leaves transaction null, so each command is handed a null transaction by the
        /// optional-transaction helpers.
        /// </summary>
        public CollectionGroupDataAccess(Database db, UserInfo userInfo)
        {
            this.db = db;
            this.userInfo = userInfo;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, then stores the transaction so reads and
        /// writes in this instance join it.
        /// </summary>
        public CollectionGroupDataAccess(Database db, UserInfo userInfo, DbTransaction transaction) : this(db, userInfo)
        {
            this.transaction = transaction;
        }

        /// <summary>
        /// Returns every group name when defaultName is null or empty. Otherwise it returns the
        /// names that start with defaultName, and wildcard characters in defaultName are escaped so
        /// they match literally on SQL Server and Oracle.
        /// </summary>
        public List<string> GetCollectionGroupNames(string defaultName = null)
        {
            List<string> collectionGroupNames = new List<string>();

            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = "SELECT Name FROM CIM_CollectionGroups";

                if (!string.IsNullOrEmpty(defaultName))
                {
                    // The default pattern is the raw prefix plus "%". It is kept for database
                    // types other than SQL Server and Oracle, so "_" or "%" inside defaultName
                    // still acts as a wildcard there.
                    string filter = " where Name like ?";
                    string pattern = defaultName + "%";
                    // The type is upper-cased before comparing, so "SqlServer" and "SQLSERVER"
                    // both select this branch.
                    if (userInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                    {
                        // SQL Server treats a bracketed character as a literal. For example,
                        // "Grp_1" becomes "Grp[_]1%", which matches "Grp_1A" but not "GrpX1A".
                        pattern = defaultName.Replace("_", "[_]").Replace("%", "[%]") + "%";
                    }
                    if (userInfo.DatabaseType.ToUpperInvariant().Equals("ORACLE"))
                    {
                        // Oracle has no bracket syntax, so an explicit ESCAPE character is
                        // declared and each wildcard is prefixed with it. For example, "Grp_1"
                        // becomes "Grp\_1%".
                        filter = " where Name like ? ESCAPE '\\'";
                        pattern = defaultName.Replace("_", "\\_").Replace("%", "\\%") + "%";
                    }
                    cmd.CommandText += filter;
                    // The parameter is bound by position to the single "?", so the name "@name"
                    // does not tie it to the placeholder.
                    cmd.AddDbParameter("@name", pattern);
                }

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    while (reader.Read())
                    {
                        var collectionGroupName = reader[NameColumnName].ToString();
                        collectionGroupNames.Add(collectionGroupName);
                    }

                    reader.Close();
                }
            }

            return collectionGroupNames;
        }

        /// <summary>
        /// Returns null when no group has this id, and also when the group has no linked samples.
        /// The outer query inner-joins samples, so a group without samples yields no row.
        /// </summary>
        public CollectionGroup GetCollectionGroupById(long id)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // The cgss subquery aggregates over every sample of the group. The outer join then
                // keeps only the sample rows whose MODDATE equals that maximum, which supplies
                // s.ModUser. NotReadyCount counts SAMP_NOT_READY, the literal text 'NULL' and SQL
                // NULL states.
                cmd.CommandText = @"select DISTINCT cg.Id, cg.Name, cg.Description, cg.OwnerId, uh.LASTNAME, uh.FIRSTNAME, uh.INITIALS, 
                                             cg.CTReport, cg.CreatedBy, cg.CreatedOn as CreatedDate, s.ModUser, 
                                             cgss.maxmoddate, cgss.PendingCount, cgss.CollectedCount, cgss.NotCollectedCount, cgss.ReviewedCount, cgss.SamplesCount, cgss.NotReadyCount 
                                        from (select    
                                                 sum(CASE WHEN s.CURRENT_STATE = 'SAMP_READY_TO_COLLECT' THEN 1 ELSE 0 END) AS PendingCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_COLLECTED' THEN 1 ELSE 0 END) AS CollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_NOT_COLLECTED' THEN 1 ELSE 0 END) AS NotCollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE IN ('SAMP_NOT_READY','NULL') OR s.CURRENT_STATE IS NULL THEN 1 ELSE 0 END) AS NotReadyCount,
			                                     max(s.MODDATE) as maxmoddate,
                                                 sum(CASE WHEN s.IsReviewed > 0 THEN 1 ELSE 0 END) AS ReviewedCount,
                                                 count(s.SampNo) as SamplesCount 
                                              from CIM_CollectionGroupSamples cgs     
			                                      join Sample s on cgs.SampNo = s.SAMPNO 
				                                      where collectionGroupId = ?) cgss,
                                             CIM_CollectionGroups cg
                                             join CIM_CollectionGroupSamples cgs on cgs.CollectionGroupId = cg.Id
                                             join Sample s on cgs.SampNo = s.SAMPNO
                                             left join USERHEAD uh on cg.OwnerId = uh.UNUMBER            
                                        where maxmoddate = s.MODDATE and id = ?";
                // Two parameters carry the same id because the text has two placeholders. The
                // first fills the subquery's collectionGroupId filter and the second fills the
                // outer "id = ?". Their order must follow the placeholders.
                cmd.AddDbParameter("@Id1", id);
                cmd.AddDbParameter("@Id2", id);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    var collectionGroups = GetCollectionGroupsFromDataReader(reader);

                    reader.Close();

                    // DISTINCT merges rows that are identical. If two samples share the latest
                    // MODDATE but have different ModUser values, several rows remain, and the
                    // first one read is returned.
                    return collectionGroups.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Counts groups that match filter, a raw SQL predicate appended after "where". With no
        /// filter it counts every row of CIM_CollectionGroups.
        /// </summary>
        public int GetCollectionGroupsCount(string filter = null)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                string query = @"select Count(cg.Id)
                                 from CIM_CollectionGroups cg ";
                // The check is a case-sensitive substring test on the filter text. If the filter
                // mentions any aggregate, latest-change or status column, the count must run over
                // the derived table t, because those columns exist only there.
                if (!string.IsNullOrEmpty(filter) &&
                    (filter.Contains(PendingCountColumnName) || filter.Contains(CollectedCountColumnName) ||
                    filter.Contains(NotCollectedCountColumnName) || filter.Contains(UpdatedOnColumnName) || filter.Contains(UpdatedByColumnName) ||filter.Contains(StatusColumnName)))
                {
                    // Builds one row per group that has samples, with its counts and a STATUS.
                    // Reviewed applies when every sample is reviewed. Otherwise Completed applies
                    // when no sample is ready or not-ready, Pending when all samples are, and In
                    // Progress in the remaining cases. For example, 10 samples with 3 ready, 2 not
                    // ready and none reviewed give 5, which is neither 0 nor 10, so In Progress.
                    query = @"select Count(t.CollectionGroupId)
                                 from (select cgss.*, cgi.*, cgi.CreatedOn as CreatedDate, (CASE WHEN cgss.ReviewedCount = cgss.SamplesCount THEN 'Reviewed'
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = 0 THEN 'Completed' 
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = cgss.SamplesCount THEN 'Pending'
                                              ELSE 'In Progress' END END END) AS STATUS
                                        from 
                                        (select cgs.CollectionGroupId,
                                                 sum(CASE WHEN s.CURRENT_STATE = 'SAMP_READY_TO_COLLECT' THEN 1 ELSE 0 END) AS PendingCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_COLLECTED' THEN 1 ELSE 0 END) AS CollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_NOT_COLLECTED' THEN 1 ELSE 0 END) AS NotCollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE IN ('SAMP_NOT_READY','NULL') OR s.CURRENT_STATE IS NULL THEN 1 ELSE 0 END) AS NotReadyCount,
                                                 max(s.MODDATE) as maxmoddate,
                                                 sum(CASE WHEN s.IsReviewed > 0 THEN 1 ELSE 0 END) AS ReviewedCount,
                                                 count(s.SampNo) as SamplesCount 
                                           from CIM_CollectionGroupSamples cgs
			                                    join Sample s on cgs.SampNo = s.SAMPNO
			                                   group by cgs.CollectionGroupId) cgss join CIM_CollectionGroups cgi  on cgi.Id = cgss.CollectionGroupId) t ";
                }

                // A ModUser filter needs the sample row at the latest MODDATE, so samples are
                // joined back to t. This branch always finds t in place, because ModUser is one of
                // the names that selected the aggregated query above.
                if (!string.IsNullOrEmpty(filter))
                {
                    query += filter.Contains(UpdatedByColumnName) ?
                        string.Format(@" join CIM_CollectionGroupSamples cgs on cgs.CollectionGroupId = t.CollectionGroupId
                                     join Sample s on cgs.SampNo = s.SAMPNO
                                     where maxmoddate = s.MODDATE and {0} ", filter)
                        : string.Format("where {0} ", filter);
                }

                cmd.CommandText = query;
                // Convert.ToInt32 accepts whichever numeric type the provider returns for COUNT,
                // for example decimal from Oracle.
                var count = Convert.ToInt32(db.ExecuteScalar(cmd));

                return count;
            }
        }

        /// <summary>
        /// Returns at most count groups after skipping the first startRowNumber rows of the
        /// filtered, ordered set. For example, startRowNumber 20 and count 10 return rows 21 to 30.
        /// Only groups with at least one sample appear, because the queries inner-join samples.
        /// </summary>
        public List<CollectionGroup> GetCollectionGroups(int startRowNumber, int count, string filter = null, string orderBy = null)
        {

            // filter and orderBy are raw SQL fragments that may name any column of t, including
            // aliases such as STATUS, PendingCount and CreatedDate.
            string whereString = string.IsNullOrEmpty(filter) ? string.Empty : " where " + filter;
            // With no orderBy the newest ids come first. A caller's ordering gets ", Id" appended
            // as a tiebreaker, so rows with equal sort keys keep a fixed order from page to page.
            string orderByString = string.IsNullOrEmpty(orderBy) ? " Id desc" : $" {orderBy}, Id";
            
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // Any database type other than SQL Server gets the Oracle query.
                cmd.CommandText = userInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER")
                    ? GetCollectionGroupsSqlServerQuery(whereString, orderByString, startRowNumber, count)
                    : GetCollectionGroupsOracleQuery(whereString, orderByString, startRowNumber, count);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    var collectionGroups = GetCollectionGroupsFromDataReader(reader);

                    reader.Close();

                    return collectionGroups;
                }
            }
        }

        /// <summary>
        /// Wraps the per-group row in t so that the where and order by fragments can refer to
        /// computed aliases. OFFSET/FETCH needs an ORDER BY, which is always present because
        /// orderBy is never empty.
        /// </summary>
        private string GetCollectionGroupsSqlServerQuery(string where, string orderBy, int startRowNumber, int count)
        {
            string query = @"select * from
                             (select DISTINCT cg.Id, cg.Name, cg.Description, cg.OwnerId, uh.LASTNAME, uh.FIRSTNAME, uh.INITIALS, 
                                             cg.CTReport, cg.CreatedBy, cg.CreatedOn as CreatedDate, s.ModUser, 
                                             cgss.maxmoddate, cgss.PendingCount, cgss.CollectedCount, cgss.NotCollectedCount, cgss.ReviewedCount, cgss.SamplesCount, cgss.NotReadyCount,
                                            (CASE WHEN cgss.ReviewedCount = cgss.SamplesCount THEN 'Reviewed'
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = 0 THEN 'Completed' 
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = cgss.SamplesCount THEN 'Pending'
                                              ELSE 'In Progress' END END END) AS STATUS
                             from CIM_CollectionGroups cg
                                  join CIM_CollectionGroupSamples cgs on cgs.CollectionGroupId = cg.Id
                                  left join USERHEAD uh on cg.OwnerId = uh.UNUMBER
                                  join(select cgs.CollectionGroupId,
                                              sum(CASE WHEN s.CURRENT_STATE = 'SAMP_READY_TO_COLLECT' THEN 1 ELSE 0 END) AS PendingCount,
			                                  sum(CASE WHEN s.CURRENT_STATE = 'SAMP_COLLECTED' THEN 1 ELSE 0 END) AS CollectedCount,
			                                  sum(CASE WHEN s.CURRENT_STATE = 'SAMP_NOT_COLLECTED' THEN 1 ELSE 0 END) AS NotCollectedCount,
			                                  sum(CASE WHEN s.CURRENT_STATE IN ('SAMP_NOT_READY','NULL') OR s.CURRENT_STATE IS NULL THEN 1 ELSE 0 END) AS NotReadyCount,
			                                  max(s.MODDATE) as maxmoddate,
                                              sum(CASE WHEN s.IsReviewed > 0 THEN 1 ELSE 0 END) AS ReviewedCount,
                                              count(s.SampNo) as SamplesCount 
                                       from CIM_CollectionGroupSamples cgs
			                                   join Sample s on cgs.SampNo = s.SAMPNO 
				                              group by cgs.CollectionGroupId) cgss on cgs.CollectionGroupId = cgss.CollectionGroupId
                                  join Sample s on cgs.SampNo = s.SAMPNO
                            where maxmoddate = s.MODDATE) t
                            {0}
                            order by {1}
                            offset {2} rows fetch next {3} rows only";
            // The placeholders are {0} for the where fragment, {1} for the ordering, {2} for the
            // number of rows to skip and {3} for the page size. The template has no other braces
            // for string.Format to misread.
            return string.Format(query, where, orderBy, startRowNumber, count);
        }

        /// <summary>
        /// Numbers the filtered rows with row_number in the requested order, then keeps the numbers
        /// in the half-open range. The where fragment is placed after t, inside the numbering
        /// select, so rows are filtered before they are numbered.
        /// </summary>
        private string GetCollectionGroupsOracleQuery(string where, string orderBy, int startRowNumber, int count)
        {
            string query = @"SELECT * FROM (
                                SELECT t.*, row_number() over (order by {0}) r 
                                FROM (
                                SELECT DISTINCT cg.Id, cg.Name, cg.Description, cg.OwnerId, uh.LASTNAME, uh.FIRSTNAME, uh.INITIALS, cg.CTReport,
                                        cg.CreatedBy, cg.CreatedOn as CreatedDate, s.ModUser, cgss.maxmoddate, 
                                        cgss.PendingCount, cgss.CollectedCount, cgss.NotCollectedCount, cgss.ReviewedCount, cgss.SamplesCount, cgss.NotReadyCount,
                                       (CASE WHEN cgss.ReviewedCount = cgss.SamplesCount THEN 'Reviewed'
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = 0 THEN 'Completed'
                                              ELSE CASE WHEN cgss.PendingCount + cgss.NotReadyCount = cgss.SamplesCount THEN 'Pending' ELSE 'In Progress' END END END) AS STATUS
                                        
                                FROM CIM_CollectionGroups cg
                                     join CIM_CollectionGroupSamples cgs on cgs.CollectionGroupId = cg.Id
                                     left join USERHEAD uh on cg.OwnerId = uh.UNUMBER
                                     join(select cgs.CollectionGroupId,
                                                 sum(CASE WHEN s.CURRENT_STATE = 'SAMP_READY_TO_COLLECT' THEN 1 ELSE 0 END) AS PendingCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_COLLECTED' THEN 1 ELSE 0 END) AS CollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE = 'SAMP_NOT_COLLECTED' THEN 1 ELSE 0 END) AS NotCollectedCount,
			                                     sum(CASE WHEN s.CURRENT_STATE IN ('SAMP_NOT_READY','NULL') OR s.CURRENT_STATE IS NULL THEN 1 ELSE 0 END) AS NotReadyCount,
			                                     max(s.MODDATE) as maxmoddate,
                                                 sum(CASE WHEN s.IsReviewed > 0 THEN 1 ELSE 0 END) AS ReviewedCount,
                                                 count(s.SampNo) as SamplesCount   
                                          from CIM_CollectionGroupSamples cgs
                                               join Sample s on cgs.SampNo = s.SampNo
                                          group by cgs.CollectionGroupId) cgss on cgs.CollectionGroupId = cgss.CollectionGroupId
                                     join Sample s on cgs.SampNo = s.SAMPNO
                                     where maxmoddate = s.MODDATE) t
                                {1})
                           where r > {2} and r <= {3}";
            // Unlike the SQL Server template, {0} here is the ordering and {1} the where fragment.
            // The upper bound is startRowNumber + count, so 20 and 10 keep r from 21 to 30.
            return string.Format(query, orderBy, where, startRowNumber, startRowNumber + count);
        }

        /// <summary>
        /// Maps each row to a CollectionGroup. With allData false, only the base and owner columns
        /// are read, for queries that select nothing else. Report, UpdatedOn, the updater and every
        /// count then keep their default values. CreatedDate must be non-null, because it is read
        /// with GetDateTime.
        /// </summary>
        private List<CollectionGroup> GetCollectionGroupsFromDataReader(IDataReader reader, bool allData = true)
        {
            List<CollectionGroup> collectionGroups = new List<CollectionGroup>();

            while (reader.Read())
            {
                // Ordinals are looked up again on every row. They are used for the null checks and
                // typed reads that follow.
                var ownerIdColumn = reader.GetOrdinal(OwnerIdColumnName);
                var ownerFirstNameColumn = reader.GetOrdinal(OwnerFirstNameColumnName);
                var descriptionColumn = reader.GetOrdinal(DescriptionColumnName);
                var createdOnColumn = reader.GetOrdinal(CreatedOnColumnName);

                // Id and CreatedBy go through ToString before Convert.ToInt32, so any provider
                // numeric type converts. Owner is null when OwnerId is DBNull. Owner columns come
                // from a left join, so an owner id without a USERHEAD match gives an empty
                // LastName and Initials (DBNull.ToString() is empty) and a null FirstName.
                CollectionGroup collectionGroup = new CollectionGroup
                {
                    Id = Convert.ToInt32(reader[IdColumnName].ToString()),
                    Name = reader[NameColumnName].ToString(),
                    Description = reader.IsDBNull(descriptionColumn) ? null : reader.GetString(descriptionColumn),
                    Owner = ownerIdColumn < 0 || reader.IsDBNull(ownerIdColumn) ? null : new CollectionGroupOwner()
                    {
                        Id = Convert.ToInt32(reader[ownerIdColumn].ToString()),
                        LastName = reader[OwnerLastNameColumnName].ToString(),
                        FirstName = reader.IsDBNull(ownerFirstNameColumn) ? null : reader.GetString(ownerFirstNameColumn),
                        Initials = reader[OwnerInitialsColumnName].ToString()
                    },
                    CreatedOn = reader.GetDateTime(createdOnColumn),
                    CreatedBy = Convert.ToInt32(reader[CreatedByColumnName].ToString())
                };

                if (allData)
                {
                    
                    var updatedOnColumn = reader.GetOrdinal(UpdatedOnColumnName);
                    var pendingCountColumn = reader.GetOrdinal(PendingCountColumnName);
                    var collectedCountColumn = reader.GetOrdinal(CollectedCountColumnName);
                    var notCollectedCountColumn = reader.GetOrdinal(NotCollectedCountColumnName);
                    var reviewedCountColumn = reader.GetOrdinal(ReviwedCountColumnName);
                    var samplesCountColumn = reader.GetOrdinal(SamplesCountColumnName);
                    var notReadyCountColumn = reader.GetOrdinal(NotReadyCountColumnName);

                    // A DBNull report or updater becomes an empty string through ToString, while
                    // each DBNull count becomes 0.
                    collectionGroup.Report = reader[ReportColumnName].ToString();
                    collectionGroup.UpdatedOn = reader.IsDBNull(updatedOnColumn) ? (DateTime?)null : reader.GetDateTime(updatedOnColumn);
                    collectionGroup.UpdatedByUserInitials = reader[UpdatedByColumnName].ToString();
                    collectionGroup.PendingSamplesCount = reader.IsDBNull(pendingCountColumn) ? 0 : Convert.ToInt32(reader[PendingCountColumnName]);
                    collectionGroup.NotCollectedSamplesCount = reader.IsDBNull(notCollectedCountColumn) ? 0 : Convert.ToInt32(reader[NotCollectedCountColumnName]);
                    collectionGroup.CollectedSamplesCount = reader.IsDBNull(collectedCountColumn) ? 0 : Convert.ToInt32(reader[CollectedCountColumnName]);
                    collectionGroup.ReviewedSamplesCount = reader.IsDBNull(reviewedCountColumn) ? 0 : Convert.ToInt32(reader[reviewedCountColumn]);
                    collectionGroup.SamplesCount = reader.IsDBNull(samplesCountColumn) ? 0 : Convert.ToInt32(reader[samplesCountColumn]);
                    collectionGroup.NotReadySamplesCount = reader.IsDBNull(notReadyCountColumn) ? 0 : Convert.ToInt32(reader[NotReadyCountColumnName]);
                }

                collectionGroups.Add(collectionGroup);
            }

            return collectionGroups;
        }

        /// <summary>
        /// Inserts the group with the current user as creator and a creation time written by the
        /// database. It then reads the row back by name to learn its generated Id, raises the audit
        /// event and returns the read-back group.
        /// </summary>
        public CollectionGroup CreateCollectionGroup(CollectionGroup collectionGroup)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // CreatedOn is filled by the SQL fragment that CommonFunctions returns for this
                // database type, concatenated into the text. The four remaining "?" are bound in
                // order: name, description, owner id, then creator.
                cmd.CommandText = "INSERT INTO CIM_CollectionGroups(Name, Description, OwnerId, CreatedOn, CreatedBy) VALUES(?, ?, ?, " +
                    CommonFunctions.QueryDateTimeServerUtcNow(userInfo.DatabaseType) + ", ?)";

                cmd.AddDbParameter("@name", collectionGroup.Name);
                cmd.AddDbParameter("@description", collectionGroup.Description);
                cmd.AddDbParameter("@ownerId", collectionGroup.OwnerId);
                cmd.AddDbParameter("@createdBy", userInfo.UserNumber);

                db.ExecuteNonQueryWithOptionalTransaction(cmd, transaction);
            }

            // The lookup uses GetCollectionGroupByName because it does not join samples, and a new
            // group has none yet. If several groups share the name, the first row read is
            // returned.
            var createdCollectionGroup = GetCollectionGroupByName(collectionGroup.Name);
            if (createdCollectionGroup == null)
            {
                // Reached when the insert succeeded but no row with the name can be read back. No
                // audit entry is written in that case.
                throw new Exception($"No group (name {collectionGroup.Name}) is found");
            }

            this.WriteToAuditLog?.Invoke(
                    new PropertyAuditLogData()
                    {
                        Reason = "Added collection group",
                        OldValue = null,
                        NewValue = $"{collectionGroup.Name}({createdCollectionGroup.Id})",
                        PropertyName = NameColumnName,
                        ObjectType = LWAuditObjectType.CollectionGroup,
                        KeyPropertyValue = createdCollectionGroup.Id.ToString()
                    });

            return createdCollectionGroup;
        }

        /// <summary>
        /// Returns the id from the first row whose name equals groupName exactly, or null when none
        /// matches. GetInt64 requires the provider to return the id as a 64-bit integer value.
        /// </summary>
        public long? GetCollectionGroupIdByName(string groupName)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = @"select id
                                        from CIM_CollectionGroups cg 
                                        where cg.name=?";
                cmd.AddDbParameter("@name", groupName);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    return !reader.Read() ? (long?)null : reader.GetInt64(0);
                }
            }
        }

        /// <summary>
        /// True when at least one row has this exact name. Only the first row is read.
        /// </summary>
        public bool IsCollectionGroupExists(string groupName)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = @"select *
                                        from CIM_CollectionGroups 
                                        where name=?";
                cmd.AddDbParameter("@name", groupName);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    return reader.Read();              
                }
            }
        }

        /// <summary>
        /// Reads only base and owner columns, so a group is found even when it has no samples.
        /// Counts and report are left unset (allData false).
        /// </summary>
        public CollectionGroup GetCollectionGroupByName(string groupName)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = @"select cg.Id, cg.Name, cg.Description, cg.OwnerId, cg.CreatedBy, cg.CreatedOn as CreatedDate, 
                                               uh.LASTNAME, uh.FIRSTNAME, uh.INITIALS                                               
                                        from CIM_CollectionGroups cg
                                        left join USERHEAD uh on cg.OwnerId = uh.UNUMBER
                                        where name=?";
                cmd.AddDbParameter("@name", groupName);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    var collectionGroups = GetCollectionGroupsFromDataReader(reader, false);

                    reader.Close();

                    return collectionGroups.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Like GetCollectionGroupById but keyed by name. It returns null when the group has no
        /// samples, because the outer query inner-joins them.
        /// </summary>
        public CollectionGroup GetCollectionGroupDetailsByName(string groupName)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // The cgss subquery aggregates only the samples of groups with this name, and the
                // outer where keeps the sample rows at that group's latest MODDATE.
                cmd.CommandText = @"select DISTINCT cg.Id, cg.Name, cg.Description, cg.OwnerId, uh.LASTNAME, uh.FIRSTNAME, uh.INITIALS, 
                                             cg.CTReport, cg.CreatedBy, cg.CreatedOn as CreatedDate, s.ModUser, 
                                             cgss.maxmoddate, cgss.PendingCount, cgss.CollectedCount, cgss.NotCollectedCount, cgss.ReviewedCount, cgss.SamplesCount, cgss.NotReadyCount
                                        from CIM_CollectionGroups cg 
                                            join CIM_CollectionGroupSamples cgs on cgs.CollectionGroupId = cg.Id
                                            join Sample s on cgs.SampNo = s.SAMPNO
                                            left join USERHEAD uh on cg.OwnerId = uh.UNUMBER,
                                            (select 
                                               sum(CASE WHEN s.CURRENT_STATE = 'SAMP_READY_TO_COLLECT' THEN 1 ELSE 0 END) AS PendingCount,
			                                   sum(CASE WHEN s.CURRENT_STATE = 'SAMP_COLLECTED' THEN 1 ELSE 0 END) AS CollectedCount,
			                                   sum(CASE WHEN s.CURRENT_STATE = 'SAMP_NOT_COLLECTED' THEN 1 ELSE 0 END) AS NotCollectedCount,
			                                   sum(CASE WHEN s.CURRENT_STATE IN ('SAMP_NOT_READY','NULL') OR s.CURRENT_STATE IS NULL THEN 1 ELSE 0 END) AS NotReadyCount,
			                                   max(s.MODDATE) as maxmoddate,
                                               sum(CASE WHEN s.IsReviewed > 0 THEN 1 ELSE 0 END) AS ReviewedCount,
                                               count(s.SampNo) as SamplesCount 
                                            from CIM_CollectionGroups cgi  
                                                join CIM_CollectionGroupSamples cgs on cgi.Id = cgs.CollectionGroupId
			                                    join Sample s on cgs.SampNo = s.SAMPNO 
				                            where cgi.Name = ?) cgss
                                        where maxmoddate = s.MODDATE and cg.name=?";
                // The same name fills both placeholders: the first is the subquery's cgi.Name, the
                // second the outer cg.name.
                cmd.AddDbParameter("@name1", groupName);
                cmd.AddDbParameter("@name2", groupName);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(cmd, transaction))
                {
                    var collectionGroups = GetCollectionGroupsFromDataReader(reader);

                    reader.Close();

                    return collectionGroups.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Stores the report text and stamps UpdatedBy with the current user and UpdatedOn with the
        /// database's time expression. It then raises an audit entry that carries only the new
        /// value.
        /// </summary>
        public void SetCollectionGroupReport(long collectionGroupId, string report)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // Placeholders are bound in order: report, updater, then the group id in the WHERE
                // clause.
                cmd.CommandText = "UPDATE CIM_CollectionGroups SET CTREPORT = ?, UpdatedBy = ?, UpdatedOn = " +
                    CommonFunctions.QueryDateTimeServerUtcNow(userInfo.DatabaseType) + " WHERE Id = ?";

                cmd.AddDbParameter("@report", report);
                cmd.AddDbParameter("@updatedBy", userInfo.UserNumber);
                cmd.AddDbParameter("@id", collectionGroupId);

                db.ExecuteNonQueryWithOptionalTransaction(cmd, transaction);

                this.WriteToAuditLog?.Invoke(
                   new PropertyAuditLogData()
                   {
                       KeyPropertyValue = collectionGroupId.ToString(),
                       ObjectType = LWAuditObjectType.CollectionGroup,
                       PropertyName = ReportColumnName,
                       NewValue = report
                   });
            }
        }

        /// <summary>
        /// Deletes the row from CIM_CollectionGroups only, by Id. The audit entry records the
        /// caller-supplied Name as the old value, so Name must be non-null when a handler is
        /// attached.
        /// </summary>
        public void DeleteCollectionGroup(CollectionGroup collectionGroup)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM CIM_CollectionGroups WHERE Id = ?";
                cmd.AddDbParameter("@id", collectionGroup.Id);

                db.ExecuteNonQueryWithOptionalTransaction(cmd, transaction);
            }

            this.WriteToAuditLog?.Invoke(
                        new PropertyAuditLogData()
                        {
                            KeyPropertyValue = collectionGroup.Id.ToString(),
                            PropertyName = NameColumnName,
                            NewValue = null,
                            OldValue = collectionGroup.Name.ToString(),
                            ObjectType = LWAuditObjectType.CollectionGroup,
                            Reason = "Deleted collection group"
                        });
        }

        /// <summary>
        /// Marks every sample linked to the group as reviewed (IsReviewed = 1) and writes one audit
        /// entry per sample, from 0 to 1. Nothing happens when the group has no samples.
        /// </summary>
        public void SetCollectionGroupReviewed(CollectionGroup collectionGroup)
        {
            // The sample reader is built with this instance's db, user and transaction, so it
            // reads inside the same transaction as the update.
            CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(db, userInfo, transaction);
            var samples = collectionGroupSampleDataAccess.GetCollectionGroupSamples(collectionGroup.Id);

            if (samples.Count > 0)
            {
                // Sample numbers are placed in the IN list as quoted literals, with each single
                // quote doubled. For example, samples "S1" and "A'2" give "'S1', 'A''2'".
                string sampleNumbers = "'" + string.Join("', '", samples.Select(s => s.SampNo == null ? null : s.SampNo.Replace("'", "''")).ToArray()) + "'";
                string query = "UPDATE SAMPLE SET IsReviewed = 1 WHERE SampNo IN (" + sampleNumbers + ")";

                try
                {
                    using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
                    {
                        cmd.CommandText = query;
                        cmd.AddDbParameter("@id", collectionGroup.Id);
                        db.ExecuteNonQueryWithOptionalTransaction(cmd, transaction);
                    }

                    if (this.WriteToAuditLog != null)
                    {
                        // Entries are written only after the update succeeded, one per sample in
                        // the order GetCollectionGroupSamples returned them.
                        foreach (string sampNo in samples.Select(s => s.SampNo))
                        {
                            this.WriteToAuditLog.Invoke(
                                new PropertyAuditLogData()
                                {
                                    KeyPropertyValue = sampNo,
                                    PropertyName = "Is reviewed",
                                    NewValue = 1,
                                    OldValue = 0,
                                    ObjectType = LWAuditObjectType.Sample,
                                    Reason = "Sample reviewed"
                                });
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Attaches the failing query text to the exception before it is rethrown to
                    // the caller.
                    CommonSIMCFunctions.SetLastSQLCauseException(ref ex, query);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Searches for group ids in three steps and stops at the first step that finds any. It
        /// tries an exact container id, then an exact sample number, then sample numbers that
        /// contain the text. It returns an empty list if none match.
        /// </summary>
        public List<long> GetCollectionGroupsByContainerId(string container)
        {
            var collectionGroupIds = SearchCollectionGroupByContainer(container);

            if (collectionGroupIds.Count > 0)
                return collectionGroupIds;

            collectionGroupIds = SearchCollectionGroupBySampNo(container);
            if (collectionGroupIds.Count > 0)
                return collectionGroupIds;

            collectionGroupIds = SearchCollectionGroupByPartSampNo(container);
            return collectionGroupIds;
        }

        private List<long> SearchCollectionGroupByContainer(string container)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // The flag chooses whether container rows link to samples through OBJID or through
                // SAMPNO.
                if(SIMC.IsObjIDColExists)
                {
                    cmd.CommandText = @"SELECT DISTINCT CollectionGroupId FROM CIM_CollectionGroupSamples cgs 
                                        JOIN CONTAINER_HEADER ch ON cgs.SampNo = ch.OBJID WHERE CONT_ID = ?";
                }
                else
                {
                    cmd.CommandText = @"SELECT DISTINCT CollectionGroupId FROM CIM_CollectionGroupSamples cgs 
                                        JOIN CONTAINER_HEADER ch ON cgs.SampNo = ch.SAMPNO WHERE CONT_ID = ?";
                }
                
                cmd.AddDbParameter("@containerId", container);

                return GetIdsFromCommandExecution(cmd);
            }
        }

        private List<long> SearchCollectionGroupBySampNo(string sampNo)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = @"SELECT DISTINCT CollectionGroupId FROM CIM_CollectionGroupSamples
                                        WHERE SampNo = ?";
                cmd.AddDbParameter("@sampNo", sampNo);

                return GetIdsFromCommandExecution(cmd);
            }
        }

        private List<long> SearchCollectionGroupByPartSampNo(string sampNo)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                // The pattern wraps the text in "%", so "123" matches sample numbers such as
                // "AB1234".
                cmd.CommandText = @"SELECT DISTINCT CollectionGroupId FROM CIM_CollectionGroupSamples
                                        WHERE SampNo LIKE ?";
                cmd.AddDbParameter("@sampNo", string.Format("%{0}%", sampNo));

                return GetIdsFromCommandExecution(cmd);
            }
        }

        /// <summary>
        /// Runs the caller's command inside this instance's transaction and collects each
        /// CollectionGroupId as a long. The caller still owns and disposes the command.
        /// </summary>
        private List<long> GetIdsFromCommandExecution(DbCommand command)
        {
            List<long> collectionGroupIds = new List<long>();
            using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(command, transaction))
            {
                while (reader.Read())
                {
                    // The value goes through ToString so that any numeric provider type converts.
                    // The searches use DISTINCT, so each id appears once.
                    collectionGroupIds.Add(Convert.ToInt64(reader[CollectionGroupIdColumnName].ToString()));
                }

                reader.Close();
            }

            return collectionGroupIds;
        }
    }
}
