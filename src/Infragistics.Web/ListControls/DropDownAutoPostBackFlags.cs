using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// Flags that specify individual events to automatically post back to the server for.
    /// </summary>
    public class DropDownAutoPostBackFlags : Infragistics.Web.UI.Framework.ObjectBase
    {
        /// <summary>
        /// Short view-state keys. Renaming one loses values already saved under the old key.
        /// </summary>
        private const string ValueChangedID = "A";
        private const string SelectionChangedID = "B";
	    private const string ValueDoesNotExistID = "C";
	    private const string AutoCompleteStartID = "D";
	    private const string ItemsRequestedID = "E";
	    private const string ItemBoundID = "F";
	    private const string ItemsBoundID = "G";

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownAutoPostBackFlags"/> class with the specified state.
        /// </summary>
        /// <param name="trackViewState">true if the server control maintains its view state; otherwise false.</param>
        public DropDownAutoPostBackFlags(bool trackViewState) : base(trackViewState)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownAutoPostBackFlags"/> class.
        /// </summary>
        public DropDownAutoPostBackFlags()
        { }

        /// <summary>
        /// Gets or sets whether or not a change of the value will automatically post back to the server.
        /// </summary>
        /// <value>
        /// A value from <see cref="AutoPostBackFlag"/>.
        /// </value>
        [DefaultValue(AutoPostBackFlag.Off)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_P_ValueChanged")]
        public AutoPostBackFlag ValueChanged
        {
            // The flag is stored as an int. A key never set reads as Off, so a new instance has
            // both flags Off.
            get { return (AutoPostBackFlag)this.GetValue(ValueChangedID, (int)AutoPostBackFlag.Off); }
            set { this.SetValue(ValueChangedID, (int)value); }
        }

        /// <summary>
        /// Gets or sets whether or not a change of the selection will automatically post back to the server.
        /// </summary>
        /// <value>
        /// A value from <see cref="AutoPostBackFlag"/>.
        /// </value>
        [DefaultValue(AutoPostBackFlag.Off)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DD_P_SelectionChanged")]
        public AutoPostBackFlag SelectionChanged
        {
            get { return (AutoPostBackFlag)this.GetValue(SelectionChangedID, (int)AutoPostBackFlag.Off); }
            set { this.SetValue(SelectionChangedID, (int)value); }
        }
        
        /// <summary>
        /// Gets a Boolean value indicating whether the DropDownAutoPostBack contains flags
        /// for at least one type of client-side event.
        /// </summary>
        /// <value><c>True</c> if that no client event flags have been set; otherwise it is <c>False</c>.</value>
        public override bool IsEmpty
        {
            get
            {
                // Only ValueChanged and SelectionChanged are checked. Setting either to a value
                // other than Off makes the object non-empty.
                return
                    ValueChanged == AutoPostBackFlag.Off &&
                    SelectionChanged == AutoPostBackFlag.Off;
            }
        }

        /// <summary>
        /// Returns a string representation of object (DropDownAutoPostBackFlags).
        /// </summary>
        /// <returns>
        /// The string ""
        /// if <see cref="IsEmpty"/> is <c>True</c>; otherwise the string "(Has Data)".
        /// </returns>
        public override string ToString()
        {
            if (IsEmpty)
            {
                // An empty string is returned rather than text, so a property grid shows nothing
                // for an empty object.
                return string.Empty;
            }
            string hasData = SR.GetString("LD_HasData");
            // Falls back to the literal when the localized resource is missing or empty.
            return string.IsNullOrEmpty(hasData) ? "(Has Data)" : hasData;
        }
    }
}
