/*
 * Reads and writes CIM_ScheduledPrograms rows as ScheduledProgram objects through an Enterprise
 * Library Database. Inserts use ExecuteNonQueryWithOptionalTransaction with the constructor's
 * transaction, if one was given. Both queries call db.ExecuteReader with the command alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer.Extensions;

namespace LWSIMCServer
{
    public class ScheduledProgramDataAccess
    {
        private readonly Database db;
        /// <summary>
        /// Null when the two-argument constructor is used.
        /// </summary>
        private readonly DbTransaction transaction;
        private readonly UserInfo userInfo;

        public ScheduledProgramDataAccess(Database db, UserInfo userInfo)
        {
            this.db = db;
            this.userInfo = userInfo;
        }

        public ScheduledProgramDataAccess(Database db, UserInfo userInfo, DbTransaction transaction)
            : this(db, userInfo)
        {
            this.transaction = transaction;
        }

        public void InsertProgram(ScheduledProgram scheduledProgram)
        {
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                const string insertProgramData = @"INSERT INTO CIM_ScheduledPrograms(ScheduleId, Program, ProgramParams, RequiredTime,RunTime) VALUES(?, ?, ?, ?,? )";
                cmd.CommandText = insertProgramData;
                // The ? placeholders are positional and the SQL names no parameters, so these must
                // be added in the INSERT's column order.
                cmd.AddDbParameter("@scheduleId", scheduledProgram.ScheduleId);
                cmd.AddDbParameter("@program", scheduledProgram.Program);
                cmd.AddDbParameter("@programParams", scheduledProgram.ProgramParams);
                cmd.AddDbParameter("@requiredTime", scheduledProgram.RequiredTime);
                cmd.AddDbParameter("@runTime", scheduledProgram.RunTime);

                db.ExecuteNonQueryWithOptionalTransaction(cmd, transaction);
            }
        }

        /// <summary>
        /// Returns every row for scheduleId, or an empty list when there is none.
        /// </summary>
        public List<ScheduledProgram> GetProgramByScheduleId(int scheduleId)
        {
            var lstProgram = new List<ScheduledProgram>();
            const string selectCommand = @"SELECT ScheduleId, Program, ProgramParams, RequiredTime,RunTime   
                                   FROM CIM_ScheduledPrograms  
                                   where ScheduleId = ?";

            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.AddDbParameter("@scheduleId",scheduleId);
                cmd.CommandText = selectCommand;

                using (var rdr = db.ExecuteReader(cmd))
                {
                    while (rdr.Read())
                    {
                        // NULL columns become null in the object rather than an empty string.
                        var program = rdr["Program"] != DBNull.Value ? rdr["Program"].ToString() : null;
                        var progParams = rdr["ProgramParams"] != DBNull.Value
                            ? rdr["ProgramParams"].ToString()
                            : null;

                        DateTime? requireTime = rdr["RequiredTime"] == DBNull.Value
                               ? (DateTime?)null
                               : rdr.GetDateTime(rdr.GetOrdinal("RequiredTime"));

                        DateTime? runTime = rdr["RunTime"] == DBNull.Value
                               ? (DateTime?)null
                               : rdr.GetDateTime(rdr.GetOrdinal("RunTime"));

                    

                    // ScheduleId comes from the argument, not from the row.
                    var scheuledProgram = new ScheduledProgram
                        {ScheduleId = scheduleId,
                        Program = program,
                        ProgramParams = progParams,
                        RunTime = runTime, 
                        RequiredTime = requireTime};
                        lstProgram.Add(scheuledProgram);

                    }
                }
            }
            return lstProgram;
        }


        /// <summary>
        /// Returns true when at least one row has this scheduleId and exactly this RequiredTime.
        /// RunTime is not examined, so a row with no RunTime still counts.
        /// </summary>
        public bool WasProgramRunOnTime(int scheduleId, DateTime requiredTime)
        {
            const string selectCommand = @"SELECT ScheduleId, Program, ProgramParams, RequiredTime,RunTime   
                                   FROM CIM_ScheduledPrograms  
                                   where ScheduleId = ? and RequiredTime=?";

            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.AddDbParameter("@scheduleId", scheduleId);
                cmd.AddDbParameter("@requiredTime", requiredTime);
                cmd.CommandText = selectCommand;

                using (var reader = db.ExecuteReader(cmd))
                {
                    // The result of the first Read is the answer; the reader and command are
                    // disposed on return.
                    return reader.Read();

                }
            }
        }
    }
}
