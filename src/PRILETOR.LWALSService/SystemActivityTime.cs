/*
 * Records a system activity timestamp for one workstation and database pair, using three plain
 * fields behind get/set properties.
 */
using System;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// Class Used for MAINTAIN SYSTEM_ACTIVITY_TIME
    /// </summary>
    internal class SystemActivityTime
    {
        private string workstationID = string.Empty;
        private string databaseName = string.Empty;
        /// <summary>
        /// The constructor does not touch this field, so it stays DateTime.MinValue until
        /// SystemActivityDateTime is assigned.
        /// </summary>
        private DateTime systemActivityDateTime;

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
        public DateTime SystemActivityDateTime
        {
            set
            {
                systemActivityDateTime = value;
            }
            get
            {
                return systemActivityDateTime;
            }
        }
        #endregion

        /// <summary>
        /// Leaves both identifiers empty, the same as their initializers; only the timestamp needs
        /// a caller to set it.
        /// </summary>
        public SystemActivityTime()
        {
            //initialize values
            workstationID = string.Empty;
            databaseName = string.Empty;
        }
    }
}
