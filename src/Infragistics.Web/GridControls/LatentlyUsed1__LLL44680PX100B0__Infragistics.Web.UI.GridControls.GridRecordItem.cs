/*
 * Builds the markup attributes and the text for one grid cell. GenerateAttributes joins the cell's
 * own CSS class with its column's classes. It also adds a width style on the first rendered row,
 * fills the checkbox entries for checkbox columns, and copies the lazily built XmlAttributes table
 * into the caller's table. GetTextNode works out the cell text once, from a template, Text or the
 * column formatter, and can write a serialized value under "data-ig" into the same XmlAttributes
 * table. Text, Tooltip and CssClass are kept in ViewState under short keys, and each setter calls
 * NotifyPropertyChange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Infragistics.Web.UI.Shared;
namespace Infragistics.Web.UI.GridControls
{
	public class GridRecordItem : ControlDataItem
	{
		private Hashtable _xmlAttributes;
		public GridRecordItem(GridRecordItemCollection ownerCollection)
			: base(ownerCollection)
		{
		}
		protected WebDataGrid Grid
		{
			get { return this.Owner.Grid as WebDataGrid; }
		}
		public GridRecord Row
		{
			get { return this.Owner.Record as GridRecord; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ControlDataRecord Record
		{
			get { return base.Record; }
		}
		public GridField Column
		{
			// The field is looked up by this cell's Index, so a cell's position in its collection
			// has to match its field's position in Grid.Fields.
			get { return this.Grid.Fields[this.Index] as GridField; }
		}
		protected internal Hashtable XmlAttributes
		{
			get
			{
				if (_xmlAttributes == null)
				{
					_xmlAttributes = new Hashtable(10);
				}

				return _xmlAttributes;
			}
		}
		protected override void GenerateAttributes(Hashtable attributes)
		{
			base.GenerateAttributes(attributes);

			// Classes are joined with single spaces in a fixed order: the cell's own class, then
			// the column's class, hidden, hidden-by-parent and hidden-by-children classes. For
			// example, "a" and "b" give "a b".
			StringBuilder cssBuilder = new StringBuilder();
			StringBuilder styleBuilder = new StringBuilder();

			// css class
			if (!string.IsNullOrEmpty(CssClass))
			{
				cssBuilder.Append(CssClass);
			}

			if (this.Column != null)
			{
				if (!string.IsNullOrEmpty(this.Column.CssClass))
				{
					if (cssBuilder.Length > 0)
					{
						cssBuilder.Append(" ");
					}
					cssBuilder.Append(this.Column.CssClass);
				}

				if (!string.IsNullOrEmpty(this.Column.HiddenCssClass))
				{
					if (cssBuilder.Length > 0)
					{
						cssBuilder.Append(" ");
					}
					cssBuilder.Append(this.Column.HiddenCssClass);
				}

				if (!string.IsNullOrEmpty(this.Column.HiddenByParentCssClass))
				{
					if (cssBuilder.Length > 0)
					{
						cssBuilder.Append(" ");
					}
					cssBuilder.Append(this.Column.HiddenByParentCssClass);
				}

				if (!string.IsNullOrEmpty(this.Column.HiddenByChildrenCssClass))
				{
					if (cssBuilder.Length > 0)
					{
						cssBuilder.Append(" ");
					}
					cssBuilder.Append(this.Column.HiddenByChildrenCssClass);
				}

				// pixel width for first row only
				if (!this.Column.Width.IsEmpty || !this.Grid.DefaultColumnWidth.IsEmpty)
				{
					if (this.Row != null && this.Row.RenderIndex == 0)
					{
						styleBuilder.Append("width:");
						styleBuilder.Append(this.Column.Width.IsEmpty ?
							this.Grid.DefaultColumnWidth.ToString() : this.Column.Width.ToString());
						styleBuilder.Append(";");
					}
				}

				// CheckBoxField support
				if (this.Column is ICheckBoxField)
				{
					ICheckBoxField checkBoxField = (ICheckBoxField)this.Column;
					// The state chooses the image URL, the alt format and the checkId. The alt
					// string is used as a format pattern, with the cell text, or "null", filling
					// {0}.
					CheckBoxState state = checkBoxField.CalculateState(this.Value);
					XmlAttributes["checkUrl"] = checkBoxField.CalculateImageUrl(state);
					XmlAttributes["checkAlt"] = string.Format(
						checkBoxField.CalculateImageAlt(state), this.Value == null ? "null" : this.GetTextNode().Xml.Value);
					XmlAttributes["checkText"] = checkBoxField.CellText;
					XmlAttributes["checkId"] = this.Grid.RunBot.GetXAttributeValue("chkState", ((int)state).ToString());
					// This replaces any "data-ig" entry with the JSON-serialized value.
					XmlAttributes["data-ig"] = this.Grid.RunBot.GetXAttributeValue("val",
						this.Value == null ? "null" : BaseGrid.JavaScriptSerializer.Serialize(this.Value));
				}
			}

			// The behavior hook can change cssBuilder only when ExtraInternalProps holds entries,
			// so it has to run before the class is stored below.
			if (this.ExtraInternalProps.Keys.Count > 0)
			{
				// provide opportunity to amend CSS class.
				this.Grid.BehaviorEvents.OnGeneratingCellAttributes(cssBuilder, this);
			}

			// add css class
			if (cssBuilder.Length > 0)
			{
				// An existing class stays first and the new classes follow it: "x" plus "a b"
				// gives "x a b".
				String tempCssClass = this.XmlAttributes["class"] as String;
				if (!string.IsNullOrEmpty(tempCssClass))
				{
					tempCssClass += " " + cssBuilder.ToString();
				}
				else
				{
					tempCssClass = cssBuilder.ToString();
				}
				this.XmlAttributes["class"] = tempCssClass;
			}

			// add explicit width
			if (styleBuilder.Length > 0)
			{
				string style = this.XmlAttributes["style"] as String;
				if (!string.IsNullOrEmpty(style))
				{
					// A semicolon is added only when one is missing: "color:red" plus
					// "width:100px;" gives "color:red;width:100px;".
					style += ((style.EndsWith(";") ? string.Empty : ";") + styleBuilder.ToString());
				}
				else
				{
					style = styleBuilder.ToString();
				}
				this.XmlAttributes["style"] = style;
			}

			// cell title/tooltip text
			if (!string.IsNullOrEmpty(Tooltip))
			{
				this.XmlAttributes["title"] = Tooltip;
			}
			this.XmlAttributes["role"] = "gridcell";
			this.XmlAttributes["tabindex"] = "-1";
			this.XmlAttributes["aria-selected"] = "false";
			// Links the cell to its header id, which is built from the grid ID and the column
			// index, e.g. "Grid1_columnheader_3".
			this.XmlAttributes["aria-describedby"] = this.Grid.ID + "_columnheader_" + this.Index;

			// add attributes to cell
			if (_xmlAttributes != null)
			{
				// Entries copied here overwrite any entries with the same keys that
				// base.GenerateAttributes already wrote.
				foreach (object key in this.XmlAttributes.Keys)
				{
					attributes[key] = this.XmlAttributes[key];
				}
			}
		}

		#region Handle templates

		private TemplateControlRender _tmlRender;

		/// <summary>
		/// Used only when the owner is not a GridRecordItemCollection; otherwise the collection's
		/// shared renderer is used.
		/// </summary>
		private TemplateControlRender TemplateRender
		{
			get
			{
				if (_tmlRender == null)
				{
					_tmlRender = new TemplateControlRender();
				}

				return _tmlRender;
			}
		}

		#endregion

		private XPathNavigableText _textNode;
		protected override IXPathDataNavigableObject GetTextNode()
		{
			// The node is built once and cached, so later changes to Value or Text do not rebuild
			// it.
			if (_textNode == null)
			{
				GridField cell = this.Column;
				object value = this.Value;
				string text = this.Text;

				// Sources for the text, in order: a rendered template, then Text, then the
				// column's FormatValue.
				if (this.HasTemplate)
				{
					TemplateControlRender tmlRender;
					if (this.Owner != null && this.Owner is GridRecordItemCollection)
					{
						tmlRender = ((GridRecordItemCollection)this.Owner).TemplateRender;
					}
					else
					{
						tmlRender = this.TemplateRender;
					}
					text = tmlRender.RenderControlToString(this.TemplateContainer);
				}
				else if (text == null)
				{
					text = cell.FormatValue(value);
				}

				// Columns of type DateTime take this branch even when the text is null, so their
				// value is still serialized.
				if (text != null || cell.Type.FullName == "System.DateTime")
				{
					if (value != null)
					{
						if (value is DateTime) // serializes dates for client-side rendering
						{
							DateTime date = (DateTime)value;
							// Encodes the date as year~month~day~hour~minute~second~millisecond,
							// with no zero padding.
							value = string.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}",
								date.Year.ToString(), date.Month.ToString(), date.Day.ToString(), date.Hour.ToString(),
								date.Minute.ToString(), date.Second.ToString(), date.Millisecond.ToString());
						}
						string serializedValue = BaseGrid.JavaScriptSerializer.Serialize(value);
						// Colons in the JSON text are replaced with "%3A" before it is stored.
						serializedValue = serializedValue.Replace(":", "%3A");
						// Adds the "tmpl" flag when the cell has a template id or a template
						// object.
						if (!string.IsNullOrEmpty(this.TemplateId) || this.Template != null)
						{
							this.XmlAttributes["data-ig"] = this.Grid.RunBot.GetXAttributeValue("val", serializedValue, "tmpl", "1");
						}
						else
						{
							this.XmlAttributes["data-ig"] = this.Grid.RunBot.GetXAttributeValue("val", serializedValue);
						}
						if (text == null)
						{
							if (value is DateTime)
							{
								text = ((DateTime)value).ToString("d");
							}
							else
							{
								text = value.ToString();
							}
						}
					}

					if (string.IsNullOrEmpty(text))
					{
						// Empty text becomes an empty HTML comment for IE user agents and stays an
						// empty string for all others.
						text = Grid.RunBot.UserAgent.IsIE ? "<!---->" : string.Empty;
					}
				}
				else if (value is bool)
				{
					// Render boolean values in checkbox fields as in XML "true" / "false"
					text = value.ToString().ToLower();
				}
				else
				{
					// Empty strings, null and DBNull all fall through to the empty-cell branch
					// below.
					if (value != null && value != DBNull.Value && (!(value is string) || (string)value != string.Empty))
					{
						text = value.ToString();
					}
					else
					{
						// For client side to be able to detect that this is an empty string preserve it as such (null is returned as 'null')
						if (value is string && ((string)value) == string.Empty)
						{
							this.XmlAttributes["data-ig"] = this.Grid.RunBot.GetXAttributeValue("val", BaseGrid.JavaScriptSerializer.Serialize(value));
						}

						text = Grid.RunBot.UserAgent.IsIE ? "<!---->" : string.Empty;
					}
				}

				_textNode = new XPathNavigableText(((IXPathDataNavigableObject)this).Xml, text);
			}

			return _textNode;
		}

		/// <summary>
		/// Each property has its own ViewState key: GRI0 for CssClass, GRI1 for Text and GRI2 for
		/// Tooltip.
		/// </summary>
		private static string _textProp = "GRI1";

		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Text
		{
			get
			{
				// A stored value is returned first. A null Value gives an empty string, which is
				// not stored. Formatted text is saved to ViewState, so later reads treat it as
				// set. The Value.ToString fallback is not saved.
				string text = ViewState[_textProp] as string;

				if (text != null)
				{
					return text;
				}

				if (this.Value == null)
				{
					return string.Empty;
				}

				GridField gridField = this.Column;
				text = gridField.FormatValue(this.Value);
				if (text != null)
				{
					ViewState[_textProp] = text;
					return text;
				}

				return this.Value.ToString();
			}
			set
			{
				ViewState[_textProp] = value;
				NotifyPropertyChange();
			}
		}

		private static string _tooltipProp = "GRI2";

		[DefaultValue("")]
		public virtual string Tooltip
		{
			get
			{
				string tooltip = ViewState[_tooltipProp] as string;

				if (tooltip != null)
					return tooltip;

				return string.Empty;
			}
			set
			{
				ViewState[_tooltipProp] = value;
				NotifyPropertyChange();
			}
		}

		private static string _cssClassProp = "GRI0";

		[System.ComponentModel.DefaultValue("")]
		public string CssClass
		{
			get
			{
				string _CssClass = ViewState[_cssClassProp] as string;

				if (_CssClass == null)
					return string.Empty;

				return _CssClass;
			}
			set
			{
				ViewState[_cssClassProp] = value;
				NotifyPropertyChange();
			}
		}

		private Dictionary<string, object> _extraInternalProps;

		/// <summary>
		/// Created on first access, so even the Count check in GenerateAttributes allocates the
		/// dictionary.
		/// </summary>
		internal Dictionary<string, object> ExtraInternalProps
		{
			get
			{
				if (_extraInternalProps == null)
				{
					_extraInternalProps = new Dictionary<string, object>();
				}

				return _extraInternalProps;
			}
		}
	}
}
