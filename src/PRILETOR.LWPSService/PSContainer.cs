/*
 * Plain data holder for one container of a scheduled sample, with no behaviour of its own.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PRILETOR.LWPSService
{
    public class PSContainer
    {
        public int PSSampleID { get; set; }
        public int Index { get; set; }
        public int No_Of_Labels { get; set; }
        public string Description { get; set; }
        public string Analyses { get; set; }
        public string Comments { get; set; }
        public int hSec { get; set; }
    }
}
