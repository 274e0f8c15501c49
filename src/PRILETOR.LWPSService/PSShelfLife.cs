/*
 * A plain data holder for one shelf-life entry tied to a sample and schedule; every field, offset
 * and sample ID included, is a string.
 */
namespace PRILETOR.LWPSService
{
    public class PSShelfLife
    {
        public string ID { get; set; }
        public string PSSampleID { get; set; }
        public string SampNo { get; set; }
        public string ScheduleName { get; set; }
        public string OffSet { get; set; }
        public string Analyses { get; set; }
        public string Comments { get; set; }
        public string MasterTemplate { get; set; }
        public string MasterID { get; set; }

    }
}
