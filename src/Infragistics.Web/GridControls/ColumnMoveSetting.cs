using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;

using Infragistics.Web.UI;
using Infragistics.Web.UI.Internal.GridControls;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Settings for the column moving feature.
	/// </summary>
	public class ColumnMoveSetting : ColumnSetting
	{
		#region Constants and Fields

		/// <summary>
		/// Property for ID of Enable Move property
		/// </summary>
		private const string ENABLE_MOVE_PROP = "ms0";

		#endregion Constants and Fields

		#region Constructors

		/// <summary>
		/// Instantiate an instance of the ColumnMoveSetting type
		/// </summary>
		public ColumnMoveSetting(WebDataGrid grid)
			: base(grid)
		{
		}

        /// <summary>
        /// Instantiate an instance of the ColumnMoveSetting type
        /// </summary>
        public ColumnMoveSetting()
            : base()
        {
        }

		#endregion Constructors

		#region Properties

		#region Public

        /// <summary>
        /// Uses numeric slot 0, the single slot reserved by PropCount.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_P_EnableMove")]
        public bool EnableMove
		{
			get { return GetValue(0, true); }
			set { SetValue(0, value); }
		}
		protected override int PropCount
		{
			get
			{
				return 1;
			}
		}
		#endregion Public

		#region Saved State

		/// <summary>
		/// Override <see cref="ObjectBase.SaveViewState"/> to add extra field saving
		/// </summary>
		/// <returns>The saved view state of the object</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Value types will cause boxing, intentionally cloning to copy not to take reference")]
		protected override object SaveViewState()
		{
			// Copies EnableMove into view state under its own key, alongside the base state, so it
			// survives the postback.
			this.ViewState[ENABLE_MOVE_PROP] = this.EnableMove;

			return base.SaveViewState();
		}

		/// <summary>
		/// Override <see cref="ObjectBase.LoadViewState"/> to load extra fields
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Value types will cause boxing, intentionally cloning to copy not to take reference")]
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);

			// Restored only if the key was saved. Otherwise the value from the base state, or the
			// default, remains.
			if (this.ViewState[ENABLE_MOVE_PROP] != null)
				this.EnableMove = (bool)this.ViewState[ENABLE_MOVE_PROP];
		}

		#endregion Saved State

		#endregion Properties
	}
}
