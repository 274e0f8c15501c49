using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Web;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Persistence;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// Base class for all controls bound to a hierarchical data-provider.
	/// </summary>
    public abstract class HierarchicalDataBoundControlMain : HierarchicalDataBoundControl, IDataBoundControl, IControlMain, INamingContainer, IPostBackDataHandler, IScriptControl, IControlCallback, IUltraLicensedComponent
	{
		private object _dataSource;
		private object _currentDataSource;
		private DataBindingManager _dataBindingManager;
		private RootItem _rootItem;
		private DataBindingCollection _bindings;
		private bool _isDataBound;

		

		/// <summary>
		/// These short keys name the slots in RunBot state; changing one breaks state that was
		/// saved under the old key.
		/// </summary>
		private const string DataSourceIDID = "D2";
		private const string DataMemberID = "D3";
		private const string RootDataMemberID = "D4";

		private RunBot _runBot;
		private RendererBase _renderer;
		private Control _templateControl;

		/// <summary>
		/// Creates the control and obtains its license.
		/// </summary>
		public HierarchicalDataBoundControlMain()
		{
			// A NullReferenceException from the license lookup is swallowed, so the control is
			// still built with a null license.
			try
			{
				license = UltraLicenseProvider.GetLicense(this);
			}
			catch (NullReferenceException)
			{
			}
		}

		/// <summary>
		/// Items collection.
		/// <see cref="HierarchicalObjectCollection"/>
		/// </summary>
		protected internal virtual HierarchicalObjectCollection CreateItemsCollection(HierarchicalUIObject item)
		{
			return null;
		}

		/// <summary>
		/// Creates hierarchical UI object.
		/// <see cref="HierarchicalUIObject"/>
		/// </summary>
		protected internal virtual HierarchicalUIObject CreateItem() 
		{
			return null;
		}

		/// <summary>
		/// Gets the data binding manager for the control.
		/// <see cref="DataBindingManager"/>
		/// </summary>
		protected internal DataBindingManager DataBindingManager
		{
			get
			{
				// The manager is created lazily through the factory; the base factory returns
				// null, so derived controls must override it.
				if (_dataBindingManager == null)
				{
					_dataBindingManager = CreateDataBindingManager(this);
				}

				return _dataBindingManager;
			}
		}

		/// <summary>
		/// Gets the <see cref="DataBindingCollection" /> collection of <see cref="DataBinding"/> objects.
		/// <see cref="DataBindingCollection"/>
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual DataBindingCollection DataBindings
		{
			get
			{
				if (_bindings == null)
				{
					_bindings = new DataBindingCollection();
				}

				return _bindings;
			}
		}

		/// <summary>
		/// Gets/Sets the root data member. (Note: This property is relevant when the data source is a DataSet or a Navigation Data Provider)
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]		
		[LocalizedDescription("LD_HDBCM_P_RootDataMember")]
		public virtual string RootDataMember
		{
			get 
			{
				// Data member, root data member and data source ID are kept in RunBot state, not
				// in fields, so they last across postbacks.
				return this.RunBot.GetValue(HierarchicalDataBoundControlMain.RootDataMemberID, string.Empty);
			}
			set 
			{
				this.RunBot.SetValue(HierarchicalDataBoundControlMain.RootDataMemberID, value);
				// Every data property setter calls OnDataPropertyChanged so the control knows it
				// must be bound again.
				OnDataPropertyChanged();
			}
		}

		
		/// <summary>
		/// Holds root level of the data structure
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public RootItem RootItem
		{
			get
			{
				if (_rootItem == null)
				{
					_rootItem = new RootItem(this);
				}

				return _rootItem;
			}
		}

		/// <summary>
		/// ID of the datasource control.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]		
		public override string DataSourceID
		{
			get 
			{
				return this.RunBot.GetValue(HierarchicalDataBoundControlMain.DataSourceIDID, string.Empty);
			}
			set 
			{ 				
				this.RunBot.SetValue(HierarchicalDataBoundControlMain.DataSourceIDID, value);
				OnDataPropertyChanged();
			}
		}

		/// <summary>
		/// Holds the value of the data source.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object DataSource
		{
			get { return _dataSource; }
			set 
			{ 
				_dataSource = value;
				OnDataPropertyChanged();
			}
		}

		/// <summary>
		/// Sets/Gets the data member.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]		
		[LocalizedDescription("LD_HDBCM_P_DataMember")]
		public virtual string DataMember
		{
			get 
			{
				return this.RunBot.GetValue(HierarchicalDataBoundControlMain.DataMemberID, string.Empty);
			}
			set 
			{
				this.RunBot.SetValue(HierarchicalDataBoundControlMain.DataMemberID, value);
				OnDataPropertyChanged();
			}
		}

		internal bool ForceDataBinding
		{
			get { return base.RequiresDataBinding; }
		}

		/// <summary>
		/// This property provides access to the <see cref="CustomAJAXResponse"/> object that controls the web control response in custom ajax callbacks.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomAJAXResponse CustomAJAXResponse
		{
			get
			{
				return this.RunBot.CustomAJAXResponse;
			}
		}

		/// <summary>
		/// Performs any operations that require a single time global initialization.
		/// </summary>
		/// <param name="e">Event arguments <see cref="EventArgs"/></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			AppSettings.Initialize();
			this.StyleBot.HandleOnInit(this);
			this.RunBot.HandleOnInit(this.Context);
			EnsureTemplates();
		}
		/// <summary>
		/// Handles the <see cref="System.Web.UI.Control.Load"/> event of the control.
		/// </summary>
		/// <param name="e">Event arguments.<see cref="EventArgs"/></param>
		protected override void OnLoad(EventArgs e)
		{			
			base.OnLoad(e);
			EnsureTemplates();
		}
		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.PreRender" />  event and registers style and client side state information prior to rendering on the client.
		/// </summary>
		/// <param name="e">
		/// <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnPreRender(System.EventArgs e)
		{
			if (this.Page != null)
			{
				// Registering for postback makes LoadPostData run on every postback, even when no
				// field of this control was posted.
				this.Page.RegisterRequiresPostBack(this);
			}

			base.OnPreRender(e);

			// With script combining on, this control's scripts are merged into the ScriptManager's
			// composite script, which is reached through reflection.
			if (AppSettings.IsPageScriptCombiningEnabled(this.Page))
			{
				IEnumerable references = this.RunBot.GetScriptReferences();
                IEnumerable comb = null;

                // the CompositeScript property is reached through reflection
				System.Reflection.PropertyInfo propInfo = System.Web.UI.ScriptManager.GetCurrent(this.Page).GetType().GetProperty("CompositeScript");
				if (propInfo != null)
				{
					// The ScriptManager is looked up once per call; when the page has none, the
					// NullReferenceException below becomes a clearer InvalidOperationException.
					object profiler = propInfo.GetGetMethod().Invoke(System.Web.UI.ScriptManager.GetCurrent(this.Page), null);
					comb = (IEnumerable)profiler.GetType().GetProperty("Scripts").GetGetMethod().Invoke(profiler, null);

					ArrayList keys = new ArrayList();
					foreach (ScriptReference sr in comb)
					{
						keys.Add(sr.Name);
					}

					// The composite script must announce that it has loaded, so each script added
					// to it has its own notification turned off.
					profiler.GetType().GetProperty("NotifyScriptLoaded").GetSetMethod().Invoke(profiler, new object[] { true });

					foreach (ScriptReference sr in references)
					{
						// Script names already in the composite are skipped, so a script shared by
						// several controls is added only once.
						if (!keys.Contains(sr.Name))
						{
							keys.Add(sr.Name);
							sr.NotifyScriptLoaded = false;
							((ScriptReferenceCollection)comb).Add(sr);
						}
					}

					if (!DesignMode)
					{
						try
						{
							System.Web.UI.ScriptManager.GetCurrent(this.Page).RegisterScriptControl<HierarchicalDataBoundControlMain>(this);
							// Only on this path are the descriptors registered here during
							// PreRender; on the other paths Render registers them through RunBot.
							System.Web.UI.ScriptManager.GetCurrent(this.Page).RegisterScriptDescriptors(this);
						}
						catch (NullReferenceException)
						{
							throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
						}
					}
				}
				else if (!DesignMode)
				{
					try
					{
						System.Web.UI.ScriptManager.GetCurrent(this.Page).RegisterScriptControl<HierarchicalDataBoundControlMain>(this);
					}
					catch (NullReferenceException)
					{
						throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
					}
				}
			}
			else
			{
				if (!DesignMode)
				{
					try
					{
						System.Web.UI.ScriptManager.GetCurrent(this.Page).RegisterScriptControl<HierarchicalDataBoundControlMain>(this);
					}
					catch (NullReferenceException)
					{
						throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
					}
				}
			}

			// setup the templates etc.
			EnsureTemplates();

			// RunBot and StyleBot run their PreRender steps last, after scripts and templates are
			// set up.
			this.RunBot.HandlePreRender();
			this.StyleBot.HandlePreRender();
		}
		/// <summary>
		/// Binds a data source to the invoked server control and all its child controls.
		/// </summary>
		public override void DataBind()
		{
			// we don't want to databind twice
			if (_isDataBound && Page != null && !Page.IsPostBack)
			{
				return;
			}

			OnDataBinding(EventArgs.Empty);

			// DataSource and DataSourceID are exclusive; setting both fails with an exception.
			if (DataSource != null && DataSourceID.Length > 0)
			{
				throw new InvalidOperationException(SR.GetString("DataBot_MultipleDataSources", new Object[] { ID }));
			}

			_currentDataSource = GetDataSource();
			if (DataBindings == null)
			{
				return;
			}
			// With no data source found, the binding request is cleared but the control is not
			// marked as bound and OnDataBound is not raised.
			if (_currentDataSource == null)
			{

				base.RequiresDataBinding = false;
				return;
			}


			// The manager can be null when CreateDataBindingManager is not overridden; that would
			// throw here.
			DataBindingManager.DataBind(_currentDataSource);

			// These steps run only after a successful bind, so a failed bind leaves
			// RequiresDataBinding set.
			base.RequiresDataBinding = false;
			MarkAsDataBound();
			_isDataBound = true;
			OnDataBound(EventArgs.Empty);			
		}

		/// <summary>
		/// Gets the data source object.
		/// </summary>
		protected internal virtual object GetDataSource()
		{
			// if only the DataSource is set, use that value.
			if (DataSourceID.Length == 0 && DataSource != null)
			{
				return DataSource;
			}
			
			String dataSourceID = DataSourceID;
			if (dataSourceID.Length != 0)
			{

				Control c = DataBot.FindDataSourceControl(this, dataSourceID, IsDesignMode);

				// A missing data source control throws only at run time; in design mode null is
				// returned.
				if (!this.RunBot.DesignMode && c == null)
				{
					throw new Exception(SR.GetString("DataBot_DataSourceDoesntExist", new object[] { this.ID, dataSourceID }));
				}

				return c;
			}			

			// Null here means no source is set; DataBind then ends without binding.
			return null;
		}

		/// <summary>
		/// Indicates that data needs to be rebound.
		/// </summary>
		protected virtual void OnDataSourceViewChanged(object sender, EventArgs e)
		{
			this.RequiresDataBinding = true;
		}

		/// <summary>
		/// Gets whether data has been bound to the invoked server control and all its child controls. 
		/// </summary>
		protected internal bool IsDataBound
		{
			get { return _isDataBound; }
		}

		/// <summary>
		/// A <see cref="RunBot"/> object used to store state for page processing. See RunBot for more details.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RunBot RunBot
		{
			get
			{
				// RunBot is created on first access; nearly every property reads and writes
				// through it, so it must be available from construction on.
				if (_runBot == null)
				{
					_runBot = CreateRunBot();
				}

				return _runBot;
			}
		}

		/// <summary>
		/// Creates RunBot object.
		/// <see cref="RunBot"/>
		/// </summary>
		protected virtual RunBot CreateRunBot()
		{
			return new RunBot(this);
		}
		/// <summary>
		/// Handles application styles.
		/// <see cref="AppStyling.StyleBot"/>
		/// </summary>
		protected Infragistics.Web.UI.Framework.AppStyling.StyleBot StyleBot
		{
			get { return RunBot.StyleBot; }
		}

		/// <summary>
		/// Factory method that allows for creation of the client event object.
		/// </summary>
		/// <returns></returns>
		protected virtual ClientEventsBase CreateClientEvents()
		{
			return null;
		}
		/// <summary>
		/// Returns the client events object.
		/// <see cref="ClientEventsBase"/>
		/// </summary>
		protected ClientEventsBase GetClientEventsObject()
		{
			if (RunBot.ClientEvents == null)
			{
				RunBot.ClientEvents = CreateClientEvents();
			}

			return RunBot.ClientEvents;
		}


		/// <summary>
		/// Client events property used to inline client events in the element definition.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeClientEvents()
		{
			// HasClientEvents is checked first so ClientEvents is not read while it is null.
			return RunBot.HasClientEvents && !RunBot.ClientEvents.IsEmpty;
		}

		/// <summary>
		/// Reset client events collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetClientEvents()
		{
			if (ShouldSerializeClientEvents())
			{
				RunBot.ClientEvents.Reset();
			}
		}
		/// <summary>
		/// A <see cref="RendererBase"/> object used to render the control using a template. See RendererBase for more details.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RendererBase Renderer
		{
			get
			{
				// The renderer is created and wired up only once; a renderer assigned through the
				// setter is used as is and is not wired to the control, RunBot or StyleBot.
				if (_renderer == null)
				{
					_renderer = CreateRenderer();
					_renderer._control = this;
					_renderer._runBot = RunBot;
					_renderer._styleBot = this.StyleBot;
				}

				return _renderer;
			}
			set { _renderer = value; }
		}

		/// <summary>
		/// Creates renderer object.
		/// <see cref="RendererBase"/>
		/// </summary>
		protected virtual RendererBase CreateRenderer()
		{
			return null;
		}
		
		#region Script methods
		/// <summary>
		/// Gets the <see cref="T:System.Web.UI.ScriptDescriptor" /> objects that represent the ECMAScript (JavaScript) client component that is associated with the server control.
		/// </summary>
		/// <returns>
		/// The script descriptors for the control.
		/// </returns>
		/// <remarks>
		/// This string is not resolved when it is returned. The server control assumes that the 
		/// .js file has been attached to the page. When the ASP.NET AJAX 
		/// framework registers the script for partial-page updates, the script file 
		/// is registered with the System.Web.UI.ScriptManager object, which converts the application 
		/// path to an absolute application path. This is because the script for a partial-page 
		/// update is not processed by the browser as it would be during a regular page render.
		/// </remarks>
		IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
		{
			// The client component is always described as "ExtenderBase" with the control's
			// ClientID as its ID.
			ScriptBehaviorDescriptor scriptControlDescriptor = new ScriptBehaviorDescriptor("ExtenderBase", this.ClientID);
			scriptControlDescriptor.ID = this.ClientID;
			
			this.RunBot.PopulateScriptDescriptor(scriptControlDescriptor);
			
			yield return scriptControlDescriptor;
		}

		/// <summary>
		/// Gets the <see cref="T:System.Web.UI.ScriptReference" /> array that defines script resources that the control requires.
		/// </summary>
		/// <returns>
		/// The script references for the control.
		/// </returns>
		IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
		{
			return this.RunBot.GetScriptReferences();
		}
		#endregion // Script methods

		RunBot IControlMain.RunBot
		{
			get { return this.RunBot; }
		}

		Control IControlMain.TemplateContainerControl
		{
			get
			{
				return TemplateContainerControl;
			}
		}

		bool IControlMain.IsTemplateContainerControlCreated
		{
			get
			{
				return _templateControl != null;
			}
		}

		/// <summary>
		/// Outputs control content to a provided <see cref="T:System.Web.UI.HtmlTextWriter"></see> object and stores tracing information about the control if tracing is enabled.
		/// </summary>
		/// <param name="writer">
		/// The <see cref="T:System.Web.UI.HtmlTextWriter"></see> object that receives the control content.
		/// </param>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.RunBot.HandleRenderContents(writer, this.Renderer);
		}

		/// <summary>
		/// Respond to the HttpRequest by setting up children controls for the control.
		/// </summary>
		protected override void CreateChildControls()		
		{
			base.CreateChildControls();

			// Client data is loaded after the base child controls are created and before the
			// templates are ensured.
			this.RunBot.LoadClientData();

			EnsureTemplates();
		}

		/// <summary>
		/// Renders the <see cref="T:System.Web.UI.WebControls.WebControl"></see> to output
		/// </summary>
		/// <param name="writer">
		/// An <see cref="T:System.Web.UI.HtmlTextWriter"></see> that represents the output stream to render HTML content on the client.
		/// </param>
		protected override void Render(HtmlTextWriter writer)
		{
			this.RenderContents(writer);


			// Script descriptors are registered after the contents are written; no outer tag is
			// rendered, because Render skips the base class.
			this.RunBot.RegisterScriptDescriptors();

		}
	
		/// <summary>
		/// Gets and sets the name of the stylesheet to be used to render the <see cref="Component"/>.  
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The StyleSetName is defined in the Web.Config File 
		/// and associates a Style Name with a relative path to a stylesheet (.css) file.&nbsp; 
		/// </p>
		/// <p class="body">
		/// Pre-defined Infragistics StyleSet names include <b>NetAdvantage</b>, <b>Outlook2007</b>&nbsp;and
		/// <b>Office2007</b>. When defined with the Style Name, Infragistics styles are dynamically loaded from the 
		/// web.config file as shown below:
		/// </p>
		/// 
		/// <p class="body">
		/// <code>&lt;add key=&quot;NetAdvantageStyles&quot; value=&quot;/ig_common/Styles/ig_shared.css&quot; /&gt;
		/// <br />&lt;add key=&quot;Outlook2007Styles&quot; value=&quot;/ig_common/Outlook2007/ig_shared.css&quot; /&gt;
		/// <br />&lt;add key=&quot;Office2007Styles&quot; value=&quot;/ig_common/Office2007/ig_shared.css&quot; /&gt;</code>
		/// </p>
		/// 
		/// <seealso cref="Infragistics.Web.UI.DesignerFx.StyleSetNameEditor">Style Set Name Editor</seealso>
		/// </remarks>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetName")]
		[Editor("Infragistics.Web.UI.DesignerFx.StyleSetNameEditor", typeof(UITypeEditor))]
		[DefaultValue("")]
		public virtual string StyleSetName
		{
			get
			{
				return this.RunBot.StyleSetName;
			}
			set
			{
				this.RunBot.StyleSetName = value;
			}
		}

		/// <summary>
		/// Gets and sets a custom path to the stylesheet (.css) file used to style the Editor control. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The StyleSetPath specifies the local .css file to be used when styling the Control.&nbsp;
		/// When StyleSetPath is undefined or empty, internal Infragistics default styles will be used. 
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetPath")]
		[DefaultValue("")]
		[PersistenceIgnore]
		public virtual string StyleSetPath
		{
			get
			{
				return this.RunBot.StyleSetPath;
			}
			set
			{
				this.RunBot.StyleSetPath = value;
			}
		}
		/// <summary>
		/// Creates template container control, if not already created.
		/// </summary>
		public virtual void EnsureTemplates()
		{
		}
		/// <summary>
		/// Clears templates. Disposes <see cref="System.Web.UI.ITemplate"/>. 
		/// </summary>
		public virtual void ClearTemplates() 
		{
		}
		/// <summary>
		/// Gets a template container control that hosts <see cref="System.Web.UI.ITemplate"/>.
		/// </summary>
		protected internal virtual Control TemplateContainerControl
		{
			get
			{
				// The template container is created once through RunBot;
				// IsTemplateContainerControlCreated reports whether this has happened yet.
				if (_templateControl == null)
				{
					_templateControl = this.RunBot.CreateTemplateContainerControl();
				}

				return _templateControl;
			}
		}

		/// <summary>
		/// Saves view state.
		/// </summary>
		/// <returns><see cref="System.Object"/></returns>
		protected override object SaveViewState()
		{
			
			// RunBot gets to prepare its state before the slots are saved.
			RunBot.HandleSaveViewState();

			// The slot order is fixed: 0 base, 1 client events or null, 2 RunBot, 3 ControlStyle.
			// LoadViewState reads them by these indexes, so both must change together.
			ArrayList state = new ArrayList(4);

			state.Add((object)base.SaveViewState());
			state.Add(!RunBot.HasClientEvents ? null : ((IStateManager)RunBot.ClientEvents).SaveViewState());
			state.Add(((IStateManager)RunBot).SaveViewState());
			state.Add(((IStateManager)ControlStyle).SaveViewState());

			return state;

		}

		/// <summary>
		/// Restores view state.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			ArrayList state = savedState as ArrayList;
			// State with fewer than two entries is ignored, but RunBot.HandleLoadViewState still
			// runs afterwards.
			if (state != null && state.Count > 1)
			{
				base.LoadViewState(state[0]);

				if (state[1] != null)
				{
					// Client events are created only when saved state exists for them; the factory
					// may return null, and then that state is dropped.
					ClientEventsBase clientEvents = GetClientEventsObject();
					if (clientEvents != null)
					{
						((IStateManager)clientEvents).LoadViewState(state[1]);
					}
				}

				if (state[2] != null)
				{
					((IStateManager)RunBot).LoadViewState(state[2]);
				}

				if (state[3] != null)
				{
					((IStateManager)ControlStyle).LoadViewState(state[3]);
				}
			}

			RunBot.HandleLoadViewState();

		}

		/// <summary>
		/// Turns on view state change tracking.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			
			// Asking for the client events object creates it here if needed, so its changes are
			// tracked from this point on.
			ClientEventsBase clientEvents = GetClientEventsObject();
			if (clientEvents != null)
			{
				((IStateManager)clientEvents).TrackViewState();
			}

			((IStateManager)RunBot).TrackViewState();
		}


		/// <summary>
		/// Tracks and retrieves changes to user input data.
		/// </summary>
		/// <param name="postDataKey"><see cref="System.String"/></param>
		/// <param name="postCollection"><see cref="System.Collections.Specialized.NameValueCollection"/></param>
		/// <returns>true if value is changed, false otherwise.</returns>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// This uses the field, not the property; it assumes RunBot was already created earlier
			// in the life cycle.
			return _runBot.HandleLoadPostData(postDataKey, postCollection);
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			RaisePostDataChangedEvent();
		}

		/// <summary>
		/// Virtual method to respond to the changes passed into <see cref="LoadPostData"/>.
		/// </summary>
		protected virtual void RaisePostDataChangedEvent()
		{
			// A pending bind is done before post data changes are raised, so the handlers see
			// bound items.
			if (RequiresDataBinding)
			{
				DataBind();
			}

			_runBot.HandleRaisePostDataChangedEvent();
		}

		/// <summary>
		/// Property determines whether Ajax ViewState functionality is enabled.
		/// </summary>
		[LocalizedDescription("LD_IControlCallback_P_EnableAjaxViewState")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceIgnore]
		public bool EnableAjaxViewState
		{
			get
			{
				// The default is true when nothing is stored.
				return RunBot.GetValue("AjaxViewStateID", true);
			}
			set
			{
				RunBot.SetValue("AjaxViewStateID", value);
			}
		}

		

		#region IControlCallback Members
		void IControlCallback.CallbackCreated(CallbackObject callbackObject)
		{
			CallbackCreated(callbackObject);
		}

		void IControlCallback.CallbackRender(CallbackObject callbackObject)
		{
			CallbackRender(callbackObject);
		}
		void IControlCallback.RaiseCallbackEvent(string argument)
		{
			RunBot.HandleRaiseCallbackEvent(argument);
		}
		#endregion // IControlCallback Members

		/// <summary>
		/// Notifies control that the callback was created.
		/// </summary>
		/// <param name="callbackObject">A <see cref="CallbackObject"/> object.</param>
		protected virtual void CallbackCreated(CallbackObject callbackObject) { }
		/// <summary>
		/// Notifies control that the callback was re-rendered.
		/// </summary>
		/// <param name="callbackObject">A <see cref="CallbackObject"/> object.</param>
		protected virtual void CallbackRender(CallbackObject callbackObject) { }

		#region IDataBoundControl Members

		DataSourceSelectArguments IDataBoundControl.CreateDataSourceSelectArguments()
		{
			return CreateDataSourceSelectArguments();
		}

		/// <summary>
		/// Creates a valid set of arguments for the select method.
		/// </summary>
		/// <returns>
		/// Returns empty arguments.
		/// </returns>
		protected virtual DataSourceSelectArguments CreateDataSourceSelectArguments()
		{
			return new DataSourceSelectArguments();
		}

		string IDataBoundControl.DataKeyFields
		{
			get
			{
				return String.Empty;
			}
			set
			{				
			}
		}

		void IDataBoundControl.ClearDataItems()
		{
			ClearDataItems();
		}

		/// <summary>
		/// Clears data items.
		/// </summary>
		protected virtual void ClearDataItems()
		{
			
		}
		/// <summary>
		/// Creates a <see cref="DataBindingManager"/> object.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		protected virtual DataBindingManager CreateDataBindingManager(WebControl control)
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Applies control state, abstract on the base class, implemented on the derived classes.
		/// </summary>
		protected internal virtual void ApplyControlState()
		{

		}

		/// <summary>
		/// Disposes 'UltraLicense' object.
		/// </summary>
		public override void Dispose()
		{
			// The license is released once and set to null, so a second Dispose call does nothing
			// to it.
			if (this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}

		UltraLicense license;

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return license;
			}
		}

        #region CR 11230 7.1 Virtual paging

        /// <summary>
        /// Gets the width.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Unit WidthOfControl
		{
			get 
			{
				return this.RunBot.WidthOfControl;
			}
		}

		/// <summary>
		/// Gets the height.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Unit HeightOfControl
		{
			get 
			{
				return this.RunBot.HeightOfControl;
			}
		}


		#endregion  //CR 11230 7.1 Virtual paging		
		
		#region Veracode
		
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool IsDesignMode
		{
			get
			{
				return DesignMode;
			}
		}

		#endregion // Veracode

		#region OptimizeCollectionsState

		/// <summary>
		/// Gets/sets whether collection client-side objects like Tabs or PathCollection 
		/// will be optimized and their ViewState will be cached indefinitely on the server, 
		/// thus turning hidden fields into a collection of simple indexes, 
		/// not human-readable strings, which are subject of the Viewstate size reduction.
		/// </summary>
		/// <remarks><para class="note"><b>Note</b>
		/// In the controls, which make use of the respective functionality, Viewstate caching on 
		/// the server is enabled by default, so if not needed - you have to disable it explicitly.</para>
		/// </remarks>
		[Browsable(false)]
		[DefaultValue(true)]
		[PersistenceIgnore]
		public virtual bool OptimizeCollectionsState
		{
			// The default is true, so optimization is on unless it is turned off explicitly.
			get { return this.RunBot.GetValue("scstovs", true); }
			set { this.RunBot.SetValue("scstovs", value); }
		}

		/// <summary>
		/// Gets a value indicating whether <see cref="OptimizeCollectionsState"/> is supported by the control.
		/// </summary>
		protected internal virtual bool IsOptimizeCollectionsStateSupported
		{
			get { return false; }
		}

		#endregion // OptimizeCollectionsState

		/// <summary>
		/// Enables the client-side JavaScript to be embedded into the markup or for it to be referenced through external javascript script instead. 
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("CM_P_EnableEmbeddedJavaScript")]
		[PersistenceIgnore]
		public virtual bool EnableEmbeddedJavaScript
		{
			get
			{
				return this.RunBot.EnableEmbeddedJavaScript;
			}
			set
			{
				this.RunBot.EnableEmbeddedJavaScript = value;
			}
		}

		#region Enabled
		/// <summary>
		/// Gets a value indicating whether the control is enabled.
		/// </summary>
		/// <remarks>
		/// The actual enabled state of the control is determined by the combination of its individual value and the enabled state of its parent.
		/// </remarks>
		public override bool Enabled
		{
			get
			{
				// The control counts as enabled only when both its own setting and its parent's
				// enabled state are true; the setter stores only its own setting.
				return base.Enabled && RunBot.ParentEnabled;
			}
			set
			{
				base.Enabled = value;
			}
		} 
		#endregion // Enabled

		#region InsecureSubmitTokens

		/// <summary>
		/// Gets/sets a list of pipe-separated tokens for additional constraints to be placed 
		/// on the action that can be performed by the requested HTML form element.
		/// </summary>
		/// <seealso cref="InsecureSubmitTokens"/>
		[LocalizedDescription("LD_ControlMain_P_InsecureSubmitTokens")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.StringListWithPipesUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string InsecureSubmitTokensAsString
		{
			get { return this.RunBot.InsecureSubmitTokensAsString; }
			set { this.RunBot.InsecureSubmitTokensAsString = value; }
		}

		/// <summary>
		/// Gets/sets an array containing a list of tokens for additional constraints to be placed 
		/// on the action that can be performed by the requested HTML form element.
		/// </summary>
		/// <seealso cref="InsecureSubmitTokensAsString"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string[] InsecureSubmitTokens
		{
			get { return this.RunBot.InsecureSubmitTokens; }
			set { this.RunBot.InsecureSubmitTokens = value; }
		} 
		#endregion // InsecureSubmitTokens
	}
}
