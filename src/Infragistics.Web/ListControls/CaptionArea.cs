using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Web.UI;
using Infragistics.Web.Resources;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// A header or footer caption holding text and a visibility flag, sent to the client as two
	/// custom properties.
	/// </summary>
	public class CaptionArea : Infragistics.Web.UI.Framework.UIObject
	{
		#region Text

		/// <summary>
		/// Gets/sets the text .
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_CaptionAreaText")]
		public string Text
		{
			get
			{
				// Text lives in property slot 1; slot 0 holds the ClientUIFlags, which is why
				// PropCount is 2.
				return this.GetValue<string>(1, string.Empty);
			}

			set
			{
				this.SetValue(1, value);
			}
		}
		#endregion //Text

		#region Visible

		/// <summary>
		/// When this is false, the caption is not displayed.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_CaptionAreaVisible")]
		public bool Visible
		{
			get
			{
				// The caption is hidden by default; the value is kept as a DefaultableBoolean
				// flag.
				return this.GetValue(ClientUIFlags.Visible, false, ClientUIFlagType.DefaultableBoolean);
			}
			set
			{
				// Both branches store an explicit True or False rather than clearing the flag, so
				// the value set is always kept.
				if (value)
				{
					this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.True);
				}
				else
				{
					this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False);
				}
			}
		}
		#endregion //Visible

		#region SaveClientProperties
		/// <summary>
		/// Saves properties to the client.
		/// </summary>
		protected override void SaveClientProperties()
		{
			if (this.Visible == false)
			{
				// False is written again here so the hidden state is sent to the client even when
				// it is the default.
				this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False);
			}

			base.SaveClientProperties();
		}

		#endregion SaveClientProperties

		#region Overrides
		/// <summary>
		/// This returns the number of custom properties for the form to serialize out.  
		/// This is based off of properties of type Infragistics.Web.UI.Framework.StateBagDataType.
		/// 1) ClientUIFlags
		/// 2) Text
		/// </summary>
		protected override int PropCount 
		{ 
			get 
			{
			    return 2;
			} 
		}
		#endregion //Overrides

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string-representation of the object.</returns>
		public override string ToString()
		{
			// An empty string tells the designer the caption holds nothing; any text or a visible
			// caption shows the "has data" label.
			if (this.Visible == false &&
				this.Text.Length == 0)
			{
				return string.Empty;
			}
			return SR.GetString("LD_HasData");
		}
		#endregion // ToString
	}
}
