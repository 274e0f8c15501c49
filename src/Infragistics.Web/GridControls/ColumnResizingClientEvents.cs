using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	#region ColumnResizingClientEvents Class

	public class ColumnResizingClientEvents : BehaviorClientEventsBase
	{
        #region Constants

        #region ColumnResizingID

        /// <summary>
        /// Ids 3 to 5 follow the base class properties; NumberOfProperties 6 is the base count plus
        /// these 3 local ones.
        /// </summary>
        private const int ColumnResizingID = 3;

        #endregion //ColumnResizingID

        #region ColumnResizeDraggingID

        private const int ColumnResizeDraggingID = 4;

        #endregion //ColumnResizeDraggingID

        #region ColumnResizedID

        private const int ColumnResizedID = 5;

        #endregion // ColumnResizedID

        #region Base Override Properties

        private const int NumberOfPropertiesLocal = 3;
        protected new const int NumberOfProperties = 6;

        #endregion //Base Override Properties

        #endregion //Constants

        #region Constructor

        /// <summary>
		/// Initializes a new <see cref="ColumnResizingClientEvents"/>
		/// </summary>
		/// <param name="owner">Target instance</param>
		public ColumnResizingClientEvents(WebDataGrid owner, bool trackViewState) : 
			base(owner, trackViewState)
		{
			// Names must keep the same order as ids 3, 4 and 5, because the client pairs each
			// handler name with its position.
			this.AddNames(_namesLocal);
		}

		#endregion //Constructor

		#region Public Properties

        #region ColumnResizing

        /// <summary>
		/// This event fires before a column is resized. you can cancel this event.
		/// </summary>
		/// <remarks>
		/// This event fires BEFORE a column is resized.Client event arguments include the Grid and CancelableActionEventArgs that can be used by developers to cancel
		/// the column resizing.
		/// </remarks>
		/// <param name="sender">The event originator. In this case this is the WebDataGrid client object.</param>
		/// <param name="e">Event parameters. The event arguments include the following properties:
		/// <br /> -Column – A reference to the column that will get resized.
		/// <br /> -ResizedColumns - A collection of columns being resized.
		/// </param>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ColumnResizing")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ColumnResizingEventArgs")]
		[SwitchToDesignView(true)]
		public string ColumnResizing
		{
			get
			{
				return base.GetProperty(ColumnResizingID);
			}
			set
			{
				base.SetProperty(ColumnResizingID, value);
			}
		} 

        #endregion //ColumnResizing

        #region ColumnResizeDragging

        /// <summary>
		/// This event fires when you drag. You can cancel this event.
		/// </summary>
		/// <remarks>
		/// This event fires when you drag the column resize separator. Client event arguments include the Grid and WebMouseEventArgs object that can be used by developers to cancel
		/// the column resizing.
		/// </remarks>
		/// <param name="sender">The event originator. In this case this is the WebDataGrid client object.</param>
		/// <param name="e">Event parameters. The event arguments include the following properties:
		/// <br /> -Column – A reference to the column that is being resized.
		/// </param>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ColumnResizeDragging")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ColumnResizeDraggingEventArgs")]
		[SwitchToDesignView(true)]
		public string ColumnResizeDragging
		{
			get
			{
				return base.GetProperty(ColumnResizeDraggingID);
			}
			set
			{
				base.SetProperty(ColumnResizeDraggingID, value);
			}
		} 

        #endregion //ColumnResizeDragging

        #region ColumnResized

        /// <summary>
		/// This event fires after a column is resized.
		/// </summary>
		/// <remarks>
		/// This event fires AFTER a column is resized. Client event arguments include the Grid and the resized event arguments that can be used by developers to get the column that was resized
		/// and the columns whose widths changed.
		/// </remarks>
		/// <param name="sender">The event originator. In this case this is the WebDataGrid client object.</param>
		/// <param name="e">Event parameters. The event arguments include the following properties:
		/// <br /> -Column – A reference to the column that has been resized.
		/// <br /> -ResizedColumns - A collection of columns being resized.
		/// </param>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ColumnResized")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ColumnResizedEventArgs")]
		[SwitchToDesignView(true)]
		public string ColumnResized
		{
			get
			{
				return base.GetProperty(ColumnResizedID);
			}
			set
			{
				base.SetProperty(ColumnResizedID, value);
			}
		} 

        #endregion //ColumnResized

        #endregion // Public Properties

		#region Private Variables

		/// <summary>
		/// The order here must match ColumnResizingID, ColumnResizeDraggingID and ColumnResizedID.
		/// </summary>
		private static string[] _namesLocal = new string[]
		{
			"ColumnResizing",
			"ColumnResizeDragging",
			"ColumnResized"
		};

		#endregion // Private Variables

    }

	#endregion // ColumnResizingClientEvents Class
}
