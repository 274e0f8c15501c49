/*
 * Describes one running process on a workstation: its application and process names, start time,
 * database, and logged-in and active states. The properties pass values straight through to their
 * fields with no checks, and nothing links this object to a Session beyond matching workstation
 * and database strings set by callers.
 */
using System;

namespace PRILETOR.LWALSService
{
    internal class SessionProcess
    {
        #region Initialize Variables

        private string workstationID = string.Empty;
        private string applicationName = string.Empty;
        private string processName = string.Empty;
        /// <summary>
        /// Both state values are ints, not bools, and start at zero; any integer assigned is kept
        /// unchanged.
        /// </summary>
        private int isLoggedIn;
        /// <summary>
        /// Has no initializer, so it reads as DateTime.MinValue until a caller sets the start time.
        /// </summary>
        private DateTime processStartTime;
        /// <summary>
        /// Starts empty, not null, so comparing it with a string is valid before it is set, unless
        /// a caller assigns null.
        /// </summary>
        private string databaseName = string.Empty;
        private int isActive;

        #endregion

        #region Properties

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
        public string ApplicationName
        {
            set
            {
                applicationName = value;
            }
            get
            {
                return applicationName;
            }
        }
        public string ProcessName
        {
            set
            {
                processName = value;
            }
            get
            {
                return processName;
            }
        }
        public int IsLoggedIn
        {
            set
            {
                isLoggedIn = value;
            }
            get
            {
                return isLoggedIn;
            }
        }
        public DateTime ProcessStartTime
        {
            set
            {
                processStartTime = value;
            }
            get
            {
                return processStartTime;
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
        public int IsActive
        {
            set
            {
                isActive = value;
            }
            get
            {
                return isActive;
            }
        }
        #endregion
    }
}
