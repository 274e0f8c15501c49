using System;

using System.Text;
using System.Web.UI;
using System.Security.Permissions;

using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.LayoutControls;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
    /// Represents a collection of properties that specify whether javascript triggers postback to the Web server.
    /// </summary>
    public class DialogWindowAutoPostBackFlags : ObjectBase
    {
        #region Constants

        /// <summary>
        /// These keys only need to be unique within this object.
        /// </summary>
        private const string WindowStateChangeID    = "W";
        private const string MovedID				= "M";
        private const string ResizedID				= "R";

        #endregion //Constants

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="trackViewState"></param>
        public DialogWindowAutoPostBackFlags(bool trackViewState)
            : base(trackViewState)
        {
        }
        #endregion //Constructor

        #region Public Properties

        #region Moved
        /// <summary>
        /// Gets/Sets a value indicating whether to AutoPostBack.
        /// </summary>
        [ DefaultValue(AutoPostBackFlag.Off), LocalizedDescription("LD_DialogWindowAutoPostBackFlags_P_Moved") ]
        [ NotifyParentProperty(true) ]
        public AutoPostBackFlag Moved
        {
			// Stored as an int and cast back to the enum. An unset value reads as Off, which
			// matches the DefaultValue attribute.
			get { return (AutoPostBackFlag)this.GetValue<int>(MovedID, (int)AutoPostBackFlag.Off); }
			set { this.SetValue(MovedID, (int)value); }
        }
        #endregion // Moved
        
        #region Resized
        /// <summary>
		/// Gets/Sets a value indicating whether to AutoPostBack.
        /// </summary>
        [ DefaultValue(AutoPostBackFlag.Off), LocalizedDescription("LD_DialogWindowAutoPostBackFlags_P_Resized") ]
        [ NotifyParentProperty(true) ]
        public AutoPostBackFlag Resized
        {
			// Same int storage as Moved. Any int that was stored comes back through the cast even
			// if it is not a defined enum member.
			get { return (AutoPostBackFlag)this.GetValue<int>(ResizedID, (int)AutoPostBackFlag.Off); }
			set { this.SetValue(ResizedID, (int)value); }
        }
        #endregion // Resized

        #region WindowStateChange
        /// <summary>
		/// Gets/Sets a value indicating whether to AutoPostBack.
        /// </summary>
        [ DefaultValue(AutoPostBackFlag.Off), LocalizedDescription("LD_DialogWindowAutoPostBackFlags_P_WindowStateChange") ]
        [ NotifyParentProperty(true) ]
		public AutoPostBackFlag WindowStateChange
        {
			// Like the other flags, an unset value reads as Off.
			get { return (AutoPostBackFlag)this.GetValue<int>(WindowStateChangeID, (int)AutoPostBackFlag.Off); }
            set { this.SetValue(WindowStateChangeID, (int)value);}
        }
        #endregion //WindowStateChange
        #endregion //Public Properties

        #region Overrides

        /// <summary>
        /// Implementation of ObjectBase.IsEmpty for purpose of persisting properties during design time
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // When the object cannot hold data it always counts as empty, regardless of the
                // flags.
                if (!this.IsDataPossible)
                    return true;
                // Any flag other than Off makes the object non-empty, so it is persisted. A newly
                // added flag must be added here.
                return
                    this.Moved == AutoPostBackFlag.Off &&
					this.Resized == AutoPostBackFlag.Off &&
					this.WindowStateChange == AutoPostBackFlag.Off;
			}
        }

        /// <summary>
        /// String to display in the property browser
        /// </summary>
        public override String ToString()
        {
            // An empty object shows as blank in the property browser.
            if (this.IsEmpty)
                return string.Empty;
            else
            {
                string str = SR.GetString("LD_HasData");
                // Falls back to the literal when the localized resource is missing or empty.
                if (str != null && str.Length > 0)
                    return str;
                return "(Has Data)";
            }									
        }
        #endregion //Overrides
    }
}
