using System;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	///	Represents a set of event handler names on the client that can be fired for a rating.
	/// </summary>
	public class RatingClientEvents:ClientEventsBase
	{
		/// <summary>
		/// Null when created with the parameterless constructor, in which case no client event ever
		/// posts back.
		/// </summary>
		private WebRating _webRating;

		#region Constants

		// members
		private static string[] _namesLocal = new string[] {
														"KeyDown",
														"MouseOver",
														"MouseOut",
														"MouseMove",
														"Rating",
														"Rated",
														"Focus",
														"Blur" };
		// index to property
		private const int KeyDownID = 3,
							MouseOverID = 4,
							MouseOutID = 5,
							MouseMoveID = 6,
							RatingID = 7,
							RatedId = 8,
							FocusID = 9,
							BlurID = 10,
							NumberOfPropertiesLocal = 8; // Use this when incrementing the index of the last property in the list.

		/// <summary>
		/// Returns the total number of properties in the object.
		/// </summary>
		protected const int NumberOfProperties = 11;
		#endregion //Constants

		#region Ctor
		/// <summary>
		/// Class constructor when you know the client event names.
		/// </summary>
		public RatingClientEvents() : base(null, false)
		{
			this.AddNames(_namesLocal);
		}

		/// <summary>
		/// The constructor for this class and for the framework
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="trackViewState"></param>
		public RatingClientEvents(WebRating owner, bool trackViewState)
			: base(owner, trackViewState)
		{
			this.AddNames(_namesLocal);
			this._webRating = owner;
		}
		#endregion //Ctor

		#region Overrides

		#region PostBackAction

		/// <summary>
		/// Returns the AutoPostBackFlag for the particiuler Client Event if requested
		/// </summary>
		/// <param name="indexOfClientEventName">The client event index to check for an Autopostback action for.</param>
		/// <returns></returns>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Only the Rated event can trigger a postback, and only as set by the owner's
			// AutoPostBackFlags.Rated.
			if(this._webRating != null)
			{
				// The index passed in is the property ID, so it is compared with RatedId, not a
				// zero-based name position.
				if(indexOfClientEventName == RatedId)
					return this._webRating.AutoPostBackFlags.Rated;
			}

			return Infragistics.Web.UI.AutoPostBackFlag.Off;
		}
		#endregion //PostBackAction

		#endregion //Overrides

		#region Events


		#region KeyDown

		/// <summary>
		/// The name of the client side function that you want to handle keyDown event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_KeyDown")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String KeyDown
		{
			get
			{
				return GetProperty( KeyDownID );
			}
			set
			{
				SetProperty(KeyDownID, value);
			}
		}
		#endregion //KeyDown

		#region MouseOver

		/// <summary>
		/// The name of the client side function that you want to handle mouseOver event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_MouseOver")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String MouseOver
		{
			get
			{
				return GetProperty( MouseOverID );
			}
			set
			{
				SetProperty( MouseOverID, value );
			}
		}
		#endregion //MouseOver

		#region MouseOut

		/// <summary>
		/// The name of the client side function that you want to handle mouseOut event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_MouseOut")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String MouseOut
		{
			get
			{
				return GetProperty( MouseOutID );
			}
			set
			{
				SetProperty( MouseOutID, value );
			}
		}
		#endregion //MouseOut

		#region MouseMove

		/// <summary>
		/// The name of the client side function that you want to handle mouseMove event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_MouseMove")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String MouseMove
		{
			get
			{
				return GetProperty( MouseMoveID );
			}
			set
			{
				SetProperty(MouseMoveID, value );
			}
		}
		#endregion //MouseMove

		#region Rating

		/// <summary>
		/// The name of the client side function that you want to handle Rating event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_Rating")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.RatingEventArgs")]
		[SwitchToDesignView(true)]
		public String Rating
		{
			get
			{
				return GetProperty( RatingID );
			}
			set
			{
				SetProperty(RatingID, value);
			}
		}
		#endregion //Rating


		#region Rated

		/// <summary>
		/// The name of the client side function that you want to handle Rate event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_Rated")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.RatedEventArgs")]
		[SwitchToDesignView(true)]
		public String Rated
		{
			get
			{
				return GetProperty( RatedId );
			}
			set
			{
				SetProperty( RatedId, value );
			}
		}
		#endregion //Rated

		#region Focus

		/// <summary>
		/// The name of the client side function that you want to handle Focus event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_Focus")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String Focus
		{
			get
			{
				return GetProperty( FocusID );
			}
			set
			{
				SetProperty( FocusID, value );
			}
		}
		#endregion //Focus


		#region Blur
		/// <summary>
		/// The name of the client side function that you want to handle Blur event
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_CE_Blur")]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ClientSideEventArguments(
			"sender", "Infragistics.Web.UI.WebRating",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String Blur
		{
			get
			{
				return GetProperty( BlurID );
			}
			set
			{
				SetProperty( BlurID, value );
			}
		}
		#endregion //Blur



		#endregion //Events
	}



}
