using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Resources;

namespace Infragistics.Web.UI.GridControls
{
	#region ColumnGroupingSettings

	/// <summary>
	/// Class that contains the settings for each column used for grouping.
	/// </summary>
    public class ColumnGroupingSettings : ColumnSettingCollection
    {
        #region InternalMembers

        /// <summary>
        /// Initializes a new instance of <see cref="ColumnGroupingSettings"/>
        /// </summary>
        public ColumnGroupingSettings() : base()
        {            
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ColumnGroupingSettings"/>
        /// </summary>
        /// <param name="band"></param>
        public ColumnGroupingSettings(IBand band) : this()
        {
            this.Band = band;
        }

        #endregion //InternalMembers

        #region Methods

        /// <summary>
        /// Adds instance of <see cref="ColumnGroupingSetting"/> class to the column grouping settings collection.
        /// </summary>
        /// <param name="item">The instance of <see cref="ColumnGroupingSetting"/> class to be added to the collection.</param>
        public void Add(ColumnGroupingSetting item)
        {
            InternalAdd(item);
            if (((IStateManager)this).IsTrackingViewState)
            {
                this.SetDirty();
            }
        }

        /// <summary>
        /// Determined the index of a given <see cref="ColumnGroupingSetting"/>
        /// </summary>
        /// <param name="item">The <see cref="ColumnGroupingSetting"/> whose index in the collection is being determined.</param>
        /// <returns>Index of the given <see cref="ColumnGroupingSetting"/> object in the collection of <see cref="ColumnGroupingSetting"/>.</returns>
        public int IndexOf(ColumnGroupingSetting item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Gets a given <see cref="ColumnGroupingSetting"/> object.
        /// </summary>
        /// <param name="key">The key of the <see cref="ColumnGroupingSetting"/> column key object being retrieved.</param>
        /// <returns>An instance of <see cref="ColumnGroupingSetting"/> class is case one is foung with the given key.</returns>
        public ColumnGroupingSetting GetColumnGroupingSetting( string key )
        {
            foreach ( ColumnGroupingSetting item in this.List )
            {
                // Lookup here ignores case and uses the current culture, while the string indexer
                // uses the base lookup.
                if ( string.Equals( item.ColumnKey, key, StringComparison.CurrentCultureIgnoreCase ) )
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Inserts a <see cref="ColumnGroupingSetting"/> object at a given index.
        /// </summary>
        /// <param name="index">The index of the <see cref="ColumnGroupingSetting"/> object being inserted.</param>
        /// <param name="item">The instance of <see cref="ColumnGroupingSetting"/> class to insert into the collection.</param>
        public void Insert( int index, ColumnGroupingSetting item )
        {
            InternalInsert(index, item);
        }

        /// <summary>
        /// Determines whether the collection contains a given <see cref="ColumnGroupingSetting"/> object.
        /// </summary>
        /// <param name="item">The instance of <see cref="ColumnGroupingSetting"/> class to be checked whether it is coontained in the collection.</param>
        /// <returns>True if contained, otherwise false.</returns>
        public new bool Contains(ColumnGroupingSetting item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Removes a given <see cref="ColumnGroupingSetting"/> from the collection.
        /// </summary>
        /// <param name="item">The instance of <see cref="ColumnGroupingSetting"/> class to be removed from the collection.</param>
        public void Remove(ColumnGroupingSetting item)
        {            
            InternalRemove(item);
        }

        #endregion //Methods

        #region Properties

        /// <summary>
        /// Returns an instance of <see cref="ColumnGroupingSetting"/> at a given key.
        /// </summary>
        /// <param name="columnKey">The key of the column whose setting is being accessed.</param>
        /// <returns>An instance of <see cref="ColumnGroupingSetting"/> class for the given key.</returns>
        public ColumnGroupingSetting this[string columnKey]
        {
            get
            {
                return base[columnKey] as ColumnGroupingSetting;
            }
        }

        /// <summary>
        /// Returns or sets an object on given index in the grouping column settings collection.
        /// </summary>
        /// <param name="index">The index of the object being accessed.</param>
        /// <returns>An instance of <see cref="ColumnGroupingSetting"/> class at a given index.</returns>
        public ColumnGroupingSetting this[int index]
        {
            get
            {                
                return (ColumnGroupingSetting)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion //Properties

        #region ICollectionProvider Members

        /// <summary>
        /// Creates a new instance of <see cref="ColumnGroupingSetting"/> given a string name of the object type being created.
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns>An instance of <see cref="ColumnGroupingSetting"/> class.</returns>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return new ColumnGroupingSetting();
        }

        #endregion
    }

	#endregion // ColumnGroupingSettings

	#region ColumnGroupingSetting

	/// <summary>
	/// Class that encapsulates the settings per column used for grouping.
	/// </summary>
    public class ColumnGroupingSetting : ColumnSetting
    {
        #region OpenPropertySlots

        private const string COLUMN_CSS_CLASS = "P0";
        private const string DEFAULT_SORT_DIRECTION = "P1";
        private const string SHOW_REMOVE_BUTTON = "P2";
        private const string MERGE_CELLS = "P3";

        #endregion // Private Fields
        
        #region Private vars

        private IGroupEqualityComparer _groupComparer;

        #endregion // Private vars
        #region Public Members

        #region Properties

        #region Groupable
        
        /// <summary>
        /// Gets or sets whether a given column can be used for grouping.
        /// </summary>        
        [DefaultValue( true )]
        [NotifyParentProperty( true )]
        [LocalizedDescription( "LD_CGS_P_Groupable" )]
        public bool Groupable
        {
            get
            {
                // Groupable uses slot 0, while the other properties use keys such as "P0";
                // PropCount reports 1.
                return this.GetValue( 0, true );
            }
            set
            {
                this.SetValue( 0, value );
            }
        }
        #endregion        
        #region GroupedColumnLabelCssClass
        /// <summary>
        /// Gets or sets the css style used for the column value in the row/cell used for grouping.
        /// </summary>        
        [DefaultValue( "" )]
        [NotifyParentProperty( true )]
        [LocalizedDescription( "LD_GS_P_GroupedColumnLabelCssClass" )]
        public string GroupedColumnLabelCssClass
        {
            get
            {
                return this.GetValue(COLUMN_CSS_CLASS, string.Empty);
            }
            set
            {
                this.SetValue(COLUMN_CSS_CLASS, value);
            }
        }
        #endregion            
        #region ShowRemoveButton
        /// <summary>
        /// Gets or sets whether the ungroup button is displayed with in the group by row/cell for a given column.
        /// </summary>        
        [DefaultValue( true )]
        [NotifyParentProperty( true )]
        [LocalizedDescription( "LD_GS_P_ShowRemoveButton" )]
        public bool ShowRemoveButton
        {
            get
            {
                return this.GetValue(SHOW_REMOVE_BUTTON, true);
            }
            set
            {
                this.SetValue(SHOW_REMOVE_BUTTON, value);
            }
        }
        #endregion        
        #region DefaultSortDirection

        /// <summary>
        /// Gets or sets the sorting direction that will be used when applying sorting by a given column upon databinding.
        /// </summary>        
        [DefaultValue( GroupingSortDirection.Ascending )]
        [NotifyParentProperty( true )]
        [LocalizedDescription("LD_CGS_P_DefaultSortDirection")]
        public GroupingSortDirection DefaultSortDirection
        {
            get
            {
                return (GroupingSortDirection)this.GetValue(DEFAULT_SORT_DIRECTION, GroupingSortDirection.Ascending);
            }
            set
            {
                this.SetValue(DEFAULT_SORT_DIRECTION, value);
            }
        }

        #endregion // DefaultSortDirection
        #region GroupComparer

        /// <summary>
        /// Gets or sets the comparer used for the grouping implementation during server processing when sorting is applied to the grid.
        /// </summary>
        [NotifyParentProperty( true )]
		[DefaultValue(null)]
        [Browsable( false )]
        public IGroupEqualityComparer GroupComparer
        {
            get
            {
                return this._groupComparer;
            }
            set
            {
                this._groupComparer = value;
            }
        }

        #endregion // GroupComparer
        #region MergeCells

        /// <summary>
        /// Gets or sets a value indicating whether the cells will be merged.
        /// </summary>        
        [DefaultValue(false)]
        [NotifyParentProperty (true)]
        [LocalizedDescription("LD_CGS_P_MERGE_CELLS")]
        public bool MergeCells
        {
            get
            {
                return this.GetValue(MERGE_CELLS, false);
            }
            set
            {
                this.SetValue(MERGE_CELLS, value);
            }
        }

        #endregion //MergeCells

        #endregion // Properties
        #endregion // Public Members

        #region Private Members

        #region PropCount

        protected override int PropCount
        {
            get
            {
                return 1;
            }
        }
        #endregion // PropCount

        #region State Managment

        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Only comparers that implement IStateManager take part in view state tracking.
            if (this._groupComparer != null &&
                this._groupComparer is IStateManager)
            {
                ((IStateManager)this._groupComparer).TrackViewState();
            }
        }

        protected override object SaveViewState()
        {
            ArrayList savedState = new ArrayList();

            savedState.Add( base.SaveViewState() ); //0

            // Layout: [0] base state, [1] comparer type, [2] comparer state. Entry 2 exists only
            // for IStateManager comparers, and entries 1 and 2 only when a comparer is set.
            if ( this._groupComparer != null )
            {                
                //Save the type
                savedState.Add( _groupComparer.GetType() ); //1
               
                //Save the state of the comparer
                if ( this._groupComparer is IStateManager )
                {
                    savedState.Add( ( ( IStateManager )this._groupComparer ).SaveViewState() ); //2
                }
            }

            return savedState;
        }

        protected override void LoadViewState(object state)
        {
            ArrayList savedState = state as ArrayList;            
            base.LoadViewState( savedState[0] );
            
            if ( savedState.Count > 1 )
            {
                Type filterType = savedState[ 1 ] as Type;
                // The comparer is recreated from its saved type, so it must have a public
                // parameterless constructor. A type that does not implement IGroupEqualityComparer
                // leaves the comparer null.
                this.GroupComparer = Activator.CreateInstance( filterType ) as IGroupEqualityComparer;  


                if ( savedState.Count > 2 )
                {
                    ( ( IStateManager )this.GroupComparer ).LoadViewState( savedState[ 2 ] );
                }
            }
        }

        #endregion // State Managment
        #region Save Client Props

        protected override void SaveClientProperties()
        {
            // Only the sort direction and remove-button flag go to the client from here; the other
            // settings go through the base.
            WriteClientOnlyProperty( "sortDir", DefaultSortDirection );
            WriteClientOnlyProperty( "shRmBtn", ShowRemoveButton );

            base.SaveClientProperties();
        }

        #endregion //Save Client Props
        #endregion // Private Members
    }

	#endregion // ColumnGroupingSetting
}
