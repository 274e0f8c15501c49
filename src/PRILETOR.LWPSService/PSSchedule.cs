using System;
using System.Collections.Generic;

namespace PRILETOR.LWPSService
{
    /// <summary>
    /// One schedule of PSTIMEMAIN (its id, time, interval and interval type, daily window) with the
    /// PSTIMEHEAD locations that are due in the current window; a queued task of TaskScheduleQueue.
    /// </summary>
    public class PSSchedule
    {
        public string Name { get; set; }
        public DateTime Time { get; set; }
        public string Interval { get; set; }
        public string IntervalType { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public List<PSScheduleDetail> PSScheduleDetailList { get; set; }
    }
}
