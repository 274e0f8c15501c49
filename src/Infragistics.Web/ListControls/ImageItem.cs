using System;
using System.Collections.Generic;
using System.Drawing.Design;



using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using Infragistics.Web.UI;
using Infragistics.Web.Resources;
using System.Globalization;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// One image in the viewer. Its properties are stored in numbered slots 5 to 11, after the
    /// ListItem slots; PropCount 12 covers slots 0 to 11.
    /// </summary>
    public class ImageItem : ListItem, INamingContainer, ICloneable
	{
		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageItem"/> class.
        /// </summary>
        public ImageItem()
            : base()
        {
            // do nothing
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageItem"/> class.
        /// </summary>
        /// <param name="imgUrl">The url to set to the ImageUrl property of the new instance</param>
        /// <param name="alt">The text to set to the AltText property of the new instance</param>
        /// <param name="tooltip">The text to set to the ToolTip property of the new instance</param>
        public ImageItem(string imgUrl, string alt, string tooltip)
        {
            // Each argument is stored as passed, so a null value is stored as null.
            this.ImageUrl = imgUrl;
            this.AltText = alt;
            this.ToolTip = tooltip;
        }

		#endregion // Constructor

		#region Public Properties
		#region ImageUrl

        /// <summary>
        /// Gets/sets the Url for the image.
        /// </summary>
		[Editor("Infragistics.Web.UI.Design.CollectionObjectImageUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_P_ImageUrl")]
		[UrlProperty()]
		public string ImageUrl
		{
			get
			{
				return this.GetValue<string>(5, string.Empty);
			}

			set
			{
				this.SetValue(5, value);
			}
		}
		#endregion //ImageUrl

		#region AltText

        /// <summary>
        /// The alt text for the image.
        /// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_P_AltText")]
		public string AltText
		{
			get
			{
				return this.GetValue<string>(6, string.Empty);
			}
			set
			{
				this.SetValue(6, value);
			}
		}
		#endregion //AltText

		#region Hover

        /// <summary>
        /// The URL specifying the image to use for hover-states.
        /// </summary>
		[Editor("Infragistics.Web.UI.Design.CollectionObjectImageUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_P_HoverUrl")]
		[UrlProperty()]
		public string HoverImageUrl
		{
			get
			{
				return this.GetValue<string>(7, string.Empty);
			}
			set
			{
				this.SetValue(7, value);
			}
		}
		#endregion //Hover

		#region Selected

		/// <summary>
		/// Selects the item.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Selected")]
		public bool Selected
		{
			get
			{
				// The getter reads the Selected flag. The setter does not write the flag itself:
				// it passes the request to the viewer, which controls selection.
				return this.GetValue<bool>(ClientUIFlags.Selected, false, ClientUIFlagType.Boolean);
			}
			set
			{
				// An item that is not yet owned by a viewer ignores assignments to Selected.
				if (this.ControlMain != null)
				{
					((WebImageViewer)this.ControlMain).SetSelectedItem(this.Index, value);
				}
			}
		}
		#endregion //Selected

		#region CssClass

        /// <summary>
        /// The CSS class for the item.
        /// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_CssClass")]
		public string CssClass
		{
			get
			{
				return this.GetValue<string>(8, string.Empty);
			}
			set
			{
				this.SetValue(8, value);
			}
		}
		#endregion //CssClass

		#region DisabledCssClass
		/// <summary>
		/// The CSS class for a disabled item.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_DisabledCssClass")]
		public string DisabledCssClass
		{
			get
			{
                // DisabledCssClass uses slot 11, after HoverCssClass in slot 10; the slot numbers
                // do not follow the order of the properties in this file.
                return this.GetValue<string>(11, string.Empty);
			}
			set
			{
                this.SetValue(11, value);
			}
		}
		#endregion //DisabledCssClass

		#region SelectedCssClass

        /// <summary>
        /// The CSS class for a selected item.
        /// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_SelectedCssClass")]
		public string SelectedCssClass
		{
			get
			{
				return this.GetValue<string>(9, string.Empty);
			}
			set
			{
				this.SetValue(9, value);
			}
		}
		#endregion //SelectedCssClass

		#region HoverCssClass

        /// <summary>
        /// The CSS class for an item being hovered.
        /// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_P_HoverCssClass")]
		public string HoverCssClass
		{
			get
			{
				return this.GetValue<string>(10, string.Empty);
			}
			set
			{
				this.SetValue(10, value);
			}
		}
		#endregion //HoverCssClass

		#region Index
		/// <summary>
		/// Returns the index of the instance of the ImageItem within the WebImageViewer.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				// Returns -1 when the item is not in an ImageItemCollection.
				ImageItemCollection owner = this.Owner as ImageItemCollection;
				if (owner != null)
				{
					return owner.IndexOf(this);
				}
				return -1;
			}
		}
		#endregion //Index
		#endregion //Public Properties

		#region Protected Properties
		/// <summary>
		/// This returns the number of custom properties for the form to serialize out.  
		/// This is based off of properties of type Infragistics.Web.UI.Framework.StateBagDataType.
		/// 1) Infragistics.Web.UI.Framework.ClientUIFlags
		/// 2) The image item properties
		/// </summary>
		protected override int PropCount 
		{ 
			get 
			{
				return 12;
			} 
		}
		#region FullAddress

        /// <summary>
        /// Wrapper for index property, addressing in an WebImageViewer is a simple index.
        /// </summary>
		// Note, do not change this, client-side, ItemCollection and Item rely upon a string rather
		// than int value for FullAddress.
		protected internal override string FullAddress
		{
			get
			{
				// The address is the item's position as a string. ResolveItem in the bot maps it
				// back to the item, and it changes whenever items before it are inserted or
				// removed.
				return this.Index.ToString(System.Globalization.CultureInfo.InstalledUICulture);
			}
		}
		#endregion //FullAddress

		#endregion //Protected Properties

		#region Methods
		#region SaveClientProperties

        /// <summary>
        /// Saves properties to the client.
        /// </summary>
		protected override void SaveClientProperties()
		{
            // The base role class is chosen by orientation and then combined with the item's own
            // CssClass into one "fullCssClass" string for the client.
            int index = (int)ImageViewerRoleEnum.Image;

            if (((WebImageViewer)this.ControlMain).Orientation == System.Web.UI.WebControls.Orientation.Vertical)
            {
                index = (int)ImageViewerRoleEnum.Image_Vert;
            }
            base.WriteClientOnlyProperty("fullCssClass",((WebImageViewer)this.ControlMain).RunBot.StyleBot.GetStyleClassString(index, this.CssClass));
            
            base.SaveClientProperties();
		}

		#endregion // SaveClientProperties
		
		#region Clone 
		object ICloneable.Clone()
		{
			return this.Clone();
		}

        /// <summary>
        /// Creates a clone of the ImageItem.
        /// </summary>
        /// <returns>The cloned instance.</returns>
		public ImageItem Clone()
		{
			// Only the alt text, enabled state, URLs, tooltip and target are copied. Selection,
			// CSS classes, hover URL and owner are not carried over, so the clone starts unowned
			// with Index -1.
			return new ImageItem(null, null, null)
			{
				AltText = this.AltText,
				Enabled = this.Enabled,
				ImageUrl = this.ImageUrl,
				NavigateUrl = this.NavigateUrl,
				ToolTip = this.ToolTip,
				Target = this.Target,
			};
		}
		#endregion //Clone

		#region EnsureFlags

        /// <summary>
        /// Base implementation of EnsureFlags.
        /// </summary>
	    protected override void EnsureFlags( )
	    {
		    base.EnsureFlags();
		    // Items are selectable and visible by default, but cannot be dragged or dropped.
		    this.EnsureFlag(ClientUIFlags.Selectable, DefaultableBoolean.True);
		    this.EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.False);
		    this.EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.False);
            this.EnsureFlag(ClientUIFlags.Visible, DefaultableBoolean.True);
	    }
		#endregion //EnsureFlags

		#region UpdateSelectedState

        /// <summary>
        /// Updates the selected state of the image item.
        /// </summary>
        /// <param name="value">The boolean value indicating whether or not the image should be selected.</param>
		internal void UpdateSelectedState(bool value)
		{
			// This sets the Selected flag directly, without going back through the viewer as the
			// Selected setter does.
			this.SetValue(ClientUIFlags.Selected, value);
		}
		#endregion //UpdateSelectedState

		#region LoadCallbackProps

        /// <summary>
        /// Loads callaback properties.
        /// </summary>
        /// <param name="list">The dictionary list containing the properties to load.</param>
        internal void LoadCallbackProps(Dictionary<string, object> list)
        {
            // Callback properties are applied through the same transaction-list path used for
            // posted client properties.
            this.LoadClientPropsTransactionList(list);
        }

		#endregion LoadCallbackProps

		#endregion //Methods

		#region Public Properties
		/// <summary>
		/// Image items never have templates; these members always return null, false and an empty
		/// string, and are hidden from the designer and from IntelliSense.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITemplate Template
		{
			get
			{
				return null;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasTemplate
		{
			get
			{
				return false;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TemplateId
		{
			get
			{
				return "";
			}
		}
		#endregion //Public Properties
	}
}
