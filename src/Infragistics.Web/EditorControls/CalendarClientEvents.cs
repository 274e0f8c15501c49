using System;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Calendar clientside event handlers.
	/// </summary>
	public class CalendarClientEvents : ClientEventsBase
	{
		///<summary>
		///See <see cref="VisibleMonthChanging"/>
		///</summary>
		private const int VisibleMonthChangingID = 3;
		///<summary>
		///See <see cref="VisibleMonthChanged"/>
		///</summary>
		private const int VisibleMonthChangedID = 4;
		///<summary>
		///See <see cref="SelectionChanging"/>
		///</summary>
		private const int SelectionChangingID = 5;
		///<summary>
		///See <see cref="SelectionChanged"/>
		///</summary>
		private const int SelectionChangedID = 6;
		///<summary>
		///See <see cref="RenderDay"/>
		///</summary>
		private const int RenderDayID = 7;
		///<summary>
		///See <see cref="MouseDown"/>
		///</summary>
		private const int MouseDownID = 8;
		///<summary>
		///See <see cref="MouseOver"/>
		///</summary>
		private const int MouseOverID = 9;
		///<summary>
		///See <see cref="MouseOut"/>
		///</summary>
		private const int MouseOutID = 10;
		///<summary>
		///See <see cref="KeyDown"/>
		///</summary>
		private const int KeyDownID = 11;
		///<summary>
		///See <see cref="Focus"/>
		///</summary>
		private const int FocusID = 12;
		///<summary>
		///See <see cref="Blur"/>
		///</summary>
		private const int BlurID = 13;
		///<summary>
		///See <see cref="ListOpening"/>
		///</summary>
		private const int ListOpeningID = 14;
		///<summary>
		///See <see cref="ListOpened"/>
		///</summary>
		private const int ListOpenedID = 15;
		///<summary>
		///See <see cref="ListClosing"/>
		///</summary>
		private const int ListClosingID = 16;
		///<summary>
		///See <see cref="ListClosed"/>
		///</summary>
		private const int ListClosedID = 17;
		///<summary>
		///See <see cref="ListAnimationStopped"/>
		///</summary>
		private const int ListAnimationStoppedID = 18;

		///<summary>
		/// Number of properties inside this implementation
		///</summary>
		private const int NumberOfPropertiesLocal = 16;

		///<summary>
		/// Number of properties inside this implementation and base classes
		///</summary>
		protected new const int NumberOfProperties = 19;

		#region Constructor
		///<summary>
		///Constructor.
		///</summary>
		protected internal CalendarClientEvents(WebMonthCalendar owner, bool trackViewState)
			: base(owner, trackViewState)
		{
			//Load names to render in what order.
			AddNames(_namesLocal);
		}
		#endregion

		#region Overrides
		#region ClientEvent data members 
		/// <summary>
		/// Fires before the control’s current month changes.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_VisibleMonthChanging")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.VisibleMonthChangingEventArgs")]
		[SwitchToDesignView(true)]
		public string VisibleMonthChanging
		{
			// Every handler property reads and writes through its numeric ID. The ID, not the
			// property name, selects the stored slot.
			get
			{
				return this.GetProperty(VisibleMonthChangingID);
			}
			set
			{
				// An empty string is the designer default and means no handler is attached.
				this.SetProperty(VisibleMonthChangingID, value);
			}
		}

		/// <summary>
		///Fires after the control’s current month has changed.
        /// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_VisibleMonthChanged")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.VisibleMonthChangedEventArgs")]
		[SwitchToDesignView(true)]
		public string VisibleMonthChanged
		{
			get
			{
				return this.GetProperty(VisibleMonthChangedID);
			}
			set
			{
				this.SetProperty(VisibleMonthChangedID, value);
			}
		}
		
		/// <summary>
		/// Fires when the control’s SelectedDates collection is about to be changed.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_SelectionChanging")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarSelectionChangingEventArgs")]
		[SwitchToDesignView(true)]
		public string SelectionChanging
		{
			get
			{
				return this.GetProperty(SelectionChangingID);
			}
			set
			{
				this.SetProperty(SelectionChangingID, value);
			}
		}

		/// <summary>
		///Fires after the control’s SelectedDates collection has changed.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_SelectionChanged")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarSelectionChangedEventArgs")]
		[SwitchToDesignView(true)]
		public string SelectionChanged
		{
			get
			{
				return this.GetProperty(SelectionChangedID);
			}
			set
			{
				this.SetProperty(SelectionChangedID, value);
			}
		}

		/// <summary>
		/// Fires before a day is added to the control.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_RenderDay")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarRenderDayEventArgs")]
		[SwitchToDesignView(true)]
		public string RenderDay
		{
			get
			{
				// RenderDay runs before each day is added. A handler here is called once per
				// rendered day, so it should stay cheap.
				return this.GetProperty(RenderDayID);
			}
			set
			{
				this.SetProperty(RenderDayID, value);
			}
		}

		/// <summary>
		/// Fires when the control receives focus.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_Focus")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string Focus
		{
			get
			{
				return this.GetProperty(FocusID);
			}
			set
			{
				this.SetProperty(FocusID, value);
			}
		}

		/// <summary>
		/// Fires when the control loses focus.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_Blur")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string Blur
		{
			get
			{
				return this.GetProperty(BlurID);
			}
			set
			{
				this.SetProperty(BlurID, value);
			}
		}
		
		/// <summary>
		/// Fires when a key is pressed.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_KeyDown")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
		[SwitchToDesignView(true)]
		public string KeyDown
		{
			get
			{
				// KeyDown and MouseDown take cancelable event arguments. The browser-side handler
				// can stop the default action for these two events.
				return this.GetProperty(KeyDownID);
			}
			set
			{
				this.SetProperty(KeyDownID, value);
			}
		}

		/// <summary>
		/// Fires when the left mouse button is pushed down.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_MouseDown")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
		[SwitchToDesignView(true)]
		public string MouseDown
		{
			get
			{
				return this.GetProperty(MouseDownID);
			}
			set
			{
				this.SetProperty(MouseDownID, value);
			}
		}

		/// <summary>
		/// Fires when the mouse is moved over the element.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_MouseOver")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string MouseOver
		{
			get
			{
				return this.GetProperty(MouseOverID);
			}
			set
			{
				this.SetProperty(MouseOverID, value);
			}
		}

		/// <summary>
		///Fires when the mouse leaves an element.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_MouseOut")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public string MouseOut
		{
			get
			{
				return this.GetProperty(MouseOutID);
			}
			set
			{
				this.SetProperty(MouseOutID, value);
			}
		}

		/// <summary>
		/// Fires before the dropdown list of the WebMonthCalendar control opens.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_ListOpening")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarListOpeningEventArgs")]
		[SwitchToDesignView(true)]
		public string ListOpening
		{
			get
			{
				// ListOpening and ListClosing fire before their matching Opened and Closed events.
				// ListClosing and ListClosed share the same argument type.
				return this.GetProperty(ListOpeningID);
			}
			set
			{
				this.SetProperty(ListOpeningID, value);
			}
		}
		/// <summary>
		/// Fires after the dropdown list of the WebMonthCalendar control opens.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_ListOpened")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarListOpenedEventArgs")]
		[SwitchToDesignView(true)]
		public string ListOpened
		{
			get
			{
				return this.GetProperty(ListOpenedID);
			}
			set
			{
				this.SetProperty(ListOpenedID, value);
			}
		}

		/// <summary>
		/// Fires when the dropdown list of the WebMonthCalendar control closes.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_ListClosing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarListCloseEventArgs")]
		[SwitchToDesignView(true)]
		public string ListClosing
		{
			get
			{
				return this.GetProperty(ListClosingID);
			}
			set
			{
				this.SetProperty(ListClosingID, value);
			}
		}
		/// <summary>
		/// Fires after the dropdown list of the WebMonthCalendar control closes.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_ListClosed")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarListCloseEventArgs")]
		[SwitchToDesignView(true)]
		public string ListClosed
		{
			get
			{
				return this.GetProperty(ListClosedID);
			}
			set
			{
				this.SetProperty(ListClosedID, value);
			}
		}
		/// <summary>
		/// Fires after the dropdown list of the WebMonthCalendar control finish animating.
		/// </summary>
		[LocalizedDescription("LD_CalendarClientEvents_ListAnimationStopped")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebMonthCalendar", "eventArgs", "Infragistics.Web.UI.CalendarListAnimationStoppedEventArgs")]
		[SwitchToDesignView(true)]
		public string ListAnimationStopped
		{
			get
			{
				// ListAnimationStopped is separate from ListOpened and ListClosed. It fires when
				// the animation ends, not when the open or close begins.
				return this.GetProperty(ListAnimationStoppedID);
			}
			set
			{
				this.SetProperty(ListAnimationStoppedID, value);
			}
		}

		#endregion //ClientEvent data members 
		#endregion //Overrides

		#region Base class overrides

		#region ClientEvents postback automatisms

		/// <summary>
		/// Returns AutoPostBack flag for the index of the client event
		/// </summary>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Only the two "after" events, SelectionChanged and VisibleMonthChanged, can post
			// back. The owner's AutoPostBackFlags decide whether they do. The cast assumes the
			// owner is always a WebMonthCalendar, which the constructor signature guarantees.
			switch (indexOfClientEventName)
			{
				case SelectionChangedID:
					return ((WebMonthCalendar)this.Owner).AutoPostBackFlags.SelectionChanged;

				case VisibleMonthChangedID:
					return ((WebMonthCalendar)this.Owner).AutoPostBackFlags.VisibleMonthChanged;
				// The "-ing" events, rendering, mouse, keyboard, focus and list events never post
				// back, whatever the owner's flags say.
				default:
					return AutoPostBackFlag.Off;
			}
		}
		#endregion ClientEvents postback automatisms
		#endregion Base class overrides

		/// <summary>
		/// Handler names, in the same order as the IDs 3 to 18 above. The first entry pairs with
		/// VisibleMonthChangingID (3) and the last with ListAnimationStoppedID (18). Adding,
		/// removing or reordering an entry without matching the constants points a property at the
		/// wrong name. NumberOfPropertiesLocal and NumberOfProperties must also be changed to keep
		/// the count right.
		/// </summary>
		private static string[] _namesLocal = new string[]
		{
			"VisibleMonthChanging",
			"VisibleMonthChanged",
			"SelectionChanging",
			"SelectionChanged",
			"RenderDay",
			"MouseDown",
			"MouseOver",
			"MouseOut",
			"KeyDown",
			"Focus",
			"Blur",
			"ListOpening",
			"ListOpened",
			"ListClosing",
			"ListClosed",
			"ListAnimationStopped",
		};
	}
}
