using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;
namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Specifies the mechanism for storing user-defined data of <b>TabPostBackOptions</b>.
	/// </summary>
	public class TabPostBackOptions
	{
		#region Constat Members

		/// <summary>
		/// Keys are "AO0" to "AO7", and Reset and IsEmpty rebuild them as "AO" + i. Note that AO1
		/// and AO7 are stored inverted: empty means true.
		/// </summary>
		private const string EnableAjaxID= "AO0";
		private const string EnableDynamicUpdatePanelsID = "AO1";
		private const string EnableAsyncUpdateAllTabsID = "AO2";
		private const string EnableReloadingUnselectedTabID = "AO3";
		private const string EnableReloadingOnTabClickID = "AO4";
		private const string EnableLoadOnDemandID = "AO5";
		private const string EnableLoadOnDemandUrlID = "AO6";
		private const string EnableLoadOnDemandViewStateID = "AO7";
		private const int NumberOfProps = 8;

		#endregion Constat Members

		#region Member Variables

		private WebTab _owner;

		#endregion Member Variables

		#region Constructor

		internal TabPostBackOptions( WebTab owner )
		{
			_owner = owner;
		}

		#endregion Constructor

		#region Base Class Overrides

		/// <summary>
		/// Overriden. Returns a (string) text representation of this instance.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString( )
		{
			if ( this.IsEmpty )
			{
				return string.Empty;
			}

			string dataStr = SR.GetString( "LD_HasData" );

			if ( dataStr != null && dataStr.Length > 0 )
			{
				return dataStr;
			}

			return "(Has Data)";
		}

		#endregion Base Class Overrides

		#region Properties

		#region EnableAjax

		/// <summary>
		/// Gets or sets a value indicating whether the ContentPane will support Ajax postbacks.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Ajax postbacks will be supported. 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableAjax" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableAjax
		{
			get
			{
				return GetValue( EnableAjaxID ).Length > 0;
			}
			set
			{
				// The early return skips the write and the CheckTemplates call when the value is
				// unchanged. Only the properties that affect templates guard this way and call
				// CheckTemplates.
				if ( this.EnableAjax == value )
					return;

				SetValue( EnableAjaxID, value ? "1" : "" );

				//Check the templates since the Tab's view may have to be refreshed
				if ( _owner != null )
					_owner.CheckTemplates( );
			}
		}

		#endregion EnableAjax

		#region EnableDynamicUpdatePanels

		/// <summary>
		/// Gets or sets a value indicating whether the WebTab will support Dynamic Update Panels.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Dynamic Update Panels will be supported. 
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableDynamicUpdatePanels" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableDynamicUpdatePanels
		{
			get
			{
				// Inverted storage: empty means true, which is the default. Setting the value to
				// false stores "1".
				return GetValue( EnableDynamicUpdatePanelsID ).Length == 0;
			}
			set
			{
				if ( this.EnableDynamicUpdatePanels == value )
					return;

				SetValue( EnableDynamicUpdatePanelsID, value ? "" : "1" );

				//Check the templates since the Tab's view may have to be refreshed
				if ( _owner != null )
					_owner.CheckTemplates( );
			}
		}

		#endregion EnableDynamicUpdatePanels

		#region EnableAsyncUpdateAllTabs

		/// <summary>
		/// Gets or sets a value indicating whether the WebTab will support Async UpdatePanels for all Tabs.
		/// </summary>
		/// <remarks>
		/// Indicates whether the WebTab will support Async UpdatePanels for all Tabs. 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableAsyncUpdateAllTabs" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableAsyncUpdateAllTabs
		{
			get
			{
				return GetValue( EnableAsyncUpdateAllTabsID ).Length > 0;
			}
			// There is no change check and no CheckTemplates call here, so setting this never
			// refreshes the templates.
			set
			{
				SetValue( EnableAsyncUpdateAllTabsID, value ? "1" : "" );
			}
		}

		#endregion EnableAsyncUpdateAllTabs

		#region EnableReloadingUnselectedTab

		/// <summary>
		/// Gets or sets a value indicating whether the unselected Tab will be reloading.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's Center part which is unselected will be reloaded. 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableReloadingUnselectedTab" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableReloadingUnselectedTab
		{
			get
			{
				return GetValue( EnableReloadingUnselectedTabID ).Length > 0;
			}
			set
			{
				if ( this.EnableReloadingUnselectedTab == value )
					return;

				SetValue( EnableReloadingUnselectedTabID, value ? "1" : "" );

				//Check the templates since the Tab's view may have to be refreshed
				if ( _owner != null )
					_owner.CheckTemplates( );
			}
		}

		#endregion EnableReloadingUnselectedTab

		#region EnableReloadingOnTabClick

		/// <summary>
		/// Gets or sets a value indicating whether the Tab will be reloading.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's Center part will be reloaded.
		/// Loading of the Tab's template depends on the fact of the server is on or off for tab.
		/// If the Tab has mode different from ServerOn LeaveAs set to On and EnableLoadOnDemand is
		/// set to false, the Tab's content is loaded on the click even though
		/// the EnableReloadingOnTabClick property is set to false.         
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableReloadingOnTabClick" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableReloadingOnTabClick
		{
			get
			{
				return GetValue( EnableReloadingOnTabClickID ).Length > 0;
			}
			set
			{
				SetValue( EnableReloadingOnTabClickID, value ? "1" : "" );
			}
		}

		#endregion EnableReloadingOnTabClick

		#region EnableLoadOnDemand

		/// <summary>
		/// Gets or sets a value indicating whether the the Tab will be reloading after each next click (Load On Demand).
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's Center part has to be reloaded after each next click (Load On Demand). 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableLoadOnDemand" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableLoadOnDemand
		{
			get
			{
				return GetValue( EnableLoadOnDemandID ).Length > 0;
			}
			set
			{
				if ( this.EnableLoadOnDemand == value )
					return;

				SetValue( EnableLoadOnDemandID, value ? "1" : "" );

				//Check the templates since the Tab's view may have to be refreshed
				if ( _owner != null )
					_owner.CheckTemplates( );
			}
		}

		#endregion EnableLoadOnDemand

		#region EnableLoadOnDemandUrl

		/// <summary>
		/// Gets or sets a value indicating whether the Url of Tab will be changed during Load On Demand.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Url of Tab will be changed during Load On Demand. 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableLoadOnDemandUrl" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool EnableLoadOnDemandUrl
		{
			get
			{
				return GetValue( EnableLoadOnDemandUrlID ).Length > 0;
			}
			set
			{
				SetValue( EnableLoadOnDemandUrlID, value ? "1" : "" );
			}
		}

		#endregion EnableLoadOnDemandUrl

		#region EnableLoadOnDemandViewState

		/// <summary>
		/// Gets or sets a value indicating whether the Tab will stores ViewState on each next click (Load On Demand).
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab has to be stores ViewState on each next click (Load On Demand).
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabPostBackOptions_P_EnableLoadOnDemandViewState" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableLoadOnDemandViewState
		{
			get
			{
				// Inverted storage like EnableDynamicUpdatePanels: empty means true, which is the
				// default.
				return GetValue( EnableLoadOnDemandViewStateID ).Length == 0;
			}
			set
			{
				SetValue( EnableLoadOnDemandViewStateID, value ? "" : "1" );
			}
		} 

		#endregion EnableLoadOnDemandViewState

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		internal string GetValue( string id )
		{
			if ( _owner == null )
			{
				return string.Empty;
			}
			return _owner.GetSubValue( id, string.Empty );
		}

		internal void SetValue( string id, string val )
		{
			if ( _owner == null )
			{
				return;
			}
			//Store the value
			_owner.SetSubValue( id, val );
		}

		#endregion Private/Internal Methods

		#region Public Methods

		/// <summary>
		/// Clears out this object's members.
		/// </summary>
		public void Reset( )
		{
			if ( _owner == null )
			{
				return;
			}
			// Clearing every key returns the properties to their defaults, which is true for AO1
			// and AO7 and false for the rest. This writes directly and does not call
			// CheckTemplates.
			for ( int i = 0; i < NumberOfProps; i++ )
			{
				if ( GetValue( "AO" + i ).Length > 0 )
				{
					SetValue( "AO" + i, string.Empty );
				}
			}
		}

		/// <summary>
		/// Returns true of none of the properties have been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool IsEmpty
		{
			get
			{
				if ( _owner == null )
				{
					return true;
				}
				// Defaults store nothing, so this is true exactly when every property holds its
				// default value.
				for ( int i = 0; i < NumberOfProps; i++ )
				{
					if ( GetValue( "AO" + i ).Length > 0 )
					{
						return false;
					}
				}
				return true;
			}
		}

		#endregion Public Methods

		#endregion Methods
	}
}
