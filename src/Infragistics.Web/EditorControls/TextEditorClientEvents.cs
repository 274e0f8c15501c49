/*
 * Keeps the client-side script text for fifteen browser events of a WebTextEditor, each stored in
 * the base class under a fixed integer ID from 3 to 17. The constructor hands the owner to the
 * base and registers the event names, listed in the same order as the IDs. Each public string
 * property then reads or writes its own slot by passing its ID to GetProperty or SetProperty.
 * PostBackAction turns an event index into an AutoPostBackFlag: only ValueChanged and
 * CustomButtonClick take their flag from the owner's AutoPostBackFlags, and every other index
 * yields Off.
 */
using System;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
	#region TextEditorClientEvents
	/// <summary>
	/// Represents an object containing all available client events and their properties for a <see cref="WebTextEditor"/> control.
	/// </summary>
	public class TextEditorClientEvents : ClientEventsBase
	{
		#region Members
		#region Constants
		
		/// <summary>
		/// Event IDs run one after another from 3 (this one) up to 17, fifteen in all. Each ID is
		/// the key a property passes to GetProperty and SetProperty, so two properties given the
		/// same ID would read and overwrite one shared script.
		/// </summary>
		private const int ValueChangingID = 3;
			
		private const int ValueChangedID = 4;
			
		private const int TextChangedID = 5;
			
		/// <summary>
		/// KeyDown and KeyUp (ID 8) keep separate slots, even though both declare
		/// TextEditorKeyEventArgs as the argument type for their client handler.
		/// </summary>
		private const int KeyDownID = 6;
			
		private const int KeyPressID = 7;
			
		private const int KeyUpID = 8;
			
		private const int MouseDownID = 9;
			
		private const int MouseUpID = 10;
			
		private const int MouseMoveID = 11;
			
		private const int MouseOutID = 12;
			
		/// <summary>
		/// Focus and Blur take IDs 13 and 14 after the four mouse events, although their properties
		/// are declared before the mouse properties; the ID decides the slot, not where the
		/// property appears in the class.
		/// </summary>
		private const int FocusID = 13;
			
		private const int BlurID = 14;
			
		private const int SpinID = 15;
			
		/// <summary>
		/// This ID backs the InvalidValueEntered property, while the name registered for it in
		/// _namesLocal is InvalidValue, so the property name and the event name differ.
		/// </summary>
		private const int InvalidValueID = 16;
			
		/// <summary>
		/// At 17 this is the highest ID here. It is one of the two IDs that PostBackAction maps to
		/// a flag from the owner.
		/// </summary>
		private const int CustomButtonClickID = 17;
		#endregion
		
		/// <summary>
		/// Counts the IDs from 3 to 17 (17 - 3 + 1 = 15), which is also the number of entries in
		/// _namesLocal.
		/// </summary>
		private const int NumberOfPropertiesLocal = 15;
			
		/// <summary>
		/// 18 is 3 + 15, one past the highest local ID of 17. The field is protected, so a derived
		/// class can read it.
		/// </summary>
		protected const int NumberOfProperties = 18;

		/// <summary>
		/// Names follow the ID constants in order: the entry at position i belongs to ID 3 + i. For
		/// example, Spin sits at position 12 and SpinID is 15, and CustomButtonClick sits at
		/// position 14 with ID 17. A new event needs its name and its ID placed at matching
		/// positions.
		/// </summary>
		private static string[] _namesLocal = new string[] { "ValueChanging", "ValueChanged", "TextChanged", "KeyDown", "KeyPress", "KeyUp", "MouseDown", "MouseUp", "MouseMove", "MouseOut", "Focus", "Blur", "Spin", "InvalidValue", "CustomButtonClick" };
		#endregion //Members	
		
			
		#region Constructor
		/// <summary>
		/// The constructor takes only a WebTextEditor as owner, which is the type PostBackAction
		/// casts Owner to. trackViewState is passed straight to the base unchanged.
		/// </summary>
		protected internal TextEditorClientEvents(WebTextEditor owner, bool trackViewState) : base(owner, trackViewState)
		{
			// The event names are registered only after the base constructor has run, so the base
			// object already exists when the fifteen local names are added.
			this.AddNames(_namesLocal);
		}
		#endregion //Constructor
			
		#region Properties
		#region Public
		#region ValueChanging
		/// <summary>
		/// Render template for the ValueChanging event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_ValueChanging")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorValueChangingEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string ValueChanging
		{
			get
			{
				// Returns whatever script text the base holds under ID 3. The constant passed
				// here, not the order of properties in the class, picks the slot.
				return this.GetProperty(ValueChangingID);
			}
			set
			{
				// Stores the script under the same ID the getter reads. If the two used different
				// constants, a value set here would be read back from another event's slot.
				this.SetProperty(ValueChangingID, value);
			}
		}
		#endregion //ValueChanging

		#region ValueChanged
		/// <summary>
		/// Render template for the ValueChanged event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_ValueChanged")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorValueChangedEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string ValueChanged
		{
			get
			{
				// ID 4 is also the first index PostBackAction checks, so a script set here belongs
				// to the event whose postback follows the owner's ValueChanged flag.
				return this.GetProperty(ValueChangedID);
			}
			set
			{
				this.SetProperty(ValueChangedID, value);
			}
		}
		#endregion //ValueChanged

		#region TextChanged
		/// <summary>
		/// Render template for the TextChanged event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_TextChanged")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorTextChangedEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string TextChanged
		{
			get
			{
				// TextChanged has its own slot (5), separate from ValueChanged (4). Setting one
				// leaves the other's script untouched.
				return this.GetProperty(TextChangedID);
			}
			set
			{
				this.SetProperty(TextChangedID, value);
			}
		}
		#endregion //TextChanged

		#region KeyDown
		/// <summary>
		/// Render template for the KeyDown event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_KeyDown")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorKeyEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string KeyDown
		{
			get
			{
				return this.GetProperty(KeyDownID);
			}
			set
			{
				this.SetProperty(KeyDownID, value);
			}
		}
		#endregion //KeyDown

		#region KeyPress
		/// <summary>
		/// Render template for the KeyPress event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_KeyPress")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorKeyPressEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string KeyPress
		{
			get
			{
				// KeyPress (ID 7) declares TextEditorKeyPressEventArgs, unlike KeyDown and KeyUp,
				// which share TextEditorKeyEventArgs.
				return this.GetProperty(KeyPressID);
			}
			set
			{
				this.SetProperty(KeyPressID, value);
			}
		}
		#endregion //KeyPress

		#region KeyUp
		/// <summary>
		/// Render template for the KeyUp event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_KeyUp")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorKeyEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string KeyUp
		{
			get
			{
				return this.GetProperty(KeyUpID);
			}
			set
			{
				this.SetProperty(KeyUpID, value);
			}
		}
		#endregion //KeyUp

		#region Focus
		/// <summary>
		/// Render template for the Focus event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_Focus")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string Focus
		{
			get
			{
				// Focus is declared ahead of MouseDown but reads ID 13, higher than MouseDown's 9.
				// This shows that declaration order and ID order are independent.
				return this.GetProperty(FocusID);
			}
			set
			{
				this.SetProperty(FocusID, value);
			}
		}
		#endregion //Focus

		#region Blur
		/// <summary>
		/// Render template for the Blur event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_Blur")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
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
		#endregion //Blur

		#region Spin
		/// <summary>
		/// Render template for the Spin event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_Spin")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.TextEditorSpinEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string Spin
		{
			get
			{
				// Spin reads slot 15, which lines up with position 12 of _namesLocal.
				return this.GetProperty(SpinID);
			}
			set
			{
				this.SetProperty(SpinID, value);
			}
		}
		#endregion //Spin

		#region InvalidValueEntered
		/// <summary>
		/// Render template for the InvalidValueEntered event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_InvalidValue")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string InvalidValueEntered
		{
			get
			{
				// The property is named InvalidValueEntered, but it reads through InvalidValueID
				// (16), which pairs with the registered name InvalidValue.
				return this.GetProperty(InvalidValueID);
			}
			set
			{
				this.SetProperty(InvalidValueID, value);
			}
		}
		#endregion //InvalidValueEntered

		#region MouseDown
		/// <summary>
		/// Render template for the MouseDown event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_MouseDown")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string MouseDown
		{
			get
			{
				// MouseDown declares CancelEventArgs, as CustomButtonClick does; the other mouse
				// events declare plain EventArgs. Its ID, 9, is not one that PostBackAction maps,
				// so it yields Off.
				return this.GetProperty(MouseDownID);
			}
			set
			{
				this.SetProperty(MouseDownID, value);
			}
		}
		#endregion //MouseDown

		#region MouseUp
		/// <summary>
		/// Render template for the MouseUp event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_MouseUp")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string MouseUp
		{
			get
			{
				return this.GetProperty(MouseUpID);
			}
			set
			{
				this.SetProperty(MouseUpID, value);
			}
		}
		#endregion //MouseUp

		#region MouseMove
		/// <summary>
		/// Render template for the MouseMove event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_MouseMove")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string MouseMove
		{
			get
			{
				return this.GetProperty(MouseMoveID);
			}
			set
			{
				this.SetProperty(MouseMoveID, value);
			}
		}
		#endregion //MouseMove

		#region MouseOut
		/// <summary>
		/// Render template for the MouseOut event.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_MouseOut")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.EventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string MouseOut
		{
			get
			{
				// MouseOut reads ID 12, the last of the four mouse slots (9 to 12) that sit
				// between KeyUp and Focus.
				return this.GetProperty(MouseOutID);
			}
			set
			{
				this.SetProperty(MouseOutID, value);
			}
		}
		#endregion //MouseOut

		#region CustomButtonClick

		/// <summary>
		/// Raised when a custom button gets clicked.
		/// </summary>
		[LocalizedDescription("LD_TextEditorClientEvents_CustomButton")]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTextEditor", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design" + AssemblyVersion.AssemblyPostfix + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKey, typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		public string CustomButtonClick
		{
			get
			{
				// Reads slot 17, the last ID and the last entry of _namesLocal at position 14.
				return this.GetProperty(CustomButtonClickID);
			}
			set
			{
				this.SetProperty(CustomButtonClickID, value);
			}
		}
		#endregion //CustomButtonClick
		#endregion //Public
		#endregion //Properties
			
		#region Methods

		#region BaseOverride - PostBackAction

		/// <summary>
		/// Returns the AutoPostBackFlag that should be considered when a given client event fires
		/// which indicates whether or not the client event should cause a postback.
		/// Otherwise, returns <see cref="AutoPostBackFlag.Off"/>
		/// </summary>
		/// <param name="indexOfClientEventName">The index of the client event name</param>
		/// <returns>An <see cref="AutoPostBackFlag"/> enum</returns>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Compares the incoming index directly with the ID constants, so the base must call
			// this with the same numbering. For example, index 4 returns the owner's ValueChanged
			// flag, index 17 returns its CustomButtonClick flag, and any other index, such as 9
			// for MouseDown, falls through to Off. Owner is cast to WebTextEditor, matching the
			// type the constructor accepts.
			if (indexOfClientEventName == TextEditorClientEvents.ValueChangedID)
				return ((WebTextEditor)this.Owner).AutoPostBackFlags.ValueChanged;
			else if (indexOfClientEventName == CustomButtonClickID)
				return ((WebTextEditor)this.Owner).AutoPostBackFlags.CustomButtonClick;

			// Reached for every index other than 4 and 17, including any index outside the range 3
			// to 17.
			return AutoPostBackFlag.Off;
		}

		#endregion //BaseOverride - PostBackAction

		#endregion //Methods
	}
	#endregion //TextEditorClientEvents
		
		
		
}
