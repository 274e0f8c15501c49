using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Specifies the mechanism for storing user-defined data state of <b>TabItems</b>.
	/// </summary>
	public class TabItemStates
	{
		#region Constat Members

		/// <summary>
		/// Keys are "TIS0" to "TIS3". Reset and IsEmpty rebuild them as "TIS" + i, so they must
		/// stay contiguous and below NumberOfProps.
		/// </summary>
		private const string EnableHoverID = "TIS0";
		private const string EnableSelectedID = "TIS1";
		private const string EnableDisabledID = "TIS2";
        private const string EnableActiveID = "TIS3";
        private const int NumberOfProps = 4;

		#endregion Constat Members

		#region Member Variables

		private WebTab _owner;

		#endregion Member Variables

		#region Constructor

		internal TabItemStates( WebTab owner )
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

		#region EnableHover

		/// <summary>
		/// Gets or sets the actual value of the Enable Hover state.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's default Hover state will be used. 
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabItemStates_P_EnableHover" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableHover
		{
			get
			{
				// The stored value is inverted. An empty string means true, which is the default,
				// and "1" means false. Only turning a state off writes anything, so default
				// settings leave the owner's state empty and IsEmpty stays true.
				return GetValue( EnableHoverID ).Length == 0;
			}
			set
			{
				SetValue( EnableHoverID, value ? string.Empty : "1" );
			}
		}

		#endregion EnableHover

		#region EnableSelected

		/// <summary>
		/// Gets or sets the actual value of the Enable Selected state.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's default Selected state will be used. 
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabItemStates_P_EnableSelected" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableSelected
		{
			get
			{
				return GetValue( EnableSelectedID ).Length == 0;
			}
			set
			{
				SetValue( EnableSelectedID, value ? string.Empty : "1" );
			}
		}

		#endregion EnableSelected

		#region EnableDisabled

		/// <summary>
		/// Gets or sets the actual value of the Enable Disabled state.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's default Disabled state will be used. 
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabItemStates_P_EnableDisabled" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableDisabled
		{
			get
			{
				return GetValue( EnableDisabledID ).Length == 0;
			}
			set
			{
				SetValue( EnableDisabledID, value ? string.Empty : "1" );
			}
		}

		#endregion EnableDisabled

		#region EnableActive

		/// <summary>
		/// Gets or sets the actual value of the Enable Ative state.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's default Active state will be used. 
		/// Default is <b>true</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabItemStates_P_EnableActive" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool EnableActive
		{
			get
			{
				return GetValue( EnableActiveID ).Length == 0;
			}
			set
			{
                SetValue(EnableActiveID, value ? string.Empty : "1");
			}
		}

        #endregion EnableActive

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		/// <summary>
		/// Every key is read from the WebTab's state with an empty default. A null owner reads as
		/// empty, which all the Enable properties report as true.
		/// </summary>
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
			// Clearing every key brings all Enable properties back to true.
			for ( int i = 0; i < NumberOfProps; i++ )
			{
				if ( GetValue( "TIS" + i ).Length > 0 )
				{
					SetValue( "TIS" + i, string.Empty );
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
				for ( int i = 0; i < NumberOfProps; i++ )
				{
					if ( GetValue( "TIS" + i ).Length > 0 )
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
