using System;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds the static audit information which is required to save the Audit record for any edit Action in Replicate Manager.
    /// </summary>
    public class AuditInformation
    {
        /// <summary>
        /// Represents the KeyCounter.
        /// </summary>
        public long KeyCounter { get; set; }

        /// <summary>
        /// Represents the object type.
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// Represents the object identifier.
        /// </summary>
        public string ObjectID { get; set; }

        /// <summary>
        /// Represents the property name.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Represents the user identifier accessing the system.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// Represents the changed date/time.
        /// </summary>
        public DateTime ChangeDateTime { get; set; }

        /// <summary>
        /// Property Data Type.
        /// </summary>
        public string PropertyDataType { get; set; }

        /// <summary>
        /// Old Value Text.
        /// </summary>
        public string OldValueText { get; set; }

        /// <summary>
        /// New Value Text.
        /// </summary>
        public string NewValueText { get; set; }

        /// <summary>
        /// Old Value Number.
        /// </summary>
        public float? OldValueNumber { get; set; }

        /// <summary>
        /// New Value Number.
        /// </summary>
        public float? NewValueNumber { get; set; }

        /// <summary>
        /// Old Value Date.
        /// </summary>
        public DateTime? OldValueDate { get; set; }

        /// <summary>
        /// New Value Date.
        /// </summary>
        public DateTime? NewValueDate { get; set; }

        /// <summary>
        /// Represents the reason for change.
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// Represents the type of audit either for Processing Information or simple record edit.
        /// </summary>
        public string AuditType { get; set; }

        /// <summary>
        /// Initializes the Audit Information.
        /// </summary>
        public AuditInformation()
        {
            // Every text field starts as an empty string and not null, so consumers can read them
            // without null checks.
            KeyCounter = 0;
            ObjectType = string.Empty;
            ObjectID = string.Empty;
            PropertyName = string.Empty;
            UserID = string.Empty;
            // The change time is taken when the object is built, so it is the moment of creation,
            // not of saving, unless it is set again.
            ChangeDateTime = DateTime.Now;
            PropertyDataType = string.Empty;
            OldValueText = string.Empty;
            NewValueText = string.Empty;
            // The old and new value pairs stay null until set, so an unused value type stays
            // distinct from a real zero.
            OldValueNumber = null;
            NewValueNumber = null;
            OldValueDate = null;
            NewValueDate = null;
            Reason = string.Empty;
            AuditType = string.Empty;
        }
    }
}
