using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.Web.UI.Framework.Data;
using DataBinding = Infragistics.Web.UI.Framework.Data.DataBinding;
using System.Collections;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// WebDropDown DataBindingManager
	/// </summary>
	public class DropDownDataBindingManager : DataBindingManager
	{
		private WebDropDown _dropDown;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">DropDownBinding owner</param>
		public DropDownDataBindingManager(WebControl control)
			: base(control)
		{
			this._dropDown = control as WebDropDown;
		}

		/// <summary>
		/// Returns DropDownItemBinding if no bindings are applied
		/// </summary>
		/// <returns></returns>
		public override DataBinding GetDefaultBinding()
		{
			return this._dropDown.DropDownItemBinding;
		}

		/// <summary>
		/// Returns the collection to which the item needs to be added
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		protected internal override IList CreateCollection(IDataObject parent)
		{
			return this._dropDown.Items;
		}

		/// <summary>
		/// Creates DropDownItem
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		protected internal override IDataObject CreateWebObject(IList collection)
		{
			DropDownItemCollection items = collection as DropDownItemCollection;
			DropDownItem item = this._dropDown.CallCreateItem() as DropDownItem;
			// The new item joins the drop-down's items before it is returned, so every bound
			// record yields an entry.
			items.Add(item);
			return item;
		}

		/// <summary>
		/// Calls WebDropDown.OnItemBound
		/// </summary>
		/// <param name="dataObject">created item object</param>
		protected internal override void OnItemBound(IDataObject dataObject)
		{
			DropDownItem item = dataObject as DropDownItem;
			this._dropDown.CallOnItemBound(new DropDownItemBoundEventArgs(item));
		}
	}

	/// <summary>
	/// WebDropDown DataBinding for DropDownItems
	/// </summary>
	public class DropDownItemBinding : ListItemBinding
	{
		/// <summary>
		/// Keys under which the two field names are stored. They must differ, or one field would
		/// overwrite the other.
		/// </summary>
		private const string TEXT = "dd_b1";
		private const string VALUE = "dd_b2";

		private WebDropDown _dropDown;

		private PropertyDescriptor _textDescriptor;
		private PropertyDescriptor _valueDescriptor;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">WebDropDown instance</param>
		public DropDownItemBinding(WebDropDown control)
		{
			this._dropDown = control;
		}

		/// <summary>
		/// Gets or sets the property name on the data item object that determines the text value of the DropDownItem
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_P_TextField")]
		public string TextField
		{
			get
			{
				return this.GetValue<string>(TEXT, string.Empty);
			}
			set
			{
				SetValue(TEXT, value);
			}
		}

		/// <summary>
		/// Gets or sets the property name on the data item object that determines the data value
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_P_ValueField")]
		public string ValueField
		{
			get
			{
				return this.GetValue<string>(VALUE, string.Empty);
			}
			set
			{
				SetValue(VALUE, value);
			}
		}

		/// <summary>
		/// Resolves the text and value property descriptors before binding
		/// </summary>
		/// <param name="descriptors"></param>
		protected override void PreBind(PropertyDescriptorCollection descriptors)
		{
			base.PreBind(descriptors);

			// An empty field name on this binding falls back to the name set on the WebDropDown.
			// The copy is written into this binding, so the fallback applies only while the
			// binding's own name is empty.
			if (this.TextField.Equals(string.Empty))
			{
				this.TextField = this._dropDown.TextField;
			}

			if (this.ValueField.Equals(string.Empty))
			{
				this.ValueField = this._dropDown.ValueField;
			}

            // The fallback can also be empty. In that case the descriptor is not looked up.
            if (!string.IsNullOrEmpty(this.TextField))
            {
                // The name is matched case-insensitively. If no property matches, Find returns
                // null and BindValue uses the fallbacks.
                this._textDescriptor = descriptors.Find(this.TextField, true);
            }

            if (!string.IsNullOrEmpty(this.ValueField))
            {
                this._valueDescriptor = descriptors.Find(this.ValueField, true);
            }
        }

		/// <summary>
		/// Used to bind a data value to the web object
		/// </summary>
		/// <param name="webObject"></param>
		/// <param name="value"></param>
		protected override void BindValue(IDataObject webObject, object value)
		{
			base.BindValue(webObject, value);

			DropDownItem item = (DropDownItem)webObject;

			if (this._textDescriptor != null)
			{
				item.Text = Convert.ToString(this._textDescriptor.GetValue(value));
			}

			if (this._valueDescriptor != null)
			{
				item.Value = Convert.ToString(this._valueDescriptor.GetValue(value));
			}
			else if (this._valueDescriptor == null && this._textDescriptor != null)
			{
				// Only the text field resolved, so the value copies the text. For example, with
				// TextField "Name" and no value field, a record whose Name is "Red" gives Text
				// "Red" and Value "Red".
				item.Value = item.Text;
			}
			else if (this._textDescriptor == null)
			{
				// Reached only when neither field resolved to a property. The record's own
				// ToString supplies both the text and the value.
				item.Value = item.Text = value.ToString();
			}
		}
	}
}
