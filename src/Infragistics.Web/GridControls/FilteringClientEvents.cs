using System.ComponentModel;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Client-side events for a Filtering.
    /// </summary>
    public class FilteringClientEvents : EditableClientEvents
    {
        /// <summary>
        /// These IDs continue after the base class's events, so they start at 7 and must not
        /// collide with base indices.
        /// </summary>
        private const int DataFilteringID = 7;
        private const int DataFilteredID = 8;
        private const int ColumnFilterAddedID = 9;
        private const int FilterDropdownDisplayingID = 10;
        private const int FilterDropdownDisplayedID = 11;
        private const int FilterDropdownHidingID = 12;
        private const int FilterDropdownHiddenID = 13;


        /// <summary>
        /// Seven local event names, one for each ID from 7 to 13; adding an event means adding its
        /// ID, its name and raising this count together.
        /// </summary>
        private const int NumberOfPropertiesLocal = 7;
        /// <summary>
        /// Order must match the ID constants: position 0 is DataFiltering, the name for ID 7,
        /// through position 6, FilterDropdownHidden, the name for ID 13.
        /// </summary>
        private static string[] _namesLocal =          /* 0*/   { "DataFiltering","DataFiltered", "ColumnFilterAdded",  "FilterDropdownDisplaying","FilterDropdownDisplayed", "FilterDropdownHiding","FilterDropdownHidden" /*last local index 6*/};

        /// <summary>
        /// Seven base events plus seven local ones give 14; this total has to stay in step with the
        /// names added in the constructor.
        /// </summary>
        protected const int NumberOfProperties = 14; // 7(local) + 7(base).. must equal statement in constructor: AddNames(_namesLocal);

        private Filtering _gridFiltering;
        private Filtering Filtering { get { return this._gridFiltering; } }

        public FilteringClientEvents(WebDataGrid owner, Filtering gridFiltering, bool trackViewState)
            : base(owner, trackViewState)
        {
            // Appends the local names after the base names, which is what lets IDs 7 to 13 line up
            // with positions 0 to 6 of _namesLocal.
            AddNames(_namesLocal);
            // Stored so PostBackAction can reach the grid and read its EnableAjax setting when
            // deciding how DataFiltering posts back.
            this._gridFiltering = gridFiltering;
        }
        /// <summary>
        /// Event fired before filtering is applied.
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid type  and eventArgs of Infragistics.Web.UI.CancelApplyFiltersEventArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_DataFiltering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", CancelApplyFiltersEventArgs.ClassName)]
        public string DataFiltering
        {
            // Each accessor reads and writes the slot given by its ID, so a wrong constant would
            // silently bind the script to another event.
            get { return GetProperty(DataFilteringID); }
            set { SetProperty(DataFilteringID, value); }
        }
        /// <summary>
        /// Event fired after filtering has been applied.
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.DataFilteredArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_DataFiltered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", DataFilteredArgs.ClassName)]
        public string DataFiltered
        {
            get { return GetProperty(DataFilteredID); }
            set { SetProperty(DataFilteredID, value); }
        }
        /// <summary>
        /// Event fired when a columnFilter has been added (when filters are applied). 
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.ColumnFilterAddedArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_ColumnFilterAdded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", ColumnFilterAddedArgs.ClassName)]
        public string ColumnFilterAdded
        {
            get { return GetProperty(ColumnFilterAddedID); }
            set { SetProperty(ColumnFilterAddedID, value); }
        }

        /// <summary>
        /// Event fired before filter drop down menu is shown. 
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.CancelDropDownEventArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_FilterDropdownDisplaying")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", CancelDropDownEventArgs.ClassName)]
        public string FilterDropdownDisplaying
        {
            get { return GetProperty(FilterDropdownDisplayingID); }
            set { SetProperty(FilterDropdownDisplayingID, value); }
        }
        /// <summary>
        /// Event fired after filter drop down menu is shown. 
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.DropDownEventArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_FilterDropdownDisplayed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", DropDownEventArgs.ClassName)]
        public string FilterDropdownDisplayed
        {
            get { return GetProperty(FilterDropdownDisplayedID); }
            set { SetProperty(FilterDropdownDisplayedID, value); }
        }
        /// <summary>
        /// Event fired before filter drop down is hidden. 
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.CancelDropDownEventArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_FilterDropdownHiding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", CancelDropDownEventArgs.ClassName)]
        public string FilterDropdownHiding
        {
            get { return GetProperty(FilterDropdownHidingID); }
            set { SetProperty(FilterDropdownHidingID, value); }
        }
        /// <summary>
        /// Event fired after filter drop down is hidden. 
        /// <remarks> Function should receive 2 arguments: sender of Infragistics.Web.UI.WebDataGrid  type and eventArgs of Infragistics.Web.UI.DropDownEventArgs type </remarks>
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true)]
        [LocalizedDescription("LD_CV_FilterDropdownHidden")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor," + AssemblyRef.InfragisticsDesign, typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]

        [ClientSideEventArguments("sender", WebDataGrid.ClassName, "eventArgs", DropDownEventArgs.ClassName)]
        public string FilterDropdownHidden
        {
            get { return GetProperty(FilterDropdownHiddenID); }
            set { SetProperty(FilterDropdownHiddenID, value); }
        }
        /// <summary>
        /// Decides, per event index, whether raising the client event should post back to the
        /// server.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {


            // Only DataFiltering forces a postback, because filtering is applied on the server;
            // every other index falls through to the base behaviour.
            if (indexOfClientEventName == DataFilteringID)
            {
                // With partial updates on, the postback is asynchronous; otherwise it is a full
                // postback.
                return (this.Filtering.Grid.EnableAjax ? AutoPostBackFlag.Async : AutoPostBackFlag.On);
            }


            return base.PostBackAction(indexOfClientEventName);
        }
    }
}
