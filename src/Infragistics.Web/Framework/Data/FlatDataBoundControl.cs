using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.Caching;
using ddi = Infragistics.Documents.Report.Document;
using Infragistics.Documents.Word;
using Infragistics.Documents.Excel;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI;
using Infragistics.Security;
namespace Infragistics.Web.UI.Framework.Data
{
	#region FlatDataBoundControl class
	/// <summary>
	/// Control that has a DataSourceObject beneath it.
	/// </summary>
	public abstract class FlatDataBoundControl : DataBoundControl, IControlMain, IDataBoundControl, INamingContainer, IPostBackDataHandler, System.Web.UI.IScriptControl, IControlCallback, IUltraLicensedComponent
	{
		#region Member Variables

		private bool _enableDataSummarization;
		private bool _requireSortableCol;
		private bool _requireFilterableCol;
		private bool _customBinding;
		private Hashtable _unboundValues;
		private DataFieldCollection _unboundFields;

		private object _dataSource;
		private DataSourceObject _dataSourceObject;
		private bool _dataSourceObjectValid;
		private string _dataKeyFields = string.Empty;

		private Control _templateControl;

		private RendererBase _renderer;
		private RunBot _runBot;

		#endregion Member Variables

		public FlatDataBoundControl()
		{
            try
            {
                // If the provider throws NullReferenceException, license stays null; Dispose and
                // the License property accept that.
                license = UltraLicenseProvider.GetLicense(this);
            }
            catch (NullReferenceException)
            {
                // In VS designer, we can encounter a NullReferenceException.  Avoid failing; no license will be set.
            }
        }


		#region AppStyling Properties
		/// <summary>
		/// Gets or sets the Style Set name used by this control.
		/// </summary>
		/// <value>A Style Set name.  Default value is a zero-length String.</value>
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
		/// Gets or sets the Style Set path used by this control.
		/// </summary>
		/// <value>A Style Set path.  Default value is a zero-length String.</value>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetPath")]
		[DefaultValue("")]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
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
		#endregion AppStyling Properties

		#region Core properties
		/// <summary>
		/// Called to determine whether a control requires to call DataBind.
		/// Can be used to suppress the repeated data binding.
		/// </summary>
	    protected virtual bool RequiresDataBinding
	    {
            get { return base.RequiresDataBinding; }
            set { base.RequiresDataBinding = value; }
	    }
		protected internal virtual bool EnableDataSummarization
		{
			get
			{
				return this._enableDataSummarization;
			}
			set
			{
				this._enableDataSummarization = value;

				// Each of these flag setters stores the value locally and, if the wrapper already
				// exists, pushes it to the live view too. If the wrapper does not exist yet,
				// GetDataSourceObject copies the stored value in when it is built.
				if ( this.HasDataSourceObject && 
                    this.GetDataView() != null )
				{
					this.GetDataView().EnableDataSummarization = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the data source collection is sortable.
		/// </summary>
		protected internal virtual bool RequireSortableCollection
		{
			get
			{
				return this._requireSortableCol;
			}
			set
			{
				this._requireSortableCol = value;
				if ( this.HasDataSourceObject && 
                    this.GetDataView() != null )
				{
					this.GetDataView().RequireSortableCollection = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether a control will allow filtering
		/// </summary>
		protected internal virtual bool RequireFilterableCollection
		{
			get
			{
				return this._requireFilterableCol;
			}
			set
			{
				this._requireFilterableCol = value;

				if ( this.HasDataSourceObject && 
                    this.GetDataView() != null )
				{
					this.GetDataView().RequireFilterableCollection = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets a value indicating if we are doing custom binding
		/// </summary>
		protected internal virtual bool CustomBinding
		{
			get
			{
				return this._customBinding;
			}
			set
			{
				this._customBinding = value;
				if ( this.HasDataSourceObject && 
                    this.GetDataView() != null )
				{
					this.GetDataView().CustomBinding = value;
				}
			}
		}

		protected internal Hashtable UnboundValues
		{
			get
			{
				if ( this._unboundValues == null )
				{
					this._unboundValues = new Hashtable();
				}

				return this._unboundValues;
			}
		}



		internal bool HasUnboundValues
		{
			get
			{
				return (null != this._unboundValues && this._unboundValues.Count > 0);
			}
		}

		internal bool HasUnboundFields
		{
			get
			{
				return (null != this._unboundFields && this._unboundFields.Count > 0);
			}
		}

		protected internal DataFieldCollection UnboundFields
		{
			get
			{
				if ( this._unboundFields == null )
				{
					// A collection created after tracking has started has to begin tracking
					// itself, or changes made to it now would not be saved.
					this._unboundFields = new DataFieldCollection();

                    //to avoid multiple same unbound field columns - is propagated to the respective DataView
                    if (this.IsTrackingViewState)
                    {
                        ((IStateManager)this._unboundFields).TrackViewState();
                    }
				}

				return this._unboundFields;
			}
		}

		protected void ResetUnboundVars()
		{
            this._unboundFields = null;
            this._unboundValues = null;
		}

		
		#endregion Core properties

		#region Data relevant properties & methods

		[
		Bindable( true ),
		Themeable( false ),
		DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				// Clearing the flag forces the next GetDataSourceObject to push the new source
				// into the wrapper; the field and base property are kept in step.
				this._dataSourceObjectValid = false;
				this._dataSource = value;
                base.DataSource = value;

				this.OnDataPropertyChanged();
			}
		}

		protected internal void InvalidateDataSource()
		{
			// Reassigning the same value goes through the setters only for their side effects:
			// invalidating the wrapper and raising OnDataPropertyChanged. DataSource wins when
			// both are set.
			if ( this.DataSource != null )
			{
				// We assign the DataSource since the returned from the getter 
				// object may not be the actual data source - e.g. datetime string
				this.DataSource = this.DataSource;
				return;
			}

			if ( !string.IsNullOrEmpty( this.DataSourceID ) )
			{
				this.DataSourceID = this.DataSourceID;
			}
		}

		public override string DataSourceID
		{
			get
			{
				return base.DataSourceID;
			}
			set
			{
				this._dataSourceObjectValid = false;
				base.DataSourceID = value;

				this.OnDataPropertyChanged();
			}
		}

        void IDataBoundControl.ClearDataItems()
        {
            this.ClearDataItems();
        }

        protected virtual void ClearDataItems()
        {
        }

        DataSourceSelectArguments IDataBoundControl.CreateDataSourceSelectArguments()
        {
            return this.CreateDataSourceSelectArguments();
        }

        protected override DataSourceSelectArguments CreateDataSourceSelectArguments()
        {
            return new DataSourceSelectArguments();
        }

        /// <summary>
        /// Creates a strongly typed collection object that represents a 
        /// collection of data field items.
        /// </summary>
        /// <param name="item">The <see cref="CollectionUIObject"/> widget at which
        /// the items collection should be created.</param>
        /// <returns>A strongly typed collection object that contains the data field
        /// items.</returns>
        protected internal virtual ObjectCollection CreateItemsCollection(CollectionUIObject item)
        {
            return null;
        }

        protected virtual DataBindingManager CreateDataBindingManager(WebControl control)
        {
            return null;
        }

        protected internal virtual CollectionUIObject CreateItem()
        {
            return null;
        }


        [DefaultValue("")]
        [LocalizedCategory("LC_Data")]
        [Editor("Infragistics.Web.UI.Design.SchemaDropDownUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_WDG_P_DataKeyFields")]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
        public virtual string DataKeyFields
        {
            get
            {
                return this._dataKeyFields;
            }
            set
            {
                this._dataKeyFields = value;
            }
        }

        [NotifyParentProperty(true)]
        private DataSourceObject DataSourceObjectInternal
        {
            get
            {
                if (this._dataSourceObject == null)
                {
                    this._dataSourceObject = this.CreateDataSourceObject(null);
                }

                return this._dataSourceObject;
            }
            set
            {
                this._dataSourceObject = value;
            }

        }

	    private bool HasDataSource
	    {
            get { return this.DataSource != null || string.IsNullOrEmpty(this.DataSourceID) == false; }
	    }

		private bool HasDataSourceObject
		{
			get
			{
				return this._dataSourceObject != null;
			}
		}

		/// <summary>
		/// Control's call if it needs the underlying data source.
		/// </summary>
		/// <returns></returns>
		protected override IDataSource GetDataSource()
		{
            // Returning null for an explicit DataSource object keeps the base class from resolving
            // DataSourceID. The call below still refreshes the wrapper before the base lookup.
            if (this.DataSource != null)
            {
                return null;
            }

            this.GetDataSourceObject();

            return base.GetDataSource();
		}
        
        /// <summary>
        /// Retrieves the DataSource control from the DataSourceID property
        /// or returns null if none has been set.
        /// </summary>
        /// <returns></returns>
        internal IDataSource GetDataSourceControl()
        {
            if (!string.IsNullOrEmpty(this.DataSourceID))
            {
                return base.GetDataSource();
            }
            return null;
        }
        
        protected override System.Web.UI.DataSourceView GetData()
		{
			return this.GetDataView();
		}

		protected virtual IDataSource GetDataSourceObject()
		{
            return this.GetDataSourceObject(true);
		}

        protected virtual IDataSource GetDataSourceObject(bool designModeCheck)
        {
            if (designModeCheck)
            {
                if (this.DesignMode)
                {
                    try
                    {
                        return base.GetDataSource();
                    }
                    catch (HttpException)
                    {
                        return null;
                    }
                }
            }            
            // The wrapper is rebuilt only when the DataSource or DataSourceID setters have cleared
            // the valid flag (or it was never set). Flags and unbound state are copied before
            // DataSource is assigned so the wrapper sees them when it builds its view.
            if ( this.DataSourceObjectInternal == null || !this._dataSourceObjectValid )
			{
                IDataSource dataSourceControl = null;
                // An object assigned to DataSource takes priority; the DataSourceID control is
                // only looked up when no DataSource object is set.
                if (this.DataSource == null)
                {
                    dataSourceControl = base.GetDataSource();
                }
                // With neither source present the flag stays false and null is returned, so a
                // later call retries once a source is assigned.
                if (dataSourceControl == null && this.DataSource == null)
				{
					return null;
				}

				this.DataSourceObjectInternal.EnableDataSummarization = this.EnableDataSummarization;
				this.DataSourceObjectInternal.RequireSortableCollection = this.RequireSortableCollection;
				this.DataSourceObjectInternal.RequireFilterableCollection = this.RequireFilterableCollection;
				this.DataSourceObjectInternal.CustomBinding = this.CustomBinding;
				this.DataSourceObjectInternal.UnboundValues = this.UnboundValues;
				this.DataSourceObjectInternal.UnboundFields = this.UnboundFields;
                this.DataSourceObjectInternal.DataSource =  ( dataSourceControl == null ) ? this.DataSource : dataSourceControl;

				this._dataSourceObjectValid = true;
			}

			return (this._dataSourceObjectValid) ? this.DataSourceObjectInternal : null;
        }

        protected virtual DataSourceObject CreateDataSourceObject(object dataSource)
        {
            DataSourceObject dataSourceObject = new DataSourceObject(this, dataSource);
            // Same rule as for unbound fields: a wrapper created once tracking is on must track
            // from the start so its changes persist.
            if (this.IsTrackingViewState)
            {
                ((IStateManager)dataSourceObject).TrackViewState();
            }

            return dataSourceObject;
        }

		public virtual DataSourceObjectView GetDataView()
		{
            DataSourceObject dataSourceObject;
            
            // In design mode DataSource is expected to already hold the wrapper, so it is cast
            // directly rather than built through GetDataSourceObject.
            if (this.DesignMode)
            {
                // while in design-mode, DataSource holds the DataSourceObject instance
                dataSourceObject = this.DataSource as DataSourceObject;
            }
            else
            { 
                // while at run-time, GetDataSourceObject() returns the DataSourceObject instance
                dataSourceObject = this.GetDataSourceObject() as DataSourceObject;
            }

            if (dataSourceObject != null)
			{
				return dataSourceObject.GetView(this.DataMember) as DataSourceObjectView;
			}

			return null;
		}

		/// <summary>
		/// It's forwarded to internal DataSourceObjectView.
		/// </summary>
		protected override void EnsureDataBound()
		{
			// Traditionally, we keep our control databound unless it 
			// requires another data binding - that's by design to provide
			// faster rendering.

			if ( this.RequiresDataBinding && this.DataSource != null )
			{
				this.DataBind();
				return;
			}

			base.EnsureDataBound();
		}

		#endregion Data relevant properties & methods

		#region Rendering
		/// <summary>
		/// This method is responsible for starting the rendering process.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.RunBot.HandleRenderContents( writer, 
					this.Renderer
 					);
		}

		protected override void CreateChildControls()
		{
			base.CreateChildControls();
		}

		protected override void Render(HtmlTextWriter writer)
		{

			this.RenderContents(writer);

			//TRICKY: We render the script in OnPreRender for AJAX scenario, but if it 
			//        currently doesn't happen for some reason then we are ready with the fallback.
			this.RunBot.RegisterScriptDescriptors();
		}

		#endregion Rendering

		#region Templates
		public virtual void EnsureTemplates()
		{
		}

		public virtual void ClearTemplates()
		{
		}

		protected internal virtual Control TemplateContainerControl
		{
			get
			{
				if ( this._templateControl == null )
				{
					this._templateControl = new Control();
					this._templateControl.ID = "Templates";
					// The holder is created lazily and added as a child with a fixed ID, so child
					// IDs built from it stay the same across requests.
					this.Controls.Add( this._templateControl );
				}
				return this._templateControl;
			}
		}

		protected internal void ResetTemplateContainer()
		{
			if ( this._templateControl != null )
			{
				this._templateControl.Controls.Clear();
				// The holder's children are cleared before it is removed, and the field is nulled
				// so the next access creates a new one.
				this.Controls.Remove( this._templateControl );
				this._templateControl = null;
			}
		}
		#endregion Templates

		#region Client Events
		#endregion Client Events

		#region State Management

		protected internal virtual bool EnableDataViewStateInternal
		{
			get
			{
				object b = this.ViewState["EnableDataViewState"];
				if ( b == null )
					return false;
				return (bool)b;
			}
			set
			{
				this.ViewState["EnableDataViewState"] = value;
			}
		}

		/// <summary>
		/// Serializes the state of the control to an object.
		/// </summary>
		protected override object SaveViewState()
		{
			this.ViewState["_dataKeyFields"] = this.DataKeyFields;

			this.RunBot.HandleSaveViewState();

			// The slot order here is the contract with LoadViewState: 0 base, 1 client events, 2
			// run bot, 3 control style, 4 data source object, 5 unbound values, 6 unbound fields.
			// Adding, removing or reordering a slot means changing both methods together.
			return new ArrayList(5) {
				base.SaveViewState(),
				(this.RunBot.HasClientEvents == false ) ? null : ((IStateManager)this.RunBot.ClientEvents).SaveViewState(),
				((IStateManager)this.RunBot).SaveViewState(),
				((IStateManager)this.ControlStyle).SaveViewState(),
                (
                  ( HasDataSource || ( this.Page != null && this.Page.IsPostBack && HasDataSourceObject ) )
                  && this.EnableDataViewStateInternal
                ) ? ((IStateManager)this.DataSourceObjectInternal).SaveViewState() : null,
				// unbound data stuff because of the new allocation of needed object[] and hierarchical data structure with collections and web objects
				(this.GetDataView() != null && this.GetDataView().UnboundValues != null) ? this.GetDataView().UnboundValues : null,
                (this._unboundFields != null) ? ((IStateManager)this._unboundFields).SaveViewState() : null,
				};
		}

		/// <summary>
		/// Restores the state of the control from a saved state object.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			// Anything other than a list of at least two entries is ignored entirely, so base view
			// state is not loaded either in that case. Index 5 is read unconditionally, which
			// relies on the list having been produced by SaveViewState above.
			ArrayList state = savedState as ArrayList;
			if ( state != null && state.Count > 1 )
			{
				base.LoadViewState(state[0]);
				// SaveViewState always writes this key before saving base state, so after
				// base.LoadViewState it is expected to be present.
				this.DataKeyFields = this.ViewState["_dataKeyFields"].ToString();

				if ( state[1] != null )
				{
					// Client events have to exist before their state can load, and creating them
					// here through the getter ensures that.
					ClientEventsBase ev = this.GetClientEventsObject();		// Instantiates it too.
					if ( ev != null )
					{
						((IStateManager)ev).LoadViewState( state[1] );
					}
				}

				if ( state[2] != null )
				{
					((IStateManager)this.RunBot).LoadViewState( state[2] );
				}

				if ( state[3] != null )
				{
					((IStateManager)this.ControlStyle).LoadViewState( state[3] );
				}

				if ( state[4] != null )
				{
                    ((IStateManager)this.DataSourceObjectInternal).LoadViewState(state[4]);
					// Restored data source state counts as current, so the next
					// GetDataSourceObject call reuses it instead of rebinding the wrapper to the
					// source.
					this._dataSourceObjectValid = true;
				}

				// unbound data stuff because of the new allocation of needed object[] and hierarchical data structure with collections and web objects
				this._unboundValues = (Hashtable)state[5];

				if ( state[6] != null )
				{
                    ((IStateManager)this.UnboundFields).LoadViewState(state[6]);
				}
			}
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			// The getter creates client events on first use, so they exist before tracking begins.
			// The data source and unbound fields are tracked only if they already exist; later
			// creation tracks them itself.
			if ( this.GetClientEventsObject() != null )
			{
				((IStateManager)this.RunBot.ClientEvents).TrackViewState();
			}
			((IStateManager)this.RunBot).TrackViewState();
			((IStateManager)this.ControlStyle).TrackViewState();

			if ( this.HasDataSourceObject )
			{
				((IStateManager)this.DataSourceObjectInternal).TrackViewState();
			}

			// Unbound data stuff because of the new allocation of needed object[] and hierarchical 
            // data structure with collections and web objects.
            if ( this._unboundFields != null )
            {
                ((IStateManager)this.UnboundFields).TrackViewState();
            }
		}

		#endregion State Management

		#region IScriptControlSupport

		protected override void OnInit(EventArgs e )
		{
			base.OnInit(e);
			//AppStyling init
			AppSettings.Initialize();

			this.StyleBot.HandleOnInit( this );

			this.RunBot.HandleOnInit( this.Context );

			this.EnsureTemplates();
		}

		/// <summary>
		/// Raises the PreRender event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains event data.</param>
		protected override void OnPreRender(EventArgs e)
		{
			if ( this.Page != null )
			{
				// Registering on every request makes LoadPostData run on each postback, even when
				// no field named after this control was posted.
				this.Page.RegisterRequiresPostBack( this );
			}

			base.OnPreRender(e);

			// When script combining is on, the page's CompositeScript is reached through
			// reflection. The control's scripts are added only if no script with that name is
			// already in the list, so duplicates are skipped.
			if ( AppSettings.IsPageScriptCombiningEnabled( this.Page ) == true )
			{
				IEnumerable controlScriptReferences = this.RunBot.GetScriptReferences();
				IEnumerable pageScriptReferences = null;

				//Setter for NotifyScriptLoaded is needed for file composition
				PropertyInfo pagePropertyInfo = ScriptManager.GetCurrent( this.Page )
					.GetType().GetProperty("CompositeScript");

				if ( pagePropertyInfo != null )
				{
					object compositeScript = pagePropertyInfo.GetGetMethod()
						.Invoke(ScriptManager.GetCurrent( this.Page ), (object[])null);

					pageScriptReferences = (IEnumerable)compositeScript.GetType()
						.GetProperty("Scripts").GetGetMethod().Invoke(compositeScript, (object[])null);

					ArrayList pageScriptNames = new ArrayList();
					foreach ( ScriptReference sr in pageScriptReferences )
					{
						pageScriptNames.Add( sr.Name );
					}

					// Setting this property to true is needed for file combination 
					compositeScript.GetType().GetProperty( "NotifyScriptLoaded" )
						.GetSetMethod()
						.Invoke(compositeScript, new object[] { true });

					foreach ( ScriptReference sr in controlScriptReferences )
					{						
						if ( !pageScriptNames.Contains( sr.Name ) )
						{
							pageScriptNames.Add( sr.Name );
							// Scripts merged into the composite are marked as not notifying on
							// load, while the composite as a whole is set to notify.
							sr.NotifyScriptLoaded = false;
							((ScriptReferenceCollection)pageScriptReferences).Add( sr );
						}
					}

					if ( !this.DesignMode )
					{
						try
						{
							ScriptManager.GetCurrent( this.Page ).RegisterScriptControl<FlatDataBoundControl>( this );
							ScriptManager.GetCurrent( this.Page ).RegisterScriptDescriptors( this );
						}
						catch ( NullReferenceException )
						{
							throw new InvalidOperationException( SR.GetString( "EX_NoScriptManager" ) );
						}
					}
				}
				else
				{
					if ( !this.DesignMode )
					{
						try
						{
							ScriptManager.GetCurrent( this.Page ).RegisterScriptControl<FlatDataBoundControl>( this );
						}
						catch ( NullReferenceException )
						{
							throw new InvalidOperationException( SR.GetString( "EX_NoScriptManager" ) );
						}
					}
				}
			}
			else
			{
				if ( !this.DesignMode )
				{
					try
					{
						ScriptManager.GetCurrent( this.Page ).RegisterScriptControl<FlatDataBoundControl>( this );
					}
					catch ( NullReferenceException )
					{
						throw new InvalidOperationException( SR.GetString( "EX_NoScriptManager" ) );
					}
				}
			}

			this.EnsureTemplates();

			this.RunBot.HandlePreRender();

			this.StyleBot.HandlePreRender();
		}

		protected Infragistics.Web.UI.Framework.AppStyling.StyleBot StyleBot
		{
			get
			{
				return this.RunBot.StyleBot;
			}
		}

		protected virtual ClientEventsBase CreateClientEvents()
		{
			return null;
		}

		protected ClientEventsBase GetClientEventsObject()
		{
			if ( this.RunBot.ClientEvents == null )
			{
				this.RunBot.ClientEvents = this.CreateClientEvents();
			}
			return this.RunBot.ClientEvents;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeClientEvents()
		{
			return this.RunBot.HasClientEvents && !this.RunBot.ClientEvents.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetClientEvents()
		{
			if ( ShouldSerializeClientEvents() )
				this.RunBot.ClientEvents.Reset();
		}

		#endregion IScriptControlSupport

		#region IControlMain

		/// <summary>
		/// Gets or sets the Renderer object associated with this control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RendererBase Renderer
		{
			get
			{
				// The renderer is built once and wired to this control, the run bot and the style
				// bot. A renderer assigned through the setter is used as given and not wired.
				if ( this._renderer == null )
				{
					this._renderer = this.CreateRenderer();
					this._renderer._control = this;
					this._renderer._runBot = this.RunBot;
					this._renderer._styleBot = this.StyleBot;
				}

				return this._renderer;
			}
			set
			{
				this._renderer = value;
			}
		}

		protected abstract RendererBase CreateRenderer();

		Control IControlMain.TemplateContainerControl
		{
			get
			{
				return this.TemplateContainerControl;
			}
		}


		bool IControlMain.IsTemplateContainerControlCreated
		{
			get
			{
				return this._templateControl != null;
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual RunBot RunBot
		{
			get
			{
				if ( this._runBot == null )
				{
					this._runBot = this.CreateRunBot();
				}

				return this._runBot;
			}
		}

		protected virtual RunBot CreateRunBot()
		{
			return new RunBot(this);
		}

		#region Postback events handling
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// This uses the field directly rather than the RunBot property, so it depends on
			// RunBot having been created earlier, for example during OnInit.
			return this._runBot.HandleLoadPostData(postDataKey, postCollection);
		}

		public void RaisePostDataChangedEvent()
		{
			this._runBot.HandleRaisePostDataChangedEvent();
		}

		#endregion Postback events handling

		#region Script registration
		public IEnumerable<ScriptDescriptor> GetScriptDescriptors()
		{
			ScriptBehaviorDescriptor descriptor = new ScriptBehaviorDescriptor("ExtenderBase", this.ClientID);
			descriptor.ID = this.ClientID;

			this.RunBot.PopulateScriptDescriptor( descriptor );

			yield return descriptor;
		}

		public IEnumerable<ScriptReference> GetScriptReferences()
		{
			return this.RunBot.GetScriptReferences();
		}

		#endregion Script registration
		#endregion IControlMain

		#region IControlCallback
		#region EnableCallbacks

		[LocalizedDescription("LD_IControlCallback_P_EnableAjaxViewState")]
		[DefaultValue( true )]
		[LocalizedCategory("LC_Behavior")]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]

        public bool EnableAjaxViewState
		{
			get
			{
				return this.RunBot.GetValue( "AjaxViewStateID", true );
			}
			set
			{
				this.RunBot.SetValue( "AjaxViewStateID", value );
			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomAJAXResponse CustomAJAXResponse
		{
			get
			{
				return this.RunBot.CustomAJAXResponse;
			}
		}
		#endregion EnableCallbacks

		#region Infragistics specific code

		void IControlCallback.CallbackCreated( CallbackObject callbackObject )
		{
			this.CallbackCreated( callbackObject );
		}

		void IControlCallback.CallbackRender( CallbackObject callbackObject )
		{
			this.CallbackRender( callbackObject );
		}

		void IControlCallback.RaiseCallbackEvent( string argument )
		{
			this.RunBot.HandleRaiseCallbackEvent( argument );
		}

		/// <summary>
		/// Derived classed should call base.CallbackCreated(callbackObject).
		/// </summary>
		/// <param name="callbackObject">An CallbackObject instance.</param>
		protected virtual void CallbackCreated( CallbackObject callbackObject )
		{
		}

		/// <summary>
		/// Derived classed should call base.CallbackRender(callbackObject).
		/// </summary>
		/// <param name="callbackObject">An CallbackObject instance.</param>
		protected virtual void CallbackRender( CallbackObject callbackObject )
		{

		}

		#region IDisposable Members

		public override void Dispose()
		{
            // The license is nulled after disposal so a second Dispose call does not dispose it
            // again.
            if (this.license != null)
            {
                this.license.Dispose();
                this.license = null;
            }

			base.Dispose();
		}

		#endregion

		#region IUltraLicensedComponent Members

		UltraLicense license;

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion

		#endregion Infragistics specific code
		#endregion IControlCallback

         /// <summary>
        /// Gets the width of the control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Unit WidthOfControl
        {
            get { return this.RunBot.WidthOfControl; }
        }

        /// <summary>
        /// Gets the height of the control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Unit HeightOfControl
        {
            get { return this.RunBot.HeightOfControl; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        #region OptimizeCollectionsState

        /// <summary>
        /// Gets/Sets a value indicating whether the runtime will automatically convert the data
        /// bound object children collections to string representation in the viewstate
        /// </summary>        
        [System.ComponentModel.Browsable(false)]
        [DefaultValue(true)]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
        public virtual bool OptimizeCollectionsState
        {
            get { return this.RunBot.GetValue("scstovs", true); }
            set { this.RunBot.SetValue("scstovs", value); }
        }

        /// <summary>
        /// Gets if the special case of the optimize collection state is supported
        /// </summary>
        protected internal virtual bool IsOptimizeCollectionsStateSupported
        {
            get { return false; }
        }

        #endregion OptimizeCollectionsState
		
        #region EnableEmbeddedJavaScript
        [DefaultValue(true)]
		[LocalizedDescription("CM_P_EnableEmbeddedJavaScript")]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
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
        #endregion EnableEmbeddedJavaScript

        public override bool Enabled
        {
            get
            {
                // A control reports itself disabled when its parent, as seen by the run bot, is
                // disabled, even if it is enabled itself.
                return base.Enabled && this.RunBot.ParentEnabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        #region InsecureSubmitTokens
        /// <summary>
        /// Gets or sets a string that represents the list of strings that depict the surrogates
        /// elements (text box, hidden field, select) \r\n containing the values to be checked for possible malicious
        /// vulnerabilities.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <b>InsecureSubmitTokensAsString</b> property is used when a control 
        /// is going to rely on custom data that is being passed back in a form of a value 
        /// in input, select of the text fields. The value, if it is being tampered with can 
        /// cause security loopholes. In such cases, these values can be checked against 
        /// preset tokens, so that if a value is found to contain any of the preset tokens 
        /// an exception is thrown, and further failure to handle it would cause the failure 
        /// of the control. The InsecureSubmitTokens is an array of tokens that are to be 
        /// checked.
        /// </p>
        /// <seealso cref="Infragistics.Web.UI.Framework.ControlMain.InsecureSubmitTokens"/>
        /// </remarks>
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
        /// Gets or sets the insecure tokens that are used across the control to check submitted values for
        /// malicious code.
        /// </summary>
        /// <seealso cref="Infragistics.Web.UI.Framework.ControlMain.InsecureSubmitTokensAsString"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string[] InsecureSubmitTokens
        {
            get { return this.RunBot.InsecureSubmitTokens; }
            set { this.RunBot.InsecureSubmitTokens = value; }
        }
        #endregion InsecureSubmitTokens
    }
	#endregion FlatDataBoundControl class

	#region DataBindingManager abstract class
	[
	PersistenceMode( PersistenceMode.InnerProperty )
	]
	public abstract class DataBindingManager : ObjectBase
	{
		private WebControl _control;
		private object _dataSource;
		private DataSourceType _dataSourceType;
		private IHierarchicalDataObject _rootWebObject;
		private bool _enableAjax;
		/// <summary>
		/// A value of -1 is the default depth.
		/// </summary>
		private int _maxDataBindDepth = -1;

		public DataBindingManager( WebControl control )
		{
			this._control = control;
		}
		
		public abstract DataBinding GetDefaultBinding();
		protected internal abstract IList CreateCollection( IDataObject parent );
		protected internal abstract IDataObject CreateWebObject( IList collection );

		protected WebControl Control
		{
			get
			{
				return this._control;
			}
		}


		protected object DataSource
		{
			get
			{
				return this._dataSource;
			}
		}

		protected DataSourceType DataSourceType
		{
			get
			{
				return this._dataSourceType;
			}
		}

		protected internal IHierarchicalDataObject RootWebObject
		{
			get
			{
				return this._rootWebObject;
			}
			set
			{
				this._rootWebObject = value;
			}
		}

		protected internal bool DesignMode
		{
			get
			{
				// Having no current HTTP context is treated as design time.
				return HttpContext.Current == null;
			}
		}

		protected internal bool EnableAjax
		{
			get
			{
				return this._enableAjax;
			}
			set
			{
				this._enableAjax = value;
			}
		}

		public virtual void DataBind( object dataSource )
		{
			// A null source does nothing, so earlier bound items and the stored source stay as
			// they were.
			if ( dataSource == null )
			{
				return;
			}

			this._dataSource = dataSource;

			this._dataSourceType = DataBot.AnalyzeDataSource( this._dataSource );

			DataBot bot = this.CreateDataBindingBot(
				this._control,
				dataSource,
				this._dataSourceType
				);

			if ( bot == null )
			{
				// Throwing before ClearDataItems means an unsupported source type leaves the
				// existing items untouched.
				throw new InvalidOperationException( SR.GetString( "DataBot_UnknownDataSourceType", this._control.ID ) );
			}

			(this._control as IDataBoundControl).ClearDataItems();

			// The order matters: old items are cleared, then bindings are populated, and only then
			// does the bot enumerate the source.
			this.PopulateDataBindings();

			bot.DataBind();
		}

		[DefaultValue( -1 )]
		public virtual int MaxDataBindDepth
		{
			get
			{
				return this._maxDataBindDepth;
			}
			set
			{
				this._maxDataBindDepth = value;
			}
		}

		protected virtual DataBot CreateDataBindingBot(
			WebControl control,
			object dataSource,
			DataSourceType type
			)
		{
			// The source type from DataBot.AnalyzeDataSource picks the bot. The three hierarchical
			// kinds share one bot, and any other type returns null, which DataBind rejects.
			if ( type == DataSourceType.DataSourceObject )
			{
				return new DSDataBot( control, dataSource, this );
			}
			
			if ( type == DataSourceType.IListSource )
			{
				return new FlatDataBot( control, dataSource, this );
			}

			if ( type == DataSourceType.IEnumerable )
			{
				return new EnumDataBot( control, dataSource as IEnumerable, this );
			}

			if ( type == DataSourceType.IHierarchicalEnumerable ||
				type == DataSourceType.IHierarchicalDataSource ||
				type == DataSourceType.INavigateUIData )
			{
				return new HierarchicalDataBot( control, dataSource, this );
			}

			return null;
		}

		protected virtual void PopulateDataBindings()
		{
		}


		public virtual DataBindingCollection DataBindings
		{
			get
			{
				return null;
			}
		}

		protected internal DataSourceSelectArguments CreateDataSourceSelectArguments()
        {
			return (this._control as IDataBoundControl).CreateDataSourceSelectArguments();
        }

		protected internal virtual IDataObject CreateRootObject()
		{
			return null;
		}

		protected internal virtual void OnItemBound( IDataObject dataObject )
		{
		}
	}
	#endregion DataBindingManager abstract class
}
