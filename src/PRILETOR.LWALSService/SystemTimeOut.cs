/*
 * Records whether a workstation and database pair is in a timed-out state, as a flag plus the two
 * identifying strings behind get/set properties.
 */
namespace PRILETOR.LWALSService
{
    internal class SystemTimeOut
    {
        #region Initialize Variables

        private string workstationID = string.Empty;
        private string databaseName = string.Empty;
        private bool systemTimeOut;

        #endregion

        #region Property

        public string WorkstationID
        {
            set
            {
                workstationID = value;
            }
            get
            {
                return workstationID;
            }
        }
        public string DatabaseName
        {
            set
            {
                databaseName = value;
            }
            get
            {
                return databaseName;
            }
        }
        /// <summary>
        /// The public name IsSystemTimeOut maps to the private field systemTimeOut, and the setter
        /// stores the flag unchanged.
        /// </summary>
        public bool IsSystemTimeOut
        {
            set
            {
                systemTimeOut = value;
            }
            get
            {
                return systemTimeOut;
            }
        }

        #endregion

        /// <summary>
        /// A fresh instance reports no time-out with empty identifiers, so reading it before
        /// assigning anything gives "not timed out".
        /// </summary>
        public SystemTimeOut()
        {
            //initialize values
            workstationID = string.Empty;
            systemTimeOut = false;
            databaseName = string.Empty;
        }
    }
}
