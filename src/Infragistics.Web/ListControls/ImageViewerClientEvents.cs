namespace Infragistics.Web.UI.ListControls
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Web.UI;
	using System.Linq;
	using Infragistics.Web.UI.Framework;
	using Infragistics.Web.UI;

	#endregion // Using directives

	/// <summary>
	/// The client-side events specific to the <see cref="WebImageViewer"/> control.
	/// </summary>
	public class ImageViewerClientEvents : ClientEventsBase
	{
		#region Constants

		/// <summary>
		/// The "0 * NumberOfProperties" term is always zero, so these IDs are plain constants 3
		/// through 11. Each ID is the slot that GetProperty and SetProperty use, so two events must
		/// never share a value.
		/// </summary>
		private const int ImageMouseOverID = 3 + (0 * NumberOfProperties);
		private const int ImageMouseOutID = 4 + (0 * NumberOfProperties);
		private const int ImageClickID = 5 + (0 * NumberOfProperties);
		private const int NextButtonClickedID = 6 + (0 * NumberOfProperties);
		private const int PrevButtonClickedID = 7 + (0 * NumberOfProperties);
		private const int ImageSelectedId = 8 + (0 * NumberOfProperties);
		/// <summary>
		/// The missing parentheses here do not change the result, because multiplication binds
		/// before addition.
		/// </summary>
		private const int ImageItemAddedID = 9 + 0 * NumberOfProperties;
		private const int ImageItemRemovedID = 10 + 0 * NumberOfProperties;
		private const int ImageItemInsertedID = 11 + 0 * NumberOfProperties;
		/// <summary>
		/// This is 9, one for each ID from 3 to 11 and one for each entry in _namesLocal. If you
		/// add or remove an event, change this count, the ID list and the names array together.
		/// </summary>
		private const int NumberOfPropertiesLocal = 10 - 1;
        
        /// <summary>
        /// The number of client-side events specific to this class.
        /// </summary>
        /// <remarks>
        /// This has been hidden from the public to prevent developers from using the events in the scripts.
        /// </remarks>
        protected new const int NumberOfProperties = (1 * NumberOfPropertiesLocal) + ClientEventsBase.NumberOfProperties;

		#endregion // Constants

		#region Constructor

		/// <summary>
		/// Instances the class.
		/// </summary>
		/// <param name="owner">The owner of this instance of the class.</param>
		/// <param name="trackViewState">Whether to track the view state.</param>
		protected internal ImageViewerClientEvents(WebImageViewer owner, bool trackViewState) : base(owner, trackViewState)
		{
			// Initialize the names map
			AddNames(_namesLocal);
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The name of the client-side event to fire when the mouse is over the image.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageMouseOver")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string ImageMouseOver
		{
			// Each getter and setter pair must use its own event's ID. If a pair uses the wrong
			// constant, the script for one event is stored and read under another event's slot.
			get { return this.GetProperty(ImageMouseOverID); }
			set { this.SetProperty(ImageMouseOverID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when the mouse moves out of the image.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageMouseOut")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string ImageMouseOut
		{
			// This uses the ImageMouseOut slot, ID 4.
			get { return this.GetProperty(ImageMouseOutID); }
			set { this.SetProperty(ImageMouseOutID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when the user clicks an image.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageClick")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs")]
		[SwitchToDesignView(true)]
		public string ImageClick
		{
			// This uses the ImageClick slot, ID 5.
			get { return this.GetProperty(ImageClickID); }
			set { this.SetProperty(ImageClickID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when the next button is clicked.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_NextButtonClicked")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerButtonEventArgs")]
		[SwitchToDesignView(true)]
		public string NextButtonClicked
		{
			// This uses the NextButtonClicked slot, ID 6.
			get { return this.GetProperty(NextButtonClickedID); }
			set { this.SetProperty(NextButtonClickedID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when the previous button is clicked.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_PrevButtonClicked")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerButtonEventArgs")]
		[SwitchToDesignView(true)]
		public string PrevButtonClicked
		{
			// This uses the PrevButtonClicked slot, ID 7.
			get { return this.GetProperty(PrevButtonClickedID); }
			set { this.SetProperty(PrevButtonClickedID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when an image is selected.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageSelected")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs")]
		[SwitchToDesignView(true)]
		public string ImageSelected
		{
			// This uses the ImageSelected slot, ID 8, which PostBackAction also checks to decide
			// on a postback.
			get { return this.GetProperty(ImageSelectedId); }
			set { this.SetProperty(ImageSelectedId, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when an image has been added.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemAdded")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs")]
		[SwitchToDesignView(true)]
		public string ImageItemAdded
		{
			// This uses the ImageItemAdded slot, ID 9.
			get { return this.GetProperty(ImageItemAddedID); }
			set { this.SetProperty(ImageItemAddedID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when an image has been removed.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemRemoved")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs")]
		[SwitchToDesignView(true)]
		public string ImageItemRemoved
		{
			// This uses the ImageItemRemoved slot, ID 10.
			get { return this.GetProperty(ImageItemRemovedID); }
			set { this.SetProperty(ImageItemRemovedID, value); }
		}

		/// <summary>
		/// The name of the client-side event to fire when an image has been inserted.
		/// </summary>
		/// <remarks>
		/// This is a string value containing a valid JScript/JavaScript code fragment.
		/// </remarks>
		/// <p class="note"><b>Note: </b>This property is declarative only.
		/// Use the methods of the <see cref="WebImageViewer"/> 
		/// control ClientObject to access the corresponding client-side object API at run-time.
		/// </p>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_CV_ImageItemInserted")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebImageViewer", "eventArgs", "Infragistics.Web.UI.ImageViewerEventArgs")]
		[SwitchToDesignView(true)]
		public string ImageItemInserted
		{
			// This uses the ImageItemInserted slot, ID 11.
			get { return this.GetProperty(ImageItemInsertedID); }
			set { this.SetProperty(ImageItemInsertedID, value); }
		}

		#endregion // Properties

		#region Base Class Overrides

		#region PostBackAction

		/// <summary>
		/// Returns whether the control should submit the form when the specified client event happens.
		/// </summary>
		/// <param name="indexOfClientEventName">Index of the event.</param>
		/// <returns>Flag specifying whether to autopostback or not.</returns>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
            // if this is the ImageSelected event then check if we have a pending change in the SelectedIndex to force a postback
            if (ImageSelectedId == indexOfClientEventName && ((WebImageViewer)this.Owner).HasSelectedIndexChanged )
                return AutoPostBackFlag.On;

            // Every other event, and ImageSelected when the selected index has not changed, uses
            // the postback rule inherited from the base class. ImageSelected is forced to post
            // back only when the owner reports a pending SelectedIndex change, so the server sees
            // the new selection.
            return base.PostBackAction(indexOfClientEventName);
		}

		#endregion // PostBackAction

		#endregion // Base Class Overrides

		#region Static Variables

		/// <summary>
		/// The constructor passes these names to AddNames in this order. The order must follow the
		/// ID order, starting with ImageMouseOver for ID 3 and ending with ImageItemInserted for ID
		/// 11. If an entry is reordered, an event's name is paired with another event's slot.
		/// </summary>
		private static string[] _namesLocal = new string[] {
				"ImageMouseOver",
				"ImageMouseOut",
				"ImageClick",
				"NextButtonClicked",
				"PrevButtonClicked",
				"ImageSelected",
				"ImageItemAdded",
				"ImageItemRemoved",
				"ImageItemInserted"
			};

		#endregion //Static Variables
	}
}
