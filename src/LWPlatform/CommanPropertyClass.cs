using System;
using System.Data;

namespace LWPlatform
{
    /// <summary>
    /// This class is used for handling the properties
    /// </summary>
    internal class CommanPropertyClass
    {
        #region "Private Variables"

        /// <summary>
        /// Variables for setting information related to Object, Start_State_Name,End_State_Name
        /// </summary>
        private static string Object_Name = "";

        /// <summary>
        /// All of these fields are static, so one set of values is shared by every form in the
        /// process; a later selection overwrites an earlier one.
        /// </summary>
        private static string Start_State_Name = "";

        private static string End_State_Name = "";

        private static string Trans_Type = "";

        private static string Auto_Rule = "";

        private static string priority = "";

        private static string privilege = "";

        private static string Notify_Target = "";

        private static string Notify_Type = "";

        private static string Manual_eSign_Dialog = "";

        private static string Action_Code = "";

        private static string Action_Label = "";

        private static string State_Object_Name = "";

        private static string State_Name = "";

        //Used for multiple transition delete
        private static DataTable dtTempDelTable = null;
        #endregion

        #region "Public Properties"

        /// <summary>
        /// This is the property for private variable Object_Name
        /// </summary>
        public static string ObjectName
        {
            // Read by CommanClass when it builds the delete and lookup queries, so it must be set
            // before those calls.
            get
            {
                return Object_Name;
            }

            set
            {
                Object_Name = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Start_State_Name
        /// </summary>
        public static string StartState
        {
            get
            {
                return Start_State_Name;
            }

            set
            {
                Start_State_Name = value;
            }
        }

        /// <summary>
        /// This is the property for private variable End_State_Name
        /// </summary>
        public static string EndState
        {
            get
            {
                return End_State_Name;
            }

            set
            {
                End_State_Name = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Auto_Rule
        /// </summary>
        public static string AutoRule
        {
            get
            {
                return Auto_Rule;
            }

            set
            {
                Auto_Rule = value;
            }
        }

        /// <summary>
        /// This is the property for private variable priority
        /// </summary>
        public static string Priority
        {
            // This is stored as text; UpdateDB needs the matching table column to parse as int.
            get
            {
                return priority;
            }

            set
            {
                priority = value;
            }
        }

        /// <summary>
        /// This is the property for private variable privilege
        /// </summary>
        public static string Privilege
        {
            get
            {
                return privilege;
            }

            set
            {
                privilege = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Notify_Target
        /// </summary>
        public static string NotifyTarget
        {
            get
            {
                return Notify_Target;
            }

            set
            {
                Notify_Target = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Notify_Type
        /// </summary>
        public static string NotifyType
        {
            get
            {
                return Notify_Type;
            }

            set
            {
                Notify_Type = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Manual_eSign_Dialog
        /// </summary>
        public static string Manual_eSign
        {
            get
            {
                return Manual_eSign_Dialog;
            }

            set
            {
                Manual_eSign_Dialog = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Trans_Type
        /// </summary>
        public static string TransitionType
        {
            get
            {
                return Trans_Type;
            }

            set
            {
                Trans_Type = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Action_Code
        /// </summary>
        public static string ActionCode
        {
            get
            {
                return Action_Code;
            }

            set
            {
                Action_Code = value;
            }
        }

        /// <summary>
        /// This is the property for private variable Action_Label
        /// </summary>
        public static string ActionLabel
        {
            get
            {
                return Action_Label;
            }

            set
            {
                Action_Label = value;
            }
        }

        /// <summary>
        /// This is the property for private variable State_Object_Name
        /// </summary>
        public static string StateObjectName
        {
            get
            {
                return State_Object_Name;
            }

            set
            {
                State_Object_Name = value;
            }
        }

        /// <summary>
        /// This is the property for private variable State_Name
        /// </summary>
        public static string StateName
        {
            get
            {
                return State_Name;
            }

            set
            {
                State_Name = value;
            }
        }

        /// <summary>
        /// This is the property for DataTable dtTempDelTable
        /// For Multiple transition delete
        /// </summary>
        public static DataTable TempDeleteDataTable
        {
            // Stays null until a delete is requested. SaveIntoDatabase deletes every pair listed
            // here but never clears the table, so any pair still listed is deleted again on the
            // next save.
            get
            {
                return dtTempDelTable;
            }

            set
            {
                dtTempDelTable = value;
            }
        }

        #endregion
    }
}
