using System;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// VirtualScrollingClientEvents
    /// </summary>
    public class VirtualScrollingClientEvents : BehaviorClientEventsBase
    {
        #region Constants
        /// <summary>
        /// These IDs start at 3, which suggests the base class uses 0 to 2; they must stay in the
        /// same order as _namesLocal.
        /// </summary>
        private const Int32 MoreRowsRequestingID = 3;
        private const Int32 MoreRowsReceivedID = 4;
        private const Int32 FormatToolTipID = 5;

        /// <summary>
        /// Must equal the length of _namesLocal.
        /// </summary>
        private const Int32 NumberOfPropertiesLocal = 3;
        /// <summary>
        /// The total count is the local events plus the IDs below 3; here 3 + 3 = 6.
        /// </summary>
        protected const Int32 NumberOfProperties = 6;

        /// <summary>
        /// The editor is named by an assembly-qualified string, so the design assembly is loaded
        /// only at design time and the runtime assembly has no hard reference to it.
        /// </summary>
        private const string ClientSideEventEditorType = "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        #endregion

        #region Fields

        /// <summary>
        /// The names of the events contained within this class.
        /// </summary>
        private string[] _namesLocal = { "MoreRowsRequesting", "MoreRowsReceived", "FormatToolTip" };
        /// <summary>
        /// The VirtualScrolling instance this class belongs to.
        /// </summary>
        private VirtualScrolling _scrolling;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the VirtualScrollingClientEvents class.
        /// </summary>
        /// <param name="owner">The grid this class belongs to.</param>
        /// <param name="scrolling">The VirtualScrolling instance this class belongs to.</param>
        /// <param name="trackViewState">Whether view state changes should be tracked.</param>
		public VirtualScrollingClientEvents(WebDataGrid owner, VirtualScrolling scrolling, bool trackViewState)
			: base(owner, trackViewState)
        {
            // Names are appended after the base names, so their positions must line up with the ID
            // constants 3, 4 and 5.
            AddNames(_namesLocal);

			_scrolling = scrolling;
        }

        #endregion

        #region Public
        private VirtualScrolling Scrolling
        {
            get
            {
                return this._scrolling;
            }
        }

        /// <summary>
        /// Triggers after the grid starts to request more rows in virtual scrolling
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_VirtualScrollingClientEvents_MoreRowsRequesting")]
		[Editor(ClientSideEventEditorType, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelMoreRowsRequestingEventArgs")]
        public string MoreRowsRequesting
        {
            // An empty string means no client handler is set, matching the DefaultValue.
            get { return this.GetProperty(MoreRowsRequestingID); }
            set { this.SetProperty(MoreRowsRequestingID, value); }
        }

        /// <summary>
        /// Triggers after the MoreRowsReceived event has been called by the client script
        /// </summary>
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_VirtualScrollingClientEvents_MoreRowsReceived")]
		[Editor(ClientSideEventEditorType, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.MoreRowsReceivedEventArgs")]
        public string MoreRowsReceived
        {
            get { return this.GetProperty(MoreRowsReceivedID); }
            set { this.SetProperty(MoreRowsReceivedID, value); }
        }

        /// <summary>
        /// Triggers when a tooltip is about to be displayed.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_VirtualScrollingClientEvents_FormatToolTip")]
		[Editor(ClientSideEventEditorType, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.VirtualScrollingFormatToolTipEventArgs")]
        public string FormatToolTip
        {
            get { return this.GetProperty(FormatToolTipID); }
            set { this.SetProperty(FormatToolTipID, value); }
        }


        /// <summary>
        /// Determines what PostBack action should be taken for certain client events
        /// </summary>
        /// <param name="indexOfClientEventName">The clientEvent whose action should be determined</param>
        /// <returns>AutoPostBackFlag with the appropriate AutoPostBackFlag</returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // Only MoreRowsRequesting forces an asynchronous postback, because the server has to
            // supply the extra rows; the other events fall back to the base behavior.
            if (indexOfClientEventName == MoreRowsRequestingID)
            {
                return AutoPostBackFlag.Async;
            }

            return base.PostBackAction(indexOfClientEventName);
        }
        #endregion

    }
}
