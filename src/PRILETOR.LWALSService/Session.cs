/*
 * Carries the state of one session: the user, workstation, database, site, chosen language, open
 * time and activity-notify timing. Each property only reads or writes its backing field. Nothing
 * here checks values or keeps fields consistent with each other, such as ActivityNotifyDateTime
 * against OpenDateTime. Strings start empty, dates at DateTime.MinValue and integers at zero until
 * assigned.
 */
using System;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// Session
    /// </summary>
    internal class Session
    {
        #region Initialize Variables

        private string workstationID = string.Empty;
        private string sessionType = string.Empty;
        /// <summary>
        /// Neither date has an initializer, so both read as DateTime.MinValue until set; a caller
        /// cannot tell "unset" apart from that value.
        /// </summary>
        private DateTime openDateTime;
        private DateTime activityNotifyDateTime;
        private int userId;
        private string databaseName = string.Empty;
        /// <summary>
        /// Kept as an int rather than a bool, and no range is enforced, so any integer a caller
        /// stores is returned as is.
        /// </summary>
        private int isActive;
        /// <summary>
        /// Stored as a bare int with no unit or limit applied in this class; zero is the starting
        /// value.
        /// </summary>
        private int activityNotifyTimeInterval;
        private string userInitials = string.Empty;
        private string userPassword = string.Empty;
        /// <summary>
        /// The language ID and the language name are separate fields, and setting one never updates
        /// the other, so callers must keep the pair in step.
        /// </summary>
        private int selectedLanguageID;
        private string selectedLanguage = string.Empty;
        private string siteName = string.Empty;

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
        public string SessionType
        {
            set
            {
                sessionType = value;
            }
            get
            {
                return sessionType;
            }
        }
        public int UserId
        {
            set
            {
                userId = value;
            }
            get
            {
                return userId;
            }
        }
        public DateTime OpenDateTime
        {
            set
            {
                openDateTime = value;
            }
            get
            {
                return openDateTime;
            }
        }
        public DateTime ActivityNotifyDateTime
        {
            set
            {
                activityNotifyDateTime = value;
            }
            get
            {
                return activityNotifyDateTime;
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
        /// The setter stores the int without checking it, and the getter returns the same value.
        /// </summary>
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
        public int ActivityNotifyTimeInterval
        {
            set
            {
                activityNotifyTimeInterval = value;
            }
            get
            {
                return activityNotifyTimeInterval;
            }
        }
        public string UserInitials
        {
            set
            {
                userInitials = value;
            }
            get
            {
                return userInitials;
            }
        }
        public string UserPassword
        {
            set
            {
                userPassword = value;
            }
            get
            {
                return userPassword;
            }
        }
        public int SelectedLanguageID
        {
            set
            {
                selectedLanguageID = value;
            }
            get
            {
                return selectedLanguageID;
            }
        }
        public string SelectedLanguage
        {
            set
            {
                selectedLanguage = value;
            }
            get
            {
                return selectedLanguage;
            }
        }
        /// <summary>
        /// Site name, like the other strings, starts empty rather than null, but a caller can still
        /// assign null through the setter.
        /// </summary>
        public string SiteName
        {
            set
            {
                siteName = value;
            }
            get
            {
                return siteName;
            }
        }
        #endregion
    }
}
