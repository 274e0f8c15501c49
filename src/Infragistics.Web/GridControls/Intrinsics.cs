using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework.Util;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.ListControls;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Exists only to add designer colour editors and NotifyParentProperty to the TextBox style
	/// properties. Every getter and setter passes straight through to the base TextBox.
	/// </summary>
	[ToolboxItem(false)]
	public class TextBoxEditor : TextBox
	{

		/// <summary>
		/// Gets or sets the background color of the WebTextBoxEditor control.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color (typically the color of the text) of the 
		/// WebTextBoxEditor control.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the border color of the WebTextBoxEditor control.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public override System.Drawing.Color BorderColor
		{
			get
			{
				return base.BorderColor;
			}
			set
			{
				base.BorderColor = value;
			}
		}

		[NotifyParentProperty(true)]
		public override Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
			}
		}

		[NotifyParentProperty(true)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
	}

	/// <summary>
	/// Editor provider backed by a WebTextEditor. It accepts only string columns; see CanEditType.
	/// </summary>
	public class TextEditorProvider : EditorProvider<WebTextEditor>
	{
		public TextEditorProvider() { }
		/// <summary>
		/// A null or empty id leaves ID unset rather than assigning an empty ID.
		/// </summary>
		public TextEditorProvider(string id)
		{
			if (id != null && id.Length > 0)
			{
				this.ID = id;
			}
		}

		protected override bool CanEditType(Type t)
		{
			// This compares the full type name, so only System.String qualifies. Other types that
			// only convert to text are not editable here.
			if ( t.FullName == "System.String" )
			{
				return true;
			}
			return false;
		}

		protected override string ClientObjectClassName
		{
			get
			{
				return "Infragistics.Web.UI.TextEditorProvider";
			}
		}

		/// <summary>
		/// Sizes the indexed property map. ExitEditModeOnEnter uses slot 1, so a new indexed
		/// property needs a free slot and a larger count.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the provider ends in-cell editing when 
		/// the user presses ENTER.
		/// </summary>
		[DefaultValue(true)]
        [NotifyParentProperty(true)]
		public bool ExitEditModeOnEnter
		{
			get
			{
				// When slot 1 was never set, this returns true, matching DefaultValue(true).
				return this.GetValue<bool>(1, true);
			}
			set
			{
				this.SetValue(1, value);
			}
		}
	}
	/// <summary>
	/// Drop-down editor provider. It accepts and renders every column type, and it maps stored cell
	/// values to item display text.
	/// </summary>
	public class DropDownProvider : EditorProvider<WebDropDown>
	{
        /// <summary>
        /// These properties are stored under string keys, not numbered slots. A new key must not
        /// reuse "DDP0" or "DDP1".
        /// </summary>
        private const string StretchHeightValueField = "DDP0";
        private const string VerticalAlignValueField = "DDP1";
		protected override bool CanEditType(Type t)
		{
            //  We need to always allow drop down editors to be associated with columns
            //  Otherwise we'll need to code even more conditions where we avoid doing so. 
            return true;
		}

		protected override bool CanRenderType(Type t)
		{
			return true;
		}

		/// <summary>
		/// Turns a cell value into the text of the matching drop-down item. When no item matches,
		/// the value's own string form is returned.
		/// </summary>
		protected override string RenderValue(object obj)
		{
            if (obj != null && this.ValueType != null)
            {
                // Only InvalidCastException is caught; on it, the unconverted value is kept. Any
                // other exception from Convert.ChangeType reaches the caller.
                try
                {
                    obj = Convert.ChangeType(obj, this.ValueType);
                }
                catch (InvalidCastException)
                {
                    // ignore
                    
                }
            }
            Type objType = null;
            if (obj != null)
            {
                objType = obj.GetType();
            }

            // Check for null values, match the items we have to see if this 
            // value should render as display text.
			foreach (DropDownItem item in this.EditorControl.Items)
			{
                // A null value matches the first item whose Value is null. A null value never
                // matches an item with a non-null Value.
                if (obj == null && item.Value == null)
                {
                    return item.Text;
                }
                if (obj != null && item.Value != null)
                {
                    // When the types agree, Equals is used. Otherwise the values are compared as
                    // strings, so an int 5 matches an item value "5".
                    if (objType == this.ValueType)
                    {
                        if (obj.Equals(item.Value))
						{
							return item.Text;
						}
                    }
                    else
                    {
                        if (obj.ToString() == item.Value.ToString())
                        {
                            return item.Text;
                        }
                    }
				}
			}

            //  If no items match by value, default to the toString() if not null.
            //  This accounts for values where items are not exposed and value and text should
            //  be the same.
            if (obj == null)
                return null;
            // Covers editors with no matching item, where value and text are the same. A null
            // value with no null item gives null, not an empty string.
            return obj.ToString();
		}

		protected override string ClientObjectClassName
		{
			get
			{
				return "Infragistics.Web.UI.DropDownProvider";
			}
		}

		protected override void SaveClientProperties()
		{
			base.SaveClientProperties();
			// "sh" and "va" are written only for the client. VerticalAlign goes out as its integer
			// value.
			this.WriteClientOnlyProperty("sh", this.StretchHeight);
			this.WriteClientOnlyProperty("va", (int)this.VerticalAlign);
		}

		protected override void InitializeEditor()
		{
			base.InitializeEditor();
			// Fixes the list for use inside a grid cell: the list is not rendered as a child, its
			// height is capped at 200 pixels, and animations are off. These values are set after
			// the base initialisation, so they override whatever the base applied.
			this.EditorControl.EnableDropDownAsChild = false;
			this.EditorControl.DropDownContainerMaxHeight = System.Web.UI.WebControls.Unit.Pixel(200);
			this.EditorControl.EnableAnimations = false;
		}

        protected override WebDropDown CreateEditor()
        {
            WebDropDown wdd = base.CreateEditor();
            // Marks every WebDropDown this provider creates as a grid editor.
            wdd.IsGridEditor = true;

            return wdd;
        }
        /// <summary>
        /// Gets or sets a value that specifies whether list items scroll vertically to fill the height of the list area.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("WDG_EP_WDD_StretchHeight")]
        public bool StretchHeight
        {
            get
            {
                return this.GetValue<bool>(StretchHeightValueField, false);
            }
            set
            {
                this.SetValue(StretchHeightValueField, value);
            }
        }


        /// <summary>
        /// Gets or sets the vertical alignment of the drop-down editor.
        /// The default is <see cref="VerticalAlign.Middle"/>.
        /// </summary>
        [DefaultValue(typeof(VerticalAlign), "Middle")]
		[NotifyParentProperty(true)]
        [LocalizedDescription("WDG_EP_WDD_VerticalAlign")]
		public VerticalAlign VerticalAlign
		{
			// Stored as an int under "DDP1". When nothing is stored, this returns Middle.
			get { return (VerticalAlign)this.GetValue<int>(VerticalAlignValueField, (int)VerticalAlign.Middle); }
			set { this.SetValue(VerticalAlignValueField, (int)value); }
		}

		private Type ValueType
		{
			get
			{
                return null;
			}
		}
	}
}
