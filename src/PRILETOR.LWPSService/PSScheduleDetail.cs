/*
 * A plain data holder for one scheduled entry: its location, label count, priority, analyses,
 * initial status, user fields, active date range and the sample it relates to. Every member is a
 * read/write auto-property with no logic. Nothing is validated, and unset members keep language
 * defaults: null strings and lists, zero numbers, DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace PRILETOR.LWPSService
{
    public class PSScheduleDetail
    {
        public string ID { get; set; }
        public string LocCode { get; set; }
        public string LocDescr { get; set; }
        public string LocOwner { get; set; }
        public int No_Of_Labels { get; set; }
        public PSPriorityEnum Priority { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Analyses are carried twice, once as a list and once as a single string, and nothing here
        /// keeps the two in step.
        /// </summary>
        public List<string> AnlysisList { get; set; }
        public string AnlysisList2 { get; set; }
        public int Event { get; set; }
        public string Customer { get; set; }
        public PSIntialStatusEnum InitialStatus { get; set; }
        public List<PSUserField> PSUserFields { get; set; }
        public int UserNumber1 { get; set; }
        public int UserNumber2 { get; set; }
        public string PreLogBatch { get; set; }
        public DateTime ActiveFrom { get; set; }
        public DateTime ActiveTo { get; set; }
        public string Owner { get; set; }
        public string ParentID { get; set; }
        public DateTime OriginalTime { get; set; }
        public int PSSampleID { get; set; }
        public string SampNo { get; set; }

    }
}
