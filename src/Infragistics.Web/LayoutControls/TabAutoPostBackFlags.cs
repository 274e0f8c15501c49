using System.Text;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Drawing.Design;


namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// An object that represents AutoPostBack flags for the <see cref="WebTab"/>.
	/// </summary>
	/// <seealso cref="Infragistics.Web.UI.LayoutControls.WebTab.TabAutoPostBackFlags"/>
	public class TabAutoPostBackFlags : ObjectBase
	{
		/// <summary>
		/// The two-letter IDs are the storage keys for each flag; changing one breaks reading back
		/// values already saved under the old key.
		/// </summary>
		private const string SelectedIndexChangedID = "TI";
		private const string TabAddedID = "TA";
		private const string TabClosedID = "TC";
		private const string TabMovedID = "TM";

		/// <summary>
		/// Initializes a new instance of the TabAutoPostBackFlags class.
		/// </summary>
		/// <param name="trackViewState">Indicates whether to track ViewState changes.</param>
		public TabAutoPostBackFlags(bool trackViewState)
			: base(trackViewState)
		{
		}

		/// <summary>
		/// Converts this object into a string.
		/// </summary>
		public override string ToString()
		{
			// An object with no flags set reports an empty string, so nothing shows for it in a
			// property grid.
			if (IsEmpty)
				return string.Empty;

			string str = SR.GetString("LD_HasData");
			// Falls back to a fixed label when the localized resource is missing or empty.
			return (null != str && str.Length > 0) ? str : "(Has Data)";
		}

		#region SelectedIndexChanged

		/// <summary>
		/// Gets or sets a value indicating how SelectedIndex property change is handled as a Postback to the server.
		/// </summary>
		[LocalizedDescription("LD_TabAutoPostBackFlags_P_SelectedIndexChanged")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag SelectedIndexChanged
		{
			get
			{
				// An unset key reads as Off, which matches the DefaultValue attribute, so an
				// untouched flag counts as empty.
				return (AutoPostBackFlag)GetValue(TabAutoPostBackFlags.SelectedIndexChangedID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				SetValue(TabAutoPostBackFlags.SelectedIndexChangedID, (int)value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how TabAdded event is handled as a Postback to the server.
		/// </summary>
		[LocalizedDescription("LD_TabAutoPostBackFlags_P_TabAdded")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag TabAdded
		{
			get
			{
				return (AutoPostBackFlag)GetValue(TabAutoPostBackFlags.TabAddedID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				SetValue(TabAutoPostBackFlags.TabAddedID, (int)value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a Postback to the server is performed when a tab has been moved.
		/// </summary>
		[LocalizedDescription("LD_TabAutoPostBackFlags_P_TabMoved")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag TabMoved
		{
			get
			{
				return (AutoPostBackFlag)GetValue(TabAutoPostBackFlags.TabMovedID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				SetValue(TabAutoPostBackFlags.TabMovedID, (int)value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how a tab is closed (is hidden) as a Postback to the server.
		/// </summary>
		[LocalizedDescription("LD_TabAutoPostBackFlags_P_TabClosed")]
		[DefaultValue(AutoPostBackFlag.Off)]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag TabClosed
		{
			get
			{
				return (AutoPostBackFlag)GetValue(TabAutoPostBackFlags.TabClosedID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				SetValue(TabAutoPostBackFlags.TabClosedID, (int)value);
			}
		}

		#endregion //SelectedIndexChanged

		/// <summary>
		/// Gets a value indicating whether the object is empty.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// When no data can be held, the object is empty whatever the flags read.
				if (!this.IsDataPossible)
					return true;

				// Empty only when all four flags equal Off (zero); adding a new flag means adding
				// it to this check too.
				return (int)this.SelectedIndexChanged == 0
					&& (int)this.TabAdded == 0
					&& (int)this.TabClosed == 0
					&& this.TabMoved == AutoPostBackFlag.Off;
			}
		}
	}
}
