using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.LayoutEngine;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Web.UI.Design;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.NavigationControls
{
	#region DataMenuAutoPostBackFlags

	/// <summary>
    /// Defines a set of properties to augment the System.Web.UI.WebControls.WebControl.AutoPostBack behavior of the WebDataMenu control.
	/// </summary>
	public class DataMenuAutoPostBackFlags : ObjectBase
	{
		#region Private Member Variables

		/// <summary>
		/// Identifies the javascript id of the <see cref="ItemClick"/> property.
		/// </summary>
		private const string ItemClickID = "A";

		/// <summary>
		/// Identifies the javascript id of the <see cref="ItemSelected"/> property.
		/// </summary>
		private const string ItemSelectedID = "B";
        #endregion
		#region Constructor

		/// <summary>
		/// Initializes an instance of <see cref="DataMenuAutoPostBackFlags"/>.
		/// </summary>
		/// <param name="trackViewState">Boolean describing whether items in the collection should track view state.</param>
		public DataMenuAutoPostBackFlags( bool trackViewState )
			: base( trackViewState )
		{ }

		/// <summary>
		/// Initializes an instance of <see cref="DataMenuAutoPostBackFlags"/>.
		/// </summary>
		public DataMenuAutoPostBackFlags( )
			: base( )
		{ }
		#endregion
		#region Properties

		#region ItemClick
		/// <summary>
		/// Determines if postbacks are generated when an item in the WebDataMenu is clicked.
		/// </summary>
		[DefaultValue(AutoPostBackFlag.On)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DM_APF_P_ItemClick")]
		public AutoPostBackFlag ItemClick
		{
			get
			{
				// An unset flag reads as On, so item clicks post back unless this is turned off.
				return (AutoPostBackFlag)this.GetValue(ItemClickID, (int)AutoPostBackFlag.On);
			}

			set
			{
				// Stored as an int under the one-letter id, which is the name the browser script
				// reads it by.
				this.SetValue(ItemClickID, (int)value);
			}
		}
		#endregion // ItemClick

		#region ItemSelected
		/// <summary>
		/// Determines if postbacks are generated when an item in the WebDataMenu is selected.
		/// </summary>
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_DM_APF_P_ItemSelected")]
		public AutoPostBackFlag ItemSelected
		{
			get
			{
				// An unset flag reads as Off, so selection alone does not post back by default.
				return (AutoPostBackFlag)this.GetValue(ItemSelectedID, (int)AutoPostBackFlag.Off);
			}

			set
			{
				this.SetValue(ItemSelectedID, (int)value);
			}
		}
		#endregion

		#endregion // Properties
	}

	#endregion //DataMenuAutoPostBackFlags
}
