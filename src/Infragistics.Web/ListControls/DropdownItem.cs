using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Web.UI;
using System.Globalization;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.EditorControls;
using System.Drawing.Design;
using System.Collections.Generic;
using Infragistics.Web.Serialization;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// Represents an item that exists within the flyout region of a WebDropDown.
	/// </summary>
	public class DropDownItem : ListItem, INamingContainer, System.ICloneable
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DropDownItem() : base()
		{
		}

		/// <summary>
		/// Item constructor
		/// </summary>
		public DropDownItem(string text)
		{
			this.Text = text;
		}

		/// <summary>
		/// Item constructor
		/// </summary>
		public DropDownItem(string text, string value)
		{
			this.Text = text;
			this.Value = value;
		}

		/// <summary>
		/// Item constructor
		/// </summary>
		public DropDownItem(string text, string value, string navigateUrl)
		{
			this.Text = text;
			this.Value = value;
			this.NavigateUrl = navigateUrl;
		}

		/// <summary>
		/// Item constructor
		/// </summary>
		public DropDownItem(string text, string value, string navigateUrl, string tooltip)
		{
			this.Text = text;
			this.Value = value;
			this.NavigateUrl = navigateUrl;
			this.ToolTip = tooltip;
		}

		#region CSSClassConstants
		/// <summary>
		/// String keys for the CSS class properties, used with GetValue and SetValue instead of
		/// numeric slots; each must stay distinct.
		/// </summary>
		private const string CssClassID = "DDI1";
		private const string ActiveCssClassID = "DDI2";
		private const string HoverCssClassID = "DDI3";
		private const string SelectedCssClassID = "DDI4";
		private const string DisabledCssClassID = "DDI5";
		#endregion CSSClassConstants

		#region Public Properties

		/// <summary>
		/// Gets or sets the text layer's text. This is the text that is displayed
		/// for the item.
		/// </summary>
		[DefaultValue("")]
		[LocalizedDescription("LD_P_ItemText")]
		public string Text
		{
			get
			{
				// Numeric slots in use are 2, 5, 6, 7, 8, 9 and 10; PropCount must stay above the
				// highest.
				return (string)this.GetValue(5, System.String.Empty);
			}
			set
			{
				this.SetValue(5, value);
			}
		}

		


		/// <summary>
		/// Returns/sets the value associated with the WebDropDown item.
		/// </summary>
		[LocalizedDescription("LD_P_ItemValue")]
		public string Value
		{
			get
			{
				return (string)this.GetValue(6, System.String.Empty);
			}
			set
			{
				this.SetValue(6, value);
			}
		}
		/// <summary>
		/// Returns/sets if the item is disabled. Disabled is the opposite of enabled (i.e. setting IsEnabled will
		/// change the value of Disabled and vice-versa)
		/// </summary>
		[LocalizedDescription("LD_P_ItemDisabled")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool Disabled
		{
			get
			{
				// Disabled holds the stored state, and Enabled is derived from it, so the two can
				// never disagree.
				return (bool)this.GetValue(8, false);
			}
			set
			{
				this.SetValue(8, value);
			}
		}

		/// <summary>
		/// Returns/sets if the item is enabled.
		/// </summary>
		[LocalizedDescription("LD_P_ItemEnabled")]
		public bool Enabled
		{
			get
			{
				return !this.Disabled;
			}
			// Setting Enabled to false stores Disabled as true, and the reverse.
			set
			{
				this.Disabled = !value;
			}
		}

		/// <summary>
		/// Returns/sets if the item is selected.
		/// </summary>
		[LocalizedDescription("LD_P_ItemSelected")]
		public bool Selected
		{
			get
			{
				return (bool)this.GetValue(7, false);
			}
			set
			{
				this.SetValue(7, value);
			}
		}

		/// <summary>
		/// [Read-only.] Returns a bool if the item is activated. 
		/// </summary>
		/// <remarks> 
		/// This is primiraly relevent when the WebDropDown is in a selection state.  Active means
		/// that this item was the last item to be highlighted (and may or may not be selected). 
		/// </remarks> 
		[LocalizedDescription("LD_P_ItemActivated")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Activated
		{
			// There is no setter, so slot 9 is only read from this property.
			get
			{
				return (bool)this.GetValue(9, false);
			}
		}

		/// <summary>
		/// Returns/sets a bool indicating if the item is in the control's collection
		/// or was created manually
		/// </summary>
		[LocalizedDescription("LD_P_ItemIsCustom")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool IsCustom
		{
			get
			{
				return (bool)this.GetValue(10, false);
			}
			set
			{
				this.SetValue(10, value);
			}
		}

		/// <summary>
		/// [Read-only.] Returns the current index of the item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_ItemIndex")]
		public int Index
		{
			get
			{
				// An item not held by a DropDownItemCollection, such as one not yet added, reports
				// -1.
				DropDownItemCollection ownerCollection = this.Owner as DropDownItemCollection;

				if (ownerCollection != null)
				{
					return ownerCollection.IndexOf(this);
				}

				return -1;
			}
		}

		/// <summary>
		/// Gets a /-separated string that is suitable for routing through an HTML control to identify the
		/// UIObject in an arbitrarily deep hierarchy of multiple UIElements/UIObjects.
		/// </summary>
		[LocalizedDescription("LD_P_ItemFullAddress")]
		protected internal override string FullAddress
		{
			get
			{
				
				// The address is just the index, so the item at position 3 is addressed as "3" and
				// an item outside a collection as "-1".
				return this.Index.ToString(CultureInfo.InstalledUICulture);
			}
		}



		/// <summary>
		/// Gets or sets a redirect path to go to if the item is clicked or spacebar is pressed when it is activated
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_NavigateUrl")]
		public string NavigateUrl
		{
			get
			{
				return (string)this.GetValue(2, System.String.Empty);
			}
			set
			{
				this.SetValue(2, value);
			}
		}

		#endregion //Public Properties

		#region Callback Methods
		/// <summary>
		/// Internal method to set the listitem properties during deserialization from a callback.
		/// </summary>
		/// <param name="list">The property list collected from the callback</param>
		internal void LoadCallbackProps(Dictionary<string, object> list)
		{
			// Applies property values collected from a client callback onto this item.
			this.LoadClientPropsTransactionList(list);
		}

		#endregion

		#region overrides
		/// <summary>
		/// Overriden to ensure any client-only properties from the fragments have been serialized.
		/// </summary>
		protected override void SaveClientProperties()
		{
			// Base properties are saved first. Each CSS class is then written as a client-only
			// property, and empty class names are left out entirely.
			base.SaveClientProperties();

			if (!String.IsNullOrEmpty(this.CssClass))
			{
				this.WriteClientOnlyProperty("cssClass", this.CssClass);
			}
			if (!String.IsNullOrEmpty(this.ActiveCssClass))
			{
				this.WriteClientOnlyProperty("activeCssClass", this.ActiveCssClass);
			}
			if (!String.IsNullOrEmpty(this.DisabledCssClass))
			{
				this.WriteClientOnlyProperty("disabledCssClass", this.DisabledCssClass);
			}
			if (!String.IsNullOrEmpty(this.SelectedCssClass))
			{
				this.WriteClientOnlyProperty("selectedCssClass", this.SelectedCssClass);
			}
			if (!String.IsNullOrEmpty(this.HoverCssClass))
			{
				this.WriteClientOnlyProperty("hoverCssClass", this.HoverCssClass);
			}
		}

		/// <summary>
		/// Returns the number of properties tracked by this object.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				// Covers numeric slots 0 to 10; IsCustom uses 10. Adding a higher slot means
				// raising this count.
				return 11;
			}
		}

		#region CssClasses

		/// <summary>
		/// Returns/sets the cascading StyleSheet class assigned to the dropdown item when it is rendered in the normal state.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_CssClass")]
		public string CssClass
		{
			get { return (string)this.GetValue(CssClassID, System.String.Empty); }
			set { this.SetValue(CssClassID, value); }
		}

		/// <summary>
		/// Returns/sets the cascading StyleSheet class assigned to the dropdown item when it is rendered in its active state
		/// (as opposed to its selected state).
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_ActiveCssClass")]
		public string ActiveCssClass
		{
			get { return (string)this.GetValue(ActiveCssClassID, System.String.Empty); }
			set { this.SetValue(ActiveCssClassID, value); }
		}

		/// <summary>
		/// Returns/sets the cascading StyleSheet class that is rendered in the "hover" state of the item.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_HoverCssClass")]
		public string HoverCssClass
		{
			get { return (string)this.GetValue(HoverCssClassID, System.String.Empty); }
			set { this.SetValue(HoverCssClassID, value); }
		}

		/// <summary>
		/// Returns/sets the cascading StyleSheet class assigned to the dropdown item when it is rendered in its selected state
		/// (as opposed to its active state).
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_SelectedCssClass")]
		public string SelectedCssClass
		{
			get { return (string)this.GetValue(SelectedCssClassID, System.String.Empty); }
			set { this.SetValue(SelectedCssClassID, value); }
		}

		/// <summary>
		/// Returns/sets the cascading StyleSheet class assigned to the dropdown item when it is rendered in its disabled state.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_DisabledCssClass")]
		public string DisabledCssClass
		{
			get { return (string)this.GetValue(DisabledCssClassID, System.String.Empty); }
			set { this.SetValue(DisabledCssClassID, value); }
		}
		#endregion//CssClasses

		#endregion //overrides

		/// <summary>
		/// Returns a string that is to be shown in the designer of the parent control, or sets a
		/// placeholder string in the designer UI when no data is defined.
		/// </summary>
		public override string ToString()
		{
			// Only a null Text gives the placeholder; an empty Text is returned as an empty
			// string.
			if (this.Text != null)
				return this.Text;
			return SR.GetString("DropDownItemText");
		}
	}
}
