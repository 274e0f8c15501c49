using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using System.Collections.Generic;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// The Infragistics WebImageViewer is a control that allows the display of an image collection.
	/// </summary>
	[ParseChildren( true )]
	[PersistChildren( false )]
	[Designer( "Infragistics.Web.UI.Design.ImageViewerDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[ToolboxData( "<{0}:WebImageViewer runat=\"server\" Width=\"500px\" Height=\"150px\" ></{0}:WebImageViewer>" )]
	[ToolboxBitmap( typeof( WebImageViewer ), "WebImageViewer.png" )]
	[Infragistics.Web.UI.Framework.UltraLicense("WebImageViewer")]
	[LicenseProvider(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
	public class WebImageViewer : ListControl
	{
		#region Private Members
		private CaptionArea _header;
		private CaptionArea _footer;
		private DisabledImageButton _nextButton;
		private DisabledImageButton _prevButton;
		private ScrollAnimations _scrollAnimations;
		#endregion

		#region Internal Members
		internal const string NextButtonImageUrl_Horizontal = "igiv_H_NextButton.png";
		internal const string PreviousButtonImageUrl_Horizontal = "igiv_H_PrevButton.png";
		internal const string NextButtonHoverImageUrl_Horizontal = "igiv_H_NextButtonHover.png";
		internal const string PreviousButtonHoverImageUrl_Horizontal = "igiv_H_PrevButtonHover.png";
		internal const string NextButtonPressedImageUrl_Horizontal = "igiv_H_NextButtonPressed.png";
		internal const string PreviousButtonPressedImageUrl_Horizontal = "igiv_H_PrevButtonPressed.png";
		internal const string NextButtonDisabledImageUrl_Horizontal = "igiv_H_NextButtonDisabled.png";
		internal const string PreviousButtonDisabledImageUrl_Horizontal = "igiv_H_PrevButtonDisabled.png";
		internal const string NextButtonImageUrl_Vertical = "igiv_V_NextButton.png";
		internal const string PreviousButtonImageUrl_Vertical = "igiv_V_PrevButton.png";
		internal const string NextButtonHoverImageUrl_Vertical = "igiv_V_NextButtonHover.png";
		internal const string PreviousButtonHoverImageUrl_Vertical = "igiv_V_PrevButtonHover.png";
		internal const string NextButtonPressedImageUrl_Vertical = "igiv_V_NextButtonPressed.png";
		internal const string PreviousButtonPressedImageUrl_Vertical = "igiv_V_PrevButtonPressed.png";
		internal const string NextButtonDisabledImageUrl_Vertical = "igiv_V_NextButtonDisabled.png";
		internal const string PreviousButtonDisabledImageUrl_Vertical = "igiv_V_PrevButtonDisabled.png";
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public WebImageViewer() 
		{
			
		}
		#endregion //Constructor

		#region Properties
		#region Public

		/// <summary>
		/// The direction in which the images to scroll.
		/// </summary>
		[DefaultValue( Orientation.Horizontal )]
		[LocalizedCategory( "LC_Layout" )]
		[LocalizedDescription("LD_P_ImageOrientation")]
		public Orientation Orientation
		{
			get
			{
				return (Orientation)this.RunBot.GetValue( 1, Orientation.Horizontal );
			}
			set
			{
				// The value is stored before any button is touched, so the button getters that
				// call back into this setter read the new value. The stored value is the only
				// state of the property; the button images below are derived from it.
				this.RunBot.SetValue( 1, value );

				// Any value other than Horizontal gets the vertical image set. That includes an
				// out-of-range value cast from an integer in the "orientation" callback.
				if (value == Orientation.Horizontal)
				{
					this.NextButton.SetupDefaultImages(
						WebImageViewer.NextButtonImageUrl_Horizontal,
						WebImageViewer.NextButtonHoverImageUrl_Horizontal,
						WebImageViewer.NextButtonPressedImageUrl_Horizontal,
						WebImageViewer.NextButtonDisabledImageUrl_Horizontal
						);

					this.PreviousButton.SetupDefaultImages(
						WebImageViewer.PreviousButtonImageUrl_Horizontal,
						WebImageViewer.PreviousButtonHoverImageUrl_Horizontal,
						WebImageViewer.PreviousButtonPressedImageUrl_Horizontal,
						WebImageViewer.PreviousButtonDisabledImageUrl_Horizontal
						);
				}
				else
				{
					this.NextButton.SetupDefaultImages(
						WebImageViewer.NextButtonImageUrl_Vertical,
						WebImageViewer.NextButtonHoverImageUrl_Vertical,
						WebImageViewer.NextButtonPressedImageUrl_Vertical,
						WebImageViewer.NextButtonDisabledImageUrl_Vertical
						);

					this.PreviousButton.SetupDefaultImages(
						WebImageViewer.PreviousButtonImageUrl_Vertical,
						WebImageViewer.PreviousButtonHoverImageUrl_Vertical,
						WebImageViewer.PreviousButtonPressedImageUrl_Vertical,
						WebImageViewer.PreviousButtonDisabledImageUrl_Vertical
						);
				}
			}
		}

		/// <summary>
		/// Indicates whether the image viewer should support drag scrolling.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_P_EnableDragScrolling")]
		public bool EnableDragScrolling
		{
			get
			{
				return this.RunBot.GetValue( 4, true );
			}
			set
			{
				this.RunBot.SetValue( 4, value );
			}
		}

		/// <summary>
		/// Indicates whether the images should wrap around. If this is <b>false</b> then
		/// if there are no more images to scroll in a given direction the image viewer buttons
		/// and drag scrolling will be disabled.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_P_WrapAround")]
		public bool WrapAround
		{
			get
			{
				return this.RunBot.GetValue( 5, true );
			}
			set
			{
				this.RunBot.SetValue( 5, value );
			}
		}

		/// <summary>
		/// When enabled - results in the control fading in the image viewer the initial time it renders.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_P_EnableInitialFadeAnimation")]
		public bool EnableInitialFadeAnimation
		{
			get
			{
				return this.RunBot.GetValue( 6, true );
			}
			set
			{
				this.RunBot.SetValue( 6, value );
			}
		}

		/// <summary>
		/// Specifies the index of the image to show in the viewer.  Only one image is showing at any time, 
		/// when clicking next or prev the index is incremented / decremented.
		/// </summary>
		[Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public int SelectedIndex
		{
			get
			{
				// Returns the first selected item's index. SetSelectedItem with val true clears
				// every other item first, so at most one item is selected through that path.
				foreach( ImageItem image in this.Items )
				{
					if ( image.Selected )
						return image.Index;
				}

				// -1 means no item is selected, and also covers an empty collection.
				return -1;
			}
			set
			{
				this.SetSelectedItem( value, true );
			}
		}

		[Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ImageItem SelectedItem
		{
			get
			{
				foreach( ImageItem image in this.Items )
				{
					if ( image.Selected )
						return image;
				}

				return null;
			}
			set
			{
				// A null assignment clears the selection on every item. It passes -1 rather than
				// an index.
				if ( value == null )
				{
					this.SetSelectedItem( -1, false );
					return;
				}
				
				// The item's Index is used, so an item outside this collection selects whichever
				// item holds that index here, or nothing if the index is past the end.
				this.SetSelectedItem( value.Index, true );
			}
		}
		#endregion //Public
		#region Designer
		/// <summary>
		/// Gets the object that defines the Header area for the WebImageViewer.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_P_Header")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public CaptionArea Header
		{
			get
			{
				if ( _header == null )
				{
					_header = new CaptionArea();
				}
				return _header;
			}
		}

		/// <summary>
		/// Gets the object that defines the Footer area for the WebImageViewer.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_P_Footer")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public CaptionArea Footer
		{
			get
			{
				if ( _footer == null )
				{
					_footer = new CaptionArea();
				}
				return _footer;
			}
		}


		/// <summary>
		/// Gets a reference to the object that defines how items and header/footer in the control are bound to a the DataSource.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_P_ImageItemBinding")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public ImageItemBinding ImageItemBinding
		{
			get
			{
				return this.ItemBinding as ImageItemBinding;
			}
		}



		/// <summary>
		/// Gets the object that defines the Next button for the WebImageView.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_P_NextButton")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public DisabledImageButton NextButton
		{
			get
			{
				if ( _nextButton == null )
				{
					// Creating the button does not set its images by itself. Assigning Orientation
					// to itself runs the setter, which loads the default next/previous images for
					// the current direction.
					_nextButton = new DisabledImageButton( this.RunBot, "next", SR.GetString("LS_IV_NextButton_Alt") );

					this.Orientation = this.Orientation;
				}

				return _nextButton;
			}
		}

		/// <summary>
		/// Gets the object that defines the Previous button for the WebImageView.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_P_PreviousButton")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public DisabledImageButton PreviousButton
		{
			get
			{
				if ( _prevButton == null )
				{
					_prevButton = new DisabledImageButton( this.RunBot, "prev", SR.GetString("LS_IV_PrevButton_Alt") );

					// Assigning Orientation to itself makes the setter load the default images for
					// this button as well. The setter reaches NextButton too, so both buttons
					// exist after this line.
					this.Orientation = this.Orientation;
				}

				return _prevButton;
			}
		}

		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_P_Items")]
		[Editor( "Infragistics.Web.UI.Design.ItemCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		public ImageItemCollection Items
		{
			get
			{
				return base.Items as ImageItemCollection;
			}
		}


		/// <summary>
		/// Gets the object that defines the animations used when scrolling to a new image for the WebImageView.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_P_ScrollAnimations")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public ScrollAnimations ScrollAnimations
		{
			get
			{
				if ( _scrollAnimations == null )
				{
					_scrollAnimations = new ScrollAnimations();
				}
				return _scrollAnimations;
			}
		}
		#endregion //Designer
		#region Private

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override ITemplate ItemTemplate
		{
			get
			{
				return base.ItemTemplate;
			}
			set
			{
				base.ItemTemplate = value;
			}
		}
		#endregion //Private





		#endregion //Properties

		#region Methods

		#region Framework related Methods
		#region Creation methods
		protected internal override ObjectCollection CreateItemsCollection( CollectionUIObject item )
		{
			return new ImageItemCollection();
		}

		protected internal override CollectionUIObject CreateItem()
		{
			return new ImageItem();
		}

		/// <summary>
		/// This method exists only for unit tests.
		/// </summary>
		internal CollectionUIObject CallCreateItem()
		{
			return this.CreateItem();
		}

		protected override DataBindingManager CreateDataBindingManager( System.Web.UI.WebControls.WebControl control )
		{
			return new ImageViewerDataBindingManager( control );
		}

		protected override DataBinding CreateDataBinding()
		{
			return new ImageItemBinding();
		}

		protected override RendererBase CreateRenderer()
		{
			return new ImageViewerRenderer();
		}

		protected override RunBot CreateRunBot()
		{
			return new ImageViewerBot( this );
		}

		/// <summary>
		/// Calls the OnItemBound method. This method exists for unit tests only.
		/// </summary>
		/// <param name="args"></param>
		internal void CallOnItemBound( ImageItemEventArgs args )
		{
			this.OnItemBound( args );
		}
		#endregion //Creation methods
		#region Client Events
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_P_ClientEvents")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public ImageViewerClientEvents ClientEvents
		{
			get
			{
				return (ImageViewerClientEvents)this.GetClientEventsObject();
			}
		}

		protected override ClientEventsBase CreateClientEvents()
		{
			return new ImageViewerClientEvents( this, this.IsTrackingViewState );
		}
		#endregion //Client Events
		#region Rendering
		public override void EnsureTemplates()
		{
			// HasTemplate guards against instantiating the header template twice when this runs
			// again on postback or callback.
			if ( this.Header.Template != null && false == this.Header.HasTemplate )
			{
				this.RunBot.InstantiateTemplate( (IUIObject)this.Header, this.Header.Template );
			}

			if ( this.Footer.Template != null && false == this.Footer.HasTemplate )
			{
				this.RunBot.InstantiateTemplate( (IUIObject)this.Footer, this.Footer.Template );
			}

		}
		#endregion //Rendering
		#region Optimizations

		/// <summary>
		/// Overriden. Returns true to allow item collections to be saved efficiently in view state.
		/// </summary>
		protected internal override bool IsOptimizeCollectionsStateSupported
		{
			get
			{
				return true;
			}
		}
		#endregion //Optimizations
		#region Other
		/// <summary>
		/// Updates the selected item in the collection.
		/// </summary>
		protected internal void SetSelectedItem( int index, bool val )
		{
			// An index past the end is ignored without changing the selection. Any negative index
			// clears every item instead.
			if ( index >= this.Items.Count )
				return;

			if ( index <= -1 )
			{
				foreach ( ImageItem image in this.Items )
				{
					image.UpdateSelectedState( false );
				}
			}
			else
			{
				ImageItem image = this.Items[ index ];
				
				// Selecting clears all items first, so only one image stays selected. Deselecting
				// touches only the given item.
				if ( val )
				{
					foreach ( ImageItem x in this.Items )
					{
						x.UpdateSelectedState( false );
					}

					image.UpdateSelectedState( val );
				}
				else
				{
					image.UpdateSelectedState( false );
				}
			}
		}

		#endregion //Other
		#region Events

		#region SelectedIndexChanged

		private const string SelectedIndexChangedID = "SelectedIndexChanged";

		/// <summary>
		/// Occurs when the <see cref="WebImageViewer.SelectedIndex">selected index</see> of the image viewer has changed.
		/// </summary>
		[LocalizedDescription("LD_E_SelectedIndexChanged")]
		public event ImageItemEventHandler SelectedIndexChanged
		{
			add
			{
				this.Events.AddHandler( SelectedIndexChangedID, value );
				
				// Reading ClientEvents creates the client events object if it does not exist yet.
				// Assigning the result to a local only forces that creation when a server handler
				// is attached.
				ImageViewerClientEvents tempCE = this.ClientEvents;
			}
			remove
			{
				this.Events.RemoveHandler( SelectedIndexChangedID, value );
			}
		}

		/// <summary>
		/// Fires the SelectedIndexChanged event.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Web.UI.ImageItemEventArgs" />.</param>
		protected internal virtual void OnSelectedIndexChanged( ImageItemEventArgs e )
		{
			ImageItemEventHandler eh = this.Events[ SelectedIndexChangedID ] as ImageItemEventHandler;
			
			if ( null != eh )
			{
				eh( this, e );
			}
		}

		/// <summary>
		/// Determines whether the control has any event handler for the SelectedIndexChanged event.
		/// </summary>
		protected internal bool HasSelectedIndexChanged
		{
			get
			{
				return ( null != this.Events[ SelectedIndexChangedID ] );
			}
		}
		#endregion //SelectedIndexChanged

		#region ItemAdded

		private const string ItemAddedID = "ItemAdded";

		/// <summary>
		/// Occurs when an image is added to the collection.
		/// </summary>
		[LocalizedDescription("LD_E_ItemAdded")]
		public event ImageItemEventHandler ItemAdded
		{
			add
			{
				this.Events.AddHandler( ItemAddedID, value );
			}
			remove
			{
				this.Events.RemoveHandler( ItemAddedID, value );
			}
		}

		/// <summary>
		/// Fires the ItemAdded event.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Web.UI.ImageItemEventArgs" />.</param>
		protected internal virtual void OnItemAdded( ImageItemEventArgs e )
		{
			ImageItemEventHandler eh = this.Events[ ItemAddedID ] as ImageItemEventHandler;
	
			if ( null != eh )
			{
				eh( this, e );
			}
		}
		#endregion //ItemAdded

		#region ItemRemoved

		private const string ItemRemovedID = "ItemRemoved";

		/// <summary>
		/// Occurs when an image is removed from the collection.
		/// </summary>
		[LocalizedDescription("LD_E_ItemRemoved")]
		public event ImageItemEventHandler ItemRemoved
		{
			add
			{
				this.Events.AddHandler( ItemRemovedID, value );
			}
			remove
			{
				this.Events.RemoveHandler( ItemRemovedID, value );
			}
		}

		/// <summary>
		/// Fires the ItemRemoved event.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Web.UI.ImageItemEventArgs" />.</param>
		protected internal virtual void OnItemRemoved( ImageItemEventArgs e )
		{
			ImageItemEventHandler eh = this.Events[ ItemRemovedID ] as ImageItemEventHandler;
	
			if ( null != eh )
			{
				eh( this, e );
			}
		}
		#endregion //ItemRemoved

		#region ItemInserted

		private const string ItemInsertedID = "ItemInserted";

		/// <summary>
		/// Occurs when an image is inserted into the collection.
		/// </summary>
		[LocalizedDescription("LD_E_ItemInserted")]
		public event ImageItemEventHandler ItemInserted
		{
			add
			{
				this.Events.AddHandler( ItemInsertedID, value );
			}
			remove
			{
				this.Events.RemoveHandler( ItemInsertedID, value );
			}
		}

		/// <summary>
		/// Fires the ItemInserted event.
		/// </summary>
		/// <param name="e"><see cref="Infragistics.Web.UI.ImageItemEventArgs" />.</param>
		protected internal virtual void OnItemInserted( ImageItemEventArgs e )
		{
			ImageItemEventHandler eh = this.Events[ ItemInsertedID ] as ImageItemEventHandler;
	
			if ( null != eh )
			{
				eh( this, e );
			}
		}
		#endregion //ItemInserted

		#region ItemBound

		/// <summary>
		/// Occurs when an image in the collection is bound to the data source.
		/// </summary>
		[LocalizedDescription("LD_E_ItemBound")]
		public event ImageItemEventHandler ItemBound
		{
			add
			{
				this.Events.AddHandler(ITEMBOUND, value);
			}
			remove
			{
				this.Events.RemoveHandler(ITEMBOUND, value);
			}
		}

		/// <summary>
		/// Fires the ItemBound event.
		/// </summary>
		/// <param name="e">ImageItem.</param>
		protected internal override void OnItemBound(EventArgs e)
		{
			ImageItemEventHandler eh = this.Events[ITEMBOUND] as ImageItemEventHandler;

			if (eh != null)
			{
				// Arguments of any other type reach the handlers as null, because "as" yields null
				// on a type mismatch.
				eh(this, e as ImageItemEventArgs);
			}
		}
		#endregion //ItemBound

		#endregion //Events

		#endregion //Framework related Methods
		#region Callbacks
		protected override void CallbackCreated( CallbackObject callbackObject )
		{
			// The client sends "type" to pick the operation. An unknown type changes nothing, but
			// the control is still rendered back in CallbackRender.
			string callbackType = (string)callbackObject.Context["type"];

			List<ImageItem> newItems = new List<ImageItem>();

			if (callbackType == "add")
			{
				ImageItem image = new ImageItem();
				string itemProps = (string)callbackObject.Context["props"];
				Dictionary<string, object> dict = new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(itemProps) as Dictionary<string, object>;
				// A missing, non-object or empty "props" payload adds nothing and raises no event.
				if (dict != null && dict.Count > 0)
				{
					image.LoadCallbackProps(dict);
					this.Items.Add(image);
					newItems.Add(image);
					ImageItemEventArgs se = new ImageItemEventArgs(image);
					// The "added" event is queued on the RunBot rather than fired here, so it runs
					// later together with the other queued events.
					this.RunBot.EventList.Add(new Pair("added", se));
				}
			}
			else if (callbackType == "addRange")
			{
				string itemProps = (string)callbackObject.Context["props"];
				object[] list = new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(itemProps) as object[];

				if (list != null)
				{
					for (int i = 0; i < list.Length; i++)
					{
						Dictionary<string, object> dict = list[i] as Dictionary<string, object>;
						ImageItem image = new ImageItem();
						// Entries that are not non-empty objects are skipped, while the rest of
						// the range is still added. Indexes in the reply follow the order of the
						// items added, not the payload positions.
						if (dict != null && dict.Count > 0)
						{
							image.LoadCallbackProps(dict);
							this.Items.Add(image);
							newItems.Add(image);
							ImageItemEventArgs se = new ImageItemEventArgs(image);
							this.RunBot.EventList.Add(new Pair("added", se));
						}
					}
				}
			}
			else if (callbackType == "remove")
			{
				// The index is cast straight from the context, so a value that is not an int
				// throws here. An out-of-range index is ignored.
				int index = (int)callbackObject.Context["index"];
				if (index >= 0 && index < this.Items.Count)
				{
					ImageItem oldImage = this.Items[index];
					this.Items.RemoveAt(index);
					ImageItemEventArgs se = new ImageItemEventArgs(oldImage);
					this.RunBot.EventList.Add(new Pair("removed", se));
				}
			}
			else if (callbackType == "removeRange")
			{
				string itemProps = (string)callbackObject.Context["props"];
				object[] list = new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(itemProps) as object[];

				if (list != null)
				{
					List<ImageItem> removals = new List<ImageItem>();
					for (int i = 0; i < list.Length; i++)
					{
						// All indexes are resolved against the collection before anything is
						// removed. Removing by item afterwards keeps earlier removals from
						// shifting later indexes. For example, indexes [0,1] on three items remove
						// the first two, not the first and third.
						if (!(list[i] is int))
							continue;
						int index = (int)list[i];
						// A duplicate index adds the same item twice, so "removed" is queued
						// twice. The second Remove of that item has nothing left to remove.
						if (index < 0 || index >= this.Items.Count)
							continue;
						ImageItem oldImage = this.Items[index];
						removals.Add(oldImage);
						ImageItemEventArgs se = new ImageItemEventArgs(oldImage);
						this.RunBot.EventList.Add(new Pair("removed", se));
					}

					foreach (ImageItem image in removals)
					{
						this.Items.Remove(image);
					}
				}
			}
			else if (callbackType == "insert")
			{
				ImageItem image = new ImageItem();
				int index = (int)callbackObject.Context["index"];
				string itemProps = (string)callbackObject.Context["props"];
				Dictionary<string, object> dict = new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(itemProps) as Dictionary<string, object>;
				// An index equal to Count is allowed and appends the item at the end.
				if (dict != null && dict.Count > 0 && index >= 0 && index <= this.Items.Count)
				{
					image.LoadCallbackProps(dict);
					this.Items.Insert(index, image);
					newItems.Add(image);
					ImageItemEventArgs se = new ImageItemEventArgs(image);
					this.RunBot.EventList.Add(new Pair("inserted", se));
				}
			}
			else if (callbackType == "orientation")
			{
				int value = (int)callbackObject.Context["value"]; 
				// The integer is cast without range checks. The setter also resets the button
				// default images.
				this.Orientation = (Orientation)value;
			}

			if (newItems.Count > 0)
			{
				// New items are handed to CallbackRender through the context, so their addresses
				// can be returned once the tree is final.
				callbackObject.Context.Add("newItems", newItems);
			}
		}

		protected override void CallbackRender( CallbackObject callbackObject )
		{
			// This value is read but never used in the rest of the method.
			string type = (string)callbackObject.Context["type"];

			List<ImageItem> newItems = null;
			if (callbackObject.Context.ContainsKey("newItems"))
			{
				newItems = callbackObject.Context["newItems"] as List<ImageItem>;
			}

			System.Text.StringBuilder bld = new System.Text.StringBuilder();
			( (IClientState)this.RunBot ).WriteClientState( bld );
			callbackObject.ReturnList.Add( bld.ToString() );

			System.IO.StringWriter writer = new System.IO.StringWriter();
			HtmlTextWriter hw = new HtmlTextWriter( writer );
			this.RenderContents( hw );
			callbackObject.ReturnList.Add( writer.ToString() );

			if (newItems != null)
			{
				string[] newAddresses = new string[newItems.Count];
				for (int i = 0; i < newItems.Count; i++)
				{
					// FullAddress is read after every insert in the callback, so it reflects the
					// final positions.
					newAddresses[i] = newItems[i].FullAddress;
				}
				
				callbackObject.ReturnList.Add(newAddresses);
			}
		}
		#endregion Callbacks
		#endregion //Methods
	}

	/// <summary>
	/// Summary description for ListBot.
	/// </summary>
	public class ListBot : Infragistics.Web.UI.Framework.RunBot
	{
		private ListControl _listControl;

		/// <summary>
		/// Class ListBot constructor.
		/// </summary>
		public ListBot(IControlMain iControlMain)
			: base(iControlMain)
		{
			this._listControl = iControlMain as ListControl;
		}

		protected override void LoadClientCollectionsTransactionList(object[] collections)
		{
			// Only the first collection entry is read. It maps keys to [address, property, value]
			// arrays.
			if (collections == null || collections.Length < 1)
			return;

			Dictionary<string, object> eventPositionalProperties = collections[0] as Dictionary<string, object>;
			if (eventPositionalProperties != null && eventPositionalProperties.Count > 0)
			{
				foreach (KeyValuePair<string, object> pair in eventPositionalProperties)
				{
					// The cast assumes every value is an array of at least three elements.
					// Anything else throws here.
					object[] opArray = (object[])pair.Value;
					ListItem item = _listControl.ResolveItem(opArray[0].ToString());

					if (null != item)
					{
						object val = opArray[2];

						// An int property id is a positional property and a string id is an
						// occasional property. Any other type is ignored.
						if (opArray[1] is int)
						{
							int propIndex = (int)opArray[1];
							// The override can veto or adjust loading. The base overloads always
							// return true.
							if (this.FormatCollectionEvent(item, propIndex, val))
								((IClientState)item).LoadPositionalProperty(propIndex, val);

							continue;
						}

						if (opArray[1] is string)
						{
							string propName = (string)opArray[1];
							if (this.FormatCollectionEvent(item, propName, val))
								((IClientState)item).LoadOccasionalProperty(propName, val);
						}
					}

				}
			}

		}

		/// <summary>
		/// This virtual method should be overriden to prepare a positional property value
		/// for sending to the client as part of an array of values to load as part of a
		/// specific collection event. Returns True by default.
		/// </summary>
		/// <param name="item">The item that owns the occasional property.</param>
		/// <param name="propIndex">The occasional property index.</param>
		/// <param name="value">The occasional property value.</param>
		/// <returns>True if the state should be loaded or False otherwise. If False, the property value will be ignored.</returns>
		protected virtual bool FormatCollectionEvent(ListItem item, int propIndex, object value)
		{
			return true;
		}

		/// <summary>
		/// This virtual method should be overriden to prepare an occasional property value
		/// for sending to the client as part of an array of values to load as part of a 
		/// specific collection event. Returns True by default.
		/// </summary>
		/// <param name="item">The item that owns the occasional property.</param>
		/// <param name="propName">The occasional property index.</param>
		/// <param name="value">The occasional property value.</param>
		/// <returns>True if the state should be loaded or False otherwise. If False, the property value will be ignored.</returns>
		protected virtual bool FormatCollectionEvent(ListItem item, string propName, object value)
		{
			return true;
		}

		internal protected ListItem ResolveItem(string fullAddress)
		{
			return this._listControl.ResolveItem(fullAddress);
		}
	}
}
