using System;
using System.Web.UI;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// A column used to represent a checkbox.  The property is not bound to data.  It is calculated based on state.
    /// This is only a data class, rendering happens elsewhere
    /// </summary>
    public class UnboundCheckboxDataField : DataField
    {
        /// <summary>
        /// The parameterless constructor is needed because DataFieldCollection rebuilds this type
        /// from view state.
        /// </summary>
        public UnboundCheckboxDataField() : base() { }
        public UnboundCheckboxDataField(string name, Type type, object dataFieldItem, bool trackViewState)
            : base(name, type, dataFieldItem, trackViewState)
        {
        }


        /// <summary>
        /// Whether the checkbox in the header should be checked.  NotSet by default.
        /// </summary>
        public DefaultableBoolean HeaderChecked
        {
            get
            {
                // Unset returns NotSet, not false, so "never set" and "set to false" stay
                // distinct.
                object val = ViewState[_headerChecked];
                if (val != null)
                    return (DefaultableBoolean)val;
                else
                    return DefaultableBoolean.NotSet;
            }
            set
            {
                ViewState[_headerChecked] = value;
            }
        }
        
        /// <summary>
        /// The checkbox mode for the checkbox displayed in the header.  Default is BiState.
        /// Independent of the node checkboxes.
        /// </summary>
        public CheckBoxMode HeaderCheckBoxMode
        {
            get
            {
                // The header mode defaults to BiState when nothing is stored.
                object val = ViewState[_headerCheckBoxMode];
                if (val != null)
                    return (CheckBoxMode)val;
                else
                    return CheckBoxMode.BiState;
            }
            set
            {
                ViewState[_headerCheckBoxMode] = value;
            }
        }

        /// <summary>
        /// True if the user clicked on the header to check it.       
        /// </summary>
        public bool WasSetTrue
        {
            get
            {
                // Kept in view state so a header click survives the postback.
                object val = ViewState[_wasSetTrue];
                if (val != null)
                    return (bool)val;
                else
                    return false;
            }
            set
            {
                ViewState[_wasSetTrue] = value;
            }
        }

        /// <summary>
        /// These keys share the StateBag with the DataField keys and must not reuse DF*, ADBN or
        /// any other key already used there.
        /// </summary>
        private static string _headerChecked = "HC";
        private static string _headerCheckBoxMode = "HCBM";
        private static string _wasSetTrue = "WST";
    }
}
