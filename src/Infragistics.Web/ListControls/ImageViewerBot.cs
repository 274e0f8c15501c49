using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Collections;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using Infragistics.Web.UI;
using Infragistics.Web.Resources;
using Infragistics.Web.Shared;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Drawing;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// ImageViewerBot class.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class is used by the WebImageViewer class to customize its programmability features.
	/// <p class="note">
	/// <strong>Note:</strong> The WebImageViewer control's built-in features are available automatically, without requiring you to program the control in code.
	/// </p>
	/// </para>
	/// </remarks>
	public class ImageViewerBot : ListBot
	{
		#region Members

		/// <summary>
		/// Set only when the owning control is a WebImageViewer; every override below reads its
		/// parts through this field.
		/// </summary>
		private WebImageViewer _imageViewer = null;

		#endregion //Members

		#region Constructor
		/// <summary>
		/// Creates an instance of the ImageViewerBot class.
		/// </summary>
		/// <param name="iControlMain">An implementation of IControlMain.</param>
		public ImageViewerBot( IControlMain iControlMain )
			: base( iControlMain )
		{
			// The "as" cast leaves the field null for any other IControlMain, so this bot is meant
			// to be built by a WebImageViewer only.
			this._imageViewer = iControlMain as WebImageViewer;
		}
		#endregion // Constructor

		#region Save To Client
		// Create an array that only includes image items for saving to client.
		// This way the images loaded into the control at the design time or Viewstate is properly stored.
		/// <summary>
		/// This method list the image objects or items to save to client
		/// </summary>
		/// <param name="collectionList"></param>
		protected override void SaveClientCollections(ArrayList collectionList)
		{
			// The base collections go into the list first, so the image item list is always added
			// after them; the client reads the collections by position.
			base.SaveClientCollections(collectionList);

			// The items are copied into a plain ArrayList so that every image, whether declared at
			// design time or restored from view state, is sent to the client as one collection.
			ArrayList imageItems = new ArrayList();
			// An empty Items collection still adds an empty list, so the client always finds the
			// image collection in the same slot.
			foreach(ImageItem item in this._imageViewer.Items)
			{
				imageItems.Add(item);
			}
			// This position must match data[0] in LoadClientCollections on the next postback.
			collectionList.Add(imageItems);
		}

		/// <summary>
		/// This method compile a list of objects needed to be saved to the client and their counts
		/// </summary>
		/// <param name="propertyObjectList"></param>
		protected override void SaveClientObjects( System.Collections.ArrayList propertyObjectList )
		{
			// The order Header, Footer, ScrollAnimations, NextButton, PreviousButton is the order
			// the client sends back; LoadClientObjects and LoadClientObjectsTransactionList read
			// the objects at indexes 0 to 4 in this same order.
			propertyObjectList.Add( this._imageViewer.Header );
			propertyObjectList.Add( this._imageViewer.Footer );
			propertyObjectList.Add( this._imageViewer.ScrollAnimations );
			propertyObjectList.Add( this._imageViewer.NextButton );
			propertyObjectList.Add( this._imageViewer.PreviousButton );
			// The base objects follow the five image viewer objects, so these five keep their
			// fixed indexes.
			base.SaveClientObjects( propertyObjectList );
		}

		/// <summary>
		/// Used by WebImageViewer to retrieve properties that need to be generated out to the client.
		/// </summary>
		protected override void SaveClientProperties( )
		{
			// The Enabled flag is written only when the control is disabled; otherwise it keeps
			// the True default from EnsureFlags.
			if ( ! this._imageViewer.Enabled )
			{
				this.SetValue( ClientUIFlags.Enabled, DefaultableBoolean.False );
			}

			// The client gets one set of hover, selected and disabled classes, taken from the
			// horizontal or the vertical roles to match the current orientation.
			if ( this._imageViewer.Orientation == System.Web.UI.WebControls.Orientation.Horizontal )
			{
				// The keys "imgH", "imgOH", "imgS" and "imgD" are shared by both branches, so the
				// client script reads them the same way whatever the orientation.
				WriteClientOnlyProperty( "imgH", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageHover ) );
				WriteClientOnlyProperty( "imgOH", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.OtherImageHover ) );
				WriteClientOnlyProperty( "imgS", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageSelected ) );
				WriteClientOnlyProperty( "imgD", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageDisabled ) );
			}
			else
			{
				WriteClientOnlyProperty( "imgH", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageHover_Vert ) );
				WriteClientOnlyProperty( "imgOH", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.OtherImageHover_Vert ) );
				WriteClientOnlyProperty( "imgS", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageSelected_Vert ) );
				WriteClientOnlyProperty( "imgD", this.StyleBot.GetStyleClassString( (int)ImageViewerRoleEnum.ImageDisabled_Vert ) );
			}
			// Sends the application root as the client sees it, so relative image URLs can be
			// resolved in the browser.
			WriteClientOnlyProperty( "res", this.Control.Page.ResolveClientUrl( "~" ) );
			// The tab index goes out as text, like the other client-only properties.
			WriteClientOnlyProperty( "ti", this._imageViewer.TabIndex.ToString( ) );
			// The open and closed hand cursors are embedded resources and reach the browser
			// through web resource URLs.
			WriteClientOnlyProperty( "ohc", this._imageViewer.Page.ClientScript.GetWebResourceUrl(typeof(WebImageViewer), ImageViewerAssemblyRef.OpenHandCursor) );
			WriteClientOnlyProperty( "chc", this._imageViewer.Page.ClientScript.GetWebResourceUrl(typeof(WebImageViewer), ImageViewerAssemblyRef.CloseHandCursor) );

			// The base properties are written after the client-only ones above.
			base.SaveClientProperties( );
			return;
		}
		#endregion // Save To Client

		#region SaveViewState

		/// <summary>
		/// Returns the current view state of the control in an object.
		/// </summary>
		/// <returns>Returns the current view state of the control in an object.</returns>
		protected override object SaveViewState()
		{
			// The state is a three-slot array: next button, previous button, then the base state.
			// LoadViewState reads the slots at the same indexes, so the order must not change.
			return new object[] {
				((IStateManager)this._imageViewer.NextButton).SaveViewState(),
				((IStateManager)this._imageViewer.PreviousButton).SaveViewState(),
				base.SaveViewState()
			};
		}
		#endregion //SaveViewState

		#region Load
		#region Load Client
		/// <summary>
		/// This method specifically handles collections to load from client
		/// </summary>
		/// <param name="data"></param>
		protected override void LoadClientCollections( object[] data )
		{
			// data[0] is the image list that SaveClientCollections added. Each key is an item
			// address, and each value holds that item's posted properties.
			foreach ( KeyValuePair<string, object> Kitem in data[ 0 ] as Dictionary<string, object> )
			{
				// The key is resolved back to an item. An address that no longer matches an item
				// gives null, and that entry is skipped.
				ImageItem item = (ImageItem)this.ResolveItem( Kitem.Key );

				if ( item != null )
				{
					Infragistics.Web.UI.Framework.IClientState iClientState = item as Infragistics.Web.UI.Framework.IClientState;
					// Only the properties the client posted for this item are applied.
					iClientState.LoadClientProperties( Kitem.Value as object[] );
				}
			} // end foreach KeyValuePair

			
		}

		/// <summary>
		/// This method handles loading the client objects from a posted back array
		/// </summary>
		/// <param name="objects"></param>
		/// <returns></returns>
		protected override int LoadClientObjects( object[] objects )
		{
			((IClientState)this._imageViewer.Header).LoadClientState( objects[ 0 ] as object[] );
			((IClientState)this._imageViewer.Footer).LoadClientState( objects[ 1 ] as object[] );
			((IClientState)this._imageViewer.ScrollAnimations).LoadClientState( objects[ 2 ] as object[] );
			((IClientState)this._imageViewer.NextButton).LoadClientState( objects[ 3 ] as object[] );
			((IClientState)this._imageViewer.PreviousButton).LoadClientState( objects[ 4 ] as object[] );
			// The returned count is part of the contract with the base class, which reads it after
			// the five objects above are loaded.
			return 4;
		}

		#endregion // Load Client

		#region Load Transactions
		/// <summary>
		/// Used within the Load Client Transactions. This method should rebuild the collections from the custom properties saved in the transaction list.
		/// </summary>
		protected override void LoadClientObjectsTransactionList( )
		{
			((IClientState)this._imageViewer.Header).LoadTransationList( false );
			((IClientState)this._imageViewer.Footer).LoadTransationList( false );
			((IClientState)this._imageViewer.ScrollAnimations).LoadTransationList( false );
			((IClientState)this._imageViewer.NextButton).LoadTransationList( false );
			((IClientState)this._imageViewer.PreviousButton).LoadTransationList( false );
		}
		#endregion // Load Transactions

		#region Load ViewState
		/// <summary>
		/// Called when TrackViewState is active. This is called withinh the LoadViewState method and should handle any
		/// collections that were saved. "AddDataToLoadInDataSource" is a good Helper function to use here.
		/// </summary>
		protected override void LoadViewState( object savedState )
		{
			// The array is expected in the three-slot layout built by SaveViewState.
			object[] state = (object[])savedState;
			
			((IStateManager)this._imageViewer.NextButton).LoadViewState( state[ 0 ] );
			((IStateManager)this._imageViewer.PreviousButton).LoadViewState( state[ 1 ] );

			// The base state sits in the last slot, after the two buttons.
			base.LoadViewState( state[ 2 ] );
		}
		#endregion //Load ViewState
		#endregion // Load

		#region Overrides
		/// <summary>
		/// Populates the passed in <see cref="System.Web.UI.ScriptBehaviorDescriptor"/> object with all of the
		/// options and properties of this client side control.
		/// </summary>
		/// <param name="descriptor"></param>
		protected internal override void PopulateScriptDescriptor( System.Web.UI.ScriptBehaviorDescriptor descriptor )
		{
			base.PopulateScriptDescriptor( descriptor );
			// The client component takes the control ID as its name, so client code can find it by
			// that ID.
			descriptor.Name = this.Control.ID;
			// This type name must match the class that the registered igImageViewer.js script
			// defines.
			descriptor.Type = "Infragistics.Web.UI.WebImageViewer";
			return;
		}

		/// <summary>
		/// Used by the <see cref="Infragistics.Web.UI.Framework.UIManager"/> to load the scripts into the
		/// ScriptReferences for the page. This is called within the <see cref="Infragistics.Web.UI.Framework.UIManager.OnAddScriptReferences"/> event.
		/// </summary>
		/// <param name="scriptReferences">ScriptReference List for the given page</param>
		protected override void RegisterScripts( System.Collections.Generic.List<ScriptReference> scriptReferences )
		{
			// The shared animation script is added before the viewer script, so it is already
			// loaded when the viewer script runs.
			scriptReferences.Add( base.ResolveScriptReference( "Infragistics.Web.UI.SharedScripts",
				"Infragistics.Web.UI.SharedScripts_obf",
                "igAnimation.js" ) );
			scriptReferences.Add( base.ResolveScriptReference( ImageViewerAssemblyRef.ImageViewFolder,
															   ImageViewerAssemblyRef.ImageViewFolder_release,
															   ImageViewerAssemblyRef.ImageView ) );			
		}
		#endregion //Overrides

		#region Properties
		#region Public Properties
		#region PropCount

		/// <summary>
		/// This returns the number of custom properties for the form to serialize out.  
		/// This for all properties of type Infragistics.Web.UI.Framework.StateBagDataType.
		/// </summary>
		protected override int PropCount 
		{ 
			get 
			{
				// This count of custom serialized properties must stay in step with the property
				// slots the client reads for this control.
				return 7;
			} 
		}
		#endregion //PropCount
		#endregion //Public Properties

		#region Protected Properties

		#region DeferLoadPostDataProcessing
		/// <summary>
		/// Indicates that the client object properties and transaction list should be loaded after the PostData 
		/// processing, generally the SaveBot should set this to true if it's overriding the LoadTransactionList method.
		/// </summary>
		protected override bool DeferLoadPostDataProcessing
		{
			get
			{
				// Loading of client state is deferred only when view state is off and no items
				// exist yet, so the items can be created first and the posted state then applied
				// to them.
				if ( ! this._imageViewer.EnableViewState &&
					this._imageViewer.Items.Count == 0 )
				{
					return true;
				}
				return false;
			}
		}
		#endregion //DeferLoadPostDataProcessing

		#endregion //Protected Properties

		#region Private Properties

		#endregion //Private Properties
		#endregion //Properties

		#region EnsureFlags
		/// <summary>
		/// Gives SaveBot and opportunity to setup ClientUIFlags for the control.
		/// </summary>
		protected override void EnsureFlags( )
		{
			base.EnsureFlags( );

			// These are the control's client defaults: enabled, hoverable and selectable, but not
			// draggable or droppable.
			this.EnsureFlag( ClientUIFlags.Enabled, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Hoverable, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Draggable, DefaultableBoolean.False );
			this.EnsureFlag( ClientUIFlags.Droppable, DefaultableBoolean.False );
			this.EnsureFlag( ClientUIFlags.Selectable, DefaultableBoolean.True );
			return;
		}
		#endregion // EnsureFlags


		
		#region FormatCollectionEvent
		/// <summary>
		/// Adds a collection event to the EventList.
		/// </summary>
		/// <param name="item">The item on which the event occurred.</param>
		/// <param name="propIndex">The property index on which the event occurred.</param>
		/// <param name="value">The item value.</param>
		/// <returns>Returns true if the event is formatted.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method is primarily meant to be overridden by the builder classes and is used
		/// by the Framework to format collection events which could be later on raised from
		/// the RaisePostDataChangedEvent event. However, you could override this method and
		/// format you own collection events. 
		/// </p>
		/// The sole purpose of Save Bot here is to format an event for the item which has been changed,
		/// and to save all the transactions into the array which holds all transactions.
		/// </remarks>
		/// <seealso cref="RaisePostDataChangedEvent"/>
		/// <seealso cref="TransactionEventList">TransactionEventList in the Infragistics.Web.UI.Framework namespace</seealso>
		protected override bool FormatCollectionEvent(ListItem item, int propIndex, object value)
		{
			// Property index 0 carries the item's ClientUIFlags. A change in it is turned into a
			// selection event only when the Selected bit is set.
			if (propIndex == 0)
			{
				bool rowSelected = Infragistics.Web.UI.Framework.StateBot.CheckBoolFlag((int)value, ClientUIFlags.Selected);

				if (rowSelected)
				{
					int index = propIndex;
					ImageItemEventArgs itemArgs = new ImageItemEventArgs((ImageItem) item);

					// The pair's first value is the int 0; RaisePostDataChangedEvent maps that
					// value to SelectedIndexChanged.
					this.EventList.Add(new System.Web.UI.Pair(index, itemArgs));

					// Returning true marks the event as handled, so the base formatting is skipped
					// for this change.
					return true;
				}
			}
			return base.FormatCollectionEvent(item, propIndex, value);
		}
		#endregion // FormatCollectionEvent


		#region RaisePostDataChangedEvent
		/// <summary>
		/// Raises events on the server before actually processing any atomic transactions and
		/// making any changes to the event sink.
		/// </summary>
		protected override void RaisePostDataChangedEvent()
		{
			// Events are raised in the order they were queued. An int key is a property index and
			// a string key names a collection operation.
			foreach (System.Web.UI.Pair itemEvent in this.EventList)
			{
				if (itemEvent.First is int)
				{
					if ((int)itemEvent.First == 0)
					{
						this._imageViewer.OnSelectedIndexChanged(itemEvent.Second as ImageItemEventArgs);
					}
				}
				else if (itemEvent.First is string)
				{
					// Only the keys "added", "removed" and "inserted" raise events; any other
					// string is ignored.
					if ((string)itemEvent.First == "added")
					{
						this._imageViewer.OnItemAdded(
							itemEvent.Second as ImageItemEventArgs);
					}
					else if ((string)itemEvent.First == "removed")
					{
						this._imageViewer.OnItemRemoved(
							itemEvent.Second as ImageItemEventArgs);
					}
					else if ((string)itemEvent.First == "inserted")
					{
						this._imageViewer.OnItemInserted(
							itemEvent.Second as ImageItemEventArgs);
					}
				}
			}
		}
		#endregion // RaisePostDataChangedEvent

		#region AppStyleInfo

		/// <summary>
		/// Returns information about the AppStyles for the WebImageViewer.
		/// </summary>
		/// <returns></returns>
		protected override AppStyleInfo AppStyleInfo()
		{
			// The entry order must match ImageViewerRoleEnum: the position in this array is the
			// enum value, so element 28 is ImageSelected and 60 is ImageSelected_Vert. The
			// vertical block repeats the horizontal block, starting 32 entries later.
			RoleInfo[] cl = new RoleInfo[] {
				// Normal
				new RoleInfo(ImageViewerRoleEnum.Control.ToString(), 0, null, 0),	//0
				new RoleInfo(ImageViewerRoleEnum.HeaderPadding.ToString(), -1, null, 0), //1
				new RoleInfo(ImageViewerRoleEnum.HeaderContentArea.ToString(), -1, null, 0), //2
				new RoleInfo(ImageViewerRoleEnum.HeaderContentLeft.ToString(), -1, null, 0), //3
				new RoleInfo(ImageViewerRoleEnum.HeaderContent.ToString(), 9, null, 0),	//4
				new RoleInfo(ImageViewerRoleEnum.HeaderContentRight.ToString(), -1, null, 0), //5
				new RoleInfo(ImageViewerRoleEnum.HeaderArea.ToString(), -1, null, 0), //6
				new RoleInfo(ImageViewerRoleEnum.FooterPadding.ToString(), -1, null, 0), //7
				new RoleInfo(ImageViewerRoleEnum.FooterContentArea.ToString(), -1, null, 0), //8
				new RoleInfo(ImageViewerRoleEnum.FooterContentLeft.ToString(), -1, null, 0), //9
				new RoleInfo(ImageViewerRoleEnum.FooterContent.ToString(), 10, null, 0),	//10
				new RoleInfo(ImageViewerRoleEnum.FooterContentRight.ToString(), -1, null, 0), //11
				new RoleInfo(ImageViewerRoleEnum.FooterArea.ToString(), -1, null, 0), //12
				
				new RoleInfo(ImageViewerRoleEnum.EdgeTop.ToString(), -1, null, 0),//13
				new RoleInfo(ImageViewerRoleEnum.EdgeLeft.ToString(), -1, null, 0), //14
				new RoleInfo(ImageViewerRoleEnum.EdgeBottom.ToString(), -1, null, 0), //15
				new RoleInfo(ImageViewerRoleEnum.EdgeRight.ToString(), -1, null, 0), //16

				new RoleInfo(ImageViewerRoleEnum.CornerTopLeft.ToString(), -1, null, 0),//17
				new RoleInfo(ImageViewerRoleEnum.CornerTopRight.ToString(), -1, null, 0), //18
				new RoleInfo(ImageViewerRoleEnum.CornerBottomLeft.ToString(), -1, null, 0), //19
				new RoleInfo(ImageViewerRoleEnum.CornerBottomRight.ToString(), -1, null, 0), //20
				
				new RoleInfo(ImageViewerRoleEnum.PrevButtonArea.ToString(), -1, null, 0), //21
				new RoleInfo(ImageViewerRoleEnum.PrevButton.ToString(), 2, null, 0), //22
				new RoleInfo(ImageViewerRoleEnum.NextButtonArea.ToString(), -1, null, 0), //23
				new RoleInfo(ImageViewerRoleEnum.NextButton.ToString(), 2, null, 0), //24
				new RoleInfo(ImageViewerRoleEnum.ImageAreaContainer.ToString(), -1, null, 0), //25
				new RoleInfo(ImageViewerRoleEnum.ImageArea.ToString(), -1, null, 0), //26
				new RoleInfo(ImageViewerRoleEnum.Image.ToString(), -1, null, 0), //27
				new RoleInfo(ImageViewerRoleEnum.ImageSelected.ToString(), -1, null, 0), //28
				new RoleInfo(ImageViewerRoleEnum.ImageHover.ToString(), -1, null, 0), //29
				new RoleInfo(ImageViewerRoleEnum.OtherImageHover.ToString(), -1, null, 0), //30
				new RoleInfo(ImageViewerRoleEnum.ImageDisabled.ToString(), -1, null, 0), //31

				// Vertical
				new RoleInfo(ImageViewerRoleEnum.Control_Vert.ToString(), 0, null, 0),	//32
				new RoleInfo(ImageViewerRoleEnum.HeaderPadding_Vert.ToString(), -1, null, 0), //33
				new RoleInfo(ImageViewerRoleEnum.HeaderContentArea_Vert.ToString(), -1, null, 0), //34
				new RoleInfo(ImageViewerRoleEnum.HeaderContentLeft_Vert.ToString(), -1, null, 0), //35
				new RoleInfo(ImageViewerRoleEnum.HeaderContent_Vert.ToString(), 9, null, 0),	//36
				new RoleInfo(ImageViewerRoleEnum.HeaderContentRight_Vert.ToString(), -1, null, 0), //37
				new RoleInfo(ImageViewerRoleEnum.HeaderArea_Vert.ToString(), -1, null, 0), //38
				new RoleInfo(ImageViewerRoleEnum.FooterPadding_Vert.ToString(), -1, null, 0), //39
				new RoleInfo(ImageViewerRoleEnum.FooterContentArea_Vert.ToString(), -1, null, 0), //40
				new RoleInfo(ImageViewerRoleEnum.FooterContentLeft_Vert.ToString(), -1, null, 0), //41
				new RoleInfo(ImageViewerRoleEnum.FooterContent_Vert.ToString(), 10, null, 0),	//42
				new RoleInfo(ImageViewerRoleEnum.FooterContentRight_Vert.ToString(), -1, null, 0), //43
				new RoleInfo(ImageViewerRoleEnum.FooterArea_Vert.ToString(), -1, null, 0), //44
				
				new RoleInfo(ImageViewerRoleEnum.EdgeTop_Vert.ToString(), -1, null, 0),//45
				new RoleInfo(ImageViewerRoleEnum.EdgeLeft_Vert.ToString(), -1, null, 0), //46
				new RoleInfo(ImageViewerRoleEnum.EdgeBottom_Vert.ToString(), -1, null, 0), //47
				new RoleInfo(ImageViewerRoleEnum.EdgeRight_Vert.ToString(), -1, null, 0), //48

				new RoleInfo(ImageViewerRoleEnum.CornerTopLeft_Vert.ToString(), -1, null, 0),//49
				new RoleInfo(ImageViewerRoleEnum.CornerTopRight_Vert.ToString(), -1, null, 0), //50
				new RoleInfo(ImageViewerRoleEnum.CornerBottomLeft_Vert.ToString(), -1, null, 0), //51
				new RoleInfo(ImageViewerRoleEnum.CornerBottomRight_Vert.ToString(), -1, null, 0), //52
				
				new RoleInfo(ImageViewerRoleEnum.PrevButtonArea_Vert.ToString(), -1, null, 0), //53
				new RoleInfo(ImageViewerRoleEnum.PrevButton_Vert.ToString(), 2, null, 0), //54
				new RoleInfo(ImageViewerRoleEnum.NextButtonArea_Vert.ToString(), -1, null, 0), //55
				new RoleInfo(ImageViewerRoleEnum.NextButton_Vert.ToString(), 2, null, 0), //56
				new RoleInfo(ImageViewerRoleEnum.ImageAreaContainer_Vert.ToString(), -1, null, 0), //57
				new RoleInfo(ImageViewerRoleEnum.ImageArea_Vert.ToString(), -1, null, 0), //58
				new RoleInfo(ImageViewerRoleEnum.Image_Vert.ToString(), -1, null, 0), //59
				new RoleInfo(ImageViewerRoleEnum.ImageSelected_Vert.ToString(), -1, null, 0), //60
				new RoleInfo(ImageViewerRoleEnum.ImageHover_Vert.ToString(), -1, null, 0), //61
				new RoleInfo(ImageViewerRoleEnum.OtherImageHover_Vert.ToString(), -1, null, 0), //62
				new RoleInfo(ImageViewerRoleEnum.ImageDisabled_Vert.ToString(), -1, null, 0) //63
			};
			
			// The control's theme name, its CSS file and the "igiv_" class prefix are passed
			// together with the role table.
			return new AppStyleInfo(
				"WebImageViewer",
				"ig_imageViewer.css",
				"igiv_",
				cl);
		}
		#endregion //AppStyleInfo
	} // end of ImageViewerBot
}
