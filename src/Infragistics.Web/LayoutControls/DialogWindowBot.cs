using System;
using Infragistics.Web.Resources;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using System.Security.Permissions;
using Infragistics.Web.UI.Framework.Data;
using System.Xml.Xsl;
using System.Web.UI.Design;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Shared.Serialization;
using System.Web.Script.Serialization;


namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Server-side half of the dialog window. It writes the client-only properties and turns posted
    /// client state into queued Move, Resize and State events.
    /// </summary>
    internal partial class DialogWindowBot : RunBot
	{
		#region Member Variables

		private WebDialogWindow				_dialogWindow;

		// AS 2/18/09 NA 2009 Vol 1
		// if the user has resized the browser then the transaction is saved with the move/resize info but
		// once that transaction is played back, we then reposition the control with its original offsets and widths
		private bool					_movedEvtRaised;

		#endregion //Member Variables

		#region Constructor

		public DialogWindowBot(IControlMain iControlMain) : base(iControlMain)
		{
			// This is null when the control passed in is not a WebDialogWindow, and every override
			// below dereferences it.
			_dialogWindow = iControlMain as WebDialogWindow;
		} 

		#endregion // Constructor
		
		#region Base Class Overrides

		#region PopulateScriptDescriptor
		/// <summary>
		/// Stores information about the control in a script descriptor so it can be converted to a script object.
		/// </summary>
		protected internal override void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
		{
			// this is used to write out the options and properties that this bot needs on
			// the client in order to function properly when it is registered on the client
			base.PopulateScriptDescriptor(descriptor);

			// when setting up the singleton control on the client, it looks for an
			// object with the specified name (usually the client id of this control)
			descriptor.Name = this.Control.ClientID;

			// it should be an instance of a class with this name
			descriptor.Type = "Infragistics.Web.UI.WebDialogWindow";
		} 
		#endregion //PopulateScriptDescriptor

		#region RegisterScripts
		/// <summary>
		/// Registers (as necessary) the client scripts required by this control.
		/// </summary>
		/// <param name="scriptReferences">The client scripts that the control requires.</param>
		protected override void RegisterScripts(System.Collections.Generic.List<ScriptReference> scriptReferences)
		{
			scriptReferences.Add( ResolveScriptReference( "Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igLayoutPane.js" ) );

			// AS 12/8/08 Legacy Enhancements
			scriptReferences.Add(ResolveScriptReference("Infragistics.Web.UI.SharedScripts",
				"Infragistics.Web.UI.SharedScripts_obf", "igResizeBehavior.js"));

			scriptReferences.Add(ResolveScriptReference("Infragistics.Web.UI.LayoutControls.WebDialogWindow.js",
				"Infragistics.Web.UI.LayoutControls.WebDialogWindow.js_obf", "igDialogWindow.js"));
		}
		#endregion // RegisterScripts

		// AS 10/25/08 Theme Support
		#region AppStyleInfo
		/// <summary>
		/// Returns the information describing the elements for the control.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Web.UI.Framework.AppStyling.AppStyleInfo AppStyleInfo()
		{
			RoleInfo[] roles = new RoleInfo[]
			{
				// this element is immediately under the control element
				new RoleInfo( "Control", 0 ),
				//dwHeader
				new RoleInfo( "HeaderArea", 9 ),
				//dwContent
				new RoleInfo( "BodyContent" ),

				// AS 9/3/08
				//dwButtonCont
				new RoleInfo( "HeaderButton" ),
				new RoleInfo( "HeaderButtonArea" ),

				// AS 9/3/08
				new RoleInfo( "HeaderImage" ),
				new RoleInfo( "HeaderCaption" ),

				// AS 9/3/08
				new RoleInfo( "ModalBackground" ),
				new RoleInfo( "ResizingHandle" ),

				new RoleInfo( "HeaderCornerLeft" ),
				new RoleInfo( "HeaderContent" ),
				new RoleInfo( "HeaderCornerRight" ),

				new RoleInfo( "BodyEdgeLeft" ),
				new RoleInfo( "BodyEdgeRight" ),
				new RoleInfo( "BodyCornerBottomLeft" ),
				new RoleInfo( "BodyContentArea" ),
				new RoleInfo( "BodyCornerBottomRight" ),
				new RoleInfo( "BodyEdgeBottom" ),
				new RoleInfo( "BodyCornerTopLeft" ),
				new RoleInfo( "BodyEdgeTop" ),
				new RoleInfo( "BodyCornerTopRight" ),
			};

			// The "igdw_" prefix is also the prefix of the fallback resizer image name used in
			// SaveClientProperties.
			return new AppStyleInfo( "WebDialogWindow", "ig_dialogwindow.css", "igdw_", roles );
		} 
		#endregion // AppStyleInfo
		#endregion // Base Class Overrides

		#region Methods

		#region Private

		// AS 12/24/08 NA 2009 Vol 1 Pub Services
		private string ResolveUrlOfImage(string url)
		{
			return this.StyleBot.ResolveImageUrl(url, true);
		}

		private bool IsAppStyling
		{
			// App styling counts as on when it is enabled or when compatibility mode is set. This
			// decides whether the resizer falls back to the style's handle image.
			get { return this.StyleBot.EnableAppStylingResolved || this.StyleBot.CompatibilityMode; }
		}

		#endregion // Private

		#region Protected

		#region RaisePostDataChangedEvent
		/// <summary>
		/// Method that will raise the appropriate events based on the processing done in the <see cref="LoadClientState"/> and other client state methods.
		/// </summary>
		protected override void RaisePostDataChangedEvent()
		{
			//Iterate thru EventList collection and raise appropriate events.
			foreach (Pair eventItem in EventList)
			{
				// The keys must match the strings queued in LoadClientPropsTransactionList and
				// LoadAdditionalClientState. Unknown keys are ignored, and events fire in the
				// order they were queued.
				switch (eventItem.First as string)
				{
					case "Move":
						// The as-casts hand null to the handler if an entry's argument type does
						// not match its key.
						this._dialogWindow.OnMoved(eventItem.Second as DialogWindowMovedEventArgs);
						break;
					case "Resize":
						this._dialogWindow.OnResized(eventItem.Second as DialogWindowResizedEventArgs);
						break;
					case "State":
						this._dialogWindow.OnStateChanged(eventItem.Second as DialogWindowStateChangedEventArgs);
						break;
					
				}
			}
		}
		#endregion //RaisePostDataChangedEvent
		#region SaveClientObjects
		protected override void SaveClientObjects(ArrayList propertyObjectList)
		{
			// AS 3/3/09 NA 2009 Vol 1 Transactions
			base.SaveClientObjects(propertyObjectList);

			// save the header and pane info 
			propertyObjectList.Add(this._dialogWindow.Header);
			// The order here, Header at index 0 and ContentPane at index 1, must match the indices
			// read in LoadClientObjects.
			propertyObjectList.Add(this._dialogWindow.ContentPane);

		}
		#endregion //SaveClientObjects

		#region LoadClientObjects
		protected override int LoadClientObjects(object[] objects)
		{
			// AS 3/3/09 NA 2009 Vol 1 Transactions
			//
			this._dialogWindow.fixWidthHeight = true;

			// fixWidthHeight is already set above, so missing or short state still forces an
			// explicit size. The method returns 2 on every path, one for each saved object.
			if (objects == null || objects.Length < 2)
				return 2;

			IClientState clientState = (IClientState)this._dialogWindow.Header;
			// A non-array entry reaches LoadClientState as null.
			clientState.LoadClientState(objects[0] as object[]);

			clientState = (IClientState)this._dialogWindow.ContentPane;
			clientState.LoadClientState(objects[1] as object[]);

			return 2;
		} 
		#endregion //LoadClientObjects

		#region LoadClientObjectsTransactionList
		protected override void LoadClientObjectsTransactionList()
		{
			// AS 3/3/09 NA 2009 Vol 1 Transactions
			IClientState clientState = (IClientState)this._dialogWindow.Header;
			clientState.LoadTransationList(false);

			clientState = (IClientState)this._dialogWindow.ContentPane;
			// This uses the same Header-then-ContentPane order as the saved objects.
			clientState.LoadTransationList(false);
		} 
		#endregion //LoadClientObjectsTransactionList

		#region LoadClientPropsTransactionList
		protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
		{
			// An empty or null list raises no events and leaves fixWidthHeight untouched.
			if (list == null || list.Count == 0)
				return;

			// Take a snapshot before the base replays the transaction, so the change checks below
			// compare against the values from before the postback.
			Unit oldTop = this._dialogWindow.Top;
			Unit oldLeft = this._dialogWindow.Left;
			Unit oldHeight = this._dialogWindow.HeightOfControl;
			Unit oldWidth = this._dialogWindow.WidthOfControl;
			

			// AS 2/18/09 NA 2009 Vol 1
			// if the user has resized the browser then the transaction is saved with the move/resize info but
			// once that transaction is played back, we then reposition the control with its original offsets and widths
			base.LoadClientPropsTransactionList(list);

			// force a resize of the control since the debug control sets the width/height via the css
			this._dialogWindow.fixWidthHeight = true;
			Unit newHeight = this._dialogWindow.Height;

			// An empty Height falls back to HeightOfControl, so the inline height style always
			// gets a value.
			if(newHeight.IsEmpty)
				newHeight = this._dialogWindow.HeightOfControl;


			this._dialogWindow.Height = newHeight;
			// Use the invariant culture so that, for example, 250.5px is written as "250.5px" and
			// not "250,5px" under a culture that uses a decimal comma.
			this._dialogWindow.Attributes.CssStyle["height"] = newHeight.ToString(CultureInfo.InvariantCulture);

			// unless we do the above to the width, it doesn't work.
			Unit newWidth = this._dialogWindow.Width;            
			if (newWidth.IsEmpty)
				newWidth = this._dialogWindow.WidthOfControl;

			this._dialogWindow.Width = newWidth;
			this._dialogWindow.Attributes.CssStyle["width"] = newWidth.ToString(CultureInfo.InvariantCulture);

			Unit cur_top = this._dialogWindow.Top;
			Unit cur_left = this._dialogWindow.Left;

			// A change in either dimension queues Resize. For example, width 300px to 300px with
			// height 200px to 250px still raises it.
			if (
				!newWidth.Equals(oldWidth) ||
				!newHeight.Equals(oldHeight))
				this.EventList.Add(new Pair("Resize", new DialogWindowResizedEventArgs(oldWidth, oldHeight, newWidth, newHeight)));

			// AS 2/18/09 NA 2009 Vol 1
			// don't keep raising the move event after the first one is processed
			if (!this._movedEvtRaised &&
				(!cur_top.Equals(oldTop) ||
				!cur_left.Equals(oldLeft)))
			{
				// The flag is set before queuing and is shared with LoadAdditionalClientState, so
				// this bot instance queues at most one Move, whichever path sees a move first.
				this._movedEvtRaised = true;
				this.EventList.Add(new Pair("Move", new DialogWindowMovedEventArgs(oldLeft, oldTop, cur_left, cur_top)));
			}          
		}

		#endregion

		#region SaveClientProperties
		protected override void SaveClientProperties()
		{
			// Enabled is written explicitly both ways rather than being left at its default.
			if (!_dialogWindow.Enabled)
				this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.False);
			else
				this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.True);

			DialogWindowHeader header = _dialogWindow.Header;
			// A hidden header sends no button script, and an empty script omits "buts".
			string buttonScript = header.Visible ? header.GetButtonScript() : string.Empty;
			if (buttonScript.Length > 0)
				this.WriteClientOnlyProperty("buts", buttonScript);

			Resizer resizer = _dialogWindow.Resizer;

			// The resizer settings are sent only when both the resizer and the window are enabled;
			// otherwise "rp" is never written.
			if (resizer.Enabled && _dialogWindow.Enabled)
			{
				// The value is built from "code|value" pairs joined by '|', with literal pipes
				// escaped as "&pipe;". For example, a css of "a|b" and a MinWidth of 100 give
				// "0|a&pipe;b|3|100".
				StringBuilder str = new StringBuilder();

				// AS 12/8/08 Legacy Enhancements
				string css = StyleBot.GetCssClassAttribute(resizer.CssClass, 8);

				if (css.Length > 0)
				{
					if (str.Length > 0)
						str.Append('|');
	
					// note: the type the firstr property determines the type needed for the
					// second item.
					str.Append("0|")
						.Append(css.Replace("|", "&pipe;"));
				}

				// AS 12/8/08 Legacy Enhancements
				string url = resizer.ImageUrl;

				// AS 12/24/08 NA 2009 Vol 1 Pub Services
				//
				if (url.Length == 0 && this.IsAppStyling)
				{
					// fall back to the resizing handle image of the app style
					url = "igdw_ResizingHandle.gif";
				}

				if (url.Length > 1)
				{
					// AS 12/24/08 NA 2009 Vol 1 Pub Services
					url = this.ResolveUrlOfImage(url);

					if (str.Length > 0)
						str.Append('|');
				
					str.Append("1|")
						.Append(url.Replace("|", "&pipe;"));
				}

				// AS 12/8/08 Legacy Enhancements
				//
				if (resizer.MinWidth > 0)
				{
					if (str.Length > 0)
						str.Append('|');

					// Numbers use the invariant culture so the client always parses the same
					// digits.
					str.Append("3|")
						// AS 12/19/08 Localization
						.Append(resizer.MinWidth.ToString(CultureInfo.InvariantCulture));
				}

				if (resizer.MinHeight > 0)
				{
					if (str.Length > 0)
						str.Append('|');

					str.Append("4|")
						// AS 12/19/08 Localization
						.Append(resizer.MinHeight.ToString(CultureInfo.InvariantCulture));
				}

				if (resizer.MaxWidth > 0)
				{
					if (str.Length > 0)
						str.Append('|');

					str.Append("5|")
						// AS 12/19/08 Localization
						.Append(resizer.MaxWidth.ToString(CultureInfo.InvariantCulture));
				}

				if (resizer.MaxHeight > 0)
				{
					if (str.Length > 0)
						str.Append('|');

					str.Append("6|")
						// AS 12/19/08 Localization
						.Append(resizer.MaxHeight.ToString(CultureInfo.InvariantCulture));
				}

				// AS 12/19/08 NA 2009 Vol 1 - Client ToolTip Text
				//
				string tooltip = resizer.GetToolTip();

				if (tooltip.Length > 0)
				{
					if (str.Length > 0)
						str.Append('|');

					// Code 12 carries the tooltip. It is escaped like the css, so a pipe inside
					// the text cannot split a pair.
					str.Append("12|")
						.Append(tooltip.Replace("|", "&pipe;"));
				}

				// AS 12/8/08
				//
				if (str.Length == 0)
					str.Append("3|0");

				// "rp" is never empty. When nothing is configured, "3|0" (MinWidth 0) is sent so
				// the client still receives resize settings.
				this.WriteClientOnlyProperty("rp", str.ToString());
			}

			// AS 12/8/08 Legacy Enhancements
			if (!_dialogWindow.ModalTabIndices)
				this.WriteClientOnlyProperty("mh", "1");

			// AS 12/8/08 Legacy Enhancements
			if (_dialogWindow.UseBodyAsParent)
			{
				// Walk the ancestors up to the nearest UpdatePanel. If one is found, "ub" is not
				// written.
				System.Web.UI.Control ctrl = _dialogWindow;

				// look for an update panel and if one exists then pass it as the parent
				// via the ParentID.
				while ( ( ctrl = ctrl.Parent ) != null )
				{
					if ( ctrl is UpdatePanel )
						break;
				}

				// without an update panel then just use the body by setting the flag
				if ( null == ctrl )
					this.WriteClientOnlyProperty("ub", "1");
			}

			// AS 12/8/08 Legacy Enhancements
            this.WriteClientOnlyProperty("mbc", StyleBot.GetCssClassAttribute(_dialogWindow.ModalBackgroundCssClass, 7));

			// The base writes the remaining client properties after the values written above.
			base.SaveClientProperties();
		}
		#endregion // SaveClientProperties

		#region PropCount
		/// <summary>
		/// Returns the total number of simple value properties.
		/// </summary>
		protected override int PropCount { get { return 12; } }
		#endregion // PropCount
		#region LoadAdditionalClientState
		protected override void LoadAdditionalClientState(object state)
		{
			// Any state that is not a string is ignored.
			string s = state is string ? (string)state : null;

			if (s == null)
				return;

			// The fields are comma-separated: 0 is the new state, 1 the old state, 2 the left, 3
			// the top, and 6 the action ("1" for a state change, "2" for a move). For example,
			// "2,0,100px,50px,x,x,1". Fewer than 7 fields are ignored.
			string[] str = s.Split(',');

			if (str.Length < 7 )
				return;

			DialogWindowState oldState, newState;
			WebDialogWindow dw = this._dialogWindow;

			// int.Parse throws on a non-integer field. The new state is applied before field 6 is
			// checked, so it takes effect even when no event is queued.
			newState = (DialogWindowState)int.Parse(str[0]);

			dw.WindowState = newState;

			if (str.Length > 6)
			{
				if (str[6].Equals("1"))
				{
					oldState = (DialogWindowState)int.Parse(str[1]);
					this.EventList.Add(new Pair("State", new DialogWindowStateChangedEventArgs(oldState, newState)));
				}
				else if (!this._movedEvtRaised && str[6].Equals("2"))
				{
					this._movedEvtRaised = true;
					// Read the old position before the assignments below overwrite it. Field 3 is
					// the top and field 2 is the left.
					Unit oldTop = this._dialogWindow.Top;
					Unit oldLeft = this._dialogWindow.Left;

					Unit curTop = this._dialogWindow.Top = Unit.Parse(str[3]);
					Unit curLeft = this._dialogWindow.Left = Unit.Parse(str[2]);
					this.EventList.Add(new Pair("Move", new DialogWindowMovedEventArgs(oldLeft, oldTop, curLeft, curTop)));
				}
			}
		}
		#endregion //LoadAdditionalClientState

		#endregion //Protected
		#endregion //Methods	
	}
}
