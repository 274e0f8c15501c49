using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Linq;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a behavior for a <see cref="WebDataGrid">WebDataGrid</see> control.
	/// </summary>
	/// <remarks>
	/// GridBehaviors provide extended capability to a <see cref="WebDataGrid">WebDataGrid</see>. Examples
	/// include row selection, crosstab pivoting and exporting of data.
	/// </remarks>
	[TypeConverter( typeof( ExpandableObjectConverter ) ),
	PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ),
	ParseChildren( true ),
	MergableProperty( true )]
	public abstract class GridBehavior : ObjectBase, ICollectionObject, IGridBehavior
	{
		/// <summary>
		/// Key under which Enabled is stored. Name uses indexed slot 0 instead.
		/// </summary>
		internal const string ENABLED = "GB0";

		#region Members
		private GridBehaviorCollection _ownerCollection;
		/// <summary>
		/// Name returns this for any type that does not override it. Because GetBehavior matches
		/// names case-insensitively, two behaviors left on this name resolve to the first one
		/// found.
		/// </summary>
		internal const string BehaviorName = "Selection";
        /// <summary>
        /// When true, GridBehaviorContainer.CopyTo skips children that implement
        /// IInheritableBehavior with EnableInheritance set to false.
        /// </summary>
        internal bool CheckEnableInheritance = false; 
		#endregion Members

		#region Constructor
		/// <summary>
		/// Creates a <see cref="GridBehavior">GridBehavior</see> instance
		/// </summary>
		public GridBehavior( )
		{
			// Slot 0 holds the name, in line with PropCount of 1. Name is virtual, so this runs a
			// derived override before the derived constructor body has executed.
			this.SetValue(0, this.Name); 
		}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets a reference to the <see cref="GridBehaviorCollection">GridBehaviorCollection</see> that owns this behavior
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GridBehaviorCollection OwnerCollection
		{
			get
			{
				return _ownerCollection;
			}
		}

		/// <summary>
		/// Returns a reference to the <see cref="WebDataGrid">WebDataGrid</see> control to which this behavior is
		/// attached.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public WebDataGrid Grid
		{
			get
			{
				// Grid stays null until the behavior is in a collection whose ControlMain is a
				// WebDataGrid.
				GridBehaviorCollection coll = this.OwnerCollection;

				if ( coll != null )
				{
					return coll.ControlMain as WebDataGrid;
				}

				return null;
			}
		}

		/// <summary>
		/// This method should be overridden to perform any work needed when the behavior is loaded.
		/// </summary>
		protected virtual void OnLoad()
		{
		}

		/// <summary>
		/// This method should be overridden to undo any work done when the behavior was loaded.
		/// </summary>
		protected virtual void OnUnload()
		{
		}

		/// <summary>
		/// This method should be overriden to clear out and set back to its initial state 
		/// </summary>
		protected virtual void OnPartialClear()
		{
		}

		/// <summary>
		/// This method should be overridden to perform an action with associated parameters.
		/// This method also provides the ability to act on a client state request.
		/// </summary>
		/// <param name="actionType">The type of action identified by a string in the action class.</param>
		/// <param name="id">An identifier (typically a column identifier) authored in the action class.</param>
		/// <param name="value">A value(s) to be passed to the action method.</param>
		/// <param name="tag">An optional tag that allows the action to have multiple actions mapped to the behavior.</param>
		protected virtual void OnAction(string actionType, object id, object value, object tag)
		{
		}

		/// <summary>
		/// This event is fired when a server-side command is called through a callback.  It can be used to sort a grid, change the page, etc,
		/// when <see cref="WebDataGrid.EnableDataViewCaching">WebDataGrid.EnableDataViewCaching</see> is 'true'.
		/// </summary>
		/// <remarks><para>For more information, see <see cref="WebDataGrid.EnableDataViewCaching">WebDataGrid.EnableDataViewCaching</see> property in the reference.</para>
		/// <para>The <b>source</b> argument represents the sender of the action event which may be the client-side event source element or a source object reference such as a command, behavior or webcontrol.
		/// The sender is used to populate the 'source' member of the <see cref="HandleCommandEventArgs">HandleCommandEventArgs</see> object.</para>
		/// <para>The <b>args</b> argument exposes a <see cref="HandleCommandEventArgs">HandleCommandEventArgs</see> object providing
		/// methods to handle client-side events calling server-side methods when caching is enabled.
		/// <p class="body">Column Auto-Generate from CLR Data Source: For datasources that are either an <see cref="WebDataGrid.EntityDataSource">WebDataGrid.EntityDataSource</see> or
		/// a Collection of CLR Objects set as the <see cref="WebDataGrid.DataSource">WebDataGrid.DataSource</see>, you must use the
		/// <see cref="WebDataGrid.SetDataColumn">WebDataGrid.SetDataColumn()</see> method to create a CLR column instance and then add it to the grid's <see cref="WebDataGrid.Columns">Columns</see> collection.</p>
		/// </para></remarks>
		/// <param name="source">Object of type 'NameObject' that represents the sender of the action event which may be the client-side event source element or a source object reference such as a command, behavior or webcontrol.</param>
		/// <param name="args">Object of type 'HandleCommandEventArgs' that provides event data for the command handling</param>
		/// <returns>Boolean indicating if handler is handling this command</returns>
		protected virtual bool OnItemCommand(object source, HandleCommandEventArgs args)
		{
			return false;
		}

		/// <summary>
		/// This method should be overridden to add any necessary script references to the list.
		/// </summary>
		/// <param name="scriptReferences">The list to add additional <see cref="System.Web.UI.ScriptReference"/> items to.</param>
		protected virtual void RegisterScripts(List<System.Web.UI.ScriptReference> scriptReferences)
		{
		}

		/// <summary>
		/// This method is called right after the callback object is created, and allows the Grid to create any necessary callback objects that will persist from request to request.
		/// </summary>
		/// <param name="callbackObject">The callback object.</param>
		protected virtual void OnCallbackCreated(CallbackObject callbackObject)
		{
		}

		/// <summary>
		/// This method is called when you want to specify any object that will be serialized in the callback responses string.
		/// </summary>
		/// <param name="callbackObject">The callback object that will persist from request to request.</param>
		/// <param name="responseJSONString">The string that is being built that will be sent back to the client.</param>
		protected virtual void OnCallbackRender(CallbackObject callbackObject, StringBuilder responseJSONString)
		{
		}

		/// <summary>
		/// Must override and return the number of properties boosted.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Gets the author assigned name of the behavior. Each behavior instance must have a unique name within the collection.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual string Name
		{
			get
			{
				return GridBehavior.BehaviorName;
			}
		}

		/// <summary>
		/// An author property that enables / disables the behavior. Can be useful at design time or for dynamically adding behaviors at run time to the collection. Assigning
		/// a behavior instance to the collection enables the behavior by default.
		/// </summary>
		[DefaultValue( true ),
		NotifyParentProperty( true ),
		LocalizedDescription("LD_WDG_B_P_Enabled"), 
        LocalizedCategory("LC_Behavior")]
		public virtual bool Enabled
		{
			get
			{
				return GetValue(GridBehavior.ENABLED, true);
			}
			set
			{
				// The old value is read first so that OnLoad and OnUnload run only on an actual
				// change. Before the grid is initialized, only the flag is stored.
				bool oldValue = this.Enabled;
				SetValue(GridBehavior.ENABLED, value);

				if ( oldValue != value && this.Grid != null && this.Grid.IsInitialized )
				{
					if ( value )
					{
						this.OnLoad();
					}
					else
					{
						this.OnUnload();
					}
				}
			}
		}

		/// <summary>
		/// Specify whether the behavior needs to be instanced multiple times.  The default value is false.
		/// </summary>
		/// <returns>If true the behavior can be added multiple times. Meaning that multiple instances of the behavior can be added to a single grid. If false only a single instance of a specific behavior type can be added to the grid. Note: multiple behavior instances requires distinct behavior names</returns>
		protected virtual bool MultiInstancesAllowed()
		{
			return false;
		}

		/// <summary>
		/// Whether the behavior could potentially require a postback in order to work.
		/// </summary>
		protected virtual bool RequiresDataBinding
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region Overrides

		public override string ToString( )
		{
			return string.Empty;
		}

		/// <summary>
		/// Resolve the role index to create the final CSS Class name for the specified property class.
		/// </summary>
		/// <param name="propertyClass">The CSS Class specificed for the behaviors property.</param>
		/// <returns>A space separated string of CSS Classes that should be rendered. This is the combination of the style classes from the behaviors StyleSet and the provided property class value.</returns>
		protected internal string ResolveCssClass(string propertyClass, int role)
		{
			// Requires a Grid and a non-null RoleInfo for the role. The base GetRoleInfo returns
			// null, so any type calling this must override it. Example: style class "a" with
			// propertyClass "b" gives "a b"; a null or empty propertyClass gives "a".
			string classString = this.Grid.RunBot.StyleBot.GetStyleClassString(GetRoleInfo(role).Index);

            if (propertyClass != null && propertyClass.Length > 0) {
                    classString += " ";

                classString += propertyClass;
            }

			return classString;
		}

		/// <summary>
		/// Gets the total number of styles needed by the behavior.
		/// </summary>
		/// <remarks>
		/// Use this method to specify how many
		/// top level styles the behavior needs. The behavior will need at least one style for every CSS class it generates and possibly more if it generates any
		/// CSS classes in response to user configurable CSS Classes. For example, a behavior could ask for 1 style for every unique pair of CSS Classes specified
		/// by the user (as well as the style for any additional unique CSS Classes).
		/// </remarks>
		/// <returns>The integer number of styles required by the behavior.</returns>
		protected virtual int GetRoleCount()
		{
			return 0;
		}

		/// <summary>
		/// Gets the top level style information for the specified index.
		/// </summary>
		/// <param name="index">The zero based index for the style.</param>
		/// <returns>A constructed <see cref="RoleInfo"/> object with at least the initial CSS Class name specified in it.</returns>
		protected virtual RoleInfo GetRoleInfo(int index)
		{
			return null;
		}

		#region ICollectionObject Members

		string ICollectionObject.GetObjectType()
		{
			// Dots are replaced with '~', e.g. A.B.C becomes A~B~C.
			// GridBehaviorCollection.CreateCollectionObject reverses this, so the two must stay in
			// step.
			return GetType().FullName.Replace( '.', '~' );
		}

		/// <summary>
		/// This method gets called just before the behavior gets removed from the <see cref="GridBehaviorCollection">GridBehaviorCollection</see>.
		/// </summary>
		/// <param name="owner">The collection that owns this behavior.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnRemovedFromCollection( ObjectCollection owner )
		{
			if ( this.Grid == null )
			{
				return;
			}

			// Clean up any client state
			if ( this.Grid.IsInitialized )
			{
				// Unloads only once the grid is initialized, matching OnAddedToCollection, which
				// loads only then.
				this.OnUnload( );
			}

			this._ownerCollection = null;
		}

		/// <summary>
		/// This method gets called right after the behavior gets added to the <see cref="GridBehaviorCollection">GridBehaviorCollection</see>.
		/// </summary>
		/// <param name="owner">The collection that owns this behavior.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnAddedToCollection( ObjectCollection owner )
		{
			// The owner must be set before the Grid check, because Grid resolves through
			// OwnerCollection. If the grid is not yet initialized, loading is left to
			// LoadBehaviors.
			this._ownerCollection = owner as GridBehaviorCollection;

			if ( this.Grid != null && this.Grid.IsInitialized && this.Enabled )
			{
				this.OnLoad( );
			}
		}

		/// <summary>
		/// Gets the index of the behavior.  This will be -1 if the behavior was not added to a collection.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual int Index
		{
			get
			{
				if ( this.OwnerCollection != null )
				{
					return this.OwnerCollection.IndexOf( this );
				}

				return -1;
			}
		}

		#endregion ICollectionObject Members

		#endregion

		#region ServerEvents
		private List<Pair> _eventList = null;
		/// <summary>
		/// List of deferred server-side events.  These events will be fired after the behavior has been loaded.
		/// </summary>
		protected internal List<Pair> EventList
		{
			get
			{
				// Created lazily, so a behavior without deferred events allocates no list.
				if ( _eventList == null )
				{
					_eventList = new List<Pair>( );
				}
				return _eventList;
			}
		}

		/// <summary>
		/// Fires deferred server-side events.  These events are raised after the behavior has been loaded, so users have access to any behavior
		/// properties that are set in the .aspx, via 'behavior.Exporting = function(...) { code that requires access to behavior property }'
		/// </summary>
		protected internal virtual void RaiseServerEvents()
		{
		}
		#endregion ServerEvents

		#region BehaviorClientEvents

		private ClientEventsBase _clientEvents;

		[Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_ClientEvents")]
		public virtual ClientEventsBase ClientEvents
		{
			get
			{
				if ( _clientEvents == null )
				{
					// The base CreateClientEvents throws. Rendering reads this property, so every
					// derived type that renders must override it.
					_clientEvents = CreateClientEvents( );
				}
				return _clientEvents;
			}
		}

		/// <summary>
		/// invoke the client event creation polymorphically if needed
		/// </summary>
		protected virtual ClientEventsBase CreateClientEvents( )
		{
			throw new NotImplementedException( "CreateClientEvents method must be immplemented by the derived class." );
		}

		/// <summary>
		/// Render client events and columnTemplates on this behavior control
		/// </summary>
		/// <param name="builder">The client-side script will be written here.</param>
		protected override void WriteAdditionalClientProperties(System.Text.StringBuilder builder)
		{
			base.WriteAdditionalClientProperties( builder );

			// Client events are appended as one bracketed array after the base properties. The
			// brackets are written even when nothing renders, giving ",[]".
			builder.Append( ",[" );
			if ( ClientEvents != null )
			{
				ClientEvents.Render( builder );
			}
			builder.Append( "]" );

		}

		#endregion

		#region ViewState Methods

		protected override void LoadViewState( object savedState )
		{
			ArrayList ar = savedState as ArrayList;

			// Any state other than a two-entry list of base state and client events is ignored,
			// matching SaveViewState.
			if ( ar != null && ar.Count == 2 )
			{
				// first load base
				base.LoadViewState( ar[0] );

				// next load events
				if ( ar[1] != null )
				{
					( (IStateManager)this.ClientEvents ).LoadViewState( ar[1] );
				}
				// Enabled has just been restored from state, so a behavior restored as disabled is
				// unloaded here.
				if ( !this.Enabled )
				{
					this.OnUnload( );
				}
			}
		}

		protected override object SaveViewState()
		{
			// Checks the field rather than the getter, so client events are not created just to
			// save an empty state.
			return new ArrayList 
			{
				base.SaveViewState(),
				( this._clientEvents == null ? null : ((IStateManager) ClientEvents ).SaveViewState()  )
			};
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			// Only client events that already exist are tracked, so none are created here.
			if ( _clientEvents != null )
			{
				((IStateManager)_clientEvents).TrackViewState();
			}
		}

		#endregion

		#region IGridBehavior Members

		void IGridBehavior.OnPartialClear()
		{
			OnPartialClear( );
		}

		void IGridBehavior.OnLoad()
		{
			OnLoad( );
		}

		void IGridBehavior.OnUnload()
		{
			OnUnload( );
		}

		void IGridBehavior.OnAction( string actionType, object id, object value, object tag )
		{
			OnAction( actionType, id, value, tag );
		}

		void IGridBehavior.RegisterScripts(List<System.Web.UI.ScriptReference> scriptReferences)
		{
			RegisterScripts( scriptReferences );
		}

		bool IGridBehavior.MultiInstancesAllowed()
		{
			return MultiInstancesAllowed( );
		}

		int IGridBehavior.GetRoleCount( )
		{
			return GetRoleCount( );
		}

		RoleInfo IGridBehavior.GetRoleInfo( int index )
		{
			return GetRoleInfo( index );
		}

		void IGridBehavior.OnCallbackCreated( CallbackObject callbackObject )
		{
			OnCallbackCreated( callbackObject );
		}

		void IGridBehavior.OnCallbackRender( CallbackObject callbackObject, StringBuilder responseJSONString )
		{
			OnCallbackRender( callbackObject, responseJSONString );
		}

		#region Action-callback members
		/// <summary>
		/// Handler for server-side event fired by client-side event calling a server-side method through a callback.
		/// </summary>
		/// <remarks><para>For more information, see <see cref="WebDataGrid.EnableDataViewCaching">WebDataGrid.EnableDataViewCaching</see> property in the reference.</para>
		/// <para>The <b>source</b> argument represents the sender of the action event which may be the client-side event source element or a source object reference such as a command, behavior or webcontrol.
		/// The sender is used to populate the 'source' member of the <see cref="HandleCommandEventArgs">HandleCommandEventArgs</see> object.</para>
		/// <para>The <b>args</b> argument exposes a <see cref="HandleCommandEventArgs">HandleCommandEventArgs</see> object providing
		/// methods to handle client-side events calling server-side methods when caching is enabled.
		/// <p class="body">Column Auto-Generate from CLR Data Source: For datasources that are either an <see cref="WebDataGrid.EntityDataSource">WebDataGrid.EntityDataSource</see> or
		/// a Collection of CLR Objects set as the <see cref="WebDataGrid.DataSource">WebDataGrid.DataSource</see>, you must use the
		/// <see cref="WebDataGrid.SetDataColumn">WebDataGrid.SetDataColumn()</see> method to create a CLR column instance and then add it to the grid's <see cref="WebDataGrid.Columns">Columns</see> collection.</p></para></remarks>
		/// <param name="source">Object of type 'Object' that represents the sender of the action event which may be the client-side event source element or a source object reference such as a command, behavior or webcontrol.</param>
		/// <param name="args">Object of type 'HandleActionCalloutEventArgs' that provided event data for the action calloutl handling.</param>
		/// <returns>Boolean indicating if handler is handling this action event.</returns>
		/// <seealso cref="HandleCommandEventArgs">HandleCommandEventArgs Class</seealso>
		bool IGridBehavior.OnItemCommand( object source, HandleCommandEventArgs args )
		{
			return OnItemCommand( source, args );
		}
		#endregion

		/// <summary>
		/// Whether the behavior could potentially require a postback in order to work.
		/// </summary>
		bool IGridBehavior.RequiresDataBinding
		{
			get
			{
				return RequiresDataBinding;
			}
		}


		#endregion

		/// <summary>
		/// SetDirty gets called when changes to the object are done directly
		/// that need to be serialized in ViewState -- an example is changes to
		/// an object not done through the indexer but instead through collection
		/// primitive members like Add or Remove.
		/// </summary>
		void ICollectionObject.SetDirty( )
		{
			// no-op for now, because nothing is fully serialized as is
		}

		protected internal System.Type GetObjectParentType()
		{
			// Add checks the owner against this type. A null result means the owner must be a
			// WebDataGrid instead, as enforced by ValidateOwner.
			ParentObjectTypeAttribute parentAttribute = TypeDescriptor.GetAttributes( this )[ typeof( ParentObjectTypeAttribute ) ] as ParentObjectTypeAttribute;
			if( parentAttribute != null )
			{
				return parentAttribute.Type;
			}
			return null;
		}

		/// <summary>
		/// Copies the properties from the current instance with the object specified
		/// </summary>
		/// <param name="obj">The object to copy properties to</param>
		/// <param name="deep">Indicates whether all items in an object collection should be copied as well</param>
		public virtual void CopyTo(ObjectBase obj, bool deep)
		{
			// The target must be a GridBehavior; the cast result is used directly.
			GridBehavior b = obj as GridBehavior;

			// save the viewstate tracking state
			bool tracked = (( IStateManager ) b ).IsTrackingViewState;

			// call inherited
			CopyTo( obj );

			// restore the tracking state
			if ( tracked )
			{
				(( IStateManager ) b).TrackViewState();
			}

			// ClientEvents
			if ( this._clientEvents != null && !this._clientEvents.IsEmpty )
			{
				// let the derived class create the appropriate instance
				b._clientEvents = b.CreateClientEvents( );

				// copy the client events
				this._clientEvents.CopyTo( b._clientEvents );
			}

			// The copy may have set Enabled to false on the target, so the target is unloaded to
			// match.
			if ( !b.Enabled )
			{
				b.OnUnload( );
			}
		}

		protected virtual RunBot ControlRunBot
		{
			get
			{
				// if the behavior is not added to a collection then it doesn't
				// know about its owner control, so since great coupling has occured
				// any behaviors that publicly expose RunBot functionality which live 
				// in the public API, must check that they are not null.
				RunBot runBot = null;
				// Tried in order: the grid, a Band's owner, a hierarchical grid, then a parent
				// container, which recurses up through nested containers. Any other owner yields
				// null. When Grid is null, the behavior must be in a collection.
				if ( this.Grid != null )
				{
					runBot = this.Grid.RunBot;
				}
				else if ( this.OwnerCollection.Owner is Band )
				{
					runBot = ( (Band)this.OwnerCollection.Owner ).Owner.RunBot;
				}
				else if ( this.OwnerCollection.Owner is WebHierarchicalDataGrid )
				{
					runBot = ( (WebHierarchicalDataGrid)this.OwnerCollection.Owner ).RunBot;
				}
				else if ( this.OwnerCollection.Owner is GridBehaviorContainer )
				{
					runBot = ( (GridBehaviorContainer)this.OwnerCollection.Owner ).ControlRunBot;
				}
				return runBot; 
			}
		}
		
	}

	/// <summary>
	/// User author facing <see cref="GridBehavior">GridBehavior</see> class that contains child behaviors.
	/// </summary>
	[ChildObjectsProperty( "Behaviors" )]
	public abstract class GridBehaviorContainer : GridBehavior, IGridBehaviorContainer
	{
		#region GridBehaviorContainer overrides

		/// <summary>
		/// Abstract method for instantiating a GridBehaviorCollection derived object.
		/// </summary>
		/// <returns>A Collection of GridBehaviors</returns>
		protected abstract GridBehaviorCollection CreateBehaviors();

		#endregion

		#region Behavior Overrides

		/// <summary>
		/// invoke load of child behaviors
		/// </summary>
		protected override void OnLoad()
		{
			((IGridBehaviorContainer)this).Behaviors.ControlMain = Grid;
			((IGridBehaviorContainer)this).Behaviors.LoadBehaviors();
		}

		/// <summary>
		/// invoke unload of child behaviors
		/// </summary>
		protected override void OnUnload()
		{
			// Same steps as GridBehaviorCollection.UnloadBehaviors: for enabled children only,
			// column-settings handlers are detached before OnUnload.
			IGridBehaviorContainer behaviorContainer = this;
			for ( int i = 0; i < behaviorContainer.Behaviors.Count; i++ )
			{
				if ( behaviorContainer.Behaviors[i].Enabled )
				{
					IColumnSettings column = behaviorContainer.Behaviors[i] as IColumnSettings;
					if ( column != null )
					{
						column.ColumnSettings.DetachEventHandlers( );
					}

					IGridBehavior gridBehavior = behaviorContainer.Behaviors[i];
					gridBehavior.OnUnload( );
				}
			}
		}

		protected override void OnPartialClear( )
		{
			((IGridBehaviorContainer) this).Behaviors.PartiallyClearBehaviors( );
		}

		/// <summary>
		/// Copies the properties from the current instance with the object specified
		/// </summary>
		/// <param name="obj">The object to copy properties to</param>
		/// <param name="deep">Indicates whether all items in an object collection should be copied as well</param>
		public override void CopyTo( ObjectBase obj, bool deep )
		{
			// The base copies this behavior's own properties and client events. The loop below
			// then matches each child to the target by exact type.
			base.CopyTo( obj, deep );

			// add behaviors if needed
			IGridBehaviorContainer bc = obj as IGridBehaviorContainer;
			foreach (GridBehavior behavior in ((IGridBehaviorContainer)this).Behaviors)
			{
                // The inheritance filter applies only when CheckEnableInheritance is set on the
                // source.
                if (!CheckEnableInheritance ||
                    !(behavior is IInheritableBehavior) || 
                    ((IInheritableBehavior)behavior).EnableInheritance)    
                {
				    // GetBehaviorByType also searches nested containers, so a same-type child
				    // found deeper in the target is reused rather than added at this level.
				    if (bc.Behaviors.GetBehaviorByType(behavior.GetType()) == null)
				    {
					    // The child type needs a public parameterless constructor for Activator to
					    // create it.
					    bc.Behaviors.Add(Activator.CreateInstance(behavior.GetType()) as GridBehavior);
				    }

				    // copy
				    GridBehavior copy = bc.Behaviors.GetBehaviorByType(behavior.GetType());
				    behavior.CopyTo(copy, deep);

                }
			}
		}

		#endregion

		#region Private Members

		private GridBehaviorCollection _behaviors;

		#endregion

		#region Methods

		/// <summary>
		/// lazy init (detect user specified collection)
		/// </summary>
		/// <returns>The collection of child behaviors.</returns>
		protected virtual GridBehaviorCollection GetBehaviors()
		{
			// create a collection
			if ( this._behaviors == null )
			{
				// The owner is set once, on creation. EnsureReferences runs on every access, so
				// ControlMain is filled in once Grid becomes available.
				this._behaviors = CreateBehaviors( );
				this._behaviors.Owner = this;
			}

			// control
			this.EnsureReferences( );

			return this._behaviors;
		}

		/// <summary>
		/// lazy resolve of grid control
		/// </summary>
		protected virtual void EnsureReferences( )
		{
			// ControlMain is filled in only while empty, so a value set elsewhere is kept.
			if ( this._behaviors != null &&
				this._behaviors.ControlMain == null )
			{
				this._behaviors.ControlMain = Grid;
			}
		}

		#endregion

		#region IGridBehaviorContainer Members

		GridBehaviorCollection IGridBehaviorContainer.Behaviors
		{
			get
			{
				return this.GetBehaviors( );
			}
		}

		#endregion

		#region Control State

		protected override object SaveViewState()
		{
			IGridBehaviorContainer c = this;

			// Layout is base state at 0 and child collection state at 1; LoadViewState accepts
			// exactly these two entries.
			return new ArrayList 
			{
				base.SaveViewState(), // base
				c.Behaviors == null ? null : ( c.Behaviors as IStateManager ).SaveViewState(),
			
			};
		}

		protected override void LoadViewState(object savedState)
		{
			IGridBehaviorContainer c = this;

			ArrayList ar = savedState as ArrayList;

			if ( ar != null && ar.Count == 2 )
			{
				// first load base
				base.LoadViewState(ar[0]);

				// next load behaviors
				if (ar[1] != null)
				{
					( c.Behaviors as IStateManager ).LoadViewState(ar[1]);
				}
			}
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			IGridBehaviorContainer c = this;

			// Reading Behaviors creates the collection if needed, so the child collection is
			// tracked whenever CreateBehaviors returns one.
			if (c.Behaviors != null)
			{
				( c.Behaviors as IStateManager ).TrackViewState();
			}
		}

		protected override void SaveClientObjects( ArrayList propertyObjectList )
		{
			base.SaveClientObjects(propertyObjectList);

			IGridBehaviorContainer c = this;
			if (c.Behaviors == null)
			{
				return;
			}
			// Only enabled children are added, in collection order. LoadClientObjects and
			// LoadClientObjectsTransactionList walk the same order and filter, so Enabled must
			// agree between save and load for the entries to line up.
			for (int iBehavior = 0; iBehavior < c.Behaviors.Count; iBehavior++)
			{
				if (c.Behaviors[iBehavior].Enabled)
				{
					// add the behavior to the list ( it implements IClientState)
					propertyObjectList.Add(c.Behaviors[iBehavior]);
				}
			}
		}

		protected override int LoadClientObjects(object [] objects)
		{
			int newPos = base.LoadClientObjects(objects);

			IGridBehaviorContainer c = this;
			int startIndex = 0;
			if ( c.Behaviors != null )
			{
				for ( int iClientState = 0; iClientState < c.Behaviors.Count; iClientState++ )
				{
					if ( c.Behaviors[iClientState].Enabled )
					{
						// If there are fewer entries than enabled children, loading stops and the
						// remaining children keep their current state.
						if ( objects.Length <= newPos + startIndex )
						{
							break;
						}
						( (IClientState)c.Behaviors[iClientState] ).LoadClientState( objects[newPos + startIndex] as object[] );
						startIndex++;
					}
				}
			}

			// Adds one per child state consumed. Example: the base returns 3 and two children
			// load, giving 5.
			return newPos + startIndex;
		}

		protected override void LoadClientObjectsTransactionList( )
		{
			IGridBehaviorContainer c = this;
			if ( c.Behaviors == null )
			{
				return;
			}
			for ( int iBehavior = 0; iBehavior < c.Behaviors.Count; iBehavior++ )
			{
				if ( c.Behaviors[iBehavior].Enabled )
				{
					( (IClientState)c.Behaviors[iBehavior] ).LoadTransationList( false );
				}
			}
		}

		#endregion
	}
}
