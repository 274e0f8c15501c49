using System;
using System.Web.UI;
using System.ComponentModel;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// ImageItemBinding contains properties which specify the fields of the data source
    /// which are bound to the image item properties.
    /// </summary>
	public class ImageItemBinding : ListItemBinding
	{
		/// <summary>
		/// The descriptors are found once in PreBind and then reused for every data row in
		/// BindValue. A field left unset leaves its descriptor null.
		/// </summary>
		private PropertyDescriptor _imageUrlDescriptor;
		private PropertyDescriptor _hoverUrlDescriptor;
		private PropertyDescriptor _altTextDescriptor;

        /// <summary>
        /// Gets/sets the field of the data source which is bound to the ImageUrl property of the item.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_P_ImageUrlField")]
		public string ImageUrlField
		{
			get
			{
				return this.GetValue<string>("I1", string.Empty);
			}
			set
			{
				this.SetValue("I1", value);
			}
		}

        /// <summary>
        /// Gets/sets the field of the data source which is bound to the HoverImageUrl property of the item.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_P_HoverUrlField")]
		public string HoverUrlField
		{
			get
			{
				return this.GetValue<string>("I2", string.Empty);
			}
			set
			{
				this.SetValue("I2", value);
			}
		}

        /// <summary>
        /// Gets/sets the field of the data source which is bound to the AltText property of the item.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[LocalizedDescription("LD_P_AltTextField")]
		public string AltTextField
		{
			get
			{
				return this.GetValue<string>("I3", string.Empty);
			}
			set
			{
				this.SetValue("I3", value);
			}
		}

        /// <summary>
        /// Event that is called before running the binding.
        /// </summary>
        /// <param name="descriptors">The current collection of cell related descriptors.</param>
		protected override void PreBind(PropertyDescriptorCollection descriptors)
		{
			base.PreBind(descriptors);
			
			// A field that is set but not found in the data source gives a null descriptor, and
			// that property is then not bound.
			if (string.IsNullOrEmpty(this.ImageUrlField) == false)
			{
				// The second argument makes the field-name lookup case-insensitive.
				this._imageUrlDescriptor = descriptors.Find(this.ImageUrlField, true);
			}

			if (string.IsNullOrEmpty(this.HoverUrlField) == false)
			{
				this._hoverUrlDescriptor = descriptors.Find(this.HoverUrlField, true);
			}

			if (string.IsNullOrEmpty(this.AltTextField) == false)
			{
				this._altTextDescriptor = descriptors.Find(this.AltTextField, true);
			}
		}

        /// <summary>
        /// Implementation of the behavior that binds value from data-bound control to
        /// WebObject class.
        /// </summary>
        /// <param name="webObject">The unmanaged web object.</param>
        /// <param name="value">The value to bind to the web object.</param>
        protected override void BindValue(IDataObject webObject, Object value)
        {
            base.BindValue(webObject, value);

            // The web object is expected to be an ImageItem, and the cast throws for any other
            // type.
            ImageItem item = (ImageItem)webObject;

			if (this._imageUrlDescriptor != null)
			{
				// A null or empty URL from the data leaves the item's current ImageUrl in place.
				// Hover URL and alt text are copied even when they are empty.
				string s = Convert.ToString(this._imageUrlDescriptor.GetValue(value));
				if (!String.IsNullOrEmpty(s))
				{
					item.ImageUrl = s;
				}
			}
			if (this._hoverUrlDescriptor != null)
			{
				item.HoverImageUrl = Convert.ToString(this._hoverUrlDescriptor.GetValue(value));
			}
			if (this._altTextDescriptor != null)
			{
				item.AltText = Convert.ToString(this._altTextDescriptor.GetValue(value));
			}
        }
	}
}
