using System;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Data;
using System.ComponentModel.Design;
using Infragistics.Web;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI;
using System.Web.UI.Design;
using Utils = Infragistics.Web.UI.Utilities;


namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents the value of a grid field, as an object in a row/record.
	/// </summary>
	public class ControlDataItem : IXPathDataNavigableObject, IXPathDataNavigableChild, ITemplatedGridObject, ITemplatedObject, IStateManager
	{
		private ControlDataItemCollection _owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataItem"/> class using the specified parameters.
		/// </summary>
		/// <param name="ownerCollection"></param>
		public ControlDataItem(ControlDataItemCollection ownerCollection)
		{
			this._owner = ownerCollection;
		}

		/// <summary>
		/// Gets the owner collection.
		/// </summary>
		public ControlDataItemCollection Owner
		{
			get
			{
				return this._owner;
			}
		}

		/// <summary>
		/// Gets the record that contains this data item.
		/// </summary>
		public ControlDataRecord Record
		{
			get
			{
				if ( this.Owner != null )
					return this.Owner.Record;

				return null;
			}
		}

		/// <summary>
		/// Gets the index of the data item in the owner collection.
		/// </summary>
		public int Index
		{
			get
			{
				// Needs an owner; a detached item throws here.
				return this.Owner.IndexOf( this );
			}
		}

		private int _renderIndex = -1;

		internal int RenderIndex
		{
			get
			{
				if ( this._renderIndex == -1 )
					this._renderIndex = this.Index;
				return this._renderIndex;
			}
		}

		private ItemIDPair _idPair;

		/// <summary>
		/// returns a <see cref="ItemIDPair"/> that identifies this instance.
		/// </summary>
		protected internal ItemIDPair IDPair
		{
			get
			{
				// Combines the record's and the matching grid field's pairs, picked by this item's
				// index; it is cached and needs Owner, Record and Grid.
				if ( this._idPair == null )
					this._idPair = new ItemIDPair(this.Owner.Record.IDPair, this.Owner.Grid.Fields[this.Index].IDPair);

				return this._idPair;
			}
		}

		/// <summary>
		/// Sets or sets the data item value.
		/// </summary>
		public virtual object Value
		{
			get
			{
				return this.Owner.GetValue( this );
			}
			set
			{
				// Values come only from the owner collection; assigning one always throws.
				throw new NotSupportedException(SR.GetString("WDG_CellSetValueNotSupported"));
			}
		}

		/// <summary>
		/// Raises the <see cref="DataRecordPropertyChanged"/> event (forwards the call to containing Record).
		/// </summary>
		protected virtual void NotifyPropertyChange()
		{
			this.Record.NotifyPropertyChange();
		}

		#region Template

		#region Template Properties

		/// <summary>
		/// Gets / sets the ID of the template to apply to this item.
		/// </summary>
		[DefaultValue("")]
		public string TemplateId
		{
			get
			{
				if ( this.Owner != null )
				{
					// The grid's template map is keyed by this item's IDPair; no entry gives an
					// empty id.
					string templateId = this.Owner.Grid.ItemTemplateMap.FindTemplateId( this.IDPair );

					if ( templateId != null )
						return templateId;
				}
				return String.Empty;
			}
			set
			{
				if ( this.Owner != null )
				{
					// Null or empty removes the mapping, so an empty id and no template cannot be
					// told apart once stored.
					if ( String.IsNullOrEmpty( value ) )
						this.Owner.Grid.ItemTemplateMap.Remove( this.IDPair );
					else
						this.Owner.Grid.ItemTemplateMap.Add( this.IDPair, value );

					this.NotifyPropertyChange();
				}
			}
		}

		private ITemplate _template;

		/// <summary>
		/// A template object to use to display the contents of this object.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Browsable(false)]
		public ITemplate Template
		{
			get
			{
				return this._template;
			}
			set
			{
				this._template = value;

					if ( this.Owner != null )
					{
						if ( value == null )
							this.Owner.Grid.ItemTemplateMap.Remove( this.IDPair );
						else
							this.Owner.Grid.ItemTemplateMap.Add( this.IDPair, String.Empty );

						// remove the template container
						if ( this.Owner.Grid.Controls.Contains( this.TemplateContainer ) )
							this.Owner.Grid.Controls.Remove( this.TemplateContainer );

						this.NotifyPropertyChange();
					}

				// set the TemplateContainer to null
				this.TemplateContainer = null;
			}
		}

		/// <summary>
		/// Returns a value indicating if this item has a <see cref="TemplateContainer"/>.
		/// </summary>
		protected internal bool HasTemplate
		{
			get
			{
				// True once a container exists, even if created only by reading TemplateContainer;
				// a Template alone does not set it.
				return this._templateContainer != null;
			}
		}


		#endregion // Template Properties

		#region EnsureTemplate

		/// <summary>
		/// Ensure the creation of the templated object
		/// </summary>
		public void EnsureTemplate()
		{
			if ( this.Owner != null )
				this.Owner.Grid.InstantiateTemplate( this, null, "CtlDataItem" );
		}

		#endregion // EnsureTemplate

		#region MemberVars
		private TemplateContainer _templateContainer;

		/// <summary>
		/// Gets / sets a <see cref="System.Web.UI.Control"/> object that represents the template's container and encapsulates all of its child controls.
		/// </summary>
		[TemplateContainer( typeof( TemplateContainer ) )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Bindable( false )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		protected internal TemplateContainer TemplateContainer
		{
			get
			{
				if ( this._templateContainer == null )
				{
					this._templateContainer = new TemplateContainer( this );
					
					// This is to prevent ID rendering when ASP.net checks if the control has ID!
					this._templateContainer.ClientIDMode = System.Web.UI.ClientIDMode.AutoID;
						
					// The container binds to the record's data item, so building it needs a
					// Record.
					this._templateContainer.DataItem = this.Record.DataItem;
				}

				return this._templateContainer;
			}
			set
			{
				this._templateContainer = value;
			}
		}

		TemplateContainer ITemplatedObject.TemplateContainer
		{
			get
			{
				return this.TemplateContainer;
			}
		}

		bool ITemplatedObject.HasTemplate
		{
			get
			{
				return this.HasTemplate;
			}
		}
		#endregion // Template

		/// <summary>
		/// Finds a control with the given <paramref name="id"/> that is a child of the
		/// corresponding <see cref="TemplateContainer"/> for this item.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public Control FindControl(string id)
		{
			if ( this.HasTemplate )
				return this.TemplateContainer.FindControl( id );

			return null;
		}


		#endregion // Template

		#region ImplementationTools

		#region ViewState

		private StateBag _viewState;

		/// <summary>
		/// Gets a StateBag object that stores state for this object
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if ( this._viewState == null )
				{
					// The bag tracks from creation, so every value set is saved; the IStateManager
					// tracking call below does nothing.
					this._viewState = new StateBag();
					( (IStateManager)this._viewState ).TrackViewState();
				}

				return this._viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get 
			{
				return ( (IStateManager)this.ViewState ).IsTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object state )
		{
			( (IStateManager)this.ViewState ).LoadViewState( state );
		}

		object IStateManager.SaveViewState()
		{
			return ( (IStateManager)this.ViewState ).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
		}

		#endregion // ViewState

		

		#region XML
		private IXPathDataNavigable _xml;

		/// <summary>
		/// Adds the attributes of this item to its xml representation.
		/// </summary>
		/// <param name="attributes"></param>
		protected virtual void GenerateAttributes( Hashtable attributes )
		{
		}

		/// <summary>
		/// {@inherits.doc}
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				if (null == this._xml)
				{
					// The parent node comes from the owner's Xml, built before this item's own
					// siblings are looked up; the result is cached until Reset.
					this._xml = new XPathDataNavigable(((IXPathDataNavigableObject)this.Owner).Xml);

					IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;

					IXPathDataNavigableObject textNode = this.GetTextNode();
					IXPathDataNavigableObject child = parent.GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject nextSib = parent.GetNextSibling(this) as IXPathDataNavigableObject;
					IXPathDataNavigableObject prevSib = parent.GetPrevSibling(this) as IXPathDataNavigableObject;

					((XPathDataNavigable)this._xml).Initialize(this, "Item",
						textNode, child, nextSib, prevSib,
						this.GenerateAttributes
						);
				}
				
				return this._xml;
			}
		}

        // Implemented in derived classes
        protected virtual IXPathDataNavigableObject GetTextNode() { return null;  }

		void IXPathDataNavigableObject.Reset()
		{
			this._xml = null;
			_renderIndex = -1;
		}

		#endregion // XML

		#endregion // ImplementationTools

		#region IXPathDataNavigableChild

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				return this.Owner;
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

	}

}
