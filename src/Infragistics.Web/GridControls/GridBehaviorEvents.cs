namespace Infragistics.Web.UI.GridControls
{
	using System;
	using System.Xml;
	using System.Web.UI;
	using System.Collections;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Exposes the server events of the grid and its behaviors.
	/// </summary>
	public class GridBehaviorEvents
	{
		#region Handler declarations
		/// <summary>
		/// Represents the method that will handle the PreRender event
		/// </summary>
		public delegate void PreRenderHandler			(object sender);
		/// <summary>
		/// Represents the method that will handle the RenderingContent event
		/// </summary>
		public delegate void RenderingContentHandler			(object sender);
		/// <summary>
		/// Represents the method that will handle the BeforeGridRender event
		/// </summary>
		public delegate void BeforeGridRenderHandler		(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterGridRender event
		/// </summary>
		public delegate void AfterGridRenderHandler			(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the method that will handle the ImmediatelyBeforeContentRender event
		/// </summary>
		public delegate void ImmediatelyBeforeContentRenderHandler			(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeContentRender event
		/// </summary>
		public delegate void BeforeContentRenderHandler			(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterContentRender event
		/// </summary>
		public delegate void AfterContentRenderHandler			(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the method that will handle the VerticalScrollbarRendering event
		/// </summary>
		public delegate void VerticalScrollbarRenderingHandler		(object sender, RenderingEventArgs e);
		/// <summary>
		/// Represents the method that will handle the HorizontalScrollbarRendering event
		/// </summary>
		public delegate void HorizontalScrollbarRenderingHandler	(object sender, RenderingEventArgs e);
		/// <summary>
		/// Represents the method that will handle the DesignTimeHorizontalScrollbarRendering event
		/// </summary>
		public delegate void DesignTimeHorizontalScrollbarRenderingHandler	(object sender, XslRenderingEventArgs e);
		/// <summary>
		/// Represents the method that will handle the RegisterScriptDescriptors event
		/// </summary>
		public delegate void RegisterScriptDescriptorsHandler		(object sender, EventArgs e);
		/// <summary>
		/// Represents the method that will handle the RegisterScripts event
		/// </summary>
		public delegate void RegisterScriptsHandler		(object sender, RegisterScriptsEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeRecordItemsXslRender event
		/// </summary>
		public delegate void BeforeRecordItemsXslRenderHandler		(object sender, RenderingRowSelectorXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the RecordItemsXslRendering event
		/// </summary>
		public delegate void RecordItemsXslRenderingHandler		(object sender, RecordItemsRenderingEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterRecordItemsXslRender event
		/// </summary>
		public delegate void AfterRecordItemsXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterRecordXslRender event
		/// </summary>
		public delegate void AfterRecordXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeHeaderCaptionsXslRender event
		/// </summary>
		public delegate void BeforeHeaderCaptionsXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeFooterCaptionsXslRender event
		/// </summary>
		public delegate void BeforeFooterCaptionsXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterHeaderCaptionsRender event
		/// </summary>
		public delegate void AfterHeaderCaptionsXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterFooterCaptionsRender event
		/// </summary>
		public delegate void AfterFooterCaptionsXslRenderHandler		(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeHeaderXslRender event
		/// </summary>
		public delegate void BeforeHeaderXslRenderHandler				(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterHeaderXslRender event
		/// </summary>
		public delegate void AfterHeaderXslRenderHandler				(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the BeforeFooterXslRender event
		/// </summary>
		public delegate void BeforeFooterXslRenderHandler				(object sender, CancelRenderingXslEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AfterFooterXslRender event
		/// </summary>
		public delegate void AfterFooterXslRenderHandler				(object sender, RenderingXslEventArgs e);

		/// <summary>
		/// Represents the method that will handle the CreateCustomTemplates event
		/// </summary>
		public delegate void CreateCustomTemplateHandler(object sender, RenderingXslEventArgs e);
		#endregion
		#region Constructors
		/// <summary>
		/// Grid stays null with this constructor, so handlers raised through an instance built this
		/// way receive a null sender.
		/// </summary>
		public GridBehaviorEvents():base()
		{
			this._priorityEvents = new Hashtable();
		}
		/// <summary>
		/// Does not chain to the parameterless constructor; only Grid is set here.
		/// </summary>
		public GridBehaviorEvents(	WebDataGrid owner)
		{
			// Grid is the sender handed to most events raised by this class.
			this._grid = owner;
		}
		#endregion
		#region Fields
		Hashtable				_priorityEvents;
		WebDataGrid				_grid;
		/// <summary>
		/// Each of these three tables maps a priority to at most one handler for its event. A table
		/// is null until the first AddPriorityEvent or RemovePriorityEvent for that event. The On
		/// methods never read the tables; they invoke the event, whose invocation list the tables
		/// keep ordered.
		/// </summary>
		Dictionary<int,BeforeRecordItemsXslRenderHandler>	_beforeRecordXslRenderHandlers;
		Dictionary<int, BeforeHeaderCaptionsXslRenderHandler> _beforeHeaderCaptionsXslRenderHandlers;
		Dictionary<int, BeforeFooterCaptionsXslRenderHandler> _beforeFooterCaptionsXslRenderHandlers;
		#endregion
		#region Grid
		/// <summary>
		/// The WebDataGrid that exposes this events class
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WebDataGrid Grid
		{
			get
			{
				// Null when the instance was built with the parameterless constructor.
				return this._grid;
			}
		}
		#endregion
		#region PreRender
		/// <summary>
		/// This event occurs after the WebDataGrid (and its children except the paging control) is bound to its data-source.
		/// </summary>
		public event PreRenderHandler		PreRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							PreRenderHandled 	{ get { return this.PreRender != null; } }
		/// <summary>
		/// Called when the PreRender event has occured
		/// </summary>
		public void OnPreRender()
		{
			// Each Handled property is true only while at least one handler is attached. This
			// check keeps the null event field from being invoked.
			if (PreRenderHandled)
				this.PreRender(this.Grid);
		}
		#endregion
		#region RenderingContent
		/// <summary>
		/// This event will occur after the RenderContent method has been called on the WebDataGrid's UCD.
		/// </summary>
		public event RenderingContentHandler				RenderingContent;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							RenderingContentHandled { get { return this.RenderingContent != null; } }
		/// <summary>
		/// Called when the RenderingContent event has occured
		/// </summary>
		public void OnRenderingContent()
		{
			if (RenderingContentHandled)
				this.RenderingContent(this.Grid);
		}
		#endregion
		#region BeforeGridRender
		/// <summary>
		/// This event occurs before the Grid Control is rendered.
		/// </summary>
		public event BeforeGridRenderHandler		BeforeGridRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							BeforeGridRenderHandled { get { return this.BeforeGridRender != null; } }
		/// <summary>
		/// Called when the BeforeGridRender event has occured
		/// </summary>
		public void OnBeforeGridRender	(HtmlTextWriter writer)
		{
			if (this.BeforeGridRenderHandled)
			{
				// A new args object wraps the writer for each raise, so handlers write into the
				// grid's output stream and share no state with earlier raises.
				RenderEventArgs	args = new RenderEventArgs(writer);
				this.BeforeGridRender(this.Grid, args);
			}
		}
		#endregion
		#region AfterGridRender
		/// <summary>
		/// This event occurs after the Grid Control is rendered.
		/// </summary>
		public event AfterGridRenderHandler				AfterGridRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							AfterGridRenderHandled { get { return this.AfterGridRender != null; } }
		/// <summary>
		/// Called when the AfterGridRender event has occured
		/// </summary>
		public void OnAfterGridRender(HtmlTextWriter writer)
		{
			if (this.AfterGridRender != null)
			{
				RenderEventArgs	args = new RenderEventArgs(writer);
				this.AfterGridRender(this.Grid, args);
			}
		}
		#endregion
		#region ImmediatelyBeforeContentRender
		/// <summary>
		/// This event occurs after the BeforeContentRender event.
		/// </summary>
		public event ImmediatelyBeforeContentRenderHandler				ImmediatelyBeforeContentRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							ImmediatelyBeforeContentRenderHandled { get { return this.ImmediatelyBeforeContentRender != null; } }
		/// <summary>
		/// Called when the ImmediatelyBeforeContentRender event has occured
		/// </summary>
		public void OnImmediatelyBeforeContentRender(HtmlTextWriter writer, XmlTextWriter xmlWriter)
		{
			if (this.ImmediatelyBeforeContentRender != null)
			{
				// Both writers are passed, so handlers can emit HTML and XML in the same raise.
				RenderEventArgs	args = new RenderEventArgs(writer, xmlWriter);
				this.ImmediatelyBeforeContentRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeContentRender
		/// <summary>
		/// This event occurs after the BeforeGridRender event with specific xml writer.
		/// </summary>
		public event BeforeContentRenderHandler				BeforeContentRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							BeforeContentRenderHandled { get { return this.BeforeContentRender != null; } }
		/// <summary>
		/// Called when the BeforeContentRender event has occured
		/// </summary>
		public void OnBeforeContentRender(HtmlTextWriter writer, XmlTextWriter xmlWriter)
		{
			if (this.BeforeContentRender != null)
			{
				RenderEventArgs	args = new RenderEventArgs(writer, xmlWriter);
				this.BeforeContentRender(this.Grid, args);
			}
		}
		#endregion
		#region AfterContentRender
		/// <summary>
		/// This event occurs after the AfterGridRender event with specific xml writer.
		/// </summary>
		public event AfterContentRenderHandler				AfterContentRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool							AfterContentRenderHandled { get { return this.AfterContentRender != null; } }
		/// <summary>
		/// Called when the AfterContentRender event has occured
		/// </summary>
		public void OnAfterContentRender(HtmlTextWriter writer, XmlTextWriter xmlWriter)
		{
			if (this.AfterContentRender != null)
			{
				RenderEventArgs	args = new RenderEventArgs(writer, xmlWriter);
				this.AfterContentRender(this.Grid, args);
			}
		}
		#endregion
		#region VerticalScrollbarRendering
		/// <summary>
		/// This event is raised before the vertical scroll area is rendered when views allow vertical scrolling (Summary, Maintable, GroupBy).
		/// </summary>
		public event VerticalScrollbarRenderingHandler			VerticalScrollbarRendering;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool										VerticalScrollbarRenderingHandled { get { return this.VerticalScrollbarRendering != null; } }
		/// <summary>
		/// Called when the VerticalScrollbarRendering event has occured
		/// </summary>
		public bool OnVerticalScrollbarRendering(HtmlTextWriter writer)
		{
			if (this.VerticalScrollbarRenderingHandled)
			{
				// A fresh args object is built for each raise, so a Cancel set during one raise
				// never carries into the next.
				RenderingEventArgs	args = new RenderingEventArgs(writer);
				this.VerticalScrollbarRendering(this.Grid, args);
				// Cancel is read after all subscribers have run against one shared args object.
				// Any handler may set it and a later one may clear it, so the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region HorizontalScrollbarRendering
		/// <summary>
		/// This event is raised before the horizontal scroll area is rendered.
		/// </summary>
		public event HorizontalScrollbarRenderingHandler					HorizontalScrollbarRendering;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool										HorizontalScrollbarRenderingHandled { get { return this.HorizontalScrollbarRendering != null; } }
		/// <summary>
		/// Called when the HorizontalScrollbarRendering event has occured
		/// </summary>
		public bool OnHorizontalScrollbarRendering(HtmlTextWriter writer)
		{
			if (this.HorizontalScrollbarRenderingHandled)
			{
				RenderingEventArgs	args = new RenderingEventArgs(writer);
				this.HorizontalScrollbarRendering(this.Grid, args);
				// Same last-write-wins rule for Cancel as the vertical scroll area.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region DesignTimeHorizontalScrollbarRendering
		/// <summary>
		/// Represents the DesignTimeHorizontalScrollbarRendering event.
		/// </summary>
		public event DesignTimeHorizontalScrollbarRenderingHandler	DesignTimeHorizontalScrollbarRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool										DesignTimeHorizontalScrollbarRenderingHandled { get { return this.DesignTimeHorizontalScrollbarRendering != null; } }
		/// <summary>
		/// Called when the DesignTimeHorizontalScrollbarRendering event has occured.
		/// </summary>
		public bool OnDesignTimeHorizontalScrollbarRendering(XmlTextWriter writer)
		{
			if (this.DesignTimeHorizontalScrollbarRenderingHandled)
			{
				XslRenderingEventArgs	args = new XslRenderingEventArgs(writer);
				this.DesignTimeHorizontalScrollbarRendering(this.Grid, args);
				// Cancel is read after every subscriber has run; the last handler to write it
				// decides the result.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region RegisterScriptDescriptors
		/// <summary>
		/// This event occurs in the pre-render phase of the WebDataGrid UCD with nothing cancellable.
		/// </summary>
		public event RegisterScriptDescriptorsHandler		RegisterScriptDescriptors;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool												RegisterScriptDescriptorsHandled { get { return this.RegisterScriptDescriptors != null; } }
		/// <summary>
		/// Called when the RegisterScriptDescriptors event has occured.
		/// </summary>
		public void OnRegisterScriptDescriptors()
		{
			if (RegisterScriptDescriptors != null)
				RegisterScriptDescriptors(this.Grid, new System.EventArgs());
		}
		#endregion
		#region RegisterAdditionalScripts
		/// <summary>
		/// This event occurs in the pre-render phase of the WebDataGrid Control after the grid UCD has been obtained and before the framework registers its scripts.
		/// </summary>
		public event RegisterScriptsHandler		RegisterScripts;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool								RegisterScriptsHandled { get { return this.RegisterScripts != null; } }
		/// <summary>
		/// Called when the RegisterScripts event has occured.
		/// </summary>
		public void OnRegisterScripts(List<ScriptReference> scriptReferences)
		{
			if (RegisterScripts != null)
				RegisterScripts(Grid, new RegisterScriptsEventArgs(scriptReferences));
		}
		#endregion
		#region BeforeRecordItemsXslRender
		/// <summary>
		/// This event occurs just before the record items are rendered, but after the initial recordWrapper piece with a specific xml writer.
		/// The parameters of this event will be filled with ColumnHeaderButton, RowExpander or RowSelector columns markup depending of the 
		/// ColumnHeaderButtonsLocation, ExpansionIndicatorLocation, RowSelectorLocation properties.
		/// The event arguments are suitable in a modular way for rendering of additional columns or modification of the current ones.
		/// </summary>
		public event BeforeRecordItemsXslRenderHandler		BeforeRecordItemsXslRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool											BeforeRecordItemsXslRenderHandled { get { return this.BeforeRecordItemsXslRender != null; } }
		/// <summary>
		/// Called when the BeforeRecordItemsXslRender event has occured
		/// </summary>
		public void OnBeforeRecordItemsXslRender(XmlTextWriter writer, string cssClass, string expansionColumnCss)
		{
			if (this.BeforeRecordItemsXslRender != null)
			{
				// Both CSS class strings are passed through as given; the priority handlers
				// registered through AddPriorityEvent run in ascending priority order here.
				RenderingRowSelectorXslEventArgs	args = new RenderingRowSelectorXslEventArgs(writer, cssClass, expansionColumnCss);
				this.BeforeRecordItemsXslRender(this.Grid, args);
			}
		}
		/// <summary>
		/// Method to append a prioritized handler to the BeforeRecordItemsXslRender event.
		/// </summary>
		public void AddPriorityEvent(BeforeRecordItemsXslRenderHandler handler, int priority)
		{
			// Priority handlers are kept in the event's invocation list in ascending priority
			// order. To put a new one in its place, every handler already registered through this
			// method is unsubscribed. The new one is then stored, and the whole set is subscribed
			// again from the lowest key up. Because += always appends, handlers attached to
			// BeforeRecordItemsXslRender directly with += end up ahead of all priority handlers
			// after each call here, whatever order they were attached in.
			if (this._beforeRecordXslRenderHandlers == null)
			{
				this._beforeRecordXslRenderHandlers = new Dictionary<int, BeforeRecordItemsXslRenderHandler>();
			}
			// Only delegates stored in the table are taken off the event here. Each -= drops one
			// occurrence, so handlers attached directly stay subscribed and keep their relative
			// order.
			foreach (BeforeRecordItemsXslRenderHandler h in this._beforeRecordXslRenderHandlers.Values)
			{
				this.BeforeRecordItemsXslRender -= h;
			}
			// Dictionary.Add throws ArgumentException when the priority is already in the table,
			// so each priority holds at most one handler.
			this._beforeRecordXslRenderHandlers.Add(priority, handler);

			// The walk below consumes a copy so the stored table keeps every entry for the next
			// add or remove.
			Dictionary<int, BeforeRecordItemsXslRenderHandler> copy = new Dictionary<int, BeforeRecordItemsXslRenderHandler>(this._beforeRecordXslRenderHandlers);
			// Keys are visited in ascending order, negative ones included. With priorities
			// {5, 0, 2}, the handlers are subscribed in the order 0, 2, 5, and the cost follows
			// the number of handlers, not the size of the priorities.
			List<int> keys = new List<int>(copy.Keys);
			keys.Sort();
			foreach (int key in keys)
			{
				// Gaps between priorities are passed over; only keys present in the table
				// subscribe a handler.
				this.BeforeRecordItemsXslRender += copy[key];
			}
		}
		/// <summary>
		/// Method to remove a prioritized handler from the BeforeRecordItemsXslRender event.
		/// </summary>
		public void RemovePriorityEvent(BeforeRecordItemsXslRenderHandler handler, int priority)
		{
			// A null handler makes this a no-op: neither the event nor the table changes, even if
			// an entry exists under the given priority.
			if (handler != null)
			{
				// Callers pass the same handler and priority they gave to AddPriorityEvent. The
				// two removals are independent: the event drops one occurrence of the handler by
				// delegate equality, and the table drops whatever entry sits under the priority
				// key.
				this.BeforeRecordItemsXslRender -= handler;
				// The table is created on demand so the Remove below always has a dictionary to
				// work on. Removing a priority that is not present is a no-op.
				if (this._beforeRecordXslRenderHandlers == null)
				{
					this._beforeRecordXslRenderHandlers = new Dictionary<int, BeforeRecordItemsXslRenderHandler>();
				}
				this._beforeRecordXslRenderHandlers.Remove(priority);
			}
		}
		#endregion
		#region RecordItemsXslRendering
		/// <summary>
		/// This event occurs when any child grid records are rendered and before the last piece of the records wrapper tag is rendered. 
		/// The events also contains info regarding if this event is raised for an AddNew rows.
		/// </summary>
		public event RecordItemsXslRenderingHandler				RecordItemsXslRendering;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool										RecordItemsXslRenderingHandled { get { return this.RecordItemsXslRendering != null; } }
		/// <summary>
		/// Called when the RecordItemsXslRendering event has occured
		/// </summary>
		public bool OnRecordItemsXslRendering(XmlTextWriter writer, bool isAddNewRow)
		{
			if (this.RecordItemsXslRendering != null)
			{
				RecordItemsRenderingEventArgs	args = new RecordItemsRenderingEventArgs(writer, isAddNewRow);
				this.RecordItemsXslRendering(this.Grid, args);
				// Cancel is read after all handlers have run; a later handler can undo a Cancel
				// set by an earlier one.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		/// <summary>
		/// Overload for callers not rendering an add-new row; it behaves like the two-argument
		/// version with isAddNewRow false.
		/// </summary>
		public bool OnRecordItemsXslRendering(XmlTextWriter writer)
		{
			if (this.RecordItemsXslRendering != null)
			{
				RecordItemsRenderingEventArgs	args = new RecordItemsRenderingEventArgs(writer, false);
				this.RecordItemsXslRendering(this.Grid, args);
				// Cancel is read after all handlers have run, as in the other overload.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region AfterRecordItemsXslRender
		/// <summary>
		/// This event occurs in after the grid records are rendered and after the RecordItemsXslRender event has potentially cancelled rendering the auxiliary elements.
		/// </summary>
		public event AfterRecordItemsXslRenderHandler			AfterRecordItemsXslRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool										AfterRecordItemsXslRenderHandled { get { return this.AfterRecordItemsXslRender != null; } }
		/// <summary>
		/// Called when the AfterRecordItemsXslRender event has occured
		/// </summary>
		public void OnAfterRecordItemsXslRender(XmlTextWriter writer)
		{
			if (this.AfterRecordItemsXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterRecordItemsXslRender(this.Grid, args);
			}
		}
		#endregion
		#region AfterRecordXslRender
		/// <summary>
		/// This event occurs after the WebDataGrid Record is rendered.
		/// </summary>
		public event AfterRecordXslRenderHandler			AfterRecordXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool											AfterRecordXslRenderHandled { get { return this.AfterRecordXslRender != null; } }
		/// <summary>
		/// Called when the AfterRecordXslRender event has occured.
		/// </summary>
		public void OnAfterRecordXslRender(XmlTextWriter writer)
		{
			if (this.AfterRecordXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterRecordXslRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeHeaderCaptionsXslRender
		/// <summary>
		/// This event occurs at the end of the header captions rendering.
		/// </summary>
		public event BeforeHeaderCaptionsXslRenderHandler			BeforeHeaderCaptionsXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													BeforeHeaderCaptionsXslHeaderHandled { get { return this.BeforeHeaderCaptionsXslRender != null; } }
		/// <summary>
		/// Called when the BeforeHeaderCaptionsXslRender event has occured.
		/// </summary>
		public void OnBeforeHeaderCaptionsXslRender(XmlTextWriter writer)
		{
			if (this.BeforeHeaderCaptionsXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeHeaderCaptionsXslRender(this.Grid, args);
			}
		}
		/// <summary>
		/// Method to append a prioritized handler to the header captions rendering event
		/// </summary>
		public void AddPriorityEvent(BeforeHeaderCaptionsXslRenderHandler handler, int priority)
		{
			// Same ordering scheme as AddPriorityEvent for BeforeRecordItemsXslRender, but over
			// the header-captions table. Priorities are numbered separately per event, so priority
			// 0 here does not clash with priority 0 on the other two events.
			if (this._beforeHeaderCaptionsXslRenderHandlers == null)
			{
				this._beforeHeaderCaptionsXslRenderHandlers = new Dictionary<int, BeforeHeaderCaptionsXslRenderHandler>();
			}
			// Handlers attached directly to BeforeHeaderCaptionsXslRender are left in place and
			// end up ahead of every priority handler once this method finishes.
			foreach (BeforeHeaderCaptionsXslRenderHandler h in this._beforeHeaderCaptionsXslRenderHandlers.Values)
			{
				this.BeforeHeaderCaptionsXslRender -= h;
			}
			// A priority already present makes Add throw ArgumentException.
			this._beforeHeaderCaptionsXslRenderHandlers.Add(priority, handler);

			// The copy is emptied key by key from 0 upward; with priorities {1, 3}, the handlers
			// subscribe in the order 1, 3 after four iterations.
			Dictionary<int, BeforeHeaderCaptionsXslRenderHandler> copy = new Dictionary<int, BeforeHeaderCaptionsXslRenderHandler>(this._beforeHeaderCaptionsXslRenderHandlers);
			int key = 0;
			while (copy.Count > 0)
			{
				if (copy.ContainsKey(key))
				{
					this.BeforeHeaderCaptionsXslRender += copy[key];
				}
				copy.Remove(key);
				key++;
			}
		}
		/// <summary>
		/// Method to remove a prioritized handler from the header captions rendering event
		/// </summary>
		public void RemovePriorityEvent(BeforeHeaderCaptionsXslRenderHandler handler, int priority)
		{
			// A null handler leaves both the event and the table untouched.
			if (handler != null)
			{
				// Removal by delegate and removal by priority are separate, so the pair must match
				// what was passed to AddPriorityEvent.
				this.BeforeHeaderCaptionsXslRender -= handler;
				if (this._beforeHeaderCaptionsXslRenderHandlers == null)
				{
					this._beforeHeaderCaptionsXslRenderHandlers = new Dictionary<int, BeforeHeaderCaptionsXslRenderHandler>();
				}
				this._beforeHeaderCaptionsXslRenderHandlers.Remove(priority);
			}
		}
		#endregion
		#region AfterHeaderCaptionsXslRender
		/// <summary>
		/// This event occurs after the WebDataGrid Header captions markup block is rendered.
		/// </summary>
		public event AfterHeaderCaptionsXslRenderHandler			AfterHeaderCaptionsXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													AfterHeaderCaptionsXslRenderHandled { get { return this.AfterHeaderCaptionsXslRender != null; } }
		/// <summary>
		/// Called when the AfterHeaderCaptionsXslRender event has occured.
		/// </summary>
		public void OnAfterHeaderCaptionsXslRender(XmlTextWriter writer)
		{
			if (this.AfterHeaderCaptionsXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterHeaderCaptionsXslRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeFooterCaptionsXslRender
		/// <summary>
		/// This event occurs at the end of footer captions row rendering
		/// </summary>
		public event BeforeFooterCaptionsXslRenderHandler			BeforeFooterCaptionsXslRender;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool													BeforeFooterCaptionsXslRenderHandled { get { return this.BeforeFooterCaptionsXslRender != null; } }
		/// <summary>
		/// Called when the BeforeFooterCaptionsXslRender event has occured.
		/// </summary>
		public void OnBeforeFooterCaptionsXslRender(XmlTextWriter writer)
		{
			if (this.BeforeFooterCaptionsXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeFooterCaptionsXslRender(this.Grid, args);
			}
		}
		/// <summary>
		/// Method to append a prioritized handler to the footer captions rendering event
		/// </summary>
		public void AddPriorityEvent(BeforeFooterCaptionsXslRenderHandler handler, int priority)
		{
			// Same ordering scheme as the other two AddPriorityEvent overloads, over the
			// footer-captions table. Handlers attached directly with += run before all priority
			// handlers after each call.
			if (this._beforeFooterCaptionsXslRenderHandlers == null)
			{
				this._beforeFooterCaptionsXslRenderHandlers = new Dictionary<int, BeforeFooterCaptionsXslRenderHandler>();
			}
			foreach (BeforeFooterCaptionsXslRenderHandler h in this._beforeFooterCaptionsXslRenderHandlers.Values)
			{
				this.BeforeFooterCaptionsXslRender -= h;
			}
			// A priority already present makes Add throw ArgumentException.
			this._beforeFooterCaptionsXslRenderHandlers.Add(priority, handler);

			// The copy is emptied key by key from 0 upward; with priorities {0, 4}, the handlers
			// subscribe in the order 0, 4 after five iterations.
			Dictionary<int, BeforeFooterCaptionsXslRenderHandler> copy = new Dictionary<int, BeforeFooterCaptionsXslRenderHandler>(this._beforeFooterCaptionsXslRenderHandlers);
			int key = 0;
			while (copy.Count > 0)
			{
				if (copy.ContainsKey(key))
				{
					this.BeforeFooterCaptionsXslRender += copy[key];
				}
				copy.Remove(key);
				key++;
			}
		}
		/// <summary>
		/// Method to remove a prioritized handler from the footer captions rendering event
		/// </summary>
		public void RemovePriorityEvent(BeforeFooterCaptionsXslRenderHandler handler, int priority)
		{
			// A null handler leaves both the event and the table untouched.
			if (handler != null)
			{
				// Removal by delegate and removal by priority are separate, so the pair must match
				// what was passed to AddPriorityEvent.
				this.BeforeFooterCaptionsXslRender -= handler;
				if (this._beforeFooterCaptionsXslRenderHandlers == null)
				{
					this._beforeFooterCaptionsXslRenderHandlers = new Dictionary<int, BeforeFooterCaptionsXslRenderHandler>();
				}
				this._beforeFooterCaptionsXslRenderHandlers.Remove(priority);
			}
		}
		#endregion
		#region AfterFooterCaptionsXslRender
		/// <summary>
		/// This event occurs after the WebDataGrid Footer captions markup block is rendered.
		/// </summary>
		public event AfterFooterCaptionsXslRenderHandler			AfterFooterCaptionsXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													AfterFooterCaptionsXslRenderHandled { get { return this.AfterFooterCaptionsXslRender != null; } }
		/// <summary>
		/// Called when the AfterFooterCaptionsXslRender event has occured.
		/// </summary>
		public void OnAfterFooterCaptionsXslRender(XmlTextWriter writer)
		{
			if (this.AfterFooterCaptionsXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterFooterCaptionsXslRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeHeaderXslRender
		/// <summary>
		/// This event occurs before the WebDataGrid Header is rendered.
		/// </summary>
		public event BeforeHeaderXslRenderHandler					BeforeHeaderXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													BeforeHeaderXslHeaderHandled { get { return this.BeforeHeaderXslRender != null; } }
		/// <summary>
		/// Called when the BeforeHeaderXslRender event has occured.
		/// </summary>
		public void OnBeforeHeaderXslRender(XmlTextWriter writer)
		{
			if (this.BeforeHeaderXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeHeaderXslRender(this.Grid, args);
			}
		}
		#endregion
		#region AfterHeaderXslRender
		/// <summary>
		/// This event occurs after the WebDataGrid Header is rendered.
		/// </summary>
		public event AfterHeaderXslRenderHandler					AfterHeaderXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													AfterHeaderXslRenderHandled { get { return this.AfterHeaderXslRender != null; } }
		/// <summary>
		/// Called when the AfterHeaderXslRender event has occured.
		/// </summary>
		public void OnAfterHeaderXslRender(XmlTextWriter writer)
		{
			if (this.AfterHeaderXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterHeaderXslRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeFooterXslRender
		/// <summary>
		/// This event occurs before the WebDataGrid Footer is rendered.
		/// </summary>
		public event BeforeFooterXslRenderHandler					BeforeFooterXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													BeforeFooterXslHeaderHandled { get { return this.BeforeFooterXslRender != null; } }
		/// <summary>
		/// Called when the BeforeFooterXslRender event has occured.
		/// </summary>
		public bool OnBeforeFooterXslRender(XmlTextWriter writer)
		{
			if (this.BeforeFooterXslRender != null)
			{
				CancelRenderingXslEventArgs	args = new CancelRenderingXslEventArgs(writer);
				this.BeforeFooterXslRender(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region AfterFooterXslRender
		/// <summary>
		/// This event occurs after the WebDataGrid Footer is rendered.
		/// </summary>
		public event AfterFooterXslRenderHandler					AfterFooterXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													AfterFooterXslRenderHandled { get { return this.AfterFooterXslRender != null; } }
		/// <summary>
		/// Called when the AfterFooterXslRender event has occured.
		/// </summary>
		public void OnAfterFooterXslRender(XmlTextWriter writer)
		{
			if (this.AfterFooterXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.AfterFooterXslRender(this.Grid, args);
			}
		}
		#endregion
		#region CreateCustomTemplates
		/// <summary>
		/// Represents the CreateCustomTemplates event.
		/// </summary>
		public event CreateCustomTemplateHandler		CreateCustomTemplates;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool										CreateCustomTemplatesHandled { get { return this.CreateCustomTemplates != null; } }
		/// <summary>
		/// Called when the CreateCustomTemplates event has occured.
		/// </summary>
		public void OnCreateCustomTemplates(XmlTextWriter writer)
		{
			if (this.CreateCustomTemplates != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.CreateCustomTemplates(this.Grid, args);
			}
		}
		#endregion
		#region ClientRecordTemplateRendering

		/// <summary>
		/// Represents the method that will handle the <see cref="ClientRecordTemplateRendering"/> event.
		/// </summary>
		public delegate void ClientRecordTemplateRenderingEventHandler(object sender, ClientRecordTemplateRenderingEventArgs e);

		/// <summary>
		/// This event occurs after the default record template has been rendered. The event is raised once at page rendering.
		/// </summary>
		public event ClientRecordTemplateRenderingEventHandler ClientRecordTemplateRendering;

		/// <summary>
		/// Called when the <see cref="ClientRecordTemplateRendering"/> has occured.
		/// </summary>
		public bool OnClientRecordTemplateRendering(StringBuilder rowTemplate)
		{
			if (this.ClientRecordTemplateRendering != null)
			{
				ClientRecordTemplateRenderingEventArgs args = new ClientRecordTemplateRenderingEventArgs(rowTemplate);
				this.ClientRecordTemplateRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;

			}
			// No subscriber means not cancelled.
			return false;
		}
		#region RaisingBeforeClientRecordTemplateRenderedEvent
		/// <summary>
		/// Represents the method that will handle the <see cref="BeforeClientRecordTemplateRendering"/> event.
		/// </summary>
		public delegate void BeforeClientRecordTemplateRenderingEventHandler(object sender, StringBuilderEventArgs e);

		/// <summary>
		/// Occurs before the client record template is rendered.
		/// </summary>
		public event BeforeClientRecordTemplateRenderingEventHandler BeforeClientRecordTemplateRendering;

		/// <summary>
		/// Called when the <see cref="BeforeClientRecordTemplateRendering"/> event has occured.
		/// </summary>
		public void OnBeforeClientRecordTemplateRendering(StringBuilder rowTemplate)
		{
			if (this.BeforeClientRecordTemplateRendering != null)
			{
				StringBuilderEventArgs args = new StringBuilderEventArgs(rowTemplate);
				this.BeforeClientRecordTemplateRendering(this.Grid, args);
			}
		}
		#endregion
		#region AddingCellCssClass
		/// <summary>
		/// Represents the method that will handle the AddCellCssClass event.
		/// </summary>
		public delegate void AddCellCssClassEventHandler(object sender, StringBuilderEventArgs e);

		/// <summary>
		/// Occurs when a cell css class is added during render time.
		/// </summary>
		public event AddCellCssClassEventHandler AddCellCssClass;
			
		/// <summary>
		/// Called when the AddCellCssClass event is raised.
		/// </summary>
		public void OnAddCellCssClass(StringBuilder cssClass)
		{
			if (this.AddCellCssClass != null)
			{
				StringBuilderEventArgs args = new StringBuilderEventArgs(cssClass);
				this.AddCellCssClass(this.Grid, args);
			}
		}
		#endregion
		#region RaisingFilterTemplateMatchEvent
		/// <summary>
		/// Represents the method that will handle the matching of a filter item template.
		/// </summary>
		public delegate void BeforeFilterItemMatchTemplateHandler(object sender, FilterItemMatchTemplateEventArgs e);
		#endregion
		#region RaisingFilterTemplateApplyEvent
		/// <summary>
		/// Represents the method that will handle the applying of a filter item template.
		/// </summary>
		public delegate void BeforeFilterItemApplyTemplateHandler(object sender, XslRenderingEventArgs e);
		#endregion
		#region GeneratingFilterTemplateItemXmlAttributes
		/// <summary>
		/// Represents the method that will handle the filter item xml attributes.
		/// </summary>
		public delegate void FilterItemXmlAttributesHandler(object sender, GridRecordItem item);
		#endregion
		#region RaisingFilterTemplateXmlGeneratingEvent
		/// <summary>
		/// Represents the method that will render the filter xml.
		/// </summary>
		public delegate void RenderFilterItemXml(XmlTextWriter w);
		#endregion
		#endregion
		#region ChildControlsCreating
		/// <summary>
		/// Represents the method that will handle the ChildControlsCreating event
		/// </summary>
		public delegate void ChildControlsCreatingHandler(object sender, EventArgs e);
		/// <summary>
		/// This event occurs before the WebDataGrid creates its child controls, which are the inner Table, RecordWrapper and Dynamic Components.
		/// </summary>
		public event ChildControlsCreatingHandler ChildControlsCreating;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool ChildControlsCreatingHandled { get { return this.ChildControlsCreating != null; } }
		/// <summary>
		/// Called when the ChildControlsCreating event has occured
		/// </summary>
		public void OnChildControlsCreating()
		{
			if (this.ChildControlsCreating != null)
				this.ChildControlsCreating(this.Grid, new System.EventArgs());
		}
		#endregion
		#region DataSourceAssigning
		/// <summary>
		/// Represents the method that will handle the DataSourceAssigning event
		/// </summary>
		public delegate void DataSourceAssigningHandler	(object sender, DataSourceEventArgs e);
		/// <summary>
		/// This event occurs when a data-source is assigned to the WebDataGrid but before the data is bound.
		/// At this point the default configuration has been established and you can adjust the grid based on the value of the DataSource.
		/// </summary>
		public event DataSourceAssigningHandler		DataSourceAssigning;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool									DataSourceAssigningHandled { get { return this.DataSourceAssigning != null; } }
		/// <summary>
		/// Called when the DataSourceAssigning event has occured
		/// </summary>
		public void OnDataSourceAssigning(object dataSource, out bool requireSummary, 
			out bool requireSortableCol, out bool requireFilterableCol)
		{
			if (this.DataSourceAssigning != null)
			{
				// One args object is shared by all handlers, so a flag set by one handler can be
				// overwritten by a later one.
				DataSourceEventArgs	args = new DataSourceEventArgs(dataSource);
				this.DataSourceAssigning(this.Grid, args);
				// The flags are read only after every handler has run.
				requireSummary = args.RequireSummary;
				requireSortableCol = args.RequireSortableCollection;
				requireFilterableCol = args.RequireFilterableCollection;
			}
			else
			{
				// Out parameters must be assigned on every path; with no handler attached, all
				// three come back false.
				requireSummary = false;
				requireSortableCol = false;
				requireFilterableCol = false;
			}
		}
		#endregion
		#region DataBinding
		/// <summary>
		/// Represents the method that will handle the DataBinding event
		/// </summary>
		public delegate void DataBindingHandler	(object sender, EventArgs e);
		/// <summary>
		/// This event occurs when WebDataGrid instance is binding to a data-source.
		/// </summary>
		public event DataBindingHandler				DataBinding;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool									DataBindingHandled { get
		{
			// Reading this property has a side effect. When the grid requires a sortable
			// collection, it sets Grid.RequiresDelaySort, whether or not anyone handles
			// DataBinding. OnDataBinding does not read this property, so the flag is set only by
			// code that queries DataBindingHandled. The getter reads Grid, so it needs an instance
			// built with the owner constructor.
			if (this.Grid.RequireSortableCollection)
				this.Grid.RequiresDelaySort = true;
			return this.DataBinding != null;
		} }
		/// <summary>
		/// Called when the DataBinding event has occured
		/// </summary>
		public void OnDataBinding()
		{
			if (this.DataBinding != null)
				this.DataBinding(this.Grid, new System.EventArgs());
		}
		#endregion
		#region DataBound
		/// <summary>
		/// Represents the method that will handle the DataBound event
		/// </summary>
		public delegate void DataBoundHandler	(object sender, EventArgs e);
		/// <summary>
		/// This event occurs after the WebDataGrid is finished binding with the data-source.
		/// </summary>
		public event DataBoundHandler				DataBound;
		/// <summary>
		/// Indicates if the event is handled
		/// </summary>
		public bool									DataBoundHandled { get { return this.DataBound != null; } }
		/// <summary>
		/// Called when the DataBound event has occured
		/// </summary>
		public void OnDataBound()
		{
			if (this.DataBound != null)
				this.DataBound(this.Grid, new System.EventArgs());
		}
		#endregion
		#region DataSourceChanged
		/// <summary>
		/// Represents the method that will handle the DataSourceChanged event.
		/// </summary>
		public delegate void DataSourceChangedHandler	(object sender, EventArgs e);
		/// <summary>
		/// Represents the DataSourceChanged event of the WebDataGrid control.
		/// </summary>
		public event DataSourceChangedHandler		DataSourceChanged;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool									DataSourceChangedHandled { get { return this.DataSourceChanged != null; } }
		/// <summary>
		/// Called when the DataSourceChanged event has occured.
		/// </summary>
		public void OnDataSourceChanged(object sender, EventArgs args)
		{
			// Forwards the caller's sender and args unchanged instead of using Grid, unlike most
			// On methods here, so handlers may receive an object other than the grid.
			if (this.DataSourceChanged != null)
				this.DataSourceChanged(sender, args);
		}
		#endregion
		#region ClearDataSource
		/// <summary>
		/// Represents the method that will handle the ClearDataSource event.
		/// </summary>
		public delegate void ClearDataSourceHandler(object sender, EventArgs e);
			
		/// <summary>
		/// Represents the ClearDataSource event of the WebDataGrid control.
		/// </summary>
		public event ClearDataSourceHandler ClearDataSource;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool ClearDataSourceHandled { get { return this.ClearDataSource != null; } }
		/// <summary>
		/// Called when the ClearDataSource event has occured.
		/// </summary>
		public void OnClearDataSource()
		{
			if (this.ClearDataSource != null)
				this.ClearDataSource(this.Grid, new System.EventArgs());
		}
		#endregion
		#region ResetToDefault
		/// <summary>
		/// Represents the method that will handle the ResetToDefault event.
		/// </summary>
		public delegate void ResetToDefaultHandler(object sender, EventArgs e);
			
		/// <summary>
		/// This event occurs when the WebDataGrid instance loses it state and cannot maintain it's internal logic.
		/// This happens when the View changes, paging types are reversed or server-side mode is changed.
		/// </summary>
		public event ResetToDefaultHandler ResetToDefault;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool ResetToDefaultHandled { get { return this.ResetToDefault != null; } }
		/// <summary>
		/// Called when the ResetToDefault event has occured.
		/// </summary>
		public void OnResetToDefault()
		{
			if (this.ResetToDefault != null)
				this.ResetToDefault(this.Grid, new System.EventArgs());
		}
		#endregion
		#region RenderingContentTrail
		/// <summary>
		/// Represents the method that will handle the ContentTrailRender event.
		/// </summary>
		public delegate void ContentTrailRenderHandler		(object sender, RenderEventArgs e);
		/// <summary>
		/// Represents the ContentTrailRender event of the WebDataGrid control.
		/// </summary>
		public event ContentTrailRenderHandler				ContentTrailRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool											ContentTrailRenderHandled { get { return this.ContentTrailRender != null; } }
		/// <summary>
		/// Called when the ContentTrailRender event has occured.
		/// </summary>
		public void OnContentTrailRender(HtmlTextWriter writer)
		{
			if (this.ContentTrailRender != null)
			{
				RenderEventArgs	args = new RenderEventArgs(writer);
				this.ContentTrailRender(this.Grid, args);
			}
		}
		#endregion
		#region ColumnHidden
		/// <summary>
		/// Represents the method that will handle the ColumnHidden event.
		/// </summary>
		public delegate void ColumnHiddenHandler(object sender, ColumnEventArgs e);
			
		/// <summary>
		/// Represents the ColumnHidden event of the WebDataGrid control.
		/// </summary>
		public event ColumnHiddenHandler ColumnHidden;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool ColumnHiddenHandled { get { return this.ColumnHidden != null; } }
		/// <summary>
		/// Called when the ColumnHidden event has occured.
		/// </summary>
		public void OnColumnHidden(GridField column)
		{
			if (this.ColumnHidden != null)
				this.ColumnHidden(this.Grid, new ColumnEventArgs(column));
		}
		#endregion
		#region BehaviorsLoaded
		/// <summary>
		/// Represents the method that will handle the BehaviorsLoaded event.
		/// </summary>
		public delegate void BehaviorsLoadedHandler(object sender, EventArgs e);
			
		/// <summary>
		/// Represents the BehaviorsLoaded event of the WebDataGrid control.
		/// </summary>
		public event BehaviorsLoadedHandler	BehaviorsLoaded;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool							BehaviorsLoadedHandled { get { return this.BehaviorsLoaded != null; } }
		/// <summary>
		/// Called when the BehaviorsLoaded event has occured.
		/// </summary>
		public void OnBehaviorsLoaded(object sender, EventArgs args)
		{
			// Forwards the caller's sender and args unchanged instead of using Grid.
			if (this.BehaviorsLoaded != null)
				this.BehaviorsLoaded(sender, args);
		}
		#endregion
		#region ScrollTopChanged
		/// <summary>
		/// Represents the method that will handle the ScrollTopChanged event.
		/// </summary>
		public delegate void ScrollTopChangedHandler(object sender, int oldValue);
			
		/// <summary>
		/// Represents the ScrollTopChanged event of the WebDataGrid control.
		/// </summary>
		public event ScrollTopChangedHandler	ScrollTopChanged;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool								ScrollTopChangedHandled { get { return this.ScrollTopChanged != null; } }
		/// <summary>
		/// Called when the ScrollTopChanged event has occured.
		/// </summary>
		public void OnScrollTopChanged(object sender, int oldValue)
		{
			// The caller's sender is forwarded, not Grid. oldValue is the only payload; handlers
			// read the new value elsewhere.
			if (this.ScrollTopChanged != null)
				this.ScrollTopChanged(sender, oldValue);
		}
		#endregion
		#region CalculatingProjectedInnerTableWidth
		/// <summary>
		/// Represents the method that will handle the CalculatingProjectedInnerTableWidth event.
		/// </summary>
		public delegate void CalculatingProjectedInnerTableWidthHandler(CalculatingProjectedInnerTableWidthEventArgs e);
		/// <summary>
		/// Represents the CalculatingProjectedInnerTableWidth event of the WebDataGrid control.
		/// </summary>
		public event CalculatingProjectedInnerTableWidthHandler	CalculatingProjectedInnerTableWidth;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool												CalculatingProjectedInnerTableWidthHandled { get { return this.CalculatingProjectedInnerTableWidth != null; } }
		/// <summary>
		/// Called when the CalculatingProjectedInnerTableWidth event has occured.
		/// </summary>
		public CalculatingProjectedInnerTableWidthEventArgs OnCalculatingProjectedInnerTableWidth()
		{
			if (this.CalculatingProjectedInnerTableWidth != null)
			{
				CalculatingProjectedInnerTableWidthEventArgs	args = new CalculatingProjectedInnerTableWidthEventArgs();
				// The delegate takes no sender, only the args. The args object itself is returned
				// so the caller reads whatever the handlers set on it.
				this.CalculatingProjectedInnerTableWidth(args);
				return args;
			}
			// Null, not an empty args object, signals that nobody subscribed; callers test for it
			// before reading any member.
			return null;
		}
		#endregion
		#region CaptionXslRendering
		/// <summary>
		/// Represents the method that will handle the CaptionXslRendering event.
		/// </summary>
		public delegate void CaptionXslRenderingHandler(object sender, XslCapRenderingEventArgs e);

		/// <summary>
		/// This event occurs when the captions are being rendered with a specific xml writer.
		/// </summary>
		public event CaptionXslRenderingHandler			CaptionXslRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool										CaptionXslRenderingHandled { get { return this.CaptionXslRendering != null; } }
		/// <summary>
		/// Called when the CaptionXslRendering event has occured.
		/// </summary>
		public bool OnCaptionXslRendering(XmlTextWriter writer, bool isSizeRow, bool isTop)
		{
			if (this.CaptionXslRendering != null)
			{
				// isSizeRow and isTop are passed through unchanged, so handlers can tell a size
				// row from a caption row and the top captions from the bottom ones.
				XslCapRenderingEventArgs	args = new XslCapRenderingEventArgs(writer, isSizeRow, isTop);
				this.CaptionXslRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region HeaderSizeRowXslRendering
		/// <summary>
		/// Represents the method that will handle the HeaderSizeRowXslRendering event.
		/// </summary>
		public delegate void HeaderSizeRowXslRenderingHandler(object sender, XslRenderingEventArgs e);
		/// <summary>
		/// Represents the HeaderSizeRowXslRendering event of the WebDataGrid control.
		/// </summary>
		public event HeaderSizeRowXslRenderingHandler	HeaderSizeRowXslRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool										HeaderSizeRowXslRenderingHandled { get { return this.HeaderSizeRowXslRendering != null; } }
		/// <summary>
		/// Called when the HeaderSizeRowXslRendering event has occured.
		/// </summary>
		public bool OnHeaderSizeRowXslRendering(XmlTextWriter writer)
		{
			if (this.HeaderSizeRowXslRendering != null)
			{
				XslRenderingEventArgs	args = new XslRenderingEventArgs(writer);
				this.HeaderSizeRowXslRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region HeaderXslRendering
		/// <summary>
		/// Represents the method that will handle the HeaderXslRendering event.
		/// </summary>
		public delegate void HeaderXslRenderingHandler(object sender, XslCapRenderingEventArgs e);
		/// <summary>
		/// Represents the HeaderXslRendering event of the WebDataGrid control.
		/// </summary>
		public event HeaderXslRenderingHandler	HeaderXslRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool								HeaderXslRenderingHandled { get { return this.HeaderXslRendering != null; } }
		/// <summary>
		/// Called when the HeaderXslRendering event has occured.
		/// </summary>
		public bool OnHeaderXslRendering(XmlTextWriter writer, bool isSizeRow)
		{
			if (this.HeaderXslRendering != null)
			{
				// isTop is always true here, unlike OnCaptionXslRendering, where the caller
				// chooses it.
				XslCapRenderingEventArgs	args = new XslCapRenderingEventArgs(writer, isSizeRow, true);
				this.HeaderXslRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region BeforeOuterTableRender
		/// <summary>
		/// Represents the method that will handle the BeforeOuterTableRender event.
		/// </summary>
		public delegate void BeforeOuterTableRenderHandler(object sender, BeforeOuterTableRenderEventArgs e);
		/// <summary>
		/// Represents the BeforeOuterTableRender event of the WebDataGrid control.
		/// </summary>
		public event BeforeOuterTableRenderHandler	BeforeOuterTableRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool									BeforeOuterTableRenderHandled { get { return this.BeforeOuterTableRender != null; } }
		/// <summary>
		/// Called when the BeforeOuterTableRender event has occured.
		/// </summary>
		public void OnBeforeOuterTableRender(HtmlTextWriter writer)
		{
			if (this.BeforeOuterTableRenderHandled)
			{
				BeforeOuterTableRenderEventArgs	args = new BeforeOuterTableRenderEventArgs(writer);
				this.BeforeOuterTableRender(this.Grid, args);
			}
		}
		#endregion
		#region FormatCellValue
		/// <summary>
		/// Represents the method that will handle the FormatCellValue event.
		/// </summary>
		public delegate void FormatCellValueHandler	(object sender, FormatCellValueEventArgs e);
		/// <summary>
		/// Represents the FormatCellValue event of the WebDataGrid control.
		/// </summary>
		public event FormatCellValueHandler			FormatCellValue;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool									FormatCellValueHandled { get { return this.FormatCellValue != null; } }
		/// <summary>
		/// Called when the FormatCellValue event has occured.
		/// </summary>
		public string OnFormatCellValue(GridField field, object value)
		{
			if (this.FormatCellValueHandled)
			{
				FormatCellValueEventArgs	args = new FormatCellValueEventArgs(field, value);
				this.FormatCellValue(this.Grid, args);
				// Text is returned only when a handler set Cancel. A handler that sets Text
				// without Cancel has no effect on the result.
				if (args.Cancel)
					return args.Text;
			}
			// Null comes back both when no one subscribes and when no handler cancels, so callers
			// cannot tell those two cases apart.
			return null;
		}
		#endregion
		#region RecordsXslRendering
		/// <summary>
		/// Represents the method that will handle the RecordsXslRendering event.
		/// </summary>
		public delegate void RecordsXslRenderingHandler(object sender, XslRenderingEventArgs e);
		/// <summary>
		/// Represents the RecordsXslRendering event of the WebDataGrid control.
		/// </summary>
		public event RecordsXslRenderingHandler	RecordsXslRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool								RecordsXslRenderingHandled { get { return this.RecordsXslRendering != null; } }
		/// <summary>
		/// Called when the RecordsXslRendering event has occured.
		/// </summary>
		public bool OnRecordsXslRendering(XmlTextWriter writer)
		{
			if (this.RecordsXslRendering != null)
			{
				XslRenderingEventArgs	args = new XslRenderingEventArgs(writer);
				this.RecordsXslRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region BeforeHeaderRowRender
		/// <summary>
		/// Represents the method that will handle the BeforeHeaderRowXslRender event.
		/// </summary>
		public delegate void BeforeHeaderRowXslRenderHandler(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the BeforeHeaderRowXslRender event of the WebDataGrid control.
		/// </summary>
		public event BeforeHeaderRowXslRenderHandler				BeforeHeaderRowXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool													BeforeHeaderRowXslHeaderHandled { get { return this.BeforeHeaderRowXslRender != null; } }
		/// <summary>
		/// Called when the BeforeHeaderRowXslRender event has occured.
		/// </summary>
		public void OnBeforeHeaderRowXslRender(XmlTextWriter writer)
		{
			if (this.BeforeHeaderRowXslRender != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeHeaderRowXslRender(this.Grid, args);
			}
		}
		#endregion
		#region BeforeRecordXslRender
		/// <summary>
		/// Represents the method that will handle the BeforeRecordXslRender event.
		/// </summary>
		public delegate void BeforeRecordXslRenderHandler(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the BeforeRecordXslRender event of the WebDataGrid control.
		/// </summary>
		public event BeforeRecordXslRenderHandler	BeforeRecordXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool									BeforeRecordXslRenderHandled { get { return this.BeforeRecordXslRender != null; } }
		/// <summary>
		/// Called when the BeforeRecordXslRender event has occured.
		/// </summary>
		public void OnBeforeRecordXslRender(XmlTextWriter writer)
		{
			if (this.BeforeRecordXslRenderHandled)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeRecordXslRender(this.Grid, args);
			}
		}
		#endregion
		#region RecordXslStyleAttributeRendering
		/// <summary>
		/// Represents the method that will handle the RecordXslStyleAttributeRendering event.
		/// </summary>
		public delegate void RecordXslStyleAttributeRenderingHandler(object sender, XslRenderingEventArgs e);
		/// <summary>
		/// Represents the RecordXslStyleAttributeRendering event of the WebDataGrid control.
		/// </summary>
		public event RecordXslStyleAttributeRenderingHandler RecordXslStyleAttributeRendering;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool RecordXslStyleAttributeRenderingHandled { get { return this.RecordXslStyleAttributeRendering != null; } }
		/// <summary>
		/// Called when the RecordXslStyleAttributeRendering event has occured.
		/// </summary>
		public bool OnRecordXslStyleAttributeRendering(XmlTextWriter writer)
		{
			if (this.RecordXslStyleAttributeRenderingHandled)
			{
				XslRenderingEventArgs	args = new XslRenderingEventArgs(writer);
				this.RecordXslStyleAttributeRendering(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region BeforeAuxiliaryRecordXslRender
		/// <summary>
		/// Represents the method that will handle the BeforeAuxiliaryRecordXslRender event.
		/// </summary>
		public delegate void BeforeAuxiliaryRecordXslRenderHandler(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the BeforeAuxiliaryRecordXslRender event of the WebDataGrid control.
		/// </summary>
		public event BeforeAuxiliaryRecordXslRenderHandler BeforeAuxiliaryRecordXslRender;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool BeforeAuxiliaryRecordXslRenderHandled { get { return this.BeforeAuxiliaryRecordXslRender != null; } }
		/// <summary>
		/// Called when the BeforeAuxiliaryRecordXslRender event has occured.
		/// </summary>
		public void OnBeforeAuxiliaryRecordXslRender(XmlTextWriter writer)
		{
			if (this.BeforeAuxiliaryRecordXslRenderHandled)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.BeforeAuxiliaryRecordXslRender(this.Grid, args);
			}
		}
		#endregion
		#region RowUpdated
		/// <summary>
		/// Represents the method that will handle the RowUpdated event.
		/// </summary>
		public delegate void RowUpdatedHandler(object sender, RecordUpdatedEventArgs e);
		/// <summary>
		/// Represents the RowUpdated event of the WebDataGrid control.
		/// </summary>
		public event RowUpdatedHandler RowUpdated;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool RowUpdatedHandled { get { return this.RowUpdated != null; } }
		/// <summary>
		/// Called when the RowUpdated event has occured.
		/// </summary>
		public bool OnRowUpdated()
		{
			if (this.RowUpdatedHandled)
			{
				// A fresh args object per raise; handlers request a forced data bind through
				// ForcedDataBound.
				RecordUpdatedEventArgs args = new RecordUpdatedEventArgs();
				this.RowUpdated(this.Grid, args);
				// The value left by the last handler to write ForcedDataBound is returned.
				return args.ForcedDataBound;
			}
			// No subscriber means no forced data bind.
			return false;
		}
		#endregion
		#region DataSourceSortReset
		/// <summary>
		/// Represents the method that will handle the DataSourceSortReset event.
		/// </summary>
		public delegate void DataSourceSortResetHandler(object sender, System.EventArgs e);
		/// <summary>
		/// Represents the DataSourceSortReset event of the WebDataGrid control.
		/// </summary>
		public event DataSourceSortResetHandler DataSourceSortReset;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool DataSourceSortResetHandled { get { return this.DataSourceSortReset != null; } }
		/// <summary>
		/// Called when the DataSourceSortReset event has occured.
		/// </summary>
		public void OnDataSourceSortReset()
		{
			if (this.DataSourceSortResetHandled)
				this.DataSourceSortReset(this.Grid, new System.EventArgs());
		}
		#endregion
		#region CaptionPostTextRendered
		/// <summary>
		/// Represents the method that will handle the CaptionPostTextRendered event.
		/// </summary>
		public delegate void CaptionPostTextRenderedHandler(object sender, RenderingXslEventArgs e);
		/// <summary>
		/// Represents the CaptionPostTextRendered event of the WebDataGrid control.
		/// </summary>
		public event CaptionPostTextRenderedHandler CaptionPostTextRendered;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool CaptionPostTextRenderedHandled { get { return this.CaptionPostTextRendered != null; } }
		/// <summary>
		/// Called when the CaptionPostTextRendered event has occured.
		/// </summary>
		public void OnCaptionPostTextRendered(XmlTextWriter writer)
		{
			if (this.CaptionPostTextRendered != null)
			{
				RenderingXslEventArgs	args = new RenderingXslEventArgs(writer);
				this.CaptionPostTextRendered(this.Grid, args);
			}
		}
		#endregion
		#region PartialResetToDefault
		/// <summary>
		/// Represents the method that will handle the PartialResetToDefault event.
		/// </summary>
		public delegate void PartialResetToDefaultHandler(object sender, System.EventArgs e);
		/// <summary>
		/// Represents the PartialResetToDefault event of the WebDataGrid control.
		/// </summary>
		public event PartialResetToDefaultHandler		PartialResetToDefault;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool										PartialResetToDefaultHandled { get { return this.PartialResetToDefault != null; } }
		/// <summary>
		/// Called when the PartialResetToDefault event has occured.
		/// </summary>
		public void OnPartialResetToDefault()
		{
			if (this.PartialResetToDefaultHandled)
				this.PartialResetToDefault(this.Grid, new System.EventArgs());
		}
		#endregion
		#region ContainerGridRowColSpanCalculating
		/// <summary>
		/// Represents the method that will handle the ContainerGridRowColSpanCalculating event.
		/// </summary>
		public delegate void ContainerGridRowColSpanCalculatingHandler(object sender, SpanCalculatingEventArgs e);
		/// <summary>
		/// Represents the ContainerGridRowColSpanCalculating event of the WebDataGrid control.
		/// </summary>
		public event ContainerGridRowColSpanCalculatingHandler ContainerGridRowColSpanCalculating;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool ContainerGridRowColSpanCalculatingHandled { get { return this.ContainerGridRowColSpanCalculating != null; } }
		/// <summary>
		/// Called when the ContainerGridRowColSpanCalculating event has occured.
		/// </summary>
		public int OnContainerGridSpanCalculating()
		{
			if (this.ContainerGridRowColSpanCalculating != null)
			{
				// Every handler gets the same args seeded with 0, so each sees the ColSpan left by
				// the handlers before it.
				SpanCalculatingEventArgs	args = new SpanCalculatingEventArgs(0);
				this.ContainerGridRowColSpanCalculating(this.Grid, args);
				// The value left by the last handler to write ColSpan is returned.
				return args.ColSpan;
			}
			// 0 is returned both with no subscriber and when handlers leave the seed unchanged.
			return 0;
		}
		#endregion
		#region GeneratingCellAttributes
		/// <summary>
		/// Represents the method that will handle the GeneratingCellAttributes event.
		/// </summary>
		public delegate void GeneratingCellAttributesHandler(object sender, GeneratingCellAttributesEventArgs e);
		/// <summary>
		/// Represents the GeneratingCellAttributes event of the WebDataGrid control.
		/// </summary>
		public event GeneratingCellAttributesHandler GeneratingCellAttributes;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool GeneratingCellAttributesHandled { get { return this.GeneratingCellAttributes != null; } }
		/// <summary>
		/// Called when the GeneratingCellAttributes event has occured.
		/// </summary>
		public void OnGeneratingCellAttributes(StringBuilder builder, GridRecordItem cell)
		{
			if (this.GeneratingCellAttributesHandled)
			{
				// The builder and cell go to every handler through one args object, so attributes
				// appended by one handler are visible to the next.
				GeneratingCellAttributesEventArgs	args = new GeneratingCellAttributesEventArgs(builder, cell);
				this.GeneratingCellAttributes(this.Grid, args);
			}
		}
		#endregion
		#region GroupingWalkRow
		/// <summary>
		/// Represents the method that will handle the GroupingWalkRow event.
		/// </summary>
		public delegate void GroupingWalkRowHandler(object sender, GroupingWalkRowInternalEventArgs e);
		/// <summary>
		/// Represents the GroupingWalkRow event of the WebDataGrid control.
		/// </summary>
		public event GroupingWalkRowHandler GroupingWalkRow;
		/// <summary>
		/// Indicates if the event is handled.
		/// </summary>
		public bool GroupingWalkRowHandled { get { return this.GroupingWalkRow != null; } }
		/// <summary>
		/// Called when the GroupingWalkRow event has occured.
		/// </summary>
		public void OnGroupingWalkRow(ContainerGridRecord row, Dictionary<string, Hashtable> columnData, bool previousRowExpanded, bool endsGroup)
		{
			if (this.GroupingWalkRowHandled)
			{
				// The four values are passed through as given for every handler.
				GroupingWalkRowInternalEventArgs	args = new GroupingWalkRowInternalEventArgs(row, columnData, previousRowExpanded, endsGroup);
				this.GroupingWalkRow(this.Grid, args);
			}
		}
		#endregion
		#region ContainerGridRecordExpandedChanged
		/// <summary>
		/// Represents the method that will handle the ContanerGridRowExpandedChanged event.
		/// </summary>
		public delegate void ContainerGridRecordExpandedChangedHandler(object sender, ContainerRowEventArgs args);
		/// <summary>
		/// Represents the ContanerGridRowExpandedChanged event of the WebDataGrid instance.
		/// </summary>
		public event ContainerGridRecordExpandedChangedHandler ContainerGridRecordExpandedChanged;
		/// <summary>
		/// Returns whether this event is handled.
		/// </summary>
		public bool ContainerGridRecordExpandedChangedHandled
		{
			get { return this.ContainerGridRecordExpandedChanged != null; }
		}
		/// <summary>
		/// Called when the ContanerGridRowExpandedChanged event is raised.
		/// </summary>
		public void OnContainerGridRecordExpandedChanged(ContainerGridRecord row)
		{
			if (this.ContainerGridRecordExpandedChangedHandled)
			{
				ContainerRowEventArgs args = new ContainerRowEventArgs(row);
				this.ContainerGridRecordExpandedChanged(this.Grid, args);
			}
		}
		#endregion
		#region GeneratingFooterAttributes
		/// <summary>
		/// Represents the method that will handle the GeneratingFooterAttributes event.
		/// </summary>
		public delegate bool GeneratingFooterAttributesHandler(object sender, GeneratingFooterAttributesEventArgs e);
		/// <summary>
		/// Represents the GeneratingFooterAttributes event of the WebDataGrid instance.
		/// </summary>
		public event GeneratingFooterAttributesHandler	GeneratingFooterAttributes;
		/// <summary>
		/// Indicates whether event if handled.
		/// </summary>
		public bool										GeneratingFooterAttributesHandled { get { return this.GeneratingFooterAttributes != null; } }
		/// <summary>
		/// Raises the GeneratingFooterAttributes event of the WebDataGrid instance.
		/// </summary>
		public bool OnGeneratingFooterAttributes(GridFieldFooterCaption footer, GridFieldFooterCaption sibling)
		{
			if (this.GeneratingFooterAttributesHandled)
			{
				GeneratingFooterAttributesEventArgs	args = new GeneratingFooterAttributesEventArgs(footer, sibling);
				// The delegate returns bool. With several subscribers, a multicast call runs them
				// all but hands back only the last handler's result; earlier results are
				// discarded.
				return this.GeneratingFooterAttributes(this.Grid, args);
			}
			// With no subscriber the result is true, the same as a single handler returning true.
			return true;
		}
		#endregion
		#region BeforeRenderingFooterSizeRow
		/// <summary>
		/// Represents the method that will handle the BeforeRenderingFooterSizeRow event.
		/// </summary>
		public delegate void BeforeRenderingFooterSizeRowHandler(object sender, CancelEventArgs e);
		/// <summary>
		/// Represents the BeforeRenderingFooterSizeRow event of the WebDataGrid instance.
		/// </summary>
		public event BeforeRenderingFooterSizeRowHandler BeforeRenderingFooterSizeRow;
		/// <summary>
		/// Indicates if the event is being handled.
		/// </summary>
		public bool BeforeRenderingFooterSizeRowHandled { get { return this.BeforeRenderingFooterSizeRow != null; } }
		/// <summary>
		/// Called before the WebDataGrid instance renders the size row for the footer.
		/// </summary>
		public bool OnBeforeRenderingFooterSizeRow()
		{
			if (this.BeforeRenderingFooterSizeRowHandled)
			{
				// Constructed uncancelled, so only a handler can suppress the footer size row.
				CancelEventArgs	args = new CancelEventArgs(false);
				this.BeforeRenderingFooterSizeRow(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region FooterXslRendering
		/// <summary>
		/// Represents the method that will handle the FooterXslRender event.
		/// </summary>
		public delegate void FooterXslRenderHandler(object sender, CancelRenderingXslEventArgs e);
		/// <summary>
		/// Occurs during the XSLT transformation when the footer of the grid is being rendered. The
		/// event is cancellable.
		/// </summary>
		public event FooterXslRenderHandler	FooterXslRender;
		/// <summary>
		/// Specifies whether the event is being handled.
		/// </summary>
		public bool							FooterXslHeaderHandled { get { return this.FooterXslRender != null; } }
		/// <summary>
		/// Called before the WebDataGrid instance renders the footer.
		/// </summary>
		public bool OnFooterXslRender(XmlTextWriter writer)
		{
			if (this.FooterXslRender != null)
			{
				CancelRenderingXslEventArgs	args = new CancelRenderingXslEventArgs(writer);
				this.FooterXslRender(this.Grid, args);
				// Cancel is read after every handler has run; the last write wins.
				return args.Cancel;
			}
			// No subscriber means not cancelled.
			return false;
		}
		#endregion
		#region GridFieldsFilled
		/// <summary>
		/// Represents the method that will handle the GridFieldsFilled event.
		/// </summary>
		public delegate void GridFieldsFilledHandler(object sender);
		/// <summary>
		/// Occurs after the WebDataGrid instance's Columns are compiled.
		/// </summary>
		public event GridFieldsFilledHandler GridFieldsFilled;
		/// <summary>
		/// Represents whether the event is being handled.
		/// </summary>
		public bool GridFieldsFilledHandled { get { return this.GridFieldsFilled != null; } }
		/// <summary>
		/// Called when the GridFieldsFilled event of the WebDataGrid control has occured.
		/// </summary>
		public void OnGridFieldsFilled(object sender)
		{
			// The caller's sender is forwarded, not Grid.
			if (this.GridFieldsFilled != null)
				this.GridFieldsFilled(sender);
		}
		#endregion
	}
}
