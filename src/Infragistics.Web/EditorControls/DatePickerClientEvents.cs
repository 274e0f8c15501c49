using System;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
    #region DatePickerClientEvents
    /// <summary>
    /// Client-side events are specified by assigning the name of a client-side function.
    /// These functions are executed while the client-side date picker is processing certain events.
    /// </summary>
    public class DatePickerClientEvents : TextEditorClientEvents
    {
        #region Constants

        /// <summary>
        /// Numbering continues after the 18 indexes used by the base text editor events (0 to 17).
        /// </summary>
        private const int CalendarOpeningID = 18;
        private const int CalendarOpenedID = 19;
        private const int CalendarClosedID = 20;
        private const int CalendarAnimationStoppedID = 21;

        /// <summary>
        /// Order must match the IDs: name i goes with index 18 + i.
        /// </summary>
        private static string[] _namesLocal = new string[] {
			"CalendarOpening", 
			"CalendarOpened", 
			"CalendarClosed", 
			"CalendarAnimationStopped"
		};
        private const int NumberOfPropertiesLocal = 4;
        /// <summary>
        /// 18 inherited plus 4 local; raise it when new events are added.
        /// </summary>
        protected const int NumberOfProperties = 18 + NumberOfPropertiesLocal;

        #endregion //Constants

        #region Constructor
        /// <summary>
        /// Constructor used during instantiation process.
        /// </summary>
        protected internal DatePickerClientEvents(WebDatePicker owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            // Adds the local names after the inherited ones, so their indexes line up with the
            // IDs.
            this.AddNames(_namesLocal);
        }
        #endregion //Constructor

        #region CalendarOpening

        /// <summary>
        /// The name of the client-side method that will be called before the Calendar is opened.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The handler receives a <see cref="Infragistics.Web.UI.CancelEventArgs"/> and may set its <b>cancel</b> flag.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_DatePickerClientEvents_CalendarOpening")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDatePicker", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
        [SwitchToDesignView(true)]
        public string CalendarOpening
        {
            get
            {
                return this.GetProperty(CalendarOpeningID);
            }
            set
            {
                this.SetProperty(CalendarOpeningID, value);
            }
        }
        #endregion //CalendarOpening

        #region CalendarOpened

        /// <summary>
        /// The name of the client-side method that will be called after the Calendar is opened. 
        /// </summary>
        [LocalizedDescription("LD_DatePickerClientEvents_CalendarOpened")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDatePicker", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string CalendarOpened
        {
            get
            {
                return this.GetProperty(CalendarOpenedID);
            }
            set
            {
                this.SetProperty(CalendarOpenedID, value);
            }
        }
        #endregion //CalendarOpened

        #region CalendarClosed

        /// <summary>
        /// The name of the client-side method that will be called after the Calendar is closed.
        /// </summary>
        [LocalizedDescription("LD_DatePickerClientEvents_CalendarClosed")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDatePicker", "eventArgs", "Infragistics.Web.UI.TextEditorValueChangingEventArgs")]
        [SwitchToDesignView(true)]
        public string CalendarClosed
        {
            get
            {
                return this.GetProperty(CalendarClosedID);
            }
            set
            {
                this.SetProperty(CalendarClosedID, value);
            }
        }
        #endregion //CalendarClosed

        #region CalendarAnimationStopped

        /// <summary>
        /// The name of the client-side method that will be called after the Calendar animation is completed.
        /// </summary>
        [LocalizedDescription("LD_DatePickerClientEvents_CalendarAnimationStopped")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDatePicker", "eventArgs", "Infragistics.Web.UI.DatePickerAnimationStoppedEventArgs")]
        [SwitchToDesignView(true)]
        public string CalendarAnimationStopped
        {
            get
            {
                return this.GetProperty(CalendarAnimationStoppedID);
            }
            set
            {
                this.SetProperty(CalendarAnimationStoppedID, value);
            }
        }
        #endregion //CalendarAnimationStopped
    }
    #endregion //DatePickerClientEvents
}
