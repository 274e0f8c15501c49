using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// Represents a set of client-side event handlers for the WebDropDown control.
	/// </summary>
	public class DropDownClientEvents : ClientEventsBase
	{
		#region Properties

		/// <summary>
		/// IDs 0 to 2 are not declared in this class, so the local IDs start at 3. Each ID equals
		/// its position in _namesLocal plus 3. For example, ItemMouseDownID 3 pairs with entry 0,
		/// and ItemRenderedID 32 pairs with entry 29.
		/// </summary>
		private const int ItemMouseDownID = 3;
		private const int ItemMouseOutID = 4;
		private const int ItemMouseOverID = 5;
		private const int ValueChangingID = 6;
		private const int ValueChangedID = 7;
		private const int FocusID = 8;
		private const int BlurID = 9;
		private const int SelectionChangingID = 10;
		private const int SelectionChangedID = 11;
		private const int DropDownClosingID = 12;
		private const int DropDownOpeningID = 13;
		private const int ItemsRequestedID = 14;
		private const int AutoFilterStartedID = 15;
		private const int AutoFilterStartingID = 16;
		private const int DropDownClosedID = 17;
		private const int DropDownOpenedID = 18;
		private const int InputMouseDownID = 19;
		private const int InputMouseOutID = 20;
		private const int InputMouseOverID = 21;
		private const int InputKeyDownID = 22;
		private const int InputKeyUpID = 23;
		private const int ItemAddedID = 24;
		private const int ItemRemovedID = 25;
		private const int ItemInsertedID = 26;
		private const int ActivationChangingID = 27;
		private const int ActivationChangedID = 28;
		private const int DataBindingID = 29;
		private const int DataBoundID = 30;
		private const int ItemRenderingID = 31;
		private const int ItemRenderedID = 32;
		/// <summary>
		/// This must equal the length of _namesLocal and the count of IDs from 3 to 32, which is
		/// 30. NumberOfProperties, 33, is 3 plus this value. Adding an event means adding an ID,
		/// appending its name, and raising both counts.
		/// </summary>
		private const int NumberOfPropertiesLocal = 30;
		// We need the control for auto post back determination
		//
		WebDropDown _dropDown;

		/// <summary>
		/// The total number of properties used by this object
		/// </summary>
		protected new const int NumberOfProperties = 33;

		#endregion //Properties

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the DropDownClientEvents class
		/// </summary>
		/// <param name="owner">The WebDropDown control that the settings are being created for.</param>
		/// <param name="trackViewState">Indicates whether to track view state changes</param>
		protected internal DropDownClientEvents(WebDropDown owner, bool trackViewState)
			: base(owner, trackViewState)
		{
			// _namesLocal is a static field, so it is fully built before any instance constructor
			// runs, even though it is declared further down. This call registers all 30 names.
			this.AddNames(_namesLocal);
			// PostBackAction reads AutoPostBack and AutoPostBackFlags from this field without a
			// null check. The owner passed in must therefore not be null, or that method throws.
			_dropDown = owner;
		}
		#endregion //Constructor

		#region Events

		#region ItemMouseDown

		/// <summary>
		/// Occurs when the mousedown event will fire on an item. 
		/// </summary>
		/// <remarks>
		/// This event will be raised when the mouse is down anywhriere on the dropdown container
		/// including the clear(x) button and the showing dropdown but not the scroll buttons.
		///</remarks>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemMouseDown")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemMouseDown
		{
			// Every accessor reads and writes by ID, not by name. The ID used here must be the one
			// whose name in _namesLocal matches the property, or the handler is stored under
			// another event's name.
			get { return this.GetProperty(ItemMouseDownID); }

			// The value is stored under ItemMouseDownID as given. An empty string, the declared
			// default, leaves the event with no handler text.
			set { this.SetProperty(ItemMouseDownID, value); }
		}

		#endregion //ItemMouseDown	
	
		#region ItemMouseOut

		/// <summary>
		/// Occurs when the mouse moves outside the active area of an item. 
		/// </summary>
		/// <remarks>
		/// This event will be raised when the mouse is over anywriere on the dropdown container
		/// including the clear(x) button and the showing dropdown but not the scroll buttons.
		///</remarks>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemMouseOut")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemMouseOut
		{
			get { return this.GetProperty(ItemMouseOutID); }

			set { this.SetProperty(ItemMouseOutID, value); }
		}

		#endregion //ItemMouseOut	
	
		#region ItemMouseOver

		/// <summary>
		/// Occurs when the mouse moves over the active area of an item. 
		/// </summary>
		/// <remarks>
		/// This event will be raised when the mouse is over anywriere on the dropdown container
		/// including the clear(x) button and the showing dropdown but not the scroll buttons.
		///</remarks>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemMouseOver")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemMouseOver
		{
			get { return this.GetProperty(ItemMouseOverID); }

			set { this.SetProperty(ItemMouseOverID, value); }
		}

		#endregion //ItemMouseOver
	
		#region ValueChanging

		/// <summary>
		/// Occurs when the user inputs a value before ValueChanged..
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ValueChanging")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
		[SwitchToDesignView(true)]
		public string ValueChanging
		{
			get { return this.GetProperty(ValueChangingID); }

			set { this.SetProperty(ValueChangingID, value); }
		}

		#endregion //ValueChanging	
	
		#region ValueChanged

		/// <summary>
		/// Occurs after the cell is in edit mode and its value has been has changed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ValueChanged")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
		[SwitchToDesignView(true)]
		public string ValueChanged
		{
			// This is the ID that PostBackAction tests first. It is the only event that the
			// owner's AutoPostBack switch can force on.
			get { return this.GetProperty(ValueChangedID); }

			set { this.SetProperty(ValueChangedID, value); }
		}

		#endregion //ValueChanged	
    
		#region Focus

		/// <summary>
		/// Occurs when an WebDropDown's or any of its ITEmContainer controls gets focus.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_Focus")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string Focus
		{
			get { return this.GetProperty(FocusID); }

			set { this.SetProperty(FocusID, value); }
		}

		#endregion //Focus	
    
		#region Blur

		/// <summary>
		/// Occurs when an WebDropDown or any of it's ItemContainer controls loses focus.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_Blur")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string Blur
		{
			get { return this.GetProperty(BlurID); }

			set { this.SetProperty(BlurID, value); }
		}

		#endregion //Blur
	
		#region InputKeyDown

		/// <summary>
		/// Occurs when a key is being pressed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_InputKeyDown")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string InputKeyDown
		{
			// The properties are not declared in ID order. InputKeyDown is 22 although it follows
			// Blur, which is 9. Only the ID-to-name pairing matters, not where the property sits
			// in the class.
			get { return this.GetProperty(InputKeyDownID); }

			set { this.SetProperty(InputKeyDownID, value); }
		}
		
		#endregion //InputKeyDown

		#region InputKeyUp

		/// <summary>
		/// Occurs when a key is being released.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_InputKeyUp")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string InputKeyUp
		{
			get { return this.GetProperty(InputKeyUpID); }

			set { this.SetProperty(InputKeyUpID, value); }
		}
		
		#endregion //InputKeyUp

		#region SelectionChanging

		/// <summary>
		/// Occurs when the text of the selected item is being changed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_SelectionChanging")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownSelectionEventArgs")]
		[SwitchToDesignView(true)]
		public string SelectionChanging
		{
			get { return this.GetProperty(SelectionChangingID); }

			set { this.SetProperty(SelectionChangingID, value); }
		}

		#endregion //SelectionChanging	

		#region SelectionChanged

		/// <summary>
		/// Occurs when the text of the selected item has been changed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_SelectionChanged")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownSelectionEventArgs")]
		[SwitchToDesignView(true)]
		public string SelectionChanged
		{
			// PostBackAction reads SelectionChangedID only through
			// AutoPostBackFlags.SelectionChanged. AutoPostBack has no effect on this event.
			get { return this.GetProperty(SelectionChangedID); }

			set { this.SetProperty(SelectionChangedID, value); }
		}

		#endregion //SelectionChanged

		#region DropDownClosing

		/// <summary>
		/// Occurs when dropdown control is about to be closed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DropDownClosing")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
		[SwitchToDesignView(true)]
		public string DropDownClosing
		{
			get { return this.GetProperty(DropDownClosingID); }

			set { this.SetProperty(DropDownClosingID, value); }
		}

		#endregion //DropDownClosing
	
		#region DropDownOpening

		/// <summary>
		/// Occurs when dropdown control is about to be opened.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DropDownOpening")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
		[SwitchToDesignView(true)]
		public string DropDownOpening
		{
			get { return this.GetProperty(DropDownOpeningID); }

			set { this.SetProperty(DropDownOpeningID, value); }
		}

		#endregion //DropDownOpening
	
		#region DropDownClosed

		/// <summary>
		/// Occurs when dropdown control has been closed.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DropDownClosed")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
		[SwitchToDesignView(true)]
		public string DropDownClosed
		{
			// The Closed and Opened IDs, 17 and 18, are not next to Closing and Opening, which are
			// 12 and 13. Renumbering one of them also requires moving its name in _namesLocal.
			get { return this.GetProperty(DropDownClosedID); }

			set { this.SetProperty(DropDownClosedID, value); }
		}

		#endregion //DropDownClosed
	
		#region DropDownOpened

		/// <summary>
		/// Occurs when dropdown control has been opeded.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DropDownOpened")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownContainerEventArgs")]
		[SwitchToDesignView(true)]
		public string DropDownOpened
		{
			get { return this.GetProperty(DropDownOpenedID); }

			set { this.SetProperty(DropDownOpenedID, value); }
		}

		#endregion //DropDownOpened
	
		#region ItemsRequested

		/// <summary>
		/// Occurs when no items are found for the entered input value.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemsRequested")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemsRequested
		{
			get { return this.GetProperty(ItemsRequestedID); }

			set { this.SetProperty(ItemsRequestedID, value); }
		}

		#endregion //ItemsRequested	

		#region AutoFilterStarted

		/// <summary>
		/// Occurs when the auto-filter has finished filtering.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_AutoFilterStarted")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
		[SwitchToDesignView(true)]
		public string AutoFilterStarted
		{
			// AutoFilterStarted has the lower ID, 15, and AutoFilterStarting has 16. The IDs give
			// each name's slot, not the order in which the events fire.
			get { return this.GetProperty(AutoFilterStartedID); }

			set { this.SetProperty(AutoFilterStartedID, value); }
		}

		#endregion //AutoFilterStarted

		#region AutoFilterStarting

		/// <summary>
		/// Occurs when the auto-filter is about to start to filter.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_AutoFilterStarting")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownEditEventArgs")]
		[SwitchToDesignView(true)]
		public string AutoFilterStarting
		{
			get { return this.GetProperty(AutoFilterStartingID); }

			set { this.SetProperty(AutoFilterStartingID, value); }
		}

		#endregion //AutoFilterStarting	
	
		#region InputMouseDown

		/// <summary>
		/// Occurs when mouse button is pressed over input element. 
		/// The input element can be the text box, image Pannel or div element.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_InputMouseDown")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string InputMouseDown
		{
			get { return this.GetProperty(InputMouseDownID); }

			set { this.SetProperty(InputMouseDownID, value); }
		}

		#endregion //InputMouseDown	
	
		#region InputMouseOver

		/// <summary>
		/// Occurs when mouse is over the input element. 
		/// The input element can be the text box, image Pannel or div element.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_InputMouseOver")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string InputMouseOver
		{
			get { return this.GetProperty(InputMouseOverID); }

			set { this.SetProperty(InputMouseOverID, value); }
		}

		#endregion //InputMouseOver	
	
		#region InputMouseOut

		/// <summary>
		/// Occurs when mouse is out of the input's element bounds. 
		/// The input element can be the text box, image Pannel or div element.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_InputMouseOut")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string InputMouseOut
		{
			get { return this.GetProperty(InputMouseOutID); }

			set { this.SetProperty(InputMouseOutID, value); }
		}

		#endregion //InputMouseOut
	
		#region ItemAdded

		/// <summary>
		/// Occurs after an item has been added to the DropDown.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemAdded")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemAdded
		{
			get { return this.GetProperty(ItemAddedID); }

			set { this.SetProperty(ItemAddedID, value); }
		}

		#endregion //ItemAdded	
	
  
		#region ItemRemoved

		/// <summary>
		/// Occurs after an item has been removed from the DropDown.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemRemoved")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemRemoved
		{
			get { return this.GetProperty(ItemRemovedID); }

			set { this.SetProperty(ItemRemovedID, value); }
		}

		#endregion //ItemRemoved	
	
		#region ItemInserted

		/// <summary>
		/// Occurs after an item has been inserted into the DropDown.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemInserted")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemInserted
		{
			get { return this.GetProperty(ItemInsertedID); }

			set { this.SetProperty(ItemInsertedID, value); }
		}

		#endregion //ItemInserted	
	
		#region ActivationChanging

		/// <summary>
		/// Fires when the active item or cell is about to change
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ActivationChanging")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownActivationEventArgs")]
		[SwitchToDesignView(true)]
		public string ActivationChanging
		{
			get { return this.GetProperty(ActivationChangingID); }

			set { this.SetProperty(ActivationChangingID, value); }
		}

		#endregion //ActivationChanging
	
		#region ActivationChanged

		/// <summary>
		/// Fires when the active item or cell has changed
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ActivationChanged")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownActivationEventArgs")]
		[SwitchToDesignView(true)]
		public string ActivationChanged
		{
			get { return this.GetProperty(ActivationChangedID); }

			set { this.SetProperty(ActivationChangedID, value); }
		}

		#endregion //ActivationChanged

		#region DataBinding

		/// <summary>
		/// Occurs when data items are bound to the dropdown.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DataBinding")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string DataBinding
		{
			get { return this.GetProperty(DataBindingID); }

			set { this.SetProperty(DataBindingID, value); }
		}

		#endregion //DataBinding
 
		#region DataBound

		/// <summary>
		/// Occurs when the DataSource has been to bound to the control..
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_DataBound")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string DataBound
		{
			get { return this.GetProperty(DataBoundID); }

			set { this.SetProperty(DataBoundID, value); }
		}

		#endregion //DataBound

		#region ItemRendering

		/// <summary>
		/// Occurs when an item is about to be rendered.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemRendering")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemRendering
		{
			get { return this.GetProperty(ItemRenderingID); }

			set { this.SetProperty(ItemRenderingID, value); }
		}

		#endregion //ItemRendering
	
		#region ItemRendered

		/// <summary>
		/// Occurs after an item has been rendered.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DD_CE_ItemRendered")]
		[System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDropDown", "eventArgs", "Infragistics.Web.UI.DropDownControlEventArgs")]
		[SwitchToDesignView(true)]
		public string ItemRendered
		{
			// 32 is the highest ID, which is NumberOfProperties minus 1. A new event takes 33, and
			// NumberOfProperties then becomes 34.
			get { return this.GetProperty(ItemRenderedID); }

			set { this.SetProperty(ItemRenderedID, value); }
		}

		#endregion //ItemRendered

		
		#endregion //Events

		#region Base Class Overrides

		/// <summary>
		/// Returns an action that indicates which event should cause the server side events to
		/// fire automatically.
		/// </summary>
		/// <param name="indexOfClientEventName">The index of the property.</param>
		/// <returns></returns>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// The server event is raised when AutoPostBack is set to true.
			//
			if (_dropDown.AutoPostBack && indexOfClientEventName == ValueChangedID)
				return AutoPostBackFlag.On;
			// This line is reached for ValueChanged only when AutoPostBack is false. In that case
			// the per-event flag decides, so AutoPostBack set to true always wins over a flag of
			// Off.
			if (indexOfClientEventName == ValueChangedID)
				return _dropDown.AutoPostBackFlags.ValueChanged;
			// The argument is compared with the property IDs, for example 7 for ValueChanged and
			// 11 for SelectionChanged. It is not compared with positions in _namesLocal, which
			// would be 4 and 8.
			if (indexOfClientEventName == SelectionChangedID)
				return _dropDown.AutoPostBackFlags.SelectionChanged;
			
			// Every other event, including ValueChanging and SelectionChanging, never posts back
			// automatically, whatever the owner's settings are.
			return AutoPostBackFlag.Off;
		}
		#endregion //Base Class Overrides

		#region Private/Internal
		/// <summary>
		/// The order of this array is the ID order minus 3. Inserting, removing or reordering an
		/// entry shifts the name paired with every later ID, so new names go at the end. The
		/// trailing index comments show the position in this array, not the ID.
		/// </summary>
		private static string[] _namesLocal = new string[] { 
			"ItemMouseDown", //0
			"ItemMouseOut", //1
			"ItemMouseOver", //2
			"ValueChanging", //3
			"ValueChanged", //4
			"Focus", //5
			"Blur", //6
			"SelectionChanging", //7
			"SelectionChanged", //8
			"DropDownClosing", //9
			"DropDownOpening", //10
			"ItemsRequested", //11
			"AutoFilterStarted", //12
			"AutoFilterStarting", //13
			"DropDownClosed", //14
			"DropDownOpened", //15
			"InputMouseDown", //16
			"InputMouseOut", //17
			"InputMouseOver", //18
			"InputKeyDown", //19
			"InputKeyUp", //20
			"ItemAdded", //21
			"ItemRemoved", //22
			"ItemInserted", //23
			"ActivationChanging", //24
			"ActivationChanged", //25
			"DataBinding", //26
			"DataBound", //27	
			"ItemRendering", //28
			"ItemRendered" }; //29

		#endregion //Private/Internal
	}
}
