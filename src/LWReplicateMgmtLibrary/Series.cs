namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class maintains the series which will be created to generate the chart in specific format.
    /// </summary>
    public class Series
    {
        /// <summary>
        /// Represents the ID.
        /// </summary>
        public int ID { get; set; }        

        /// <summary>
        /// Represents the Trend Line Type.
        /// </summary>
        public string TheTrendLineType { get; set; }
        
        /// <summary>
        /// Represents the Trend Line Period.
        /// </summary>
        public int TrendLinePeriod { get; set; }

        /// <summary>
        /// Initializes the Series.
        /// </summary>
        public Series()
        {
            ID = 0;
            // With no trend line and a period of 0, a new series draws only its data.
            TheTrendLineType = TrendLineType.None.ToString();
            TrendLinePeriod = 0;
        }
    }
}
