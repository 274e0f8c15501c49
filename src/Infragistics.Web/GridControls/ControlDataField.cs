using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Runtime.CompilerServices;
using Infragistics.Web;
using Infragistics.Web.UI.Framework;
using System.Web.Configuration;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// The <b>ControlDataField</b> is an abstract base class for <see cref="Field"/> and <see cref="GroupField"/>
	/// and is responsible for maintaining that state that is common between those two classes.</summary>
	public abstract class ControlDataField : ObjectBase, ICollectionObject, IXPathDataNavigableObject, IXPathDataNavigableChild, IVisibleItem, ICloneable
	{
		private int _level = -1;
		private int _renderIndex = -1;
		private const string KEY = "F0";
		private const string ROWSPAN = "F2";
		
		/// <summary>
		/// Initializes a new instance of the <b>ControlDataField</b> class.
		/// </summary>
		public ControlDataField()
		{
		}
		/// <summary>
		/// Initializes a new instance of the 
		/// <b>ControlDataField</b> class with the 
		/// specified optionally track viewstate flag.
		/// </summary>
		/// <param name="trackViewState">if true, the viewstate will be turned on."</param>
		public ControlDataField( bool trackViewState )
			: base( trackViewState )
		{
		}

		private EventHandlerList _events;
		/// <summary>
		/// Returns the event handler list.
		/// </summary>
		protected EventHandlerList Events
		{
			get
			{
				if ( _events == null )
					_events = new EventHandlerList();
				return _events;
			}
		}

		private static readonly object EventKeyChanged = new object();

		/// <summary>
		/// Occurs when the <see cref="ControlDataField.Key"/> property is changed.
		/// </summary>
		[LocalizedDescription("LD_WDG_CDF_E_KeyChanged")]
		public event KeyChangedEventHandler KeyChanged
		{
			add
			{
				this.Events.AddHandler(EventKeyChanged, value);
			}
			remove
			{
				this.Events.RemoveHandler(EventKeyChanged, value);
			}
		}

		/// <summary>
		/// Raises the <see cref="KeyChanged"/> event.
		/// </summary>
		/// <param name="oldKey"></param>
		protected void OnKeyChanged(string oldKey)
		{
			// Handlers are kept in a lazily built EventHandlerList, so a field with no subscribers
			// never allocates one and raising the event is a no-op.
			if ( this.Events[EventKeyChanged] != null )
			{
				KeyChangedEventArgs e = new KeyChangedEventArgs( this, oldKey );
				((KeyChangedEventHandler)(this.Events[EventKeyChanged]))( this, e );
			}
		}

		/// <summary>
		/// Gets / sets the key of the corresponding data source field.
		/// </summary>
		[DefaultValue( "" )]
		public virtual string Key
		{
			get
			{
				return (string)this.GetValue( KEY, string.Empty );
			}
			set
			{
				string old = this.Key;
				// The old key is read before the store so KeyChanged fires only on a real change;
				// setting the same key raises nothing.
				this.SetValue( KEY, (object)value, string.Empty );

				if ( old != value )
				{
					this.OnKeyChanged( old );
				}
			}
		}

		private FieldCollection _fieldCollection;

		/// <summary>
		/// Gets the field collection to which this field belongs.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public FieldCollection OwnerCollection
		{
			get 
			{
				return this._fieldCollection;
			}
		}

		private FieldCaption _headerCaption;

		/// <summary>
		/// Gets a <see cref="FieldCaption"/> wrapper that gets/sets the <see cref="HeaderText"/>, and <see cref="Infragistics.Web.UI.ImageStyle"/> properties.
		/// </summary>
		protected internal FieldCaption HeaderCaption
		{
			get
			{
				if ( this._headerCaption == null )
				{
					this._headerCaption = this.CreateHeaderCaption();
				}

				return this._headerCaption;
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the HeaderCaption has been created.
		/// </summary>
		protected internal bool HasHeaderCaption
		{
			get
			{
				return this._headerCaption != null;
			}
		}


		private FieldCaption _footerCaption;

		/// <summary>
		/// Reserved for internal use only
		/// </summary>
		protected internal FieldCaption FooterCaption
		{
			get
			{
				if ( this._footerCaption == null )
				{
					this._footerCaption = this.CreateFooterCaption();
				}

				return this._footerCaption;

			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the FooterCaption has been created - reserved for internal use only.
		/// </summary>
		protected internal bool HasFooterCaption
		{
			// A created header caption has its own state here, and a caption that was never
			// created saves null so LoadViewState leaves it uncreated.
			get
			{
				return this._footerCaption != null;
			}
		}

		// we should make sure we don't serialize 
		// this since it is not completely supported (i.e.
		// we don't save it)
		//
		private System.Type _type;

		/// <summary>
		/// Gets / sets the Type of the data associated with this field.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual System.Type Type
		{
			get 
			{ 
				// An unset type reports string, so callers never see null; setting null restores
				// that default.
				if ( _type == null )
					return typeof( string );

				return _type;
			}
			set
			{
				_type = value;
			}
		}		
		
		/// <summary>
		/// Gets whether the <see cref="Type"/> represents a nullable type.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsNullable
        {
            get
            {
                // True only for Nullable<T>; reference types report false even though they accept
                // null.
                return this.Type.IsGenericType &&
                       this.Type.GetGenericTypeDefinition() == typeof(Nullable<>);
            }
        }	
		
		#region VisibleIndex

		private const string VisibleIndexProp = "F1";

		/// <summary>
		/// <b>Infragistics:</b> Gets / sets the visible index of this field.
		/// This determines the render index of this field relative to its parent, 
		/// such as the <see cref="WebDataGrid"/>.
		/// </summary>
		/// <remarks>
		/// The VisibleIndex of a field represents the order in which the field will 
		/// be rendered relative to its parent. When the VisibleIndex of a field is 
		/// modified, all subsequent fields' VisibleIndex will be adjusted accordingly. 
		/// By default, the VisibleIndex of a field will be -1, this causes it to 
		/// assume the Index in its parent Fields collection.
		/// </remarks>
		[DefaultValue( -1 )]
		[NotifyParentProperty( true )]
		public virtual int VisibleIndex
		{
			get
			{
				return GetValue( VisibleIndexProp, -1 );
			}
			// With an owner, the collection shifts the other fields' visible indices to make room;
			// without one only this field's stored value changes.
			set
			{
				// Update VisibleIndexProp in Fields Collection.
				if ( OwnerCollection != null )
				{
					( (IVisibleItemsEnumerable)OwnerCollection ).GetEnumerator().AdjustVisibleIndices( this, value );
				}
				else { ( (IVisibleItem)this ).VisibleIndex = value; }
			}
		}

		internal int VisibleIndexResolved
		{
			get
			{
				// -1 is the "unset" marker, so an unset field renders at its position in the owner
				// collection, or at -1 when it has none.
				if ( this.VisibleIndex == -1 )
					return this.Index;

				return this.VisibleIndex;
			}
		}

		#endregion

		#region Preset Header CSS classnames

		internal string HiddenCssClass
		{
			get
			{
				return (string)this.GetValue( 1, string.Empty );
			}
			set
			{
				this.SetValue( 1, value );
			}
		}

		internal string HiddenByParentCssClass
		{
			get
			{
				return (string)this.GetValue( 3, string.Empty );
			}
			set
			{
				this.SetValue( 3, value );
			}
		}

		internal string HiddenByChildrenCssClass
		{
			get
			{
				return (string)this.GetValue( 4, string.Empty );
			}
			set
			{
				this.SetValue( 4, value );
			}
		}

		#endregion // Preset Header CSS classnames

		/// <summary>
		/// Returns a new <see cref="FieldCaption"/> instance.
		/// </summary>
		/// <returns></returns>
		protected virtual FieldCaption CreateHeaderCaption()
		{
			return new FieldCaption( this );
		}

		/// <summary>
		/// Returns a new <see cref="FieldCaption"/> instance.
		/// </summary>
		/// <returns></returns>
		protected virtual FieldCaption CreateFooterCaption()
		{
			return new FieldCaption( this );
		}

		#region Overridden ObjectBase Methods

		/// <summary>
		/// Returns the number of properties that this type uses internally.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 5;
			}
		}

		#endregion

		#region Inherited Properties

		#region Hidden

		/// <summary>
		/// Gets/Sets whether this field is hidden.
		/// </summary>
		[ LocalizedDescription("WDG_CDF_P_Hidden") ]
		[ NotifyParentProperty(true) ]
		[ DefaultValue( false ) ]
		public virtual bool Hidden
		{
			get
			{
				return ( this.HiddenInternal == DefaultableBoolean.True );
			}
			set
			{
				this.HiddenInternal = value ? 
					DefaultableBoolean.True : 
					DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Gets / Sets whether or not the control is hidden.
		/// Internal variation of <b>Hidden</b> Property used
		/// to reflect visible status into the UI, when operating 
		/// in <see cref="Mode"/> : <b>Client</b>
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal virtual DefaultableBoolean HiddenInternal
		{
			get
			{
				return (DefaultableBoolean)this.GetValue( 0, DefaultableBoolean.Default );
			}
			set
			{
				// The value is stored first so the sync below reads the new state, and the
				// equality check on the copy stops the mirrored set from recursing without end.
				this.SetValue( 0, (int)value );

                if (this.OwnerCollection != null && this.OwnerCollection.Grid != null)
                {
                    if (this.OwnerCollection.Grid is WebDataGrid
                        && ((WebDataGrid)this.OwnerCollection.Grid).HasColumnsInternal
                        && ((WebDataGrid)this.OwnerCollection.Grid).IsViewStateLoaded)
                    {
                        // While client collections load, the internal columns are not rebuilt
                        // here; instead a later fields clear is switched off.
                        if (!((WebDataGrid)this.OwnerCollection.Grid).IsLoadingClientCollections)
                        {
                            // The method ClearFields() clears out
                            //             property _columnsCloned with a Count of 0, affecting the logic
                            //             of property internal bool HasColumnsInternal.  The first
                            //             instance where the value of property HasColumnsInternal is reevaluated
                            //             is HideColumns() after a Find(), but here, it is fixed
                            //             before it gets there.
                            ((WebDataGrid)this.OwnerCollection.Grid).ClearFields(false);

                            ControlDataField cdf = ((WebDataGrid)this.OwnerCollection.Grid).FindInternalColumn(this.Key);
                            if (null != cdf && cdf.HiddenInternal != value)
                            {
                                cdf.HiddenInternal = value;
                            }
                        }
                        else 
                        {
                            // See comment in GridBot.NotifyColumnControlled about the need
                            //             for RequireFieldsClear to be set to False.
                            ((WebDataGrid)this.OwnerCollection.Grid).RequireFieldsClear = DefaultableBoolean.False;
                        }
                    }
                    else
                    {
                        FieldCollection fc = this.OwnerCollection.Grid.Fields;
                        // Skipped when this field already lives in the grid's own Fields, since
                        // that would look the field up in its own collection.
                        if (null != fc && this.OwnerCollection != fc )
                        {
                            ControlDataField cdf = fc.FromKey(this.Key);
                            if (null != cdf && cdf.HiddenInternal != value)
                            {
                                cdf.HiddenInternal = value;
                            }
                        }
                    }
                }
			}
		} // end Hidden

		internal virtual bool HiddenByParentInternal
		{
			get
			{
				return (bool)this.GetValue( 2, false );
			}
			set
			{
				this.SetValue( 2, value );
			}

		} // end HiddenByParentInternal

		/// <summary>
		/// Gets / sets whether or not this instance is <i>hidden</i> by its parent group field.
		/// Internal wrapper property for <see cref="HiddenByParentInternal"/> that conducts additional logic on set to keep the grid's internal columns in sync.
		/// </summary>
		internal virtual bool HiddenByParent
		{
			get
			{
				return this.HiddenByParentInternal;
			}
			set
			{
				this.HiddenByParentInternal = value;

                // Same pattern as HiddenInternal: store first, then push to the grid's internal
                // column copy, with the inequality check ending the recursion.
                if (OwnerCollection != null && OwnerCollection.Grid != null && OwnerCollection.Grid is WebDataGrid && ((WebDataGrid)OwnerCollection.Grid).HasColumnsInternal)
                {
                    // Clear the grid's fields field to ensure it is resynchronized properly.
                    //
                    ((WebDataGrid)OwnerCollection.Grid).ClearFields(false);

                    ControlDataField cdf = ((WebDataGrid)OwnerCollection.Grid).FindInternalColumn(Key);
                    if (cdf != null && cdf.HiddenByParent != value)
                    {
                        cdf.HiddenByParent = value;
                    }
                }
			}
		} // end HiddenByParent


		#endregion // Hidden

		#region Level (internal)

		/// <summary>
		/// Internal property to track what level this field belongs to.
		/// </summary>
		internal int Level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		#endregion // Level (internal)

		#region RowSpan

		private int _rowSpan;

		internal virtual int RowSpanInternal
		{
			get
			{
				return this._rowSpan;
			}
			set
			{
				this._rowSpan = value;
			}
		}

		#endregion // RowSpan

		#region HeaderCssClass

		internal string HeaderCssClass
		{
			get
			{
				return (string)this.GetValue( HeaderCssClassID, string.Empty );
			}
			set
			{
				this.SetValue( HeaderCssClassID, value, string.Empty );
			}			
		}
		private const string HeaderCssClassID = "F_HC";

		#endregion // HeaderCssClass

		#region FooterCssClass

		internal string FooterCssClass
		{
			get
			{
				return (string)this.GetValue( FooterCssClassID, string.Empty );
			}
			set
			{
				this.SetValue( FooterCssClassID, value, string.Empty );
			}
		}
		private const string FooterCssClassID = "F_FC";

		#endregion // FooterCssClass

		#endregion // Inherited Properties

		XPathDataNavigable _xml;

		#region IXPathDataNavigableObject interface method and property implementation

		/// <summary>
		/// Adds the attributes of this field to its xml representation.
		/// </summary>
		/// <param name="attributes"></param>
		protected virtual void GenerateAttributes( Hashtable attributes )
		{
		}

		/// <summary>
		/// {@inherits.doc}
		/// </summary>
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				if (null == _xml)
				{
					IXPathDataNavigableParent parent = this.OwnerCollection;
					IXPathDataNavigableObject prevSib = null;

					// prevSib stays null and the real previous sibling is passed in the later
					// slot; the node is cached until Reset clears it. This needs an owner
					// collection.
					IXPathDataNavigableObject child = parent.GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject nextSib = parent.GetNextSibling(this) as IXPathDataNavigableObject;
                    IXPathDataNavigableObject prev = parent.GetPrevSibling(this) as IXPathDataNavigableObject;

                    _xml = new XPathDataNavigable(
                        this,
						"Field", 
						(IXPathDataNavigableObject)parent, 
						prevSib, 
						child, 
						nextSib, 
                        prev,
						this.GenerateAttributes );
				}
				return _xml; 
			}
		}

        void IXPathDataNavigableObject.Reset()
        {
            this._xml = null;
            // Reset also drops the cached render index so the next read takes the current Index.
            _renderIndex = -1;
        }

		#endregion // IXPathDataNavigableObject interface method and property implementation

		#region Base class overrides

		/// <summary>
		/// Returns the type name used to identify this object within a collection.
		/// </summary>
		/// <returns></returns>
		string ICollectionObject.GetObjectType()
		{
			// Dots are swapped for '~' in the full type name; Clone passes this string back to
			// CreateCollectionObject to build a field of the same type.
			return this.GetType().FullName.Replace('.','~');
		}

		void ICollectionObject.OnRemovedFromCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			this._fieldCollection = null;
		}

		void ICollectionObject.OnAddedToCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			this.OnAddedToCollection( owner );
		}

		/// <summary>
		/// Called when an object derived from ObjectBase is added to a collecion.
		/// </summary>
		protected virtual void OnAddedToCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			this._fieldCollection = owner as FieldCollection;
		}

		/// <summary>
		/// Dirty causes all properties to be persisted to viewstate.  
		/// </summary>
		void ICollectionObject.SetDirty()
		{
			// Marking every existing key dirty makes the whole state be saved, not just changes
			// since tracking began.
			foreach ( string key in this.ViewState.Keys )
				this.ViewState.SetItemDirty( key, true );

			this.TrackViewState();
		} 

		#endregion // Base class overrides
		#region ValueReflection Properties

		/// <summary>
		/// Returns the index of this field in its owner collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get
			{
				if ( this.OwnerCollection == null )
					return -1;

				return this.OwnerCollection.IndexOf( this );
			}
		}

		internal int RenderIndex
		{
			get
			{
				// The index is cached on first read and kept until Reset, so moving the field in
				// its collection does not change it until then.
				if ( this._renderIndex == -1 )
					this._renderIndex = this.Index;
				return this._renderIndex;
			}
		}

		private GroupField _parentHeader;

		/// <summary>
		/// Gets / sets the innermost group field containing this field.
		/// </summary>
		internal GroupField ParentHeader
		{
			get
			{
				return this._parentHeader;
			}
			set
			{
				this._parentHeader = value;
			}
		}

		private int _headerRegion;


		internal int HeaderRegion
		{
			get
			{
				return this._headerRegion;
			}
			set
			{
				this._headerRegion = value;
			}
		}

		#endregion // ValueReflection Members

		#region ViewState Overrides and Client-Only Properties

		/// <summary>
		/// Overridden.  Serializes this object to ClientProperties.
		/// </summary>
		protected override void SaveClientProperties()
		{
			base.SaveClientProperties();
			this.WriteClientOnlyProperty( "key", this.Key );
		}

		#region ViewState Overrides


		/// <summary>
		/// Saves any view state changes.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// These values go into ViewState just before base.SaveViewState so they are carried in
			// st[0]; LoadViewState reads them back only after loading st[0].
			ViewState["hiddenInternal"] = HiddenInternal;

			if ( this.FormatFieldMethod != null )
			{
				// When the method belongs to the page, only the method itself
				// is stored since it will be wired up to the page again each
				// time the page is rendered.
				//
				if (null != this.OwnerCollection && this.OwnerCollection.Grid != null && (object)this.OwnerCollection.Grid.Page == this.FormatFieldMethod.Target)
				{
					ViewState["formatFieldMethod"] = this.FormatFieldMethod.Method;
					ViewState["formatFieldMethodHasTarget"] = false;
				}
				else
				{
					ViewState["formatFieldMethod"] = this.FormatFieldMethod;
					ViewState["formatFieldMethodHasTarget"] = true;
				}
			}
			else
			{
				ViewState["formatFieldMethod"] = null;
				ViewState["formatFieldMethodHasTarget"] = false;
			}

			ViewState["rowSpanInternal"] = this.RowSpanInternal;

			ViewState["hiddenByParentInternal"] = this.HiddenByParentInternal;

			ArrayList states = new ArrayList();

			states.Add( base.SaveViewState() );
			states.Add( this._headerCaption == null ? null : ((IStateManager)this.HeaderCaption).SaveViewState() );
			states.Add( this._footerCaption == null ? null : ((IStateManager)this.FooterCaption).SaveViewState() );

			return states;

		} // end SaveViewState

		/// <summary>
		/// Loads previously saved viewstate.
		/// </summary>
		/// <param name="state"></param>
		protected override void LoadViewState( object state )
		{
			ArrayList st = (ArrayList)state;

			base.LoadViewState( st[0] );
			this.HiddenInternal = (DefaultableBoolean)this.ViewState["hiddenInternal"];

			if (null != this.ViewState["formatFieldMethod"])
			{
				if ((bool)this.ViewState["formatFieldMethodHasTarget"])
				{
					this.FormatFieldMethod = (FormatRecordItemValue)this.ViewState["formatFieldMethod"];
				}
				else
				{
					MethodInfo mi = (MethodInfo)this.ViewState["formatFieldMethod"];
					// A null target makes an open delegate over mi, which binds only if mi is
					// static.
					Delegate del = Delegate.CreateDelegate(typeof(FormatRecordItemValue), null, mi);
					this.FormatFieldMethod = (FormatRecordItemValue)del;
				}
			}

			// These casts assume SaveViewState wrote the keys; state from elsewhere without them
			// fails on unboxing.
			this.RowSpanInternal = (int)this.ViewState["rowSpanInternal"];
			this.HiddenByParentInternal = (bool)this.ViewState["hiddenByParentInternal"];
			if ( st[1] != null )
				((IStateManager)this.HeaderCaption).LoadViewState( st[1] );
			if ( st[2] != null )
				((IStateManager)this.FooterCaption).LoadViewState( st[2] );

		} // end LoadViewState

		/// <summary>
		/// Starts tracking viewstate
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			// ensure that our child values start tracking view state (these are special objects 
            // that we want to have track the state even though they aren't part of the collection)

			#region Deferred Loading
			// The checks for null should be unnecessary since accessing the properties would create
			// the instance unless we are deferring loading in which case we don't want to access 
			// these properties.
			//
			if ( this._headerCaption != null )
			{
				((IStateManager)this.HeaderCaption).TrackViewState();
			}

			if ( this._footerCaption != null )
			{
				((IStateManager)this.FooterCaption).TrackViewState();
			} 
			#endregion //Deferred Loading
		}

		#endregion // ViewState Overrides
		
		/// <summary>
		/// Returns a string that reperesents this type.
		/// </summary>
		public override string ToString()
		{
			return "Field " + this.Index.ToString() + " - " + this.Key;
		}

		#endregion // ViewState Overrides

		#region IDPair

		private IDPair _idPair;

		internal protected IDPair IDPair
		{
			get
			{
				// The pair takes the key and index at first read and is never rebuilt, so a later
				// key or index change is not reflected.
				if ( this._idPair == null )
					this._idPair = new IDPair( new object[] { this.Key }, this.Index );

				return this._idPair;
			}
		}

		#endregion // IDPair

		#region DataBinding

		private FormatRecordItemValue _formatFieldMethod;

		/// <summary>
		/// Gets or sets the method used to format the values of this field.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual FormatRecordItemValue FormatFieldMethod
		{
			get
			{
				return this._formatFieldMethod;
			}
			set
			{
				this._formatFieldMethod = value;
				if (null != this.OwnerCollection && this.OwnerCollection.Grid != null)
				{
					// The formatter is copied to the same-keyed field in the grid's Fields and,
					// when the grid has internal columns holding this field, to its internal copy.
					FieldCollection fc = this.OwnerCollection.Grid.Fields;
					if (null != fc && this.OwnerCollection != fc)
					{
						ControlDataField cdf = fc.FromKey(this.Key);
						if (null != cdf)
							cdf.FormatFieldMethod = value;
					}

					if (this.OwnerCollection.Grid is WebDataGrid
						&& ((WebDataGrid)this.OwnerCollection.Grid).HasColumnsInternal &&
						((WebDataGrid)this.OwnerCollection.Grid).ColumnsContains(this as GridField))
					{
						ControlDataField cdf = ((WebDataGrid)this.OwnerCollection.Grid).FindInternalColumn(this.Key);
						if (null != cdf)
							cdf.FormatFieldMethod = value;
					}
				}
			}
		}

		#endregion // DataBinding

		#region Cloning

		/// <summary>
		/// Copies the properties of this field to the specified field.
		/// </summary>
		/// <param name="field"></param>
		public virtual void CopyPropertiesTo( ControlDataField field )
		{
			this.CopyPropertiesTo( field, true );
		}

		internal virtual void CopyPropertiesTo( ControlDataField field, bool track )
		{
			field.FormatFieldMethod = this.FormatFieldMethod;

			field.Key = this.Key;
			field.Type = this.Type;

			// Visible index is copied when there is no grid, or when the grid's bot allows it; the
			// cast assumes the grid is a WebDataGrid.
			if ( this.OwnerCollection == null ||
				this.OwnerCollection.Grid == null ||
				( (GridBot)( (WebDataGrid)this.OwnerCollection.Grid ).RunBot ).CopyVisibleIndex == true )
			{
				( (IVisibleItem)field ).VisibleIndex = this.VisibleIndex;
			}

			field.HiddenInternal = this.HiddenInternal;

			field.HiddenByParentInternal = this.HiddenByParentInternal;

			// Only copy if we have copied hidden css classnames
			//
			if (this.OwnerCollection != null &&
				this.OwnerCollection.Grid != null &&
				this.OwnerCollection.Grid is WebDataGrid &&
				((WebDataGrid)this.OwnerCollection.Grid)._needToCopyHiddenCss)
			{
				if (this.Hidden && !string.IsNullOrEmpty(this.HiddenCssClass))
					field.HiddenCssClass = this.HiddenCssClass;

				if (this.HiddenByParent && !string.IsNullOrEmpty(this.HiddenByParentCssClass))
					field.HiddenByParentCssClass = this.HiddenByParentCssClass;

				if (!string.IsNullOrEmpty(this.HiddenByChildrenCssClass))
					field.HiddenByChildrenCssClass = this.HiddenByChildrenCssClass;
			}

			field.Level = this.Level;
			field.RowSpanInternal = this.RowSpanInternal;
			field.HeaderRegion = this.HeaderRegion;

			field.HeaderCssClass = this.HeaderCssClass;
			field.FooterCssClass = this.FooterCssClass;
		}

		/// <summary>
		/// Returns a deep copy of this object.
		/// </summary>
		/// <returns></returns>
		public ControlDataField Clone()
		{
			return this.Clone( true );
		}

		internal ControlDataField Clone(bool track)
		{
			// Need to call virtual method CreateCollectionObject on OwnerCollection because
			//                the base implementation casts the returned object to a type specified in the 
			//                ObjectCollections ElementInfo array.  The ElementInfo array has been updated
			//                based on the WebDataGrid's mode, so it's accurate for what we need.
			ControlDataField field = this.OwnerCollection.CreateCollectionObject(((ICollectionObject)this).GetObjectType()) as ControlDataField;
			// Tracking starts before the copy, so copied values are recorded as changes and saved.
			if ( this.IsTrackingViewState )
				field.TrackViewState();

			if ( field != null )
				this.CopyPropertiesTo( field, track );

			return field;
		}

		#endregion // Cloning

		#region IVisibleItem Members

		int IVisibleItem.VisibleIndex
		{
			get
			{
				return this.VisibleIndex;
			}
			set
			{
				this.SetValue( VisibleIndexProp, value, -1 );
			}
		}

		bool IVisibleItem.Hidden
		{
			get
			{
				return this.Hidden;
			}
		}

		#endregion

		#region IXPathDataNavigableChild

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				return this.OwnerCollection;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		int IXPathDataNavigableChild.ChildIndex
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

	}
}
