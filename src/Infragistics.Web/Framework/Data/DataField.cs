using System.Web.UI;
using System.ComponentModel;
using System;

using System.Globalization;
using System.Threading;


namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// Class that holds data about a field of data.
	/// </summary>
	public class DataField : IStateManager
	{
		/// <summary>
		/// These keys are stored in view state, so changing them breaks round trips of state saved
		/// earlier.
		/// </summary>
		private static string _nameProp = "DFName";
		private static string _displayNameProp = "DFDisplayName";
		private static string _typeProp = "DFType";
		private static string _isDataKeyFieldProp = "DFIsDKF";


        private static string _allowDBNull = "ADBN";

		private Type _type;
		private object _dataFieldItem;
		private StateBag _viewState = new StateBag();

		/// <summary>
		/// Default constructor
		/// </summary>
		public DataField()
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataFieldItem">dataFieldItem (PropertyDescriptor in data objects, Column in DataTables)</param>
		public DataField(string name, Type type, object dataFieldItem, bool trackViewState)
		{
			// Tracking starts before Name is set, so the name is marked dirty and saved.
			if (trackViewState)
				((IStateManager)this).TrackViewState();
			this.Name = name;
			_type = type;
			_dataFieldItem = dataFieldItem;
		}

		/// <summary>
		/// Name of the field.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return _viewState[_nameProp] as string;
			}
			set
			{
				_viewState[_nameProp] = value;
			}
		}

		/// <summary>
		/// Display name of the field.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// By default the DisplayName is the same as the <see cref="Name"/>, but this can be changed by setting
		/// a new value here.
		/// </p>
		/// </remarks>
		public virtual string DisplayName
		{
			get
			{
				// An empty display name also falls back to Name, so "" cannot be stored as a
				// display name.
				if (string.IsNullOrEmpty(_viewState[_displayNameProp] as string))
					return Name;
				return _viewState[_displayNameProp] as string;
			}
			set
			{
				_viewState[_displayNameProp] = value;
			}
		}

		/// <summary>
		/// The Type of the property
		/// </summary>
		public virtual Type Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		/// <summary>
		/// the associated databound object
		/// </summary>
		public virtual object DataFieldItem
		{
			get
			{
				return _dataFieldItem;
			}
			set
			{
				_dataFieldItem = value;
			}
		}

		/// <summary>
		/// returns true if this column refers to a field used to identify records
		/// </summary>
		public bool IsDataKeyField
		{
			get { 
                // Only presence matters: true stores an entry and false removes it, which keeps
                // the saved state small.
                if( _viewState[_isDataKeyFieldProp] != null) 
                    return true;
                return false;
			}
            set { 
                if (value) _viewState[_isDataKeyFieldProp] = true;
                else ViewState.Remove(_isDataKeyFieldProp);
            }
		}

        /// <summary>
        /// Uses the same presence-only storage as IsDataKeyField.
        /// </summary>
        public bool AllowDBNull
        {
            get
            {
                if (_viewState[_allowDBNull] != null)
                    return true;
                return false;
            }
            set
            {
                if (value) _viewState[_allowDBNull] = true;
                else ViewState.Remove(_allowDBNull);
            }
        }

		/// <summary>
		/// Convenience method for parsing values using the culture for the current thread.
		/// </summary>
	    public object Parse(string str)
	    {
            return Parse(str, Thread.CurrentThread.CurrentCulture);
	    }


		/// <summary>
		/// Parses the string using the current thread's culture, falling back to the given culture on failure.
		/// </summary>
	    public object TryParse(string str, CultureInfo culture)
	    {
            // Tries the current thread culture first and uses the given culture only if that
            // throws; a second failure is passed to the caller.
            object parsedValue = null;            
            try
            {
                // first try the culture of the current thread.
                parsedValue = this.Parse(str);
            }
            catch (Exception)
            {
                parsedValue = this.Parse(str, culture);
            }
            return parsedValue;
	    }
		/// <summary>
		/// Converts a string into the data type appropriate for this field.
		/// </summary>
		/// <exception cref="Exception">May throw an exception if  the string cannot be converted.</exception>
	    public object Parse(string str, CultureInfo culture)
	    {
		    // Strings pass through unchanged, whatever the culture.
		    if (Type == typeof(string))
			    return str;

		    return DataBot.ChangeType(str, this.Type, culture);
	    }
		#region IStateManager
		bool IStateManager.IsTrackingViewState
		{
			get{ return ((IStateManager)_viewState).IsTrackingViewState;}
		}

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)_viewState).LoadViewState(state);

			// also get Type from state.
			object stateType = _viewState[_typeProp];
			// Type is not in view state by itself; it is saved as its assembly-qualified name and
			// resolved here. If the name cannot be resolved, Type.GetType gives null.
			if (stateType != null)
				this.Type = Type.GetType((string)stateType);
		}

		object IStateManager.SaveViewState()
		{
			// Type is written just before saving, so changes to Type made after load are saved
			// too.
			if (Type != null)
				_viewState[_typeProp] = Type.AssemblyQualifiedName;
			return ((IStateManager)_viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)_viewState).TrackViewState();
		}

		/// <summary>
		/// gets the state collection
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
					_viewState = new StateBag();
				return _viewState;
			}
		}
		#endregion
	}
}
