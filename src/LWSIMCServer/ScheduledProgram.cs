/*
 * Holds one CIM_ScheduledPrograms row, with nullable required and run times.
 */
using System;

namespace LWSIMCServer
{
    public class ScheduledProgram
    {
        public int ScheduleId { get; set; }
        public string Program { get; set; }
        public string ProgramParams { get; set; }
        public DateTime? RequiredTime { get; set; }
        public DateTime? RunTime { get; set; }
    }
}
