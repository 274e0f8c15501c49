using System;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI.WebControls;


namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// The DropDownCaption area is used to render non-clickable content in the flyout region of
	/// the dropdown.
	/// </summary>
	public class DropDownCaptionArea : UIObject
	{
		/// <summary>
		/// Returns/sets if the <see cref="DropDownCaptionArea"/> is visible. True if 
		/// the <see cref="DropDownCaptionArea"/> is visible, false if not.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_CaptionAreaVisible")]
		public bool Visible
		{
			get
			{
				// Stored as a DefaultableBoolean flag that reads as true when unset, so a caption
				// is visible by default.
				return (bool)this.GetValue(ClientUIFlags.Visible, true, ClientUIFlagType.DefaultableBoolean);
			}
			set
			{
				if (value)
					this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.True);
				else
					this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False);
			}
		}

		/// <summary>
		/// Gets or sets the text layer's text. This is the text that is displayed
		/// for the item.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_CaptionAreaText")]
		public string Text
		{
			get
			{
				return (string)this.GetValue(1, "");
			}

			set
			{
				this.SetValue(1, value);
			}
		}

		#region overrides

		/// <summary>
		/// Overriden to ensure the <see cref="DropDownCaptionArea"/>'s <see cref="Visible"/> property's value gets serialized
		/// </summary>
		protected override void SaveClientProperties()
		{
			// Sets False again just before the base save so a hidden caption's Visible value is
			// serialized.
			if (!this.Visible)
				this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False);

			base.SaveClientProperties();
		}

		/// <summary>
		/// Returns the number of properties tracked by this object.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				// Must cover the highest numeric property slot in use: Text uses slot 1, so the
				// count is 2.
				return 2;
			}
		}


		#endregion //overrides

		/// <summary>
		/// Returns a string that is to be shown in the designer of the parent control, or sets a
		/// placeholder string in the designer UI when no data is defined.
		/// </summary>
		public override string ToString()
		{
			// Returns an empty string only when the caption is hidden and has no text; any text or
			// visibility gives the placeholder.
			if (!this.Visible && this.Text.Length == 0)
			{
				return String.Empty;
			}
			return SR.GetString("LD_HasData");
		}
	}
}
