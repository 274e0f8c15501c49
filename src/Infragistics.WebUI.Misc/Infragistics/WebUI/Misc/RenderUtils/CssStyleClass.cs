using System;
using System.ComponentModel;
using System.Reflection;
using Infragistics.WebUI.Shared;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc.RenderUtils
{
    #region CssStyleClass

	/// <summary>
	/// Represents a class that can be output by the CssClassRender to Css.
	/// </summary>
	internal class CssStyleClass : KeyedObjectBase
	{
		// store a reference to one utility object instead of creating many
        private static CssClassRender utilityRender = new CssClassRender();

		private Style style;
        private Style originalStyle;
        /// <summary>
        /// Braces are doubled because they are literal in string.Format, so a prefix "p_", name
        /// "hdr" and attributes "color:red;" give ".p_hdr {color:red;} ".
        /// </summary>
        private const string StyleFormatString = ".{0} {{{1}}} ";
        private string name = string.Empty;
        private bool isGeneric = true;
        private PropertyDescriptorCollection props;
        private string[] attributes;

		/// <summary>
		/// Initializes a new instance of <see cref="CssStyleClass"/> class.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="isGeneric"></param>
		/// <param name="style">the style for this CssStyleClass.</param>
		/// <param name="attributes"></param>
		public CssStyleClass(string name, bool isGeneric, Style style, string[] attributes) : this(name, name, isGeneric, style, attributes)
		{
		}
		/// <summary>
		/// Lets the lookup key differ from the CSS class name; the other constructor uses the name
		/// as the key.
		/// </summary>
		public CssStyleClass(string name, string key, bool isGeneric, Style style, string[] attributes)
		{
            Key = key;
            this.name = name;
            this.style = style;
			this.attributes = attributes;
            IsGeneric = isGeneric;
		}

		#region Public Properties
        /// <summary>
        /// Gets/sets the name of the style class.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Returns true if this is a generic class that can be used by multiple CSSClassRenders
        /// </summary>
        public bool IsGeneric
        {
            get { return this.isGeneric; }
            set { this.isGeneric = value; }
        }

        /// <summary>
        /// Returns a copy of the style that holds only the properties in the attribute list.
        /// </summary>
        /// <returns></returns>
        public Style GetFilteredStyle()
        {
            // Only a collection cached by AreStyleAttributesUnchanged or cleared by AttributeList
            // is reused; otherwise it is rebuilt on each call and not stored.
            PropertyDescriptorCollection propCollection = (this.props != null ? this.props : this.GetPropertyDescriptorCollection());
            if (propCollection == null)
                return this.style;

            Style filteredStyle = new Style();
            foreach (PropertyDescriptor prop in propCollection)
            {
                // Read-only properties hold sub-objects that cannot be replaced, so their contents
                // are copied into the instance the new style already owns. If neither Copy nor
                // CopyFrom exists, that property keeps its default.
                if (prop.IsReadOnly)
                {
                    object fromStyle = prop.GetValue(this.Style);
                    if (fromStyle != null)
                    {
                        MethodInfo copyMethod = fromStyle.GetType().GetMethod("Copy");
                        if (copyMethod == null)
                            copyMethod = fromStyle.GetType().GetMethod("CopyFrom");
                        if (copyMethod != null)
                            copyMethod.Invoke(prop.GetValue(filteredStyle), new object[] { fromStyle });
                    }
                }
                else
                    prop.SetValue(filteredStyle, prop.GetValue(this.Style));
            }
            return filteredStyle;
        }

		/// <summary>
		/// Returns a properly filtered PropertyDescriptorCollection
		/// </summary>
		/// <returns></returns>
		private PropertyDescriptorCollection GetPropertyDescriptorCollection()
		{
			PropertyDescriptorCollection col = null;

			// Every property of the style is filtered only when no attribute list is given.
			col = TypeDescriptor.GetProperties( this.style );

			if ( attributes != null && attributes.Length > 0 )
			{
				// The result follows the order of the attribute list, not the order of the style's
				// properties.
				PropertyDescriptor[] props = new PropertyDescriptor[ attributes.Length ];
				for ( int i = 0; i < attributes.Length; i++ )
					props[ i ] = col.Find( attributes[ i ], false );

                col = new PropertyDescriptorCollection(props);
			}

			return col;
		}

		/// <summary>
		/// Returns/sets the list of properties to filter the style
		/// </summary>
		public string[] AttributeList
		{
			get{ return this.attributes; }
			// Clearing the cache makes the next comparison rebuild the descriptors from the new
			// list.
			set{ this.attributes = value; props = null; }
		}
        #endregion Public Properties

        #region Style Attribute Accessor
        /// <summary>
        /// Tests to see if any of the style properties specified in AttributeList differ between
        /// the original applied style and the current applied style.
        /// </summary>
        /// <returns></returns>
        private bool AreStyleAttributesUnchanged()
        {
            // A missing style on either side counts as changed, never as unchanged.
            if (this.style == null || this.originalStyle == null)
            {
                return false;
            }

            // Built once and cached until AttributeList is set again.
            if (this.props == null)
                props = this.GetPropertyDescriptorCollection();

            // An empty property set reports changed, so nothing is treated as unchanged by
            // default.
            if (props !=null && props.Count > 0)
            {
                foreach (PropertyDescriptor p in props)
                {
                    object originalStyleValue;
                    object currentStyleValue = null;
                    originalStyleValue = p.GetValue(this.originalStyle);
                    currentStyleValue = p.GetValue(this.style);

                    // if both are null, they are equal
                    if (originalStyleValue == null && currentStyleValue == null)
                    {
                        continue;
                    }

                    if (originalStyleValue != null && currentStyleValue != null)
                    {
                        if (!originalStyleValue.Equals(currentStyleValue))
                            return false;
                        continue;
                    }

                    // one is null and the other is not
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets/sets the style for style class.
        /// </summary>
        public Style Style
        {
            get{ return this.style; }
            set{ this.style = value; }
        }
        #endregion Style Attribute Accessor

        #region Rendering Methods and Properties

        private static string GetAttributesString(Style filteredStyle, WebControl control)
        {
            // An empty filtered style yields an empty string, which WriteClass skips.
            if (filteredStyle == null || filteredStyle.IsEmpty())
            {
                return String.Empty;
            }
			return utilityRender.GetClassAttributesString( filteredStyle, " ", control );
        }

        /// <summary>
        /// Gets the string representation of the attributes of the style.
        /// </summary>
        /// <returns></returns>
        private string GetAttributesString(WebControl control)
        {
            // Checking the unfiltered style first avoids building a filtered copy that would be
            // empty anyway.
            if (this.Style == null || this.Style.IsEmpty())
            {
                return String.Empty;
            }
			return GetAttributesString( this.GetFilteredStyle(), control );
        }

        public bool IsEmpty
        {
			get
			{
                // A non-null but empty attribute list still takes the filtered path, which then
                // keeps every property.
                return this.Style == null ||
                    this.Style.IsEmpty() ||
                    (this.AttributeList != null && GetFilteredStyle().IsEmpty());
			}
        }

		/// <summary>
		/// Writes out the style class.
		/// </summary>
		/// <param name="uniquePrefix"></param>
		/// <param name="writer"></param>
        public void WriteClass(string uniquePrefix, TextWriter writer, WebControl control)
		{
            string attributesString = this.GetAttributesString(control);
            // A whitespace-only attribute string is skipped so no rule with an empty body is
            // written.
            if (attributesString != null && attributesString.Length > 0 && attributesString.Trim().Length > 0)
            {
	            writer.Write( StyleFormatString, uniquePrefix + this.Name, attributesString );
            }
		}

        #endregion Rendering Methods and Properties
    }
	#endregion CssStyleClass
}
