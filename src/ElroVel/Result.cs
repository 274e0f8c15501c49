#region Using Directives


#endregion

namespace ElroVel
{
    /// <summary>
    /// One analytical result for a sample, plus the value and direction of any limit it violated.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Sample number, analytical code, analyte, result.
        /// </summary>
        private string sAMPNO;
        private string aCODE;
        private string aNALYTE;
        private string rESULT;

        /// <summary>
        /// Gets or sets the SAMPNO
        /// </summary>
        public string SAMPNO
        {
            get { return this.sAMPNO; }
            set { this.sAMPNO = value; }
        }

        /// <summary>
        /// Gets or sets the ACODE
        /// </summary>
        public string ACODE
        {
            get { return this.aCODE; }
            set { this.aCODE = value; }
        }

        /// <summary>
        /// Gets or sets the ANALYTE
        /// </summary>
        public string ANALYTE
        {
            get
            {
                // Stored with doubled quotes and returned with single ones: setting O'Neil stores
                // O''Neil and reads back O'Neil. A null value reads back as an empty string.
                return DataFunctions.RemoveSingleQuotesReplace4SQL(this.aNALYTE);
            }
            set
            {
                this.aNALYTE = DataFunctions.FixSingleQuotes4SQL(value);
            }
        }

        /// <summary>
        /// Gets or sets the RESULT
        /// </summary>
        public string RESULT
        {
            get { return this.rESULT; }
            set { this.rESULT = value; }
        }

        /// <summary>
        /// This stores the value that violated the concentration spec limit.
        /// </summary>
        private string vIOLVALUE;

        /// <summary>
        /// Gets or sets the value that violated the spec.
        /// </summary>
        public string VIOLVALUE
        {
            get { return this.vIOLVALUE; }
            set { this.vIOLVALUE = value; }
        }

        /// <summary>
        /// This stores the value that indicates if it was a Max(1) or Min(-1)
        /// limit.
        /// </summary>
        private int vIOLTYPE;

        /// <summary>
        /// Gets or sets the value that has violated the spec.
        /// </summary>
        public int VIOLTYPE
        {
            // 1 marks a Max limit and -1 a Min limit. It stays 0 until set.
            get { return this.vIOLTYPE; }
            set { this.vIOLTYPE = value; }
        }

        /// <summary>
        /// The Severity enum
        /// </summary>
        private ValidateSampleSpecs.Severity enumSeverity = ValidateSampleSpecs.Severity.L;

        /// <summary>
        /// Gets or sets the Enumerated Severity for this result
        /// </summary>
        public ValidateSampleSpecs.Severity EnumSeverity
        {
            // Starts as Severity.L until a validator sets it.
            get { return this.enumSeverity; }
            set { this.enumSeverity = value; }
        }
        
    }
}
