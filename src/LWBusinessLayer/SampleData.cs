namespace LWBusinessLayer
{
    /// <summary>
    /// One analysis of a sample handed to a post-processing program.
    /// </summary>
    public class SampleData
    {
        public string SampleNo { get; set; }

        public string ACode { get; set; }
    }
}
