using System;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Security.Permissions;
using System.Linq;
using Infragistics.Web.UI.Framework.Filter;
using Infragistics.Web.UI.Framework.Util;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// The event arguments including a command related to a grid row.
	/// </summary>
	public class HandleCommandEventArgs : CommandEventArgs
	{
		/// <summary>
		/// Defaults to false; a handler sets it to mark the command as already processed.
		/// </summary>
		private bool _handled;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="e"></param>
		public HandleCommandEventArgs( CommandEventArgs e )
			: base( e )
		{

		}

		/// <summary>
		/// Whether the event has been handled or not
		/// </summary>
		public bool Handled
		{
			get
			{
				return this._handled;
			}
			set
			{
				this._handled = value;
			}
		}
	}

	/// <summary>
	/// Event arguments related to a grid row
	/// </summary>
	public class RowEventArgs : EventArgs
	{
		private GridRecord _row;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="row"></param>
		public RowEventArgs(GridRecord row )
		{
			_row = row;
		}

		/// <summary>
		/// The associated grid row
		/// </summary>
		public GridRecord Row
		{
			get
			{
				return _row;
			}
			set
			{
				_row = value;
			}
		}
	}

	/// <summary>
	/// Event arguments related to binding names
	/// </summary>
	public class DataBindingEventArgs : System.EventArgs
	{
		private bool _cancel;
		private object _dataSource;
		private DataSourceSelectArguments _select;
		private String _filterExpression;

		/// <summary>
		/// Constructor
		/// </summary>
		public DataBindingEventArgs()
		{
			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selectArgs"></param>
		/// <param name="filterExpression"></param>
		public DataBindingEventArgs(DataSourceSelectArguments selectArgs,String filterExpression)
		{
			this._select = selectArgs;
			this._filterExpression = filterExpression;
		}

		/// <summary>
		/// Whether the event has been cancelled or not
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this._cancel;
			}
			set
			{
				this._cancel = value;
			}
		}

		/// <summary>
		/// Associated Data Source
		/// </summary>
		public object DataSource
		{
			get
			{
				return this._dataSource;
			}
			set
			{
				this._dataSource = value;
			}
		}

		/// <summary>
		/// The Data Argumnets
		/// </summary>
		public DataSourceSelectArguments SelectArguments
		{
			get
			{
				return this._select;
			}
		}

		/// <summary>
		/// Gets the filter expression.
		/// </summary>
		/// <value>The filter expression.</value>
		public String FilterExpression
		{
			get
			{
				return this._filterExpression;
			}
		}
	}

	/// <summary>
	/// Event Arguments for events triggered from an unbound checkbox field header
	/// </summary>
	public class HeaderCheckBoxEventArgs : EventArgs
	{
		private UnboundCheckBoxField _field;
		private CheckBoxState _previousState;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="field"></param>
		/// <param name="previousState"></param>
		public HeaderCheckBoxEventArgs(UnboundCheckBoxField field, CheckBoxState previousState)
		{
			this._field = field;
			this._previousState = previousState;
		}
				
		/// <summary>
		/// The associated CheckBox field
		/// </summary>
		public UnboundCheckBoxField Field
		{
			get
			{
				return this._field;
			}
		}

		/// <summary>
		/// The state in which the checkbox was placed before this event
		/// </summary>
		public CheckBoxState PreviousState
		{
			get
			{
				return this._previousState;
			}
		}

	}

	#region DefaultEditorsEventArgs

    /// <summary>
    /// Event Argument containing instances of the editors that will be 
    /// used for cells that require them during this initialization sequence.
    /// </summary>
    public class DefaultEditorsEventArgs : EventArgs
    {
        private EditorControls.WebNumericEditor _numericEditor;
        private EditorControls.WebDateTimeEditor _dateEditor;

        internal DefaultEditorsEventArgs( EditorControls.WebNumericEditor numericEditor, EditorControls.WebDateTimeEditor dateEditor )
        {
            this._numericEditor = numericEditor;            
            this._dateEditor = dateEditor;
        }

        /// <summary>
        /// A numeric editor that can be used inside a grid cell.
        /// </summary>
        public EditorControls.WebNumericEditor NumericEditor
        {
            get { return this._numericEditor; }
        }
        /// <summary>
        /// A date and time editor that can be used inside a grid cell.
        /// </summary>
        public EditorControls.WebDateTimeEditor DateTimeEditor
        {
            get { return this._dateEditor; }
        }
       
    }
    #endregion // DefaultEditorsEventArgs

    /// <summary>
    /// Place this attributed on the assembly you want to register as a WebGrid plugin assembly so that the plugin scripts referenced in
    /// the assembly can be parsed by WebGrid and agregated with the resource compression process
    /// </summary>
    public class WebDataGridExtensionAssemblyAttribute : System.Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WebDataGridExtensionAssemblyAttribute()
        {

        }
    }

}
