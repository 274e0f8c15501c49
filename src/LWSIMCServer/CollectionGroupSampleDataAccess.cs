/*
 * Reads and writes the membership rows that tie samples to collection groups, plus the report and
 * log-batch columns on the SAMPLE rows those memberships point to. All commands are created from
 * the shared Database provider factory, use positional ? markers, and run on the optional
 * transaction given at construction, except the duplicate check and the sign-details query.
 * Adding, deleting and report changes raise WriteToAuditLog with one entry per sample when a
 * handler is attached. Reads go through one mapping method that turns a joined row of
 * CIM_CollectionGroupSamples and SAMPLE into a CollectionGroupSampleReference.
 */
using PRILETOR.LWServiceDataContracts;
using LWBusinessLayer;
using LWBusinessLayer.Extensions;
using LWStateManagement;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace LWSIMCServer
{
    /// <summary>
    /// Holds one Database, one user and at most one transaction for its whole lifetime, so callers
    /// that need several writes to commit together build one instance with the transaction
    /// constructor and run every call through it.
    /// </summary>
    public class CollectionGroupSampleDataAccess
    {
        /// <summary>
        /// Handlers receive one PropertyAuditLogData per affected sample; when no handler is
        /// attached, no audit data is built and the delete method skips its extra read.
        /// </summary>
        public event SIMC.WriteToAuditLogDelegate WriteToAuditLog;
        private readonly Database db;
        /// <summary>
        /// Stays null when the two-argument constructor is used, in which case commands are handed
        /// a null transaction.
        /// </summary>
        private readonly DbTransaction transaction;
        /// <summary>
        /// Supplies the database type used to pick the server UTC time expression and the user
        /// number written to CreatedBy and UpdatedBy.
        /// </summary>
        private readonly UserInfo userInfo;

        /// <summary>
        /// These names must match the column names in the SELECT lists below, because the reader
        /// mapping looks columns up by name.
        /// </summary>
        private const string CollectionGroupIdColumnName = "CollectionGroupId";
        private const string SampNoColumnName = "SampNo";
        private const string SampOrderColumnName = "SampOrder";
        private const string CreatedOnColumnName = "CreatedOn";
        private const string CreatedByColumnName = "CreatedBy";
        private const string UpdatedOnColumnName = "UpdatedOn";
        private const string UpdatedByColumnName = "UpdatedBy";
        private const string ReportColumnName = "CTReport";
        private const string CurrentStateColumnName = "CURRENT_STATE";
        private const string SignDateColumnName = "SignDate";
        private const string SignUserColumnName = "SignUser";

        public CollectionGroupSampleDataAccess(Database db, UserInfo userInfo)
        {
            this.db = db;
            this.userInfo = userInfo;
        }

        public CollectionGroupSampleDataAccess(Database db, UserInfo userInfo, DbTransaction transaction) : this(db, userInfo)
        {
            this.transaction = transaction;
        }

        /// <summary>
        /// Inserts one membership row, then sets the sample's log batch, then raises the audit
        /// event; because the row is inserted before the audit runs, a failed insert throws and no
        /// audit entry is written.
        /// </summary>
        private void AddSampleToCollectionGroup(CollectionGroup collectionGroup, CollectionGroupSample collectionGroupSample, string logBatch)
        {
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                // CreatedOn is filled by a database expression rather than a parameter, so only
                // four parameters are bound and they must stay in the same order as the four ?
                // markers.
                command.CommandText = "INSERT INTO CIM_CollectionGroupSamples(CollectionGroupId, SampNo, SampOrder, CreatedBy, CreatedOn) VALUES(?, ?, ?, ?, " + CommonFunctions.QueryDateTimeServerUtcNow(userInfo.DatabaseType) + ")";
                command.AddDbParameter("@collectionGroupId", collectionGroupSample.CollectionGroupId);
                command.AddDbParameter("@sampNo", collectionGroupSample.SampNo);
                command.AddDbParameter("@sampOrder", collectionGroupSample.SampOrder);
                command.AddDbParameter("@createdBy", userInfo.UserNumber);

                db.ExecuteNonQueryWithOptionalTransaction(command, transaction);
            }
            // Runs after the insert on the same transaction, so a rollback also undoes the log
            // batch change.
            SetSampleCollectionGroupLogBatch(collectionGroupSample.SampNo, logBatch);

            WriteToAuditLog?.Invoke(new PropertyAuditLogData()
            {
                NewValue = $"{collectionGroup.Name}({collectionGroup.Id})",
                KeyPropertyValue = collectionGroupSample.SampNo,
                ObjectType = LWAuditObjectType.Sample,
                PropertyName = "Collection group",
                Reason = "Added to collection group"
            });
        }

        private void SetSampleCollectionGroupLogBatch(string sampNo, string logBatch)
        {
            // A null, empty or whitespace log batch leaves SAMPLE untouched instead of blanking
            // its existing value.
            if (string.IsNullOrWhiteSpace(logBatch)) return;
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                command.CommandText = "UPDATE SAMPLE SET LOGBATCH = ? WHERE SAMPNO = ?";
                command.AddDbParameter("@logBatch", logBatch);
                command.AddDbParameter("@sampNo", sampNo);

                db.ExecuteNonQueryWithOptionalTransaction(command, transaction);
            }
        }

        /// <summary>
        /// Overwrites CollectionGroupId on each passed sample object with the group's Id before
        /// inserting it, so the caller's objects reflect the group afterwards; samples are inserted
        /// one command at a time in list order.
        /// </summary>
        public void AddSamplesToCollectionGroup(CollectionGroup collectionGroup, List<CollectionGroupSample> samples, string logBatch)
        {
            foreach (var sample in samples)
            {
                sample.CollectionGroupId = collectionGroup.Id;
                AddSampleToCollectionGroup(collectionGroup, sample, logBatch);
            }
        }

        public List<CollectionGroupSampleReference> GetCollectionGroupSamples(long collectionGroupId)
        {
            var result = new List<CollectionGroupSampleReference>();
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                // The INNER JOIN means a membership row whose sample no longer exists in SAMPLE is
                // left out of the result.
                command.CommandText = @"SELECT cgs.CollectionGroupId, cgs.SampNo, cgs.SampOrder, cgs.CreatedOn, cgs.CreatedBy, cgs.UpdatedOn, cgs.UpdatedBy, s.CTReport, s.CURRENT_STATE
                                        FROM CIM_CollectionGroupSamples cgs INNER JOIN SAMPLE s ON cgs.SampNo = s.SAMPNO
                                        WHERE cgs.CollectionGroupId = ?";
                command.AddDbParameter("@collectionGroupId", collectionGroupId);
                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(command, transaction))
                {
                    while (reader.Read())
                    {
                        var sampleReference = GetCollectionGroupSampleFromReader(reader);
                        result.Add(sampleReference);
                    }
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the pair is not found, including when the sample row is missing from
        /// SAMPLE because of the INNER JOIN; only the first matching row is read.
        /// </summary>
        public CollectionGroupSampleReference GetCollectionGroupSample(long collectionGroupId, string sampNo)
        {
            CollectionGroupSampleReference result = null;
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                command.CommandText = @"SELECT cgs.CollectionGroupId, cgs.SampNo, cgs.SampOrder, cgs.CreatedOn, cgs.CreatedBy, cgs.UpdatedOn, cgs.UpdatedBy, s.CTReport, s.CURRENT_STATE
                                        FROM CIM_CollectionGroupSamples cgs INNER JOIN SAMPLE s ON cgs.SampNo = s.SAMPNO
                                        WHERE cgs.CollectionGroupId = ? and cgs.SampNo = ?";

                command.AddDbParameter("@collectionGroupId", collectionGroupId);
                command.AddDbParameter("@sampNo", sampNo);

                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(command, transaction))
                {
                    if (reader.Read())
                    {
                        result = GetCollectionGroupSampleFromReader(reader);
                    }
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Numeric columns are read through ToString and Convert, so the mapping works whatever
        /// numeric CLR type the provider returns; CreatedOn is read with GetDateTime and so must
        /// not be NULL, while UpdatedOn, UpdatedBy and the report become null on DBNull.
        /// </summary>
        private CollectionGroupSampleReference GetCollectionGroupSampleFromReader(IDataReader reader)
        {
            int createdOnOrdinal = reader.GetOrdinal(CreatedOnColumnName);
            int updatedOnOrdinal = reader.GetOrdinal(UpdatedOnColumnName);
            int reportOrdinal = reader.GetOrdinal(ReportColumnName);
            return new CollectionGroupSampleReference
            {
                SampNo = reader[SampNoColumnName].ToString(),
                SampOrder = Convert.ToInt32(reader[SampOrderColumnName].ToString()),
                CollectionGroupId = Convert.ToInt64(reader[CollectionGroupIdColumnName].ToString()),
                CreatedOn = reader.GetDateTime(createdOnOrdinal),
                CreatedBy = Convert.ToInt32(reader[CreatedByColumnName].ToString()),
                UpdatedOn = reader[UpdatedOnColumnName] == DBNull.Value ? (DateTime?)null : reader.GetDateTime(updatedOnOrdinal),
                UpdatedBy = reader[UpdatedByColumnName] == DBNull.Value ? (int?)null : Convert.ToInt32(reader[UpdatedByColumnName].ToString()),
                Report = reader[ReportColumnName] == DBNull.Value ? (string)null : reader[ReportColumnName].ToString(),
                Status = reader[CurrentStateColumnName].ToString()
            };
        }

        /// <summary>
        /// Returns those of the given sample numbers that already belong to any collection group,
        /// in whatever order the database returns them.
        /// </summary>
        public List<string> CheckSampleNumbersAlreadyInCollectionGroup(List<string> sampNumbers)
        {
            string sampleListQuery = string.Empty;
            // Builds one marker per sample number: for three numbers the loop yields "?,?,?," and
            // the trim leaves "?,?,?".
            sampNumbers.ForEach(sampNo => sampleListQuery += "?,");
            sampleListQuery = sampleListQuery.Trim().TrimEnd(',');

            var result = new List<string>();
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                command.CommandText = $"SELECT SampNo FROM CIM_CollectionGroupSamples where SampNo in ({sampleListQuery})";
                for (int i = 0; i < sampNumbers.Count; i++)
                {
                    // Parameters are named @sampNo0, @sampNo1 and so on, added in list order to
                    // line up with the markers.
                    command.AddDbParameter("@sampNo" + i, sampNumbers[i]);
                }

                // Passes null instead of the stored transaction.
                using (IDataReader reader = db.ExecuteReaderWithOptionalTransaction(command, null))
                {
                    while (reader.Read())
                    {
                        result.Add(reader[SampNoColumnName].ToString());
                    }
                    reader.Close();
                }
            }

            return result;
        }

        public void UpdateCollectionGroupSample(CollectionGroupSample collectionGroupSample)
        {
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                // Only SampOrder and the update stamp change; the row is located by both
                // CollectionGroupId and SampNo, so an object whose CollectionGroupId was never set
                // updates nothing.
                command.CommandText = "UPDATE CIM_CollectionGroupSamples SET SampOrder =?, UpdatedBy=?, UpdatedOn=" + CommonFunctions.QueryDateTimeServerUtcNow(userInfo.DatabaseType) + " WHERE CollectionGroupId = ? and SampNo = ?";
                command.AddDbParameter("@sampOrder", collectionGroupSample.SampOrder);
                command.AddDbParameter("@updatedBy", userInfo.UserNumber);
                command.AddDbParameter("@collectionGroupId", collectionGroupSample.CollectionGroupId);
                command.AddDbParameter("@sampNo", collectionGroupSample.SampNo);

                db.ExecuteNonQueryWithOptionalTransaction(command, transaction);
            }
        }

        /// <summary>
        /// Writes the same report value to every listed sample, one UPDATE and one audit entry per
        /// sample; an empty list returns before any command is built.
        /// </summary>
        public void SetSamplesReport(List<string> samplesNo, string reportId)
        {
            if (samplesNo.Count == 0) return;
            samplesNo.ForEach(s => UpdateSampleReport(this.db, s, reportId));
        }

        /// <summary>
        /// The audit event is raised only after the UPDATE succeeds; on failure the exception and
        /// the SQL text go to CommonSIMCFunctions.SetLastSQLCauseException before the exception is
        /// thrown again.
        /// </summary>
        private void UpdateSampleReport(Database connection, string sampleNo, string report)
        {
            string sqlCommand = "UPDATE SAMPLE SET CTReport=? WHERE SampNo = ?";
            try
            {
                using (var command = connection.DbProviderFactory.CreateCommand())
                {
                    command.CommandText = sqlCommand;
                    command.AddDbParameter("@report", report);
                    command.AddDbParameter("@sampno", sampleNo);
                    connection.ExecuteNonQueryWithOptionalTransaction(command, transaction);
                }
                WriteToAuditLog?.Invoke(new PropertyAuditLogData()
                {
                    NewValue = report,
                    PropertyName = ReportColumnName,
                    ObjectType = LWAuditObjectType.Sample,
                    KeyPropertyValue = sampleNo,
                });
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlCommand);
                throw ex;
            }
        }

        /// <summary>
        /// Returns an empty list when no sample in the group has a sign user, otherwise five
        /// strings in this order: sign user, initials, first name, last name and sign date.
        /// </summary>
        public List<string> GetCollectionGroupSignDetails(long collectionGroupId)
        {
            var result = new List<string>();
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                // Grouping by signer and sorting by COUNT(*) descending puts first the user who
                // signed the most samples in the group; MAX(SignDate) gives that user's latest
                // signing. With signers 5 on three samples and 7 on one, user 5 comes back.
                command.CommandText = @"SELECT cg.SignUser, uh.INITIALS, uh.FIRSTNAME, uh.LASTNAME, MAX(cg.SignDate) as SignDate
                                        FROM CIM_CollectionGroupSamples cg LEFT JOIN USERHEAD uh ON SignUser = UNUMBER
                                        WHERE SignUser IS NOT NULL AND CollectionGroupId = ?
                                        GROUP BY cg.SignUser, uh.INITIALS, uh.FIRSTNAME, uh.LASTNAME
                                        ORDER BY COUNT(*) DESC";
                command.AddDbParameter("@collectionGroupId", collectionGroupId);
                // Uses the plain ExecuteReader overload, which takes no transaction argument.
                using (IDataReader reader = db.ExecuteReader(command))
                {
                    if (reader.Read())
                    {
                        // The LEFT JOIN keeps the signer row even without a USERHEAD match, in
                        // which case the name columns come back as empty strings via ToString on
                        // DBNull.
                        if (reader[SignUserColumnName] == DBNull.Value) return result;
                        result.Add(reader[SignUserColumnName].ToString());
                        result.Add(reader["INITIALS"].ToString());
                        result.Add(reader["FIRSTNAME"].ToString());
                        result.Add(reader["LASTNAME"].ToString());
                        result.Add(reader[SignDateColumnName].ToString());
                        return result;
                    }
                    reader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes every membership row of the group in one DELETE and writes one audit entry per
        /// removed sample.
        /// </summary>
        public void DeleteCollectionGroupSamplesFromCollectionGroup(CollectionGroup collectionGroup)
        {
            List<CollectionGroupSampleReference> collectionGroupSampleReferences = null;
            if (WriteToAuditLog != null)
            {
                // The member list must be read before the DELETE, since the rows needed for the
                // audit entries no longer exist afterwards; it is read only when a handler is
                // attached.
                collectionGroupSampleReferences = GetCollectionGroupSamples(collectionGroup.Id);
            }
            using (var command = db.DbProviderFactory.CreateCommand())
            {
                command.CommandText = "DELETE FROM CIM_CollectionGroupSamples WHERE CollectionGroupId = ?";
                command.AddDbParameter("@id", collectionGroup.Id);
                db.ExecuteNonQueryWithOptionalTransaction(command, transaction);
            }
            // Rechecks the handler rather than relying on the list, because the list is null when
            // no handler was attached before the delete.
            if (WriteToAuditLog != null)
            {
                foreach (var sample in collectionGroupSampleReferences)
                {
                    WriteToAuditLog(new PropertyAuditLogData()
                    {
                        OldValue = collectionGroup.Name,
                        KeyPropertyValue = sample.SampNo,
                        ObjectType = LWAuditObjectType.Sample,
                        PropertyName = "Collection group",
                        Reason = "Deleted from collection group"
                    });
                }
            }
        }
    }

    /// <summary>
    /// One joined row: membership fields from CIM_CollectionGroupSamples plus Report and Status
    /// taken from the sample's CTReport and CURRENT_STATE.
    /// </summary>
    public class CollectionGroupSampleReference
    {
        public string SampNo { get; set; }

        public int SampOrder { get; set; }

        public long CollectionGroupId { get; set; }

        public DateTime CreatedOn { get; set; }

        public int CreatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public int? UpdatedBy { get; set; }
        /// <summary>
        /// Null when the sample's CTReport is NULL.
        /// </summary>
        public string Report { get; set; }
        public string Status { get; set; }
    }
}
