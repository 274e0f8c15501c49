using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Defines the actions that can end the edit mode
	/// </summary>
	public class RowEditModeActions : EditModeActions
	{
		#region Base Overrides

		#region PropertyCount
		/// <summary>
		/// Reserves five state slots for this object; the slot indexes used below (0, 1 and 4) must
		/// stay under this count, and slots 2 and 3 are not set here.
		/// </summary>
		protected override int PropCount { get { return 5; } }
		#endregion // PropertyCount

		#endregion // Base Overrides

		#region Properties

		#region Public Properties

		/// <summary>
		/// Defines what type of mouse click will end the edit mode
		/// </summary>
		[DefaultValue(EditMouseClickAction.None)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_MouseClickAction")]
		public override EditMouseClickAction MouseClick
		{
			// The fallback passed to GetValue must match the DefaultValue attribute, or the
			// designer and the saved state disagree about which value counts as unchanged.
			get	{ return (EditMouseClickAction)this.GetValue(0, EditMouseClickAction.None); }
			set	{ this.SetValue(0, value); }
		}

		/// <summary>
		/// Specifies whether Editing is ended on F2
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_EnableF2")]
		public override bool EnableF2
		{
			get	{	return this.GetValue( 1, false);}
			set	{ this.SetValue( 1, value); }
		}

		/// <summary>
		/// Defines what type of mouse click on the row selectors will end the row's edit mode.
		/// </summary>
		[DefaultValue(EditMouseClickAction.Double)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_RowSelectorMouseClickAction")]
		public EditMouseClickAction RowSelectorMouseClick
		{
			// Unlike MouseClick, this defaults to Double, so a double click on a row selector ends
			// editing unless it is changed.
			get	{ return (EditMouseClickAction)this.GetValue(4, EditMouseClickAction.Double); }
			set	{ this.SetValue(4, value); }
		}
		#endregion // Public Properties

		#endregion // Properties
	}
}
