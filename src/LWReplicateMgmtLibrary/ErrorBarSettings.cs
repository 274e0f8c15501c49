namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class maintains the Error Bar Settings related to the graph.
    /// </summary>
    public class ErrorBarSettings
    {
        /// <summary>
        /// Show Error Bar flag.
        /// </summary>
        public bool ShowErrorBar { get; set; }

        /// <summary>
        /// Calculation Method for error bar settings.
        /// </summary>
        public string CalculationMethod { get; set; }

        /// <summary>
        /// Error Bar value for Fixed Method calculation.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Initializes the ErrorBarSettings class.
        /// </summary>
        public ErrorBarSettings()
        {
            ShowErrorBar = false;
            // Fixed with a value of 1 gives a usable error bar even when no settings are loaded.
            CalculationMethod = "Fixed";
            Value = 1;
        }
    }
}
