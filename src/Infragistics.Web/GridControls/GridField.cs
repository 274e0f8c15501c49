using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

using Infragistics;
using Infragistics.Web.UI;
using System.Security.Permissions;






using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.Framework;








namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A basic data field containing a static data.
	/// </summary>
	/// 
	public class GridField : ControlDataField
	{
		#region Constructors

		public GridField() : base()
		{
		}

		public GridField(bool trackViewState)
			: base(trackViewState)
		{
		}

		#endregion //Constructors


		#region Header

		#region GetHeader

		/// <summary>
		/// Gets a boolean value indicating whether or not to serialize the Header property.
		/// </summary>
		protected bool ShouldSerializeHeader()
		{
			// The header is always persisted, even when all its values are defaults.
			return true;
		}

		/// <summary>
		///  Returns a <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> that defines the display text and appearance of the column's header.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  You won't typically need to create a <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> object separately and then 
		///	 set it equal to this property. Instead, you can set individual properties of the field's Header object. 
		///	 The first time you do that, it will automatically create the <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> that you are 
		///	 configuring.
		/// </p>
		/// <p class="body">It is illegal to combine a template with non-default values of this caption's properties.
		///  The NamingContainer for the template will be positioned at the object where this <see cref="Header"/> 
		///  property exists.</p>
		/// </remarks>
		[
		LocalizedDescription("WDG_GF_P_Header"),
		TypeConverter(typeof(ExpandableObjectConverter)),

		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public new GridFieldCaption Header
		{
			// This is null if the base caption is not a GridFieldCaption. CreateHeaderCaption
			// below always creates one.
			get { return this.HeaderCaption as GridFieldCaption; }
		}

		/// <summary>
		/// Gets the identifier that specifies whether or not a captionable field has a <see cref="Header"/>.
		/// </summary>
		[Browsable(false)]
		public new bool HasHeader
		{
			get { return base.HasHeaderCaption; }
		}

		#endregion //Header

		#endregion //Header	
    
		#region Footer

		#region GetFooter

		/// <summary>
		/// Gets a boolean value indicating whether or not to serialize the Footer property.
		/// </summary>
		protected bool ShouldSerializeFooter()
		{
			// The footer is always persisted, even when all its values are defaults.
			return true;
		}

		/// <summary>
		///	 Returns a <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> object that defines the text and appearance of the column's footer.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///  You won't typically need to create a <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> object separately and then 
		///	 set it equal to this property. Instead, you can set individual properties of the field's Footer object. 
		///	 The first time you do that, it will automatically create the <see cref="Infragistics.Web.UI.GridControls.GridFieldCaption"/> that you are 
		///	 configuring.
		/// </p>
		/// <p class="body">It is illegal to combine a template with non-default values of this caption's properties.
		///  The NamingContainer for the template will be positioned at the object where this <see cref="Footer"/> 
		///  property exists.</p>
		/// </remarks>
		[
		LocalizedDescription("WDG_GF_P_Footer"),
		TypeConverter(typeof(ExpandableObjectConverter)),

		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual new GridFieldFooterCaption Footer
		{
			get { return this.FooterCaption as GridFieldFooterCaption; }
		}

		/// <remarks>
		/// <p class="body">
		/// A captionable field contains a <see cref="Header"/> <see cref="Footer"/> 
		/// in <see cref="Infragistics.Web.UI.IWebDataGrid"/> rows and <see cref="Infragistics.Web.UI.GridControls.GridField"/> objects. <see cref="HasFooter"/> identifies whether 
		/// the captionable field has a non-null <see cref="Footer"/> object.
		/// </p>
		/// </remarks>
		/// <summary>
		/// Gets the identifier that specifies whether or not a captionable field has a <see cref="Footer"/>.
		/// </summary>
		[Browsable(false)]
		public virtual new bool HasFooter
		{
			get { return base.HasFooterCaption; }
		}

		#endregion //Footer

		#endregion //Footer


		#region Properties

		#region Presentation

		#region CssClass

		/// <remarks>
		/// You can use this property to assign the cell of the <see cref="GridField" /> to a CSS class which dictates 
		/// the appearance of the text in that cell. This class does not affect headers or footers.
		/// To configure the appearance of the headers and footers, you can use the <see cref="FieldCaption.CssClass" />
		/// property of the <see cref="FieldCaption" /> objects in the <see cref="GridField.Header" />
		/// and <see cref="GridField.Footer" /> properties.
		/// <para class="notes"><b>Note:</b> in the rendered grid, this class is applied to every cell in the column.</para>
		/// </remarks>	
		/// <summary>
		/// Gets or sets the name of the CSS class that is applied to content cells.
		/// </summary>
		[DefaultValue("")]		
		public virtual string CssClass
		{
			get
			{
				return GetValue(CssClassProp, String.Empty);
			}
			set
			{
				// The value is stored, then mirrored to the field with the same key in the other
				// column list. The copy runs this same setter, and the chain stops at a field that
				// neither branch matches.
				SetValue(CssClassProp, value, string.Empty);
				if (this.Grid != null)
				{
					GridField @field = null;
					// If the grid has internal columns and this field is in Columns, the internal
					// copy is updated. Otherwise the Fields copy is updated, but only when Fields
					// is non-empty.
					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this))
					{
						@field = this.Grid.FindInternalColumn(this.Key) as GridField;
					}
					else if (this.Grid.Columns.Contains(this) && this.Grid.Fields.Count > 0)
					{
						@field = this.Grid.Fields.FromKey(this.Key) as GridField;
					}
					if (@field != null)
					{
						@field.CssClass = value;
					}
				}
			}
		}

		#endregion //CssClass
		
		#region Width

		/// <summary>
		/// Gets or sets the width of the column.
		/// </summary>
		[LocalizedDescription("WDG_GF_P_Width")]
		[DefaultValue(typeof(Unit), "Empty")]
		public virtual Unit Width
		{
			// Width lives in slot 5. PropCount returns 6, so slot 5 is the highest index it
			// covers, and the two must change together.
			get { return GetValue(5, Unit.Empty); }
			set
			{
				SetValue(5, value, Unit.Empty);
				if (this.Grid != null)
				{
					GridField @field = null;
					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this))
					{
						@field = this.Grid.FindInternalColumn(this.Key) as GridField;
					}
					else if (this.Grid.Columns.Contains(this) && this.Grid.Fields.Count > 0)
					{
						@field = this.Grid.Fields.FromKey(this.Key) as GridField;
					}
					if (@field != null)
					{
						@field.Width = value;
					}
				}
			}
		}
		
		internal Unit WidthResolved
		{
			get
			{
				// The grid default wins whenever a grid is found, even when that default is itself
				// empty. The band default is used only when the owner collection is a
				// GridFieldCollection whose ControlMain is not a WebDataGrid. For example, empty
				// Width with a grid default of 100px gives 100px.
				Unit width = this.Width;

				if (width.IsEmpty && this.Grid != null)
					return this.Grid.DefaultColumnWidth;

				if (width.IsEmpty && this.OwnerCollection is GridFieldCollection && ((GridFieldCollection)this.OwnerCollection).Band != null)
					return ((GridFieldCollection)this.OwnerCollection).Band.DefaultColumnWidth;

				return width;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether or not the <see cref="Width"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeWidth()
		{
			// Only a non-empty width is persisted, which matches the DefaultValue of Unit.Empty.
			return !(this.Width == Unit.Empty);
		}
		#endregion //Width
		#endregion //Presentation

		#region NotClientSupported

		#region XmlAttributes

		/// <summary>
		///  Returns a <see cref="Hashtable"/> of html attributes that will be generated in the <see cref="Infragistics.Web.UI.IWebDataGrid"/> header's html element.
		/// </summary>
		/// <remarks>
		/// Use this property to generate html attributes and their corresponding values into the header element.
		/// </remarks>
		protected internal Hashtable XmlAttributes
		{
			get
			{
				// The table is created on first access. Use the backing field to test for entries
				// without allocating.
				if (this._xmlAttributes == null)
				{
					this._xmlAttributes = new Hashtable(10);
				}
				return this._xmlAttributes;
			}
		}

		#endregion //XmlAttributes
		#endregion //NotClientSupported

		#region Column

		#region VisibleIndex

		/// <summary>
		/// Gets or sets the position (index) of the column in the <see cref="Infragistics.Web.UI.IWebDataGrid"/>
		///	and controls how the columns are displayed by the <see cref="Infragistics.Web.UI.IWebDataGrid"/>.
		/// </summary>
		/// <seealso cref="ControlDataField.VisibleIndex"/>
		[
		DefaultValue(-1),
		LocalizedDescription("WDG_GF_P_VisibleIndex"),

		NotifyParentProperty(true)
		]
		public override int VisibleIndex
		{
			get { return base.VisibleIndex; }
			set
			{
				// The base value is stored first. Syncing is skipped while the grid loads its
				// client collections, and when Fields is empty.
				base.VisibleIndex = value;

				// Synchronize the matching field when value changed 
				if (this.Grid != null &&
					this.Grid.Fields.Count > 0 && this.Grid.IsLoadingClientCollections == false &&
					this.Grid.__adjustingVisibleIndices == false)
				{					
					// This flag makes the copy's own VisibleIndex setter skip its sync block.
					// Without it, the copy would try to sync back to this field. It is cleared
					// again below.
					this.Grid.__adjustingVisibleIndices = true;

					ControlDataField @field = null;

					// While loading columns use internal ones
					if (this.Grid.HasColumnsInternal &&
						this.Grid.ColumnsContains(this))
					{
						@field = this.Grid.FindInternalColumn(this.Key) as GridField;
					}
					else if(this.Grid.Columns.Contains(this))
					{
						@field = this.Grid.Fields.FromKey(this.Key);
					}
					// If the field is part of the ColumnsInternal collection use that version
					else if (this.Grid.HasColumnsInternal &&
						     this.Grid.ColumnsInternalContains(this))
					{
						// A field that lives only in ColumnsInternal is mirrored to its copy in
						// Columns.
						@field = this.Grid.FindColumn(this.Key);
					}
					
					// Set VisibleIndex if needed
					if (@field != null && @field.VisibleIndex != value)
						@field.VisibleIndex = value;

					this.Grid.__adjustingVisibleIndices = false;
				}
			}
		}

		#endregion //VisibleIndex

		#region Hidden		
		/// <summary>
		///	 Gets or sets a value of the <see cref="ControlDataField"/> property.
		/// </summary>
		/// 
		/// <seealso cref="ControlDataField.Hidden"/>
		/// 
		/// <remarks>
		/// <p class="body">
		/// This property is internal for the <see cref="GridField"/> object.
		/// </p>
		/// </remarks>
		internal override DefaultableBoolean HiddenInternal
		{
			get
			{
				return base.HiddenInternal;
			}
			set
			{
				// This is captured before the base set so that ColumnHidden fires only on a real
				// change to True, and not when the same value is set again.
				bool changed = ( base.HiddenInternal != value );

				base.HiddenInternal = value;

				if ( this.Grid != null )
				{
					GridFieldCollection columns = this.Grid.Columns;
					
					// Set the proper property value
					if ( columns != null &&
						 this.OwnerCollection != columns )
					{
						// This pushes the value to the Columns copy when this field belongs to
						// another list. The inequality test stops the copy's setter, which is this
						// same code, from writing back.
						GridField columnsField =  columns.FromKey(this.Key) as GridField;

						if ( columnsField != null &&
							 columnsField.HiddenInternal != value )
							 columnsField.HiddenInternal = value;
					}

					// Always apply the same change to the InternalColumns field as well
					if (this.Grid.HasColumnsInternal && this.Grid.ColumnsContains(this))
					{
						GridField internalField = this.Grid.FindInternalColumn(this.Key) as GridField;

						if ( internalField != null &&
							 internalField.HiddenInternal != value )
							internalField.HiddenInternal = value;
					}

					// If the visibility changed to false raise the ColumnHidden event
					if ( changed &&
						 value == DefaultableBoolean.True )
						 this.Grid.BehaviorEvents.OnColumnHidden( this );
				}
			}
		}
		#endregion //Hidden
			
		#region Key
		
		/// <summary>
		///	 Gets or sets the value that identifies a <see cref="GridField"/> object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The key is a <see cref="System.Object"/> type. The <see cref="GridField.Key"/> must be set to a valid database column name, 
		/// or there will not be a relationship between the <see cref="GridField"/> object and the data contained in the data provider.
		/// </p>
		/// 
		/// </remarks>
		
		[
		DefaultValue(""),
		LocalizedDescription("WDG_GF_P_Key"),
		
		NotifyParentProperty(true)
		]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				#region Grid
				
				// Copies are found by the current key, so they are renamed while this.Key still
				// holds the old value. Setting base.Key first would make the lookup search for the
				// new key and miss the copy.
				if ( this.Grid != null )
				{
					GridField @field = null;

					// Update the key of internal fields first
					if (this.Grid.HasColumnsInternal && 
						this.Grid.ColumnsContains(this))
					{
						@field = this.Grid.FindInternalColumn(this.Key) as GridField;
					}
					else if (this.Grid.Columns.Contains(this) && 
							 this.Grid.Fields.Count > 0)
					{
						@field = this.Grid.Fields.FromKey(this.Key) as GridField;
					}

					if (@field != null) 
					{
						@field.Key = value;
					}
				}
				
				#endregion //Grid

				base.Key = value;
			}
		}
		
		#endregion //Key
		#endregion Column

		#region NotClientSupported

		#region PropCount

		/// <summary>
		/// Gets the minimum number of object properties that must be stored in the view state of a <see cref="GridField"/>.
		/// </summary>
		/// 
		/// <seealso cref="ControlDataField.PropCount"/>
		protected override int PropCount { get { return 6; } }
		#endregion //PropCount
		#endregion //NotClientSupported

		#endregion //Properties
	
		#region Methods
		
		#region Public Methods
		
		#region NotClientSupported


		#region Create

	

		#region CreateHeaderCaption
		/// <seealso cref="ControlDataField.CreateHeaderCaption()"/>
		protected override FieldCaption CreateHeaderCaption()
		{
			GridFieldCaption headerCaption = new GridFieldCaption(this);
			// Caption changes are forwarded, so editing header text or style counts as a change to
			// the field and raises GridFieldChanged.
			headerCaption.PropertyChanged += new EventHandler(caption_PropertyChanged);
			return headerCaption;
		}
		#endregion //CreateHeaderCaption

		#region caption_PropertyChanged
		private void caption_PropertyChanged(object sender, EventArgs e)
		{
			// Null id and value mean something changed without naming which property changed.
			this.OnPropertyChange(null, null);
		}
		#endregion // caption_PropertyChanged

		#region CreateFooterCaption
		/// <seealso cref="ControlDataField.CreateFooterCaption()"/>
		protected override FieldCaption CreateFooterCaption()
		{
			
			GridFieldFooterCaption footerCaption = new GridFieldFooterCaption(this);
			// A caption's role defaults to HeaderCaption, so the footer must be given its role
			// explicitly. CssClassResolved and the rendered class both depend on it.
			footerCaption.Role = WebDataGridRoles.FooterCaption;
			footerCaption.PropertyChanged += new EventHandler(caption_PropertyChanged);
			return footerCaption;
		}
		#endregion //CreateFooterCaption
        
		#endregion //Create

		#endregion //NotClientSupported
        
		#endregion // Public Methods

		#region Protected Methods

		#region NotClientSupported

		#region Grid
		/// <summary>
		/// Returns the <see cref="WebDataGrid"/> that contains this field.
		/// </summary>
		protected WebDataGrid Grid
		{
			get
			{
				// Null here means not in a collection, or owned by something other than a
				// WebDataGrid. All the mirroring in this class is skipped then.
				if (this.OwnerCollection == null)
					return null;

				return this.OwnerCollection.ControlMain as WebDataGrid;
			}
		}

		#endregion //Grid
		

		#region FormatValue

		/// <summary>
		///  Used to apply data format strings according to a <see cref="GridField.DataFormatString"/>.
		/// </summary>
		/// <param name="value">The value of the cell to be formatted with a <see cref="GridField.DataFormatString"/>.</param>
		/// <returns>A formatted <see cref="System.String"/> representing the cell value.</returns>
		/// <seealso cref="DataField.DataFormatString"/>
		/// <seealso cref="DataField.FormatDataValue(System.Object)"/>
		/// <remarks>
		///  <para class="note">Do not call this method from overriden methods or event handlers in your page.</para>
		/// </remarks>
		public virtual string FormatValue(object value)
		{
			return FormatValue(value, true);
		}

		internal virtual string FormatValue(object value, bool htmlEncode)
		{
			// The grid's FormatCellValue event is asked first, and a non-null answer wins.
			// Otherwise FormatFieldMethod is used, if set. With neither, the result is null.
			string result = null;
			if (this.Grid != null)
				result = this.Grid.BehaviorEvents.OnFormatCellValue(this, value);

			if (result != null )
				return result;

			if ( this.FormatFieldMethod != null )
				result = this.FormatFieldMethod(this, value);

			return result;
		}

		#endregion //FormatField
		
		#region FormattedString
		/// <summary>
		///  Used to apply data format strings according to a <see cref="GridField.DataFormatString"/>.
		/// </summary>
		/// <param name="value">The value of the cell to be formatted with a <see cref="GridField.DataFormatString"/>.</param>
		/// <returns>A formatted <see cref="System.String"/> representing the cell value.</returns>
		/// <seealso cref="GridField.DataFormatString"/>
		/// <seealso cref="GridField.FormatValue(object)"/>
		protected internal virtual string FormattedString(object value)
		{
			// Format
			return FormatValue(value);
		}

		#endregion //FormattedString

		#region CopyPropertiesTo

		
		/// <seealso cref="ControlDataField.CopyPropertiesTo(ControlDataField)"/>
		public override void CopyPropertiesTo(ControlDataField field)
		{
			this.CopyPropertiesTo(field, true);
		}
		/// <seealso cref="ControlDataField.CopyPropertiesTo(ControlDataField,bool)"/>
		internal override void CopyPropertiesTo(ControlDataField field, bool track)
		{
			// Call base copy to
			base.CopyPropertiesTo(field, track);

			// Pass only relevant properties
			GridField targetField = field as GridField;
			if ( targetField != null )
			{
				// Values go through the target's setters, so a target that sits in a grid also
				// mirrors them to its own copies.
				targetField.CssClass = this.CssClass;
				targetField.Width = this.Width;
				
				// Captions are copied only when this field has them.
				if (this.HasHeader)
					this.Header.CopyPropertiesTo(targetField.Header);
				
				if (this.HasFooter)
					this.Footer.CopyPropertiesTo(targetField.Footer);
			}	
		}

		/// <seealso cref="ControlDataField.SaveClientProperties()"/>
		protected override void SaveClientProperties()
		{
			// Call base implementation
			base.SaveClientProperties();

			// Missing captions send empty text. A missing footer sends a colspan of 1. htmlEnc is
			// true unless the field is a FormattedGridField.
			JsTypeResolver typeResolver = new JsTypeResolver();

			// Add new props
			WriteClientOnlyProperty("type", typeResolver.ResolveTypeId(this.Type));
			WriteClientOnlyProperty("nullable", this.IsNullable);
			// Numeric data-type code from GetDataType. It is -1 for unrecognized types.
			WriteClientOnlyProperty("type2", this.GetDataType());
			WriteClientOnlyProperty("vIndex", this.VisibleIndexResolved);
			WriteClientOnlyProperty("headTxt", this.HasHeader ? Header.Text : String.Empty);
			WriteClientOnlyProperty("footTxt", this.HasFooter ? Footer.Text : String.Empty);

			bool htmlEncode = true;			
			if (this is FormattedGridField)
				htmlEncode = ((FormattedGridField)this).HtmlEncode;

			WriteClientOnlyProperty("htmlEnc", htmlEncode);
			
			WriteClientOnlyProperty("css", this.CssClass );
			WriteClientOnlyProperty("fcs", this.HasFooter ? this.Footer.ColSpan : 1);
		}

		internal int GetDataType()
		{
			// Type names are matched by substring, so order matters. "System.Byte[]" must be
			// tested before "System.Byte", which it contains. A nullable type's full name embeds
			// its argument, so Nullable<Int32> matches "System.Int32" and gets the same code as
			// Int32. Unmatched types give -1.
			string  fType = this.Type.FullName;

			if ( fType.Contains( "System.String" ) ) return 0;
			if ( fType.Contains( "System.DateTime" ) ) return 12;
			if ( fType.Contains( "System.Boolean" ) ) return 13;
			if ( fType.Contains( "System.Double" ) ) return 1;
			if ( fType.Contains( "System.Int32" ) ) return 6;
			if ( fType.Contains( "System.Int16" ) ) return 8;
			if ( fType.Contains( "System.Int64" ) ) return 4;
			if ( fType.Contains( "System.Decimal" ) ) return 3;
			if ( fType.Contains( "System.Single" ) ) return 2;
			if ( fType.Contains( "System.UInt16" ) ) return 9;
			if ( fType.Contains( "System.UInt32" ) ) return 7;
			if ( fType.Contains( "System.UInt64" ) ) return 5;
			if ( fType.Contains( "System.Byte[]" ) ) return 15;
			if ( fType.Contains( "System.Byte" ) ) return 11;
			if ( fType.Contains( "System.SByte" ) ) return 10;			
			if ( fType.Contains( "System.Char" ) ) return 14;

			return -1;
		}
		#endregion //CopyPropertiesTo

		#region OnPropertyChange
		/// <seealso cref="DataField.OnPropertyChange(string, object)"/>
		/// <remarks>
		/// <p class="body">
		/// Overridden. Called when a property is set (including indirectly). OnPropertyChange calls the base implementation and fires the <see cref="GridFieldChanged"/> event.
		/// </p>
		/// </remarks>
		/// <param name="id">The unique ID of the property that was set.</param>
		/// <param name="value">The new value of the property.</param>
		
		protected override void OnPropertyChange(string id, object value)
		{
			base.OnPropertyChange(id, value);

			// The handler is stored under the same string key that the GridFieldChanged accessors
			// use.
			EventHandler eh =
				(EventHandler)this.Events["GridFieldChanged"];
			if (eh != null)
				eh(this, EventArgs.Empty);
		}
		#endregion // OnPropertyChange

		#region Events

		#region GridFieldChanged Event

		/// <summary>
		/// The event that is raised when the column has been changed.
		/// </summary>
		/// 
		/// <remarks>
		/// <p class="body">
		/// This event is internal for the <see cref="GridField"/>.
		/// </p>
		/// </remarks>
		protected internal event EventHandler GridFieldChanged
		{
			add
			{
				this.Events.AddHandler("GridFieldChanged", value);
			}
			remove
			{
				this.Events.RemoveHandler("GridFieldChanged", value);
			}
		}

		#endregion //GridFieldChanged Event

		#endregion // Events

		#region ViewState

		/// <summary>
		/// Saves changes to the state of the <see cref="GridField"/> object.
		/// </summary>
		protected override object SaveViewState()
		{
			// An empty width clears any earlier entry, so on load Width keeps whatever it already holds.
			if (!this.Width.IsEmpty)
				this.ViewState[WidthProp] = this.Width;
			else if (this.ViewState[WidthProp] != null)
				this.ViewState[WidthProp] = null;

			return base.SaveViewState();
		}

		/// <summary>
		/// Loads state of the <see cref="GridField"/> object.
		/// </summary>
		/// <param name="state">An <see cref="System.Object"/> that holds the view state of a <see cref="Infragistics.Web.UI.GridControls.GridField"/> object.</param>
		protected override void LoadViewState(object state)
		{
			base.LoadViewState(state);

			// Restoring goes through the setter, so the loaded width is also mirrored to the
			// matching copy.
			if (this.ViewState[WidthProp] != null)
				this.Width = (Unit) this.ViewState[WidthProp];
		}

		#endregion //ViewState

		#region GenerateAttributes

		/// <seealso cref="ControlDataField.GenerateAttributes(Hashtable)"/>
		protected override void GenerateAttributes(Hashtable attributes)
		{
			base.GenerateAttributes(attributes);

			// The backing field is checked so that the getter does not allocate an empty table
			// just to read it.
			if (this._xmlAttributes != null)
			{
				// This runs after the base call, so explicit attributes replace any base attribute
				// that has the same name.
				foreach (object key in this.XmlAttributes.Keys)
				{
					attributes[key] = this.XmlAttributes[key];
				}
			}
		}
		#endregion //GenerateAttributes

		#region OnAddedToCollection

		/// <seealso cref="ControlDataField.OnAddedToCollection(ObjectCollection)"/>
		protected override void OnAddedToCollection(ObjectCollection owner)
		{			
			base.OnAddedToCollection(owner);

			// keep a list of any fields that have colspan = 2 so
			// we can increment the column index by 2 while rendering
			// the headers when we find a footer with a col span greater than
			// 1.
			if ( this.Footer.ColSpan > 1 && 
				 this.Grid != null &&
				 this.Grid.MultiColFootersHash.ContainsKey(this.Key) == false )
			{
				this.Grid.MultiColFootersHash.Add(this.Key, true);
			}
		}
		#endregion //OnAddedToCollection
		
		#endregion //NotClientSupported

		#endregion //Protected Methods

		#endregion //Methods

		#region Data

		private const string CssClassProp = "GF0";
		private const string WidthProp = "GF1";
		private Hashtable _xmlAttributes;

		#endregion //Data
	}
}
