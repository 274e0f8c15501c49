/*
 * Grouping settings for the hierarchical grid. On top of the base settings they add empty group
 * area text, group area visibility, CSS class and location, default column grouping to off, and
 * make the group area visible at construction. Because delayed loading of client collections is
 * requested, LoadViewState applies the posted collection data only after the base view state has
 * been restored.
 */
using System.ComponentModel;
using System.Text;

namespace Infragistics.Web.UI.GridControls
{
	public class HierarchicalGridGroupingSettings : GroupingSettings
	{
		#region Propery keys

		private const string EMPTY_GROUP_AREA_TEXT			= "HP0";
		private const string GROUP_BY_AREA_LOCATION			= "HP1";
		private const string GROUP_AREA_CSS_CLASS			= "HP2";
		private const string ENABLE_COLUMN_GROUPING			= "HP3";

		#endregion //Property keys
		
		#region Constructor

		public HierarchicalGridGroupingSettings( IBand band )
            : base(band)
		{
			// Assigned in the constructor, so the visibility is stored as a value instead of
			// relying on the getter's default.
			GroupAreaVisibility = Visibility.Visible;
		}

		#endregion //Constructor


		#region Base class overrides

			#region Public Properties

		[System.ComponentModel.DefaultValue( DefaultableBoolean.False )]
		[NotifyParentProperty( true )]
		public override DefaultableBoolean EnableColumnGrouping
		{
			get
			{
				// Unset means False, so column grouping is off until enabled.
				return GetValue( ENABLE_COLUMN_GROUPING, DefaultableBoolean.False );
			}

			set
			{
				SetValue( ENABLE_COLUMN_GROUPING, value );
			}
		}	
		
		[System.ComponentModel.DefaultValue( "Drag a column here to group by.")]
		[NotifyParentProperty( true )]
        [LocalizedDescription("LD_HGS_P_EmptyGroupAreaText")]
		public string EmptyGroupAreaText
		{
			get
			{
				// When unset, the text comes from the "WHDG_EmptyGroupAreaText" resource rather
				// than the literal in the DefaultValue attribute.
				return GetValue<string>( 1, SR.GetString( "WHDG_EmptyGroupAreaText" ) );
			}

			set
			{
				SetValue( 1, value );
			}
		}

		[System.ComponentModel.DefaultValue( Visibility.Visible )]
		[NotifyParentProperty( true )]
        [LocalizedDescription("LD_HGS_GroupAreaVisibility")]
		public Visibility GroupAreaVisibility
		{
			get
			{
				return GetValue<Visibility>( 0, Visibility.Visible );
			}

			set
			{
				SetValue( 0, value );
			}
		}

		[System.ComponentModel.DefaultValue( "" )]
		[NotifyParentProperty( true )]
        [LocalizedDescription("LD_HGS_GroupAreaCssClass")]
		public string GroupAreaCssClass
		{
			get
			{
				return GetValue<string>( GROUP_AREA_CSS_CLASS, string.Empty );
			}
			set
			{
				SetValue( GROUP_AREA_CSS_CLASS, value );
			}
		}

		[System.ComponentModel.DefaultValue( GroupByAreaLocation.Top )]
		[NotifyParentProperty( true )]
		[LocalizedDescription( "LD_HGS_P_GroupByAreaLocation" )]
		public GroupByAreaLocation GroupByAreaLocation
		{
			get
			{
				// Top is used while no location has been stored.
				return GetValue<GroupByAreaLocation>( GROUP_BY_AREA_LOCATION, GroupByAreaLocation.Top );
			}
			set
			{
				SetValue( GROUP_BY_AREA_LOCATION, value );
			}
		}

			#endregion Public Properties
		
			#region Property Count
		
		protected override int PropCount
		{
			get
			{
				// Two indexed slots, matching the indices 0 and 1 used by GroupAreaVisibility and
				// EmptyGroupAreaText.
				return 2;
			}
		}

			#endregion Property Count

		override protected bool DelayLoadingClientCollections
		{
			get	{ return true; }
		}

		protected override void LoadViewState( object state )
		{
			// Base state is restored first, and the client collection data is applied afterwards,
			// only when some was posted.
			base.LoadViewState( state );
			if ( CollectionData != null )
				LoadClientCollections( CollectionData );
		}

		protected override void SaveClientProperties()
		{
			// Of the settings here, only the empty-area text is sent as a client-only property,
			// under "hgsEmtTxt".
			WriteClientOnlyProperty( "hgsEmtTxt", EmptyGroupAreaText );

			base.SaveClientProperties();
		}
		#endregion //Base class overrides
	}
}
