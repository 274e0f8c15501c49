namespace Infragistics.Web.UI.GridControls
{
    using System.Text;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using Infragistics.Web.UI.Framework;

    /// <summary>
    /// Encapsulates the selection events to cause postback behavior on the grid.
    /// </summary>
    public class SelectionAutoPostBackFlags : ObjectBase
    {
        #region [CTOR]
        /// <summary>
        /// Creates a new instance of <see cref="SelectionAutoPostBackFlags"/>.
        /// </summary>
        /// <param name="trackViewState">Whether the object tracks view state.</param>
        public SelectionAutoPostBackFlags( bool trackViewState )
            : base( trackViewState )
        {
        }
        #endregion //CTOR

        #region [CONSTANTS]
        /// <summary>
        /// State keys for the three flags; renaming them loses previously saved values.
        /// </summary>
        private const string CellSelectionChangedID = "cellSelectionChanged";
        private const string ColumnSelectionChangedID = "columnSelectionChanged";
        private const string RowSelectionChangedID = "rowSelectionChanged";
        #endregion //CONSTANTS

        #region [PROPERTIES]
        #region PUBLIC

        /// <summary>
        /// Gets/sets the value indicating if the grid is to post back when 
        /// the CellSelectionChanged event occurs.
        /// </summary>
        [LocalizedDescription("LD_SelectionAutoPostBackFlags_P_CellSelectionChanged")]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool CellSelectionChanged
        {
            get
            {
                // Unset means false, so no postback on cell selection changes by default.
                return this.GetValue( CellSelectionChangedID, false );
            }
            set
            {
                this.SetValue( CellSelectionChangedID, value );
            }
        }

        /// <summary>
        /// Gets/sets the value indicating if the grid is to post back when 
        /// the ColumnSelectionChanged event occurs.
        /// </summary>
        [LocalizedDescription("LD_SelectionAutoPostBackFlags_P_ColumnSelectionChanged")]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool ColumnSelectionChanged
        {
            get
            {
                return this.GetValue( ColumnSelectionChangedID, false );
            }
            set
            {
                this.SetValue( ColumnSelectionChangedID, value );
            }
        }

        /// <summary>
        /// Gets/sets the value indicating if the grid is to post back when 
        /// the RowSelectionChanged event occurs.
        /// </summary>
        [LocalizedDescription("LD_SelectionAutoPostBackFlags_P_RowSelectionChanged")]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool RowSelectionChanged
        {
            get
            {
                return this.GetValue( RowSelectionChangedID, false );
            }
            set
            {
                this.SetValue( RowSelectionChangedID, value );
            }
        }

        #endregion //PUBLIC

        /// <summary>
        /// Returns true when no selection event causes a postback.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // Empty only when all three flags are false; setting any one makes the object
                // non-empty.
                return !this.CellSelectionChanged &&
                    !this.ColumnSelectionChanged &&
                    !this.RowSelectionChanged;
            }
        }

        #endregion //PROPERTIES

        #region OVERRIDES
        #region Public Overrides
        /// <summary>
        /// Returns the state of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty object returns an empty string, so nothing is shown for it.
            if (this.IsEmpty)
                return string.Empty;

            // Uses the localized text, falling back to "(Has Data)" when the resource is missing
            // or empty.
            string str = SR.GetString("LD_HasData");

            return (!string.IsNullOrEmpty(str)) ? str : "(Has Data)";
        }
        #endregion //Public Overrides

        #endregion //OVERRIDES
    }
}
