using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Permissions;
using System.Reflection;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Primitive collection for specific object handling.
	/// </summary>
	[ElementType( typeof( GridBehavior ) )]
	public class GridBehaviorCollection : ObjectCollection, ISupportPersistence
	{
		#region Construction Methods
		/// <summary>
		/// Constructs a new instance of this collection class.
		/// </summary>
		public GridBehaviorCollection( )
			: base( )
		{
		}
		#endregion // Construcion Methods

		#region Properties

		/// <summary>
		/// Returns a reference to the <see cref="WebDataGrid">WebDataGrid</see> control to which the collection is
		/// attached.
		/// </summary>
		protected WebDataGrid Grid
		{
			get
			{
				return ( this.ControlMain as WebDataGrid );
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Throws an exception indicating that the requested behavior has not been added to the collection
		/// </summary>
		protected void ThrowMissingBehaviorException(string behaviorName)
		{
			// Raises a NullReferenceException that names the missing behavior, rather than leaving
			// a bare null dereference.
			throw new System.NullReferenceException(string.Format("Requested behavior '{0}' must be added to the Behaviors collection before it can be used.", behaviorName));
		}

		/// <summary>
		/// Called to load all enabled behaviors
		/// </summary>
		protected internal virtual void LoadBehaviors()
		{
			// first load the behaviors
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].Enabled )
				{
					// Column settings receive the control and attach their handlers before the
					// behavior's OnLoad runs.
					IColumnSettings column = this[i] as IColumnSettings;
					if ( column != null )
					{
						column.ColumnSettings.ControlMain = this.ControlMain;
						column.ColumnSettings.AttachEventHandlers( );
					}

					IGridBehavior gridBehavior = this[ i ];
					// An ArgumentException from one behavior is swallowed so the rest still load.
					// Other exceptions propagate.
					try
					{
						gridBehavior.OnLoad( );
					}
					catch (ArgumentException) { }
				}
			}

			// next fire the loaded event
			WebDataGrid grid = this.Grid;
			// ControlMain must be a WebDataGrid here. The event is raised once, after every
			// behavior has loaded.
			grid.BehaviorEvents.OnBehaviorsLoaded(grid, null);
		}

		/// <summary>
		/// Called to unload all enabled behaviors
		/// </summary>
		protected internal virtual void UnloadBehaviors()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].Enabled )
				{
					// Reverse of LoadBehaviors: handlers are detached before OnUnload.
					IColumnSettings column = this[i] as IColumnSettings;
					if ( column != null )
					{
						column.ColumnSettings.DetachEventHandlers( );
					}

					IGridBehavior gridBehavior = this[ i ];
					try
					{
						gridBehavior.OnUnload( );
					}
					catch (ArgumentException) { }
				}
			}
		}

		/// <summary>
		/// Called to remove any client state on individual behaviors
		/// </summary>
		protected internal virtual void PartiallyClearBehaviors( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].Enabled )
				{
					IGridBehavior gridBehavior = this[i];

					try
					{
						gridBehavior.OnPartialClear( );
					}
					catch ( ArgumentException ) { }
				}
			}
		}

		/// <summary>
		/// Add a behavior to the Collection.
		/// </summary>
		/// <param name="item">The behavior to add.</param>
		/// <returns>Index of the new behavior.</returns>
		public virtual int Add(GridBehavior item)
		{
			// A null item returns -1. Adding an instance already present returns its existing
			// index with no other effect.
			if ( item == null )
			{
				return -1;
			}

			int i = this.IndexOf(item);
			if ( i != -1 )
				return i;

			// Allow only one match per instance type
			if ( !((IGridBehavior) item).MultiInstancesAllowed() )
			{
				// Only direct members are compared, so a same-type behavior inside a nested
				// container does not block this add.
				Type itemType = item.GetType();

				// investigate behavior types against the added behavior
				foreach (GridBehavior behavior in this)
				{
					if ( behavior.GetType() == itemType)
						throw new Exception(string.Format(SR.GetString("LE_MultipleInstancesOfBehaviorNotAllowed"), itemType.FullName ));
				}
			}


			// With ParentObjectTypeAttribute, the add passes when the attribute's type is the
			// owner's type or derives from it. Without it, ValidateOwner requires a WebDataGrid
			// owner.
			Type parentType = item.GetObjectParentType() ;
			if( parentType != null )
			{
				if( !Owner.GetType().IsAssignableFrom( parentType ) )
				{
					throw new Exception( string.Format( "The behavior of type {0} being added requires that it has a parent behavior of type {1}.  However, the parent type detected is {2}"
						, item.GetType().FullName // base behavior name
						, parentType.FullName
						, Owner.GetType().FullName ) );
				}
			}
			else
			{
				ValidateOwner(item);
			}

			int count = this.InternalAdd(item);

			// add extra functionality 
			if ( ((IStateManager)this).IsTrackingViewState )
			{
				((IStateManager)item).TrackViewState();
			}

			// A behavior that needs data, added after the grid is initialized, requests a rebind
			// straight away.
			if ( ((IGridBehavior)item).RequiresDataBinding && Grid != null && Grid.IsInitialized )
				Grid.RequireDataBinding(true);

			return count;
		}

		/// <summary>
		/// check that the owner is the right type
		/// </summary>
		/// <param name="item">The behavior being added.</param>
		protected virtual void ValidateOwner( GridBehavior item )
		{
			if( !typeof( WebDataGrid ).IsAssignableFrom( Owner.GetType() ) )
			{
				throw new Exception( string.Format( "The behavior of type {0} being added requires that it has a parent behavior of type {1}.  However, the parent type detected is {2}"
					, item.GetType().FullName
					, typeof( WebDataGrid ).FullName
					, Owner.GetType().FullName ));
			}
		}

		/// <summary>
		/// Remove a behavior from the Collection.
		/// </summary>
		/// <param name="item">The behavior to remove.</param>
		public override void Remove(ICollectionObject item)
		{
			// The item must be a GridBehavior. The rebind is requested before the item leaves the
			// collection.
			if ( ((IGridBehavior)(GridBehavior)item).RequiresDataBinding && Grid != null )
				Grid.RequireDataBinding(true);

			base.Remove(item);
		}

		/// <summary>
		/// Index gets and sets for the behaviors.
		/// </summary>
		public virtual GridBehavior this[int index]
		{
			get
			{
				// An out-of-range index returns null instead of throwing.
				if ( index >= this.Count || index < 0 )
				{
					return null;
				}

				return (GridBehavior)this.List[ index ];
			}
		}
		/// <summary>
		/// Gets a behavior off of a grid
		/// based on the author specified unique instance name.
		/// </summary>
		/// <param name="name">The name of the behavior to return.</param>
		/// <returns>The matching behavior, or null if none is found.</returns>
		public virtual GridBehavior GetBehavior(string name)
		{
			// A null or empty name returns null. Matching is case-insensitive and depth-first:
			// each behavior is checked before its children, so an earlier entry wins. For example,
			// "Paging" matches "paging".
			if ( string.IsNullOrEmpty( name ) )
			{
				return null;
			}

			// always lower case
			name = name.ToLower( );

			for ( int i = 0; i < this.Count; i++ )
			{
				GridBehavior behavior = this[i];

				if ( behavior.Name.ToLower( ) == name )
					return behavior;

				if ( behavior is IGridBehaviorContainer )
				{ 
					// belongs in the grid or the container?
					GridBehavior childBehavior = ( (IGridBehaviorContainer) behavior ).Behaviors.GetBehavior( name );
					if ( childBehavior != null )
					{
						return childBehavior;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a behavior of type <see cref="IBehaviorInterface">IBehaviorInterface</see> off 
		/// a grid
		/// </summary>
		/// <typeparam name="TInterface">The interface the behavior implements.</typeparam>
		/// <returns>The matching behavior, or the default value if none is found.</returns>
		public virtual TInterface GetBehaviorByInterface<TInterface>( ) where TInterface : IBehaviorInterface
		{
			// Depth-first in collection order; the first match wins, including one found inside a
			// container.
			foreach( object obj in this )
			{
				if ( obj is TInterface )
				{
					return (TInterface)obj;
				}

				if ( obj is IGridBehaviorContainer )
				{
					object childBehavior = ( (IGridBehaviorContainer)obj ).Behaviors.GetBehaviorByInterface<TInterface>( );
					if ( childBehavior != null )
					{
						return (TInterface)childBehavior;
					}
				}
			}

			return default( TInterface );
		}

		/// <summary>
		/// Gets a behavior off of a grid
		/// based on the behavior type.
		/// </summary>
		/// <param name="behaviorType">The type of the behavior to return.</param>
		public GridBehavior GetBehaviorByType(Type behaviorType)
		{
			foreach ( GridBehavior behavior in this )
			{
				// Requires an exact type match; subclasses of behaviorType do not match.
				if ( behavior.GetType() == behaviorType )
				{
					return behavior;
				}

				if ( behavior is IGridBehaviorContainer )
				{
					GridBehavior childBehavior = ( (IGridBehaviorContainer)behavior ).Behaviors.GetBehaviorByType(behaviorType);
					if ( childBehavior != null )
					{
						return childBehavior;
					}
				}
			}

			return null;
		}

		#endregion

		#region Overriden methods

		/// <summary>
		/// returns the behavior type
		/// </summary>
		/// <returns>A new instance of the behavior of the specified type.</returns>
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			// Reverses the '~' encoding of GetObjectType. A name that is not assembly-qualified is
			// looked up by Type.GetType only in the calling assembly and mscorlib.
			objectType = objectType.Replace('~', '.');
			Type t = Type.GetType( objectType );
			if ( t == null )
			{
				throw new NotSupportedException();
			}
			return Activator.CreateInstance(t) as ICollectionObject;
		}

		/// <summary>
		/// Gets the total number of styles needed by this collection of behaviors.
		/// </summary>
		/// <remarks>
		/// Use this method to specify how many
		/// top level styles the behavior needs. This total is the total across all behaviors. The behavior will need at least one style for every CSS class it generates and possibly more if it generates any
		/// CSS classes in response to user configurable CSS Classes. For example, a behavior could ask for 1 style for every unique pair of CSS Classes specified
		/// by the user (as well as the style for any additional unique CSS Classes).
		/// </remarks>
		/// <returns>The integer number of styles required by all of the behaviors.</returns>
		public virtual int GetRoleCount( )
		{
			int count = 0;

			// Containers add their children's roles to their own. Example: a container needing 1
			// role with two children needing 2 each counts 5.
			for ( int i = 0; i < this.Count; i++ )
			{
				count += ( (IGridBehavior)this[ i ] ).GetRoleCount( );

				if ( this[i] is IGridBehaviorContainer )
				{
					// accumulate any child behavior roles
					count += ( (IGridBehaviorContainer)this[i] ).Behaviors.GetRoleCount( );
				}
			}

			return count;
		}

		/// <summary>
		/// If any of the behaviors requires data binding, data binding is requested
		/// before the behaviors are partially cleared, because some clear state
		/// methods can call OnRequeryBehaviors/DataBind
		/// </summary>
		internal void PartialClear()
		{
			// A rebind is requested at most once, before any behavior clears state.
			foreach ( IGridBehavior behavior in this )
			{
				if ( behavior.RequiresDataBinding )
				{
					Grid.RequireDataBinding( true );
					break;
				}
			}

			// State is cleared first, then behaviors are unloaded.
			this.PartiallyClearBehaviors();
			
			// unload any behaviors
			this.UnloadBehaviors();
		}

		/// <summary>
		/// Clear the behaviors
		/// </summary>
		public override void Clear()
		{
			this.PartialClear();
			
			// Last put the object back into a clean state
			base.Clear(false);
		}

		/// <summary>
		/// Helper method to create and add a specific behavior
		/// </summary>
		public TBehavior CreateBehavior<TBehavior>() where TBehavior : GridBehavior, new()
		{
			// Also finds behaviors inside nested containers. An existing behavior is returned
			// unless its type allows multiple instances, in which case a new one is always added.
			TBehavior behavior = GetBehavior<TBehavior>();

			// if null or it allows multiple instances then create
			if (behavior == null || ((IGridBehavior)behavior).MultiInstancesAllowed())
			{
				behavior = new TBehavior();
				this.Add(behavior);
			}
			
			return behavior;
		}

		/// <summary>
		/// Helper method which gets a behavior based on type.
		/// </summary>
		public TBehavior GetBehavior<TBehavior>() where TBehavior : GridBehavior
		{
			// Exact type match, as in GetBehaviorByType.
			return GetBehaviorByType( typeof( TBehavior ) ) as TBehavior;
		}

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion Overriden methods

		#region Internal methods
		/// <summary> Cycles through a behavior collection to get record offset indexes </summary>
		/// <param name="behaviors">GridBehaviorCollection</param>
		/// <returns>The accumulated record offset index.</returns>
		protected internal int GetRecordOffsetIndex( GridBehaviorCollection behaviors )
		{
			int i = 0;
			// Sums offsets over the given collection and every nested container. Example: two row
			// selectors with offset 1 each give 2.
			foreach ( GridBehavior behavior in behaviors )
			{
				IRecordOffsetIndex rowSelector = behavior as IRecordOffsetIndex;

				if ( rowSelector != null )
				{
					i += rowSelector.RecordOffsetIndex;
				}

				if ( behavior is IGridBehaviorContainer )
				{
					i += GetRecordOffsetIndex( ( (IGridBehaviorContainer)behavior ).Behaviors );
				}
			}

			return i;
		}

		#endregion // Internal methods

		#region ISupportPersistence Members
		#region SaveSettings
		/// <summary>
		/// Gets a <see cref="ControlData"/> object for this instance of the 
		/// <see cref="GridBehaviorCollection"/> object.
		/// </summary>
		public virtual ControlData SaveSettings()
		{
			// Save empty behaviors collection so the behaviors in pane will know to 
			// do auto load in the browser.
			PersistenceManager.GetInstance().SkipEmptyChild = false;
			// SkipEmptyChild is shared through the PersistenceManager instance; it is turned off
			// only for this save and set back to true afterwards.
			var behaviors = PersistenceManager.GetInstance().SaveControlByDefault( this, "Behaviors" );
			PersistenceManager.GetInstance().SkipEmptyChild = true;
			
			return behaviors;
		}
		#endregion // SaveSettings

		#region LoadSettings

		/// <summary>
		/// Loads the new settings into a <see cref="GridBehaviorCollection"/> object.
		/// </summary>
		/// <param name="data">The settings to load.</param>
		public virtual void LoadSettings(ControlData data)
		{
			foreach (ControlData child in data.ChildControls)
			{
				string type = child.ControlTypeName; 
				
				object val = null;
				// Invokes the generic CreateBehavior through reflection, so ControlTypeName must
				// resolve through Type.GetType. An existing behavior of that type is reused rather
				// than duplicated.
				val = this.GetType().GetMethod("CreateBehavior").MakeGenericMethod(Type.GetType(type)).Invoke(this, null);
				if (val != null)
				{
					// Behaviors that implement ISupportPersistence load themselves; all others are
					// loaded by the PersistenceManager.
					ISupportPersistence itemFramework = val as ISupportPersistence;
					if (itemFramework == null)
				 	{
						PersistenceManager.GetInstance().LoadControl(val, child);
				 	}
					else
					{
						itemFramework.LoadSettings(child);
					}
				}
			}
		}
		#endregion // LoadSettings
		#endregion // ISupportPersistence Members

		#region OnClear
		
		/// <summary>
		/// Called before the collection is cleared when Clear() is called. 
		/// </summary>
		protected override void OnClear()
		{
			// let any item collections unload too
			foreach (IGridBehavior behavior in this)
			{
				// Nested containers clear first, so children unload before this level does.
				if (behavior is IGridBehaviorContainer)
				{
					((IGridBehaviorContainer)behavior).Behaviors.OnClear();
				}
			}

			// unload any behaviors
			this.UnloadBehaviors();

			base.OnClear();
		}
		#endregion // OnClear
	}	

}
