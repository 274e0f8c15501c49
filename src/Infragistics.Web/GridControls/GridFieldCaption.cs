using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;


using Infragistics.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	///  Defines the display text and appearance of a <see cref="GridField"/> column's header and footer.
	/// </summary>
	/// <remarks>
	/// The <see cref="Text"/> shown in the caption / header region for a <see cref="GridField"/> is configurable using the <see cref="GridField"/>.<see cref="GridField.Header"/> and the <see cref="GridField"/>.<see cref="GridField.Footer"/> properties, each of which return an <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> object.
	/// 
	/// <para>	The object has properties that let you configure the header and footer cells that correspond to the <see cref="GridField"/> in the actual grid. It is illegal to combine a template with non-default values of this caption's properties. The NamingContainer <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption.TemplateContainer"/> for the template will be positioned at the object where  <see cref="FieldCaption.HasTemplate"/> property exists.	</para>
	/// </remarks>
	/// <seealso cref="GridField.Header"/>
	/// <seealso cref="GridField.Footer"/>
	public class GridFieldCaption : FieldCaption, IXPathDataNavigableObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GridFieldCaption"/> class.
		/// </summary>
		public GridFieldCaption() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GridFieldCaption"/> class
		/// </summary>
		/// <param name="ownerField"></param>
		public GridFieldCaption(ControlDataField ownerField)
			:
			base(ownerField)
		{
		}

		/// <summary>
		/// Returns the <see cref="WebDataGrid"/> that contains this <see cref="GridFieldCaption"/> object.
		/// </summary>
		protected WebDataGrid Grid
		{
			get
			{
				if (this.OwnerField == null || this.OwnerField.OwnerCollection == null)
					return null;

				// This reaches the grid through the collection's Grid, not through ControlMain as
				// GridField does.
				return this.OwnerField.OwnerCollection.Grid as WebDataGrid;
			}
		}

		#region GetText

		/// <summary>
		///  Gets or sets the text to be binded with the caption.
		/// </summary>
		/// <remarks>
		/// <p class="body">It is illegal to combine a template with non-default values of this caption's properties. The NamingContainer <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption.TemplateContainer"/> for the template will be positioned at the object where <see cref="FieldCaption.HasTemplate"/> property exists.</p>
		/// </remarks>
		[LocalizedDescription("WDG_GFC_P_Text"), DefaultValue("")]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Mirrored text goes to the copy's header or footer caption. The choice is made by
				// reference identity with the owner's captions, and a caption that is neither
				// mirrors nothing.
				base.Text = value;

				if ( this.Grid != null )
				{
					ControlDataField dataField = null;

					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this.OwnerField as GridField))
					{
						dataField = this.Grid.FindInternalColumn(this.OwnerField.Key);
					}
					else if(this.Grid.Columns.Contains(this.OwnerField))
					{
						dataField = this.Grid.Fields.FromKey(this.OwnerField.Key);
					}
					
					if ( dataField != null  )
					{
						
						if (this == this.OwnerField.HeaderCaption)
						{							
							dataField.HeaderCaption.Text = value;
						}
						else if (this == this.OwnerField.FooterCaption)
						{							
							dataField.FooterCaption.Text = value;
						}
					}
				}
			}
		}

		#endregion //GetText
    
		#region GetTooltip
		/// <summary>
		/// Gets or sets the tooltip which will be rendered with the text of the header.
		/// </summary>		
		[LocalizedDescription("WDG_GFC_P_Tooltip"), DefaultValue("")]
		public override string Tooltip
		{
			get
			{
				return base.Tooltip;
			}
			set
			{
				// Tooltip is mirrored the same way as Text.
				base.Tooltip = value;

				if ( this.Grid != null )
				{
					ControlDataField dataField = null;

					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this.OwnerField as GridField))
					{
						dataField = this.Grid.FindInternalColumn(this.OwnerField.Key);
					}
					else if(this.Grid.Columns.Contains(this.OwnerField))
					{
						dataField = this.Grid.Fields.FromKey(this.OwnerField.Key);
					}
					
					if ( dataField != null  )
					{
						
						if (this == this.OwnerField.HeaderCaption)
						{							
							dataField.HeaderCaption.Tooltip = value;
						}
						else if (this == this.OwnerField.FooterCaption)
						{							
							dataField.FooterCaption.Tooltip = value;
						}
					}
				}
			}
		}
		#endregion //GetTooltip

		#region GetRoleInternal
		/// <summary>
		/// Internally used identifier that specifies whether or not caption is header or footer region caption.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public WebDataGridRoles Role
		{
			get { return this._role; }
			set { this._role = value; }
		}
		#endregion //GetRoleInternal

		#region CssClass
		/// <summary>
		/// Gets or sets the name of the CSS class that is applied to the Header / Footer caption element.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to configure an individual cell's appearance. You can explicitly assign a particular CSS class to individual cells by using a template.</p>
		/// </remarks>
		[LocalizedDescription("WDG_GFC_P_CssClass")]
		[DefaultValue("")]		
		[NotifyParentProperty( true )]
		public string CssClass
		{
			get
			{
				// An empty own class falls back to the owner field's footer or header class.
				string css = this.GetValue( CSSCLASS, string.Empty );
				if ( string.IsNullOrEmpty(css) && this.OwnerField != null )
				{
					if (IsHeaderCaption == false)
						return OwnerField.FooterCssClass;
					else
						return OwnerField.HeaderCssClass;

				}

				return css;
			}
			set
			{
				// A header caption also writes the owner's HeaderCssClass. It never returns early,
				// so it always stores and mirrors.
				if (IsHeaderCaption == true)
				{
					OwnerField.HeaderCssClass = value;
				}
				else
				{
					// For a footer, the comparison uses the getter, which falls back to the
					// owner's FooterCssClass. Setting the footer to that class therefore stores
					// nothing and mirrors nothing.
					if (value == this.CssClass)
					{
						return;
					}
				}
				this.SetValue( CSSCLASS, value );
				
				if ( this.Grid != null )
				{
					ControlDataField dataField = null;
		
					// With internal columns, both the internal copy and the Fields copy are
					// updated. Otherwise only the Fields copy is. The casts assume every copy is a
					// GridField; any other type throws InvalidCastException.
					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this.OwnerField as GridField))
					{
						dataField = this.Grid.FindInternalColumn(this.OwnerField.Key);
						if ( dataField != null  )
						{
							if (this == this.OwnerField.HeaderCaption)
							{							
								((GridField)dataField).Header.CssClass = value;
							}
							else if (this == this.OwnerField.FooterCaption)
							{							
								((GridField)dataField).Footer.CssClass = value;
							}
						}
						dataField = this.Grid.Fields.FromKey(this.OwnerField.Key);
						if (dataField != null)
						{
							if (this == this.OwnerField.HeaderCaption)
							{
								((GridField)dataField).Header.CssClass = value;
							}
							else if (this == this.OwnerField.FooterCaption)
							{
								((GridField)dataField).Footer.CssClass = value;
							}
						}
					}
					else if(this.Grid.Columns.Contains(this.OwnerField))
					{
						dataField = this.Grid.Fields.FromKey(this.OwnerField.Key);
						if ( dataField != null  )
						{
							if (this == this.OwnerField.HeaderCaption)
							{
								((GridField)dataField).Header.CssClass = value;
							}
							else if (this == this.OwnerField.FooterCaption)
							{
								((GridField)dataField).Footer.CssClass = value;
							}
						}
					}
				}
			}
		}
		#endregion //CssClass

		#region CssClassResolved

		/// <summary>
		/// Returns a string that is suitable for inclusion in a class attribute. 
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string CssClassResolved
		{
			get
			{
				string resolvedClass;

				// Only HeaderCaption selects the header class; any other role uses the footer
				// class. Grid is used without a null check, so the owner must be in a grid.
				if (this.Role == WebDataGridRoles.HeaderCaption)
					resolvedClass = Grid.HeaderCaptionCssClass;
				else
                    resolvedClass = Grid.FooterCaptionCssClass;

				if ( string.IsNullOrEmpty(resolvedClass) )
					return this.CssClass;

				if ( string.IsNullOrEmpty(this.CssClass) )
					return resolvedClass;

				// The grid class comes first. For example, "hdr" and "bold" give "hdr bold".
				return resolvedClass + " " + this.CssClass;
			}
		}
		#endregion //CssClassResolved

		#region CopyPropertiesTo
		/// <summary>
		/// Copies the properties to the specified caption object.
		/// </summary>
		/// <param name="caption"></param>
		public override void CopyPropertiesTo(FieldCaption caption)
		{
			base.CopyPropertiesTo(caption);

			GridFieldCaption gridCaption = caption as GridFieldCaption;
		
			if ( gridCaption != null )
			{		
				gridCaption.Role = this.Role;
				// The getter's value is copied, which may be the owner's fallback class; the
				// target then stores it as its own.
				gridCaption.CssClass = this.CssClass;
			}
		}
		#endregion //CopyPropertiesTo

		#region GenerateAttributes
		/// <seealso cref="FieldCaption.GenerateAttributes"/>
		protected virtual void GenerateAttributes(Hashtable attributes)
		{
            GridField field = (GridField)this.OwnerField;

			// VisibleIndex defaults to -1, so an unplaced column falls back to its position. For
			// example, VisibleIndex -1 with Index 3 gives index "3". adr is always Index.
			int visIdxToUse = this.OwnerField.VisibleIndex;
			if ( visIdxToUse < 0 )
				visIdxToUse = this.Index;

			// index
			attributes["index"] =  visIdxToUse.ToString();
			
			// adr
			attributes["adr"] = this.Index.ToString();

			// key
			attributes["key"] = this.FieldKey.Replace(":", "%3A").Replace("\"", "%22");

			// Add css class
			string css = field.OwnerCollection.Grid.RunBot.StyleBot.GetStyleClassString((int)this.Role, this.CssClassResolved);

			if(field is GroupField)
				css = field.OwnerCollection.Grid.RunBot.StyleBot.GetStyleClassString((int)Infragistics.Web.UI.BotCssClasses.Group, css);
			
			// Use the variables to determine the state of the column rather than string
			// comparisons.
			// 
			if ( !String.IsNullOrEmpty(this.OwnerField.HiddenCssClass) )
			{
				// The length test keeps a leading space off when css is still empty.
				if ( css.Length > 0 )
					css += " ";

				css += this.OwnerField.HiddenCssClass;
			}

			if ( !string.IsNullOrEmpty(this.OwnerField.HiddenByParentCssClass) )
			{
				if ( css.Length > 0 )
					css += " ";

				css += this.OwnerField.HiddenByParentCssClass;
			}

			if ( !string.IsNullOrEmpty(this.OwnerField.HiddenByChildrenCssClass) )
			{
				if ( css.Length > 0 )
					css += " ";

				css += this.OwnerField.HiddenByChildrenCssClass;
			}

			// Append a class attribute that was set explicitly
			if (this.HasXmlAttributes && this.XmlAttributes["class"] !=null && !((string)this.XmlAttributes["class"]).StartsWith(css) )
			{
				css = css + " " + this.XmlAttributes["class"];
			}

			this.XmlAttributes["class"] = css;

			// Add style
			string style = string.Empty;

			// An explicit width wins over the grid default, for example "width:120px;". With both
			// empty, style is an empty string.
			if (field.Width.IsEmpty == true)
			{
				if (!this.Grid.DefaultColumnWidth.IsEmpty)
				{
					style = string.Format("width:{0};", this.Grid.DefaultColumnWidth.ToString());
				}
			}

			if (!field.Width.IsEmpty)
			{
				style = string.Format("width:{0};", ((GridField)field).Width.ToString());
			}

			attributes["style"] = style;
			// The id does not depend on header or footer, so for example "Grid1_columnheader_2" is
			// produced for both when Index is 2.
			attributes["id"] = this.Grid.ID + "_columnheader_" + this.Index.ToString();
			// Apply title
			if (!string.IsNullOrEmpty(this.Tooltip))
				attributes["title"] = this.Tooltip;

			// Indicate if in header
			attributes["IsHeader"] = this.IsHeaderCaption ? "1" : "0";

			// Write additional attributes for header
			if (this.IsHeaderCaption)
			{
				// rowSpan is written only when the caption spans more than one row.
				if (this.OwnerField.RowSpanInternal > 1)
					attributes["rowSpan"] = this.OwnerField.RowSpanInternal.ToString();

				// If group by area supported then render header layout references
				if (Grid.HasHeaderLayout == true)
				{
					// Region
					attributes["region"] = this.OwnerField.HeaderRegion.ToString();

					// Index
					attributes["colVsblIdx"] = this.Grid.HeaderLayout.GetOriginalColumnIndex(this.OwnerField.Key).ToString();
				}

				if (this.OwnerField is UnboundCheckBoxField)
				{
					UnboundCheckBoxField cf = this.OwnerField as UnboundCheckBoxField;

					// Check box column is rendered only for one mode.
					if (cf.HeaderCheckBoxMode != Infragistics.Web.UI.CheckBoxMode.None)
					{
						CheckBoxState state = cf.HeaderCheckBoxState;

						// Identifies checkbox image to use.
						attributes["checkUrl"] = cf.CalculateImageUrl(state);
						// The alt format receives lowercase "true" or "false", or "null" for the
						// Partial state.
						attributes["checkAlt"] = string.Format(cf.CalculateImageAlt(state),
							cf.HeaderCheckBoxState != CheckBoxState.Partial ? cf.HeaderChecked.ToString().ToLower() : "null");
						
						// Define check box state.						
						attributes["checkId"] = this.Grid.RunBot.GetXAttributeValue("chkState", ((int)state).ToString());
						// The checked value goes to the client data attribute, as a checkbox cell's does; the id stays.
						attributes[this.Grid.RunBot.XAttribute] = this.Grid.RunBot.GetXAttributeValue("val", cf.HeaderChecked.ToString().ToLower());
					}
				}
				else if (this.OwnerField is GroupField)
				{
					((GroupField)this.OwnerField).GenerateExtraCaptionAttributes();
				}
			}

			// This is the only path by which "class" reaches the output. Any explicit entry also
			// overrides computed values such as style or id.
			if (this.HasXmlAttributes)
			{
				foreach (object key in this.XmlAttributes.Keys)
				{
					attributes[key] = this.XmlAttributes[key];
				}
			}
		}
		#endregion //GenerateAttributes

		#region XML
		protected XPathDataNavigable XML { get { return this._xml; } }
		#endregion //XML

		#region GetTextNode
		/// <seealso cref="FieldCaption.GetTextNode"/>
		protected override IXPathDataNavigableObject GetTextNode()
		{
			// The node is built once and kept until Reset. Non-empty rendered template output wins
			// over Text.
			if (this._textNode == null)
			{
				string captionStr = null;
				if (this.OwnerField != null && this.HasTemplate)
				{
					captionStr = this.TemplateRender.RenderControlToString(this.TemplateContainer);

					if (string.IsNullOrEmpty(captionStr))
						captionStr = null;
				}

				if (captionStr == null)
					captionStr = this.Text;

				// An empty caption becomes "&nbsp;" so the cell always has content.
				if (string.IsNullOrEmpty( captionStr ) )
					captionStr = "&nbsp;";
                
				this._textNode = new XPathNavigableText(((IXPathDataNavigableObject)this).Xml, captionStr);
			}
			return this._textNode;
		}

		private TemplateControlRender TemplateRender
		{
			get
			{
				if (this._tmlRender == null)
				{
					this._tmlRender = new TemplateControlRender();
				}
				return this._tmlRender;
			}
		}

		#endregion //GetTextNode

		#region IXPathDataNavigableObject Members

		void IXPathDataNavigableObject.Reset()
		{
			// Clearing XmlAttributes also drops explicitly set attributes, not just the computed
			// class.
			this._xml = null;
			this._textNode = null;

			this.XmlAttributes.Clear();
		}

		#region Data
		private const string CSSCLASS = "GFC0";
		private XPathDataNavigable _xml;
		private TemplateControlRender _tmlRender;
		private XPathNavigableText _textNode;
		/// <summary>
		/// Captions start as header captions; CreateFooterCaption changes the role for footers.
		/// </summary>
		private WebDataGridRoles _role = WebDataGridRoles.HeaderCaption;
		#endregion //Data

		/// <summary>
		/// Returns the XML representation of the <see cref="GridFieldCaption"/> object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				// The node is built once, with its sibling links fixed at that moment. Reset must
				// run before those links can change. Attributes are produced later through the
				// GenerateAttributes delegate.
				if (_xml == null)
				{
					IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
					this._xml = new XPathDataNavigable(parent.Xml);

					IXPathDataNavigableObject textNode = (IXPathDataNavigableObject)GetTextNode();
					IXPathDataNavigableObject firstChild = parent.GetFirstChild() as IXPathDataNavigableObject;
					

					IXPathDataNavigableObject nextSibling = parent.GetNextSibling(this) as IXPathDataNavigableObject;
					

					IXPathDataNavigableObject prevSibling = parent.GetPrevSibling( this ) as IXPathDataNavigableObject;

					_xml.Initialize(this,
						"Caption",
						textNode,
						firstChild,
						nextSibling,
						prevSibling,
						new XpathGenerateAttributes(GenerateAttributes));
				}
				return _xml;
			}
		}
		#endregion
		#region Events

		#region PropertyChanged Event

		/// <summary>
		/// Event that is raised when a property has changed.
		/// </summary>
		protected internal event EventHandler PropertyChanged
		{
			add
			{
				this.gridFieldCaptionEvents.AddHandler("PropertyChanged", value);
			}
			remove
			{
				this.gridFieldCaptionEvents.RemoveHandler("PropertyChanged", value);
			}
		}

		#endregion //PropertyChanged Event

		#endregion // Events

		#region OnPropertyChange

		/// <summary>
		/// Overridden. 
		/// </summary>
		/// <param name="id">The name of the property that was changed.</param>
		/// <param name="value">The new value.</param>
		/// <remarks>
		/// <p class="body">
		/// OnPropertyChange calls the base implementation and fires the <see cref="PropertyChanged"/> event when a property is changed.
		/// </p>
		/// </remarks>
		protected override void OnPropertyChange(string id, object value)
		{
			base.OnPropertyChange(id, value);

			EventHandler eh =
				(EventHandler)this.gridFieldCaptionEvents["PropertyChanged"];
			if (eh != null)
				eh(this, EventArgs.Empty);
		}
		#endregion // OnPropertyChange	
    
		#region EventsHandle

		/// <summary>
		/// Each caption has its own handler list, so subscribers of one caption never see another's
		/// changes.
		/// </summary>
		private EventHandlerList gridFieldCaptionEvents = new EventHandlerList();

		#endregion //EventsHandle

		#region TemplateContainer
		/// <summary>
		/// Gets <see cref="TemplateContainer"/> of the <see cref="GridFieldCaption"/>.
		/// </summary>
		public override TemplateContainer TemplateContainer
		{
			get
			{
				// A caption without its own template borrows the template of the matching field in
				// the grid.
				if (this.HasTemplate == false &&
					this.Grid != null && 
					this.Grid.Fields != null)
				{
                    ControlDataField @field = null;

					// With a header layout, a header caption consults only the layout caption. If
					// that caption has no template, field stays null and base is used.
					if (this.Grid.HasHeaderLayout && Role == WebDataGridRoles.HeaderCaption && this.Grid.ColumnsContains(this.OwnerField as GridField))
					{
						GridFieldCaption caption = this.Grid.HeaderLayout.GetHeaderCaption(this.FieldKey) as GridFieldCaption;
						if (caption != null && caption.HasTemplate)
							return caption.TemplateContainer;
					}
					else if (this.Grid.ColumnsContains(this.OwnerField as GridField))
					{
						@field = this.Grid.Fields.FromKey(this.FieldKey);
					}

					if (@field != null)
					{
					if (Role == WebDataGridRoles.HeaderCaption && @field.HeaderCaption != null && @field.HeaderCaption.HasTemplate)
					{
						return @field.HeaderCaption.TemplateContainer;
					}
					else if (Role == WebDataGridRoles.FooterCaption && @field.FooterCaption != null && @field.FooterCaption.HasTemplate)
					{
						return @field.FooterCaption.TemplateContainer;
					}
                }
				}
				return base.TemplateContainer;
			}
		}
		#endregion //TemplateContainer

		#region FindControl
		/// <summary>
		/// Returns the specified <see cref="Control"/>, by searching within the current <see cref="GridFieldCaption"/> object.
		/// </summary>
		/// <param name="id">The specified <see cref="Control"/> ID to find.</param>        
		/// <returns>The found specified <see cref="Control"/>.</returns>
		public override Control FindControl(string id)
		{
			// Only the matching field's header template is searched, whatever this caption's role.
			if (this.HasTemplate == false && this.Grid != null && this.Grid.Fields != null )
			{
				ControlDataField field = this.Grid.Fields.FromKey(this.FieldKey);
                
				if (field != null && 
					field.HeaderCaption != null && 
					field.HeaderCaption.HasTemplate)
				{
					return field.HeaderCaption.TemplateContainer.FindControl(id);
				}
			}

			return base.FindControl(id);
		}
		#endregion //FindControl
	}
}
