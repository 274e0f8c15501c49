using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Specifies the mechanism for storing user-defined data of <b>TabMoving</b>.
	/// </summary>
	public class TabMoving
	{
		#region Constat Members

		/// <summary>
		/// Keys are "TM0" to "TM2". They must stay contiguous and below NumberOfProps, because
		/// Reset and IsEmpty rebuild them as "TM" + i.
		/// </summary>
		private const string EnabledID = "TM0";
		private const string CssClassID = "TM1";
		private const string MarkUpCssClassID = "TM2";
		private const int NumberOfProps = 3;

		#endregion Constat Members

		#region Member Variables

		private WebTab _owner;

		#endregion Member Variables

		#region Constructor

		internal TabMoving( WebTab owner )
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

		#region Enabled

		/// <summary>
		/// Gets or sets the actual value of the TabMoving Enabled.
		/// </summary>
		/// <remarks>
		/// Indicates whether the Tab's is Moving state will be used. 
		/// Default is <b>false</b>.
		/// </remarks>
		[LocalizedDescription( "LD_TabMoving_P_Enabled" )]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool Enabled
		{
			get
			{
				// Any non-empty stored value means enabled. The setter writes "1" or an empty
				// string, so the default of false stores nothing.
				return GetValue( EnabledID ).Length > 0;
			}
			set
			{
				SetValue( EnabledID, value ? "1" : "" );
			}
		}

		#endregion Enabled

		#region CssClass

		/// <summary>
		/// Gets or sets the name of the TabMoving CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the TabMoving behavior.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabMoving_P_CssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string CssClass
		{
			get
			{
				return GetValue( CssClassID );
			}
			set
			{
				SetValue( CssClassID, value );
			}
		}

		#endregion CssClass

		#region MarkUpCssClass

		/// <summary>
		/// Gets or sets the name of the TabMoving's MarkUp CssClass.
		/// </summary>
		/// <remarks>
		/// The name of the CssClass that defines the TabMoving's MarkUp behavior.
		/// Default is an empty string ("").
		/// </remarks>
		[LocalizedDescription( "LD_TabMoving_P_MarkUpCssClass" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		public string MarkUpCssClass
		{
			get
			{
				return GetValue( MarkUpCssClassID );
			}
			set
			{
				SetValue( MarkUpCssClassID, value );
			}
		}

		#endregion MarkUpCssClass

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		/// <summary>
		/// Values come from the WebTab's state with an empty default. A null owner reads as empty
		/// and ignores writes.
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
			for ( int i = 0; i < NumberOfProps; i++ )
			{
				if ( GetValue( "TM" + i ).Length > 0 )
				{
					SetValue( "TM" + i, string.Empty );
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
					if ( GetValue( "TM" + i ).Length > 0 )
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
