using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Represents an instance of a navigation item.
	/// </summary>
	[ToolboxItem (false),
	PersistChildren (false),
	PersistenceMode(PersistenceMode.InnerProperty)]
	public class NavItem : HierarchicalUIObject, ICloneable, IStateManager
	{
		#region Constants

		/// <summary>
		/// TextFormatStringID and EnabledID share the key "N2", so they refer to the same stored
		/// slot.
		/// </summary>
		internal const string TextFormatStringID = "N2";
		internal const string TemplateIDID = "N12";
		internal const string ImageUrlID = "N9";
		internal const string HoverImageUrlID = "N10";
		internal const string ToolTipID = "N1";
		internal const string EnabledID = "N2";
		internal const string VisibleID = "N3";
		internal const string AccessKeyID = "N4";
		internal const string ImageToolTipID = "N13";
		internal const string ImageAltTextID = "N14";

		#endregion //Constants	

		#region NavControl

		NavControl NavControlMain
		{
			get
			{
				return base.ControlMain as NavControl;
			}
		}
		#endregion //NavControl

		#region Properties

		#region Public

		#region ToolTip
		/// <summary>
		/// Gets/sets the value to use as the ToolTip for this item.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data")]
		[Bindable(true)]
		[LocalizedDescription("LD_NI_P_ToolTip")]
		public string ToolTip
		{
			get 
			{
				return this.GetValue(ToolTipID, string.Empty);
			}
			set 
			{ 
				this.SetValue(ToolTipID, value);
			}
		}

		#endregion //ToolTip

		#region Enabled
		/// <summary>
		/// Gets/sets the value indiciating whether this item is enabled.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_Enabled")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(true)]
		public bool Enabled
		{
			get 
			{ 
				// An unset flag reads as true.
				return GetValue(ClientUIFlags.Enabled, true, ClientUIFlagType.DefaultableBoolean);
			}
			set 
			{ 
				if ( value)
					this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.True);
				else
					this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.False);

				// Setting Enabled is pushed down recursively, so every descendant ends up with the
				// same value.
				if ( this.HasChildren )
					foreach( NavItem item in this.InnerItems )
						item.Enabled = value;
			}
		}
		#endregion //Enabled

		#region Visible
		/// <summary>
		/// Gets/sets whether the item is visible for rendering.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set,
		/// otherwise is uses the default as defined for this property.</value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(true)]
		public bool Visible
		{
			get 
			{ 
				return GetValue(ClientUIFlags.Visible, true, ClientUIFlagType.DefaultableBoolean);
			}
			set 
			{
                if (value)
                    this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.True);
                else
                    this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False); 
			}
		}
		/// <summary>
		/// Returns true if the item has any children that are visible
		/// </summary>
		internal bool HasVisibleChildren
		{
			get
			{
				// Returns true as soon as one direct child is visible; deeper descendants are not
				// looked at.
				if ( !this.HasChildren )
					return false;

				foreach( NavItem item in this.InnerItems )
					if ( item.Visible ) 
						return true;

				return false;
			}
		}
		#endregion //Visible

		#region ImageUrl
		/// <summary>
		/// Gets/sets the value of the Url to be used for getting the image associated with this item.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_NI_P_ImageUrl")]
		[UrlProperty]
		[Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		public string ImageUrl
		{
			get 
			{
				return this.GetValue(ImageUrlID, string.Empty);
			}
			set 
			{ 
				this.SetValue(ImageUrlID, value);
			}
		}
		#endregion //ImageUrl

		#region ImageToolTip
		/// <summary>
		/// Gets/sets the value of the ToolTip to be used for getting the image associated with this item.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_ImageToolTip")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Images")]
		public string ImageToolTip
		{
			get 
			{
				return this.GetValue(ImageToolTipID, string.Empty);
			}
			set 
			{ 
				this.SetValue(ImageToolTipID, value);
			}
		}
		#endregion //ImageToolTip

		#region ImageAltText
		/// <summary>
		/// Gets/sets the value of the AltText to be used for getting the image associated with this item.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Images")]
		[Browsable(false)]
		internal virtual string ImageAltText
		{
			get 
			{
				return this.GetValue(ImageAltTextID, string.Empty);
			}
			set 
			{ 
				this.SetValue(ImageAltTextID, value);
			}
		}
		#endregion //ImageAltText

		#region Text
		/// <summary>
		/// Gets/sets the value to use as the text of this item.
		/// </summary>
		/// <value>The value that is stored in the target collection for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_Text")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Bindable (true)]
		[LocalizedCategory("LC_Data")]
		public virtual string Text
		{
			get 
			{
				return this.GetValue((int)NavItemProps.Text, string.Empty);
			}
			set 
			{ 
				this.SetValue((int)NavItemProps.Text,value);
			}
		}
		#endregion //Text

		#region Value
		/// <summary>
		/// Gets/sets the string value to be associated with this item (not displayed).
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[NotifyParentProperty(true)]
		public string Value
		{
			get 
			{
				return this.GetValue((int)NavItemProps.Value,string.Empty);
			}
			set 
			{ 
				this.SetValue((int)NavItemProps.Value, value);
			}
		}
		#endregion //Value

		#region Key
		/// <summary>
		/// Gets/sets the value to use as the key of this item.
		/// </summary>
		/// <value>The value that is stored in the target collection for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_Key")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[NotifyParentProperty(true)]
		public string Key
		{
			get 
			{
				return this.GetValue((int)NavItemProps.Key, String.Empty);
			}
			set 
			{ 
				this.SetValue((int)NavItemProps.Key, value);
			}
		}
		#endregion //Key

		#region NavigateUrl
		/// <summary>
		/// Gets/sets the value to use as the hyperlink Url target for this item.
		/// </summary>
		/// <value>The value that is stored in the target collection for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_NavigateUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public string NavigateUrl
		{
			get 
			{
				return this.GetValue((int)NavItemProps.NavigateUrl, String.Empty);
			}					
			set
			{
				this.SetValue( (int)NavItemProps.NavigateUrl, value );
			}
		}
		#endregion //NavigateUrl
			
		#region ResolvedNavigateUrl
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal protected string ResolvedNavigateUrl
		{
			get
			{
				if (this.NavigateUrl != null)
				{
                    
					// Only app-relative paths starting with "~/" or "~\", after trimming, are made
					// absolute; other URLs are returned unchanged.
					if ( this.NavigateUrl.Trim().IndexOf( "~/" ) == 0 || this.NavigateUrl.Trim().IndexOf("~\\") == 0)
					{
						// In design mode the "~" path is returned unchanged rather than resolved
						// against a running application.
						if (!this.NavControlMain.RunBot.DesignMode)
						{
							// The untrimmed value is passed in, so leading spaces reach ToAbsolute
							// as they are.
							return System.Web.VirtualPathUtility.ToAbsolute(this.NavigateUrl);
						}					
					}
				}
				return this.NavigateUrl;
			}
		}
		#endregion

		#region Target
		/// <summary>
		/// Gets/sets the window target frame for this item.
		/// </summary>
		/// <value>The value that is stored in the target collection for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[LocalizedDescription("LD_NI_P_Target")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Behavior")]
		public string Target
		{
			get 
			{
				return this.GetValue((int)NavItemProps.Target, String.Empty);
			}
			set 
			{ 
				this.SetValue((int)NavItemProps.Target, value);
			}
		}
		#endregion Target
		#endregion //Public

		#region Protected Internal

		#region NavControl
		/// <summary>
		/// Gets / sets the NavControl
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected internal virtual  NavControl NavControl
		{
			get 
			{
				return base.ControlMain as NavControl;
			}
			internal set 
			{ 
				 base.ControlMain = value;
			}
		}
		#endregion // NavControl

		#endregion //Protected Internal

		#endregion //Properties

		#region Methods

		#region GetFullPath
		/// <summary>
		/// Gets the full path using the provided string as the delimiter between levels.
		/// </summary>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		public string GetFullPath( string delimiter)
		{
			string path = string.Empty;
			Stack stack = new Stack();

			// The stack reverses the walk from the item upward, so the path comes out root first,
			// for example "Home/Products/Books" with "/".
			stack.Push( this.Text);
			for ( NavItem item = this.ParentItem as NavItem; item != null; item = item.ParentItem as NavItem )
				stack.Push( item.Text);

			foreach( string item in stack)
				path+= item + delimiter;

			// Drops the trailing delimiter; an empty delimiter leaves the path unchanged.
			return path.Substring( 0, path.Length - delimiter.Length);
		}
		#endregion //GetFullPath

		#region ICloneable
		object ICloneable.Clone()		
		{
            // Delegates to Clone, which always returns null here.
            return this.Clone();
		}

        /// <summary>
        /// Returns a clone of this item.  Not currently supported, always returns null.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

		#endregion //ICloneable	

		#endregion //Methods

		#region TemplateID
		/// <summary>
		/// Gets/sets the name of the template to be used for this item.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this property if it's set, otherwise is uses the default as defined for this property.</value>
		[DefaultValue("")]
		public string TemplateId
		{
			get 
			{
				return this.GetValue(TemplateIDID, String.Empty);
			}
			set 
			{ 
				this.SetValue(TemplateIDID, value);
			}
		}
		#endregion //TemplateId	
	
		#region Methods

		#region ClearTemplate
		/// <summary>
		/// Clears the template for this item and any child items.
		/// </summary>
		protected internal override void ClearTemplate()
		{
			// Children are cleared before this item's own template.
			if ( this.HasChildren )
				foreach( NavItem child in this.InnerItems )
					child.ClearTemplate();

			base.ClearTemplate();			
		}
		#endregion //ClearTemplate

		#region EnsureTemplate
		/// <summary>
		/// Instantiates and databinds the tempate for this item within its container. Once this method is executed, the <see cref="UIObject.DataItem"/>
		/// of the <see cref="UIObject.TemplateContainer"/> can not bet set.
		/// </summary>
		public void EnsureTemplate()
		{
			this.NavControl.InstantiateTemplate( this );
		}
		#endregion //EnsureTemplate

		#region TrackViewState - Overridden
		/// <summary>
		/// Called by ASP.NET to instruct the object to marked the beginning of the moment to watch for changes to record.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			// journal wats to track
			if ( this.HasChildren )
			{
				// write the journal before we track, this
				// should be the beginning of the change period
				if ( this.InnerItems.Count > 0 )
					this.InnerItems.WriteTrackingJournal();

				((IStateManager)this.InnerItems).TrackViewState(); 
			}
		}

		#endregion //TrackViewState - Overridden

		#region IStateManager - Skipped

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		#region SaveViewState

		/// <summary>
		/// This method is called by the public instance SaveViewState interface on Control.
		/// </summary>
		/// <returns>State object that represents the saved view state object.</returns>
		protected override object SaveViewState()
		{
			// we need to make sure we get saved ot check for journal
			ICollectionObject child = this as ICollectionObject;
			// Marking the item dirty makes sure its state and journal are included in the saved
			// view state.
			child.SetDirty();

			return base.SaveViewState();
		}


		// This is called by the control owner collection (ref tabsCollState).
		object IStateManager.SaveViewState()
		{
			object baseState = base.SaveViewState();
			object childState = null;
			// Child state is saved when there are children or when the journal still holds
			// entries, for example after the last child has been removed.
			if ( this.HasChildren || !((NavItemCollection)this.InnerItems).ViewStateJournal.IsEmpty() )
				childState = ((IStateManager)this.InnerItems).SaveViewState();

			//  If there is anything in the bag, return it
			if ( baseState != null || childState != null )
				return new object[] { baseState, childState };

			// Nothing in the bag
			return null;
		}
		#endregion //SaveViewState

		#region LoadViewState

		/// <summary>
		/// This method is called by the parent owner collection to restore it's previously saved view state.
		/// </summary>
		/// <param name="state">An object that was previously returned by a call to SaveViewState.</param>
		void IStateManager.LoadViewState(object state)
		{
			// Expects the two-element array written by SaveViewState; null means there was nothing
			// to restore.
			object[] items = (object[])state;

			if ( items != null )
			{
				base.LoadViewState( items[ 0] );
				if ( items[1] != null )
					((IStateManager)this.InnerItems).LoadViewState( items[ 1] );
			}
		}
		#endregion //LoadViewState	
	
		#endregion//IStateManger - Skipped

		#endregion //Methods

		#region Base Class Overrides

		/// <summary>
		/// Gets the number of positional properties of the item.
		/// </summary>
		protected override int PropCount { get { return 9; } }

		#region EnsureFlags
		/// <summary>
		/// The EnsureFlags method allows a RunBot to expose a client-side flag that previously wasn't set
		/// by the <see cref="HierarchicalRunBot.PopulateFlags"/> method.  
		/// Please see <see cref="HierarchicalRunBot.EnsureFlags"/> for a more complete descripion of this functionality.
		/// </summary>
		protected override void EnsureFlags()
		{
			base.EnsureFlags();

			// These are the only flags nav item should really need
			this.EnsureFlag( ClientUIFlags.Visible, DefaultableBoolean.True );
			// Visible, Hoverable and Selectable default to true, while drag and drop default to
			// false for every item.
			this.EnsureFlag( ClientUIFlags.Hoverable, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Selectable, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Draggable, DefaultableBoolean.False );
			this.EnsureFlag( ClientUIFlags.Droppable, DefaultableBoolean.False );
		}

		#endregion //EnsureFlags

		#endregion //Base Class Overrides
	}
}
