using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.WebControls.WebParts;
namespace Infragistics.Web.UI.Framework
{
	/// <summary>
	/// Provides base support tracking changes to the state of the properties that will need to be serialized.
	/// It provides support to track reset, serialize and deserialize the properties.
	/// </summary>
	public class ClientObjectBase : IStateManager, IJQueryOption
	{
		#region Properties

		#region Private Properties

		#region _viewState
		// The view state 
		private StateBag _viewState = null;
		/// <summary>
		/// Set by the owning control or collection; it may stay null for free-standing objects.
		/// </summary>
		internal ClientControlMain _control;

		#endregion _viewState

		#region _owner
		// ClientObject Owner
		internal ClientObjectCollection _owner;
		#endregion _owner
			
		#endregion Private Properties

		#region Public Properties

		#region ViewState

		/// <summary>
		/// Returns the StateBag object that holds the property values which
		/// need to be persisted to the ViewState.
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				// The bag is created on first access, so reading ViewState makes HasViewState
				// true.
				if( this._viewState == null )
				{
					this._viewState = new StateBag();
				}

				return this._viewState;
			}
		}

		/// <summary>
		/// Lets callers test for state without creating the bag.
		/// </summary>
		protected bool HasViewState { get { return this._viewState != null; } }

		#endregion ViewState

		#region IsTrackingViewState

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				// Reading this property creates the bag if absent.
				return ( (IStateManager)this.ViewState ).IsTrackingViewState;
			}
		}

		#endregion IsTrackingViewState

		#region OwnerCollection
		/// <summary>
		/// Gets/Sets the Owner of this ClientObjectBase
		/// </summary>
		internal ClientObjectCollection OwnerCollection
		{
			get
			{
				return this._owner;
			}
			set
			{
				this._owner = value;
			}
		}

		#endregion //OwnerCollection

		#region Control
		/// <summary>
		/// Gets/Sets the Control for this clientObject
		/// </summary>
		internal ClientControlMain Control
		{
			get
			{
				return this._control;
			}
			set
			{
				this._control = value;
			}
		}

		#endregion // Control
			
		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Constructor
		/// <summary>
		/// Class Constructor
		/// </summary>
		public ClientObjectBase() { }

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="trackViewState">Indicates whether to track the viewstate or not. Usually true.</param>
		public ClientObjectBase(bool trackViewState)
		{
			if (trackViewState)
			{
				// Tracking from the start marks every later set dirty, so values set before the
				// first save are persisted.
				this.TrackViewState();
			}
		}

		#endregion Constructor

		#region Add Overloads
		#endregion Add Overloads

		#region Insert Overloads
		#endregion Insert Overloads

		#region ViewState Support

		#region LoadViewState
		/// <summary>
		/// Sets any information saved in the ViewState with the previous request or Response. 
		/// </summary>
		/// <param name="savedState">Object containing information from the ViewState.</param>
		protected virtual void LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}

		void IStateManager.LoadViewState(object savedState)
		{
			this.LoadViewState(savedState);
		}

		#endregion LoadViewState

		#region SaveViewState

		/// <summary>
		/// Sends changes in the data object's state to the webpage's state, so the data object state 
		/// may be persisted.
		/// </summary>
		/// <returns>The ViewState to store for objects containing ViewState changes. 
		/// Null for objects that do not contain ViewState changes.</returns>
		protected virtual object SaveViewState()
		{
			return ((IStateManager)this.ViewState).SaveViewState();
		}

		object IStateManager.SaveViewState()
		{
			return this.SaveViewState();
		}

		#endregion SaveViewState

		#region TrackViewState

		/// <summary>
		/// Marks the data object's state so it tracks state changes in its ViewState. 
		/// </summary>
		protected virtual void TrackViewState()
		{
			((IStateManager)this.ViewState).TrackViewState();
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		#endregion TrackViewState

		#endregion ViewState Support

		#region ViewState Helpers

		#region Define Private Members

		// In order to support the needs of a Template Control wysiwyg editors, we had to provide internal access to the viewstate 
		// helper methods below.

		#endregion Define Private Members

		#region HasValue
		/// <summary>
		/// Provides support to check existence of a viewstate.
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <returns>Bool indicating existence.</returns>
		protected internal virtual bool HasValue( string id )
		{
			return this.ViewState[ id ] != null;
		}
		#endregion HasValue

		#region GetValue

		/// <summary>
		/// Provides support to get the state object for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Object default value.</param>
		/// <returns>Object value</returns>
		protected internal virtual object GetValue( string id, object def )
		{
			object val = this.ViewState[ id ];

			if ( val == null )
			{
				return def;
			}

			return val;
		}

		/// <summary>
		/// Provides support to get the String for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">String default value.</param>
		/// <returns>String value</returns>
		protected internal virtual string GetValue( string id, string def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is string ) )
			{
				return def;
			}

			return (string)val;
		}

		/// <summary>
		/// Provides support to get the Int for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Int default value.</param>
		/// <returns>int value</returns>
		protected internal virtual int GetValue( string id, int def )
		{
			object val = def;

			try
			{
				object value = this.ViewState[ id ];

				if ( value != null )
				{
					val = (int)value;
				}
			}
			catch ( InvalidCastException )
			{
			}

			return (int)val;
		}

		/// <summary>
		/// Provides support to get the double for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Double default value.</param>
		/// <returns>Double value</returns>
		protected internal virtual double GetValue( string id, double def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is double ) )
			{
				return def;
			}

			return (double)val;
		}

		/// <summary>
		/// Provides support to get the bool for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Bool default value.</param>
		/// <returns>Bool value</returns>
		protected internal virtual bool GetValue( string id, bool def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is bool ) )
			{
				return def;
			}

			return (bool)val;
		}

		/// <summary>
		/// Provides support to get the DateTime for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">DataTime default value.</param>
		/// <returns>DataTime value</returns>
		protected internal virtual DateTime GetValue( string id, DateTime def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is DateTime ) )
			{
				return def;
			}

			return (DateTime)val;
		}

		/// <summary>
		/// Provides support to get the TimeSpan for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">TimeSpan default value.</param>
		/// <returns>TimeSpan value</returns>
		protected internal virtual TimeSpan GetValue( string id, TimeSpan def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is TimeSpan ) )
			{
				return def;
			}

			return (TimeSpan)val;
		}

		/// <summary>
		/// Provides support to get the Color for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Color default value.</param>
		/// <returns>Color value</returns>
		protected internal virtual Color GetValue( string id, Color def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is Color ) )
			{
				return def;
			}

			return (Color)val;
		}

		/// <summary>
		/// Provides support to get the Guid for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="def">Guid default value.</param>
		/// <returns>Guid value</returns>
		protected internal virtual Guid GetValue( string id, Guid def )
		{
			object val = this.ViewState[ id ];

			if ( ! ( val is Guid ) )
			{
				return def;
			}

			return (Guid)val;
		}

		/// <summary>
		/// Provides support to Get the Unit framework object.
		/// </summary>
		/// <param name="id">The object's ViewState Key.</param>
		/// <param name="def">The default object if nothing exists in ViewState.</param>
		/// <returns>Unit value.</returns>
		protected internal virtual Unit GetValue(string id, Unit def)
		{
			object val = this.ViewState[id];

			if (!(val is Unit))
			{
				return def;
			}

			return (Unit)val;
		}

		#endregion GetValue

		#region SetValue
		/// <summary>
		/// Provides support to set the object for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="value">Object value</param>
		protected virtual void SetValue( string id, object value )
		{
			this.ViewState[ id ] = value;
			this.OnPropertyChange( id, value );
		}

		/// <summary>
		/// Provides support to set the object for the instance. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		/// <param name="value">Object value</param>
		/// <param name="defaultValue">Object default value</param>
		protected virtual void SetValue( string id, object value, object defaultValue )
		{
			object val = this.ViewState[ id ];
			this.ViewState[ id ] = value;
			if ( ( val != null && !val.Equals( value ) ) || ( val == null && ( defaultValue == null ? value != null : !defaultValue.Equals( value ) ) ) )
			{
				this.OnPropertyChange( id, value );
			}
		}

		/// <summary>
		/// Virtual method implemented by parent controls to act on State changes. 
		/// </summary>
		/// <param name="id">ViewState key.</param>
		protected virtual void OnPropertyChange( string id, object value )
		{
		}

		/// <summary>
		/// Virtual method implemented by parent controls to act on State changes. 
		/// </summary>
		protected virtual void OnPropertyChange( int index, object value )
		{
		}
		#endregion SetValue

		#endregion ViewState Helpers

		#region Common Implementation

		internal bool IsDataPossible
		{
			get
			{
				// Checks HasViewState first so asking for emptiness never allocates a bag.
				return this.HasViewState && this.ViewState.Count > 0;
			}
		}
		#region IsEmpty

		/// <summary>
		/// Indicate if this clientobject has any data in it's view state.
		/// </summary>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual bool IsEmpty
		{
			get
			{
				return !this.IsDataPossible;
			}
		}

		#endregion // IsEmpty

		#region Reset

		/// <summary>
		/// Used when you want to reset the values of the ClientSideEvents object when the content of the 
		/// control changes. Virtual method to allow controls to 
		/// customize their reset behavior. !Important! If 
		/// your ClientSideEvents object does not implement any of
		/// the optimized shortcuts in ViewState, then make
		/// sure to override this method!
		/// </summary>
		internal virtual void Reset()
		{
			// Skipped when no data exists, so an already empty object raises no change.
			if ( this.IsDataPossible )
			{

				// The bag is cleared in place rather than replaced, keeping its tracking state.
				this._viewState.Clear();
				
				// notify the control that a change to this object has
				// occurred (using null values).
				this.OnPropertyChange( (string)null, null );
			}
		}

		#endregion Reset

		/// <summary>
		/// Marks every stored key dirty so the next SaveViewState writes all of them, not only
		/// changes made since tracking began.
		/// </summary>
		internal void SetDirty()
		{
			if ( this.HasViewState )
			{
				foreach ( string key in this._viewState.Keys )
				{
					this._viewState.SetItemDirty( key, true );
				}
			}
		}

		#endregion // Common Implementation

		protected virtual string ToOption()
		{
			return string.Empty;
		}

		string IJQueryOption.ToOption()
		{
			return this.ToOption();
		}
		#endregion Methods
	}
}
