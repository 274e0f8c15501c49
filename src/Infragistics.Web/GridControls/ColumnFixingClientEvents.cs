/*
 * Exposes two client-side column-fixing events as string properties, and decides how each event
 * posts back to the server. Each property reads and writes the base class's client-event storage
 * by a numeric ID. The constructor adds the two event names to the base class. PostBackAction
 * picks a postback mode for the "changing" event from the grid's EnableAjax flag, and never posts
 * back for the "changed" event. FixedStateChangedEventArgs carries the affected column list and a
 * fixed flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Client-side events for <see cref="ColumnFixing"/>.
    /// </summary>
	public class ColumnFixingClientEvents : BehaviorClientEventsBase
    {
        #region Constants and Fields

		/// <summary>
		/// IDs used as the storage slot for each event handler string and as the index
		/// PostBackAction receives; 3 and 4 follow whatever slots the base class already uses.
		/// </summary>
		private const int FixedStateChangingID = 3;
        private const int FixedStateChangedID = 4;
        private ColumnFixing _columnFixing;

        //Local Constants
        private const int NumberOfPropertiesLocal = 2;
        protected new const int NumberOfProperties = 5;

        #endregion Constants and Fields

        #region Constructors

        public ColumnFixingClientEvents(WebDataGrid owner, ColumnFixing columnFixing, bool trackViewState)
            : base(owner, trackViewState)
        {
            _columnFixing = columnFixing;
            // The static name array is initialized before any instance constructor runs, so it is
            // ready to pass here.
            AddNames(_namesLocal);
        }

        #endregion Constructors

        #region Properties

        #region Private

        private static string[] _namesLocal = new[] { "FixedStateChanging", "FixedStateChanged" };

        private ColumnFixing ColumnFixing
        {
            get
            {
                return _columnFixing;
            }
        }

        #endregion Private

        #region Public
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_FixedStateChanging")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments(new[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.FixingEventArgs" })]
        public string FixedStateChanging
        {
            get
            {
                return GetProperty(FixedStateChangingID);
            }
            set
            {
                SetProperty(FixedStateChangingID, value);
            }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_FixedStateChanged")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.FixedEvenArgs" })]
        public string FixedStateChanged
        {
            get
            {
                return GetProperty(FixedStateChangedID);
            }
            set
            {
                SetProperty(FixedStateChangedID, value);
            }
        }

		#endregion Public

		#endregion Properties

		/// <summary>
		/// FixedStateChanging posts back asynchronously when the owning grid has AJAX enabled and
		/// with a full postback otherwise; FixedStateChanged returns Off and never triggers a
		/// postback. Any other event index falls through to the base class rules.
		/// </summary>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			if (indexOfClientEventName == FixedStateChangingID)
			{
				// Reaches the grid through the ColumnFixing behavior passed to the constructor, so
				// that argument must not be null when this event is evaluated.
				if (this.ColumnFixing.Grid.EnableAjax)
				{
					return AutoPostBackFlag.Async;
				}
				else
				{
					return AutoPostBackFlag.On;
				}
			}
			else if (indexOfClientEventName == FixedStateChangedID)
			{
				return AutoPostBackFlag.Off;
			}
			return base.PostBackAction(indexOfClientEventName);
		}
    }

	public class FixedStateChangedEventArgs : EventArgs	
	{
		private List<FixedColumnInfo> _affectedColumns;
		private bool _isFixed;
		/// <summary>
		/// Keeps the caller's list reference as given, so later changes to that list show through
		/// AffectedColumns.
		/// </summary>
		public FixedStateChangedEventArgs(List<FixedColumnInfo> affectedColumns, bool isFixed)
		{
			this._affectedColumns = affectedColumns;
			this._isFixed = isFixed;
      }

		public List<FixedColumnInfo> AffectedColumns
		{
			get
			{
				return _affectedColumns;
			}
		}

		public bool IsFixed
		{
			get
			{
				return _isFixed;
			}
		}
	}
}
