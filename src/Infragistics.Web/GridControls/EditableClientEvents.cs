using System;
using System.ComponentModel;
namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A class for storing client events used to handle the <see cref="EditableSettings"/> behavior.
	/// </summary>
	public class EditableClientEvents : BehaviorClientEventsBase
	{
		/// <summary>
		/// NumberOfProperties is 7 and four are declared here, so indexes 0 to 2 belong to the base
		/// classes and these take 3 to 6.
		/// </summary>
		private const int EnteringEditModeID = 3;
		private const int EnteredEditModeID = 4;
		private const int ExitingEditModeID = 5;
		private const int ExitedEditModeID = 6;
		/// <summary>
		/// This must equal the number of ID constants and of names in _namesLocal. With the base
		/// classes' 3 properties it gives the total of 7.
		/// </summary>
		private const int NumberOfPropertiesLocal = 4;

		/// <summary>
		/// Number of total properties (including those in the base classes).
		/// </summary>
		protected new const int NumberOfProperties = 7;

		/// <summary>
		/// The order matches the ID constants: EnteringEditMode pairs with index 3 and
		/// ExitedEditMode with index 6.
		/// </summary>
		private static string[] _namesLocal = new string[] {
              "EnteringEditMode", "EnteredEditMode", "ExitingEditMode", "ExitedEditMode"
		};

		/// <summary>
		/// Creates an instance of <see cref="EditableClientEvents"/>.
		/// </summary>
		/// <param name="owner">The owner control of these properties.</param>
		/// <param name="trackViewState">A flag indicating whether to track properties in the view state.</param>
		public EditableClientEvents(WebDataGrid owner, bool trackViewState)
			: base(owner, trackViewState)
		{
			// The base constructor has already run, so these four names are added after anything
			// it registered.
			this.AddNames(EditableClientEvents._namesLocal);
		}

		/// <summary>
		/// Gets or sets the script that will be executed on the client when the grid enters edit mode.
		/// </summary>
		/// <remarks>
		/// The text can be either script block or a function name.
		/// <p class="body">This event is cancelable. To cancel, designate a value for the cancel property 
		/// of the second argument. This works for both scripts and functions.</p>
		/// <p class="body">For more information regarding the usage of script blocks and functions, 
		/// please see Microsoft's <a href="http://www.w3schools.com/js/js_functions.asp">JavaScript Functions</a> 
		/// and <a href="http://www.w3schools.com/js/ref_array_methods.asp">Array Object Methods</a>.</p>
		/// <p class="body">Event arguments:</p>
		/// <ul class="props">
		/// <li><code>sender</code>: object - reference to the <code><see cref="WebDataGrid"/></code> control.</li>
		/// <li>
		/// 	<code>eventArgs</code>: <code><see cref="CancelEditModeEventArgs"/></code> - the event arguments 
		/// 		object containing the arguments specific to this event. It defines the following additional property:
		/// 	<ul class="props">
		/// 		<li><code>editMode</code>: <code><see cref="EditingSettings_EditMode">EditMode</see></code> - 
		/// 			Gets the <see cref="EditingSettings_EditMode"/> of the grid that's entering edit mode.</li>
		/// 	</ul>
		/// </li>
		/// </ul>
		/// </remarks>
		[DefaultValue(""), 
		 LocalizedDescription("LD_CV_EnteringEditMode"),
		 NotifyParentProperty(true),
        Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
              typeof(System.Drawing.Design.UITypeEditor)), 
		 Framework.SwitchToDesignView(true), Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelEditModeEventArgs")]
		public string EnteringEditMode
		{
			// This event is cancelable on the client, so a handler here can keep the grid out of
			// edit mode. Stored at index 3.
			get
			{
				return this.GetProperty(EditableClientEvents.EnteringEditModeID);
			}
			set
			{
				this.SetProperty(EditableClientEvents.EnteringEditModeID, value);
			}
		}

		/// <summary>
		/// Gets or sets the script that will be executed on the client when the grid has entered edit mode.
		/// </summary>
		/// <remarks>
		/// The text can be either script block or a function name.
		/// <p class="body">For more information regarding the usage of script blocks and functions, 
		/// please see Microsoft's <a href="http://www.w3schools.com/js/js_functions.asp">JavaScript Functions</a> 
		/// and <a href="http://www.w3schools.com/js/ref_array_methods.asp">Array Object Methods</a>.</p>
		/// <p class="body">Event arguments:</p>
		/// <ul class="props">
		/// <li><code>sender</code>: object - reference to the <code><see cref="WebDataGrid"/></code> control.</li>
		/// <li>
		/// 	<code>eventArgs</code>: <code><see cref="EditModeEventArgs"/></code> - the event arguments 
		/// 		object containing the arguments specific to this event. It defines the following additional property:
		/// 	<ul class="props">
		/// 		<li>
		/// 			<code>editMode</code>: <code><see cref="EditingSettings_EditMode">EditMode</see></code> - 
		/// 			Gets the <see cref="EditingSettings_EditMode"/> of the grid that has entered edit mode.
		/// 		</li>
		/// 	</ul>
		/// </li>
		/// </ul>
		/// </remarks>
		[DefaultValue(""), 
		 LocalizedDescription("LD_CV_EnteredEditMode"),
		 NotifyParentProperty(true),
        Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
              typeof(System.Drawing.Design.UITypeEditor)), 
		 Framework.SwitchToDesignView(true), Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.EditModeEventArgs")]
		public string EnteredEditMode
		{
			// This event is raised after edit mode has begun and cannot be cancelled. Stored at
			// index 4.
			get
			{
				return this.GetProperty(EditableClientEvents.EnteredEditModeID);
			}
			set
			{
				this.SetProperty(EditableClientEvents.EnteredEditModeID, value);
			}
		}

		/// <summary>
		/// Gets or sets the script that will be executed on the client when the grid is exiting edit mode.
		/// </summary>
		/// <remarks>
		/// The text can be either script block or a function name.
		/// <p class="body">This event is cancelable. To cancel, designate a value for the cancel property 
		/// of the second argument. This works for both scripts and functions.</p>
		/// <p class="body">For more information regarding the usage of script blocks and functions, 
		/// please see Microsoft's <a href="http://www.w3schools.com/js/js_functions.asp">JavaScript Functions</a> 
		/// and <a href="http://www.w3schools.com/js/ref_array_methods.asp">Array Object Methods</a>.</p>
		/// <p class="body">Event arguments:</p>
		/// <ul class="props">
		/// <li><code>sender</code>: object - reference to the <code><see cref="WebDataGrid"/></code> control.</li>
		/// <li>
		/// 	<code>eventArgs</code>: <code><see cref="CancelEditModeEventArgs"/></code> - the event arguments 
		/// 		object containing the arguments specific to this event. It defines the following additional property:
		/// 	<ul class="props">
		/// 		<li><code>editMode</code>: <code><see cref="EditingSettings_EditMode">EditMode</see></code> - 
		/// 			Gets the <see cref="EditingSettings_EditMode"/> of the grid that's exiting edit mode.</li>
		/// 	</ul>
		/// </li>
		/// </ul>
		/// </remarks>
		[DefaultValue(""), 
		 LocalizedDescription("LD_CV_ExitingEditMode"),
		 NotifyParentProperty(true),
        Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
              typeof(System.Drawing.Design.UITypeEditor)), 
		 Framework.SwitchToDesignView(true), Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.CancelEditModeEventArgs")]
		public string ExitingEditMode
		{
			// This event is cancelable on the client, so a handler here can keep the grid in edit
			// mode. Stored at index 5.
			get
			{
				return this.GetProperty(EditableClientEvents.ExitingEditModeID);
			}
			set
			{
				this.SetProperty(EditableClientEvents.ExitingEditModeID, value);
			}
		}

		/// <summary>
		/// Gets or sets the script that will be executed on the client when the grid has exited edit mode.
		/// </summary>
		/// <remarks>
		/// The text can be either script block or a function name.
		/// <p class="body">For more information regarding the usage of script blocks and functions, 
		/// please see Microsoft's <a href="http://www.w3schools.com/js/js_functions.asp">JavaScript Functions</a> 
		/// and <a href="http://www.w3schools.com/js/ref_array_methods.asp">Array Object Methods</a>.</p>
		/// <p class="body">Event arguments:</p>
		/// <ul class="props">
		/// <li><code>sender</code>: object - reference to the <code><see cref="WebDataGrid"/></code> control.</li>
		/// <li><code>eventArgs</code>: <code><see cref="EditModeEventArgs"/></code> - the event arguments 
		/// 	object containing the arguments specific to this event. It defines the following additional property:
		/// 	<ul class="props">
		/// 		<li>
		/// 			<code>editMode</code>: <code><see cref="EditingSettings_EditMode">EditMode</see></code> - 
		/// 			Gets the <see cref="EditingSettings_EditMode"/> of the grid that's exiting edit mode.
		/// 		</li>
		/// 	</ul>
		/// </li>
		/// </ul>
		/// </remarks>
		[DefaultValue(""), 
		 LocalizedDescription("LD_CV_ExitedEditMode"),
		 NotifyParentProperty(true),
        Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
              typeof(System.Drawing.Design.UITypeEditor)), 
		 Framework.SwitchToDesignView(true), Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.EditModeEventArgs")]
		public string ExitedEditMode
		{
			// This event is raised after edit mode has ended and cannot be cancelled. Stored at
			// index 6.
			get
			{
				return this.GetProperty(EditableClientEvents.ExitedEditModeID);
			}
			set
			{
				this.SetProperty(EditableClientEvents.ExitedEditModeID, value);
			}
		}
		/// <summary>
		/// Returns how the server side event for a client event is handled.
		/// </summary>
		/// <param name="indexOfClientEventName">Index of the property.</param>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Adds no handling of its own: every index, including 3 to 6, gets the base class's
			// answer.
			return base.PostBackAction(indexOfClientEventName);
		}
	}
}
