/*
 * Holds five limit values (upper spec, upper warn, target, lower spec, lower warn) as plain
 * strings behind get/set properties, with no parsing or range checks.
 */
namespace ElroVel
{
    // Specifications used in Validation.

    public class Specifications
    {
        /// <summary>
        /// Backing fields stay null until set, because the constructor assigns nothing; they are
        /// kept as text, so any numeric format is left to whoever reads them.
        /// </summary>
        private string upperSpec;
        private string upperWarn;
        private string target;
        private string lowerSpec;
        private string lowerWarn;

        /// <summary>
        /// Creates an instance with every limit unset (null); callers fill in only the limits they
        /// need.
        /// </summary>
        public Specifications()
        {
           
        }
        
        // Upper spec limit.
        public string UpperSpec
        {
            set
            {
                this.upperSpec = value;
            }
            get
            {
                return this.upperSpec;
            }
        }


        // Upper warn limit.
        public string UpperWarn
        {
            set
            {
                this.upperWarn = value;
            }
            get
            {
                return this.upperWarn;
            }
        }


        // Target limit.
        public string Target
        {
            set
            {
                this.target = value;
            }
            get
            {
                return this.target;
            }
        }


        // Lower spec limit.
        public string LowerSpec
        {
            set
            {
                this.lowerSpec = value;
            }
            get
            {
                return this.lowerSpec;
            }
        }


        // Lower warn limit.
        public string LowerWarn
        {
            set
            {
                this.lowerWarn = value;
            }
            get
            {
                return this.lowerWarn;
            }
        }
    }
}
