using System;
using System.ComponentModel;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Describes public event Properties and Methods for the WebDataGrid.
	/// </summary>
	public class GridHierarchicalBehaviorEvents
	{
		#region Ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public GridHierarchicalBehaviorEvents()
		{
			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GridHierarchicalBehaviorEvents(WebHierarchicalDataGrid owner)
		{
			_grid = owner;
		}

		#endregion

		#region Properties

		/// <summary>
		/// These attributes are placed before the XML comment, so the summary is not attached as
		/// documentation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		/// <summary>
		/// Returns the WebDataGrid instance that owns this behaviors event handler member.
		/// </summary>
		public WebHierarchicalDataGrid Grid
		{
			get
			{
				return _grid;
			}
		}

		#endregion

		#region Fields

		private WebHierarchicalDataGrid _grid;

		#endregion

		#region Events

		#region RowCollapsing

        public delegate void RowCollapsingHandler(object sender, RowCollapsingEventArgs e);

        public class RowCollapsingEventArgs : EventArgs
        {
            private ContainerGridRecord _row;
		    private GroupedRecord _grpRow;

		    /// <summary>
		    /// Only one of Row or GroupedRow is set, depending on which constructor is used; the
		    /// other stays null.
		    /// </summary>
		    public RowCollapsingEventArgs(ContainerGridRecord row)
		    {
		        _row = row;
		    }

		    public RowCollapsingEventArgs(GroupedRecord grpRow)
		    {
		        _grpRow = grpRow;
		    }



		    public ContainerGridRecord Row
			{
				get
				{
					return _row;
				}
			}

            public GroupedRecord GroupedRow
		    {
		        get
		        {
		            return _grpRow;
		        }
		    }
		}

		/// <summary>
		/// Event that is fired when the RowCollapsing event is being handled.
		/// </summary>
        public event RowCollapsingHandler RowCollapsing;

		/// <summary>
		/// Returns 'true' if there are one or more handlers attached to the RowCollapsing event; that is, if RowCollapsing != null.
		/// </summary>
		public bool RowCollapsingHandled
		{
			get { return RowCollapsing != null; }
		}

		/// <summary>
		/// Called if a the RowCollapsing event happened.
		/// </summary>
		/// <param name="row">The actual object that <b>will</b> collapse when the event is handled.</param>
		public void OnRowCollapsing(ContainerGridRecord row)
		{
			if (RowCollapsingHandled)
			{
				RowCollapsingEventArgs e = new RowCollapsingEventArgs(row);
			    // The grid is the sender. The event fires before the collapse is finished, but
			    // handlers cannot cancel it.
			    RowCollapsing(Grid, e);
			}
		}

		/// <summary>
		/// Called if a the RowCollapsing event happened.
		/// </summary>
		/// <param name="row">The actual object that <b>will</b> collapse when the event is handled.</param>
		public void OnRowCollapsing(GroupedRecord row)
		{
			if (RowCollapsingHandled)
			{
				RowCollapsingEventArgs e = new RowCollapsingEventArgs(row);
			    RowCollapsing(Grid, e);
			}
		}

		#endregion

		#region ShowFooterChanged

        public delegate void ShowFooterChangedHandler(object sender);

        /// <summary>
        /// Event that is fired when the ShowFooter event is being handled.
        /// </summary>
        public event ShowFooterChangedHandler ShowFooterChanged;

        /// <summary>
        /// Returns 'true' if there are one or more handlers attached to the ShowFooterChanged event; that is, if ShowFooterChanged != null.
        /// </summary>
        public bool ShowFooterChangedHandled
        {
            get { return ShowFooterChanged != null; }
        }

        /// <summary>
        /// Called if a the ShowFooterChanged event happened.
        /// </summary>
        public void OnShowFooterChanged(IBand band)
        {
            if (ShowFooterChangedHandled)
                ShowFooterChanged(band);
        }

		#endregion

		#region ShowHeaderChanged

        public delegate void ShowHeaderChangedHandler(object sender);

        /// <summary>
        /// Event that is fired when the ShowHeader event is being handled.
        /// </summary>
        public event ShowHeaderChangedHandler ShowHeaderChanged;

        /// <summary>
        /// Returns 'true' if there are one or more handlers attached to the ShowHeaderChanged event; that is, if ShowHeaderChanged != null.
        /// </summary>
        public bool ShowHeaderChangedHandled
        {
            get { return ShowHeaderChanged != null; }
        }

        /// <summary>
        /// Called if a the ShowHeaderChanged event happened.
        /// </summary>
        public void OnShowHeaderChanged(IBand band)
        {
            if (ShowHeaderChangedHandled)
                ShowHeaderChanged(band);
        }

		#endregion

		#region GroupedColumnAdded

        public delegate void GroupedColumnAddedHandler(object sender, GroupedColumnAddedEventArgs e);

        public class GroupedColumnAddedEventArgs : EventArgs
		{
		    private GroupedColumn _groupedColumn;

		    public GroupedColumnAddedEventArgs(GroupedColumn groupedColumn)
		    {
		        _groupedColumn = groupedColumn;
		    }

		    public GroupedColumn GroupedColumn
		    {
		        get
		        {
		            return _groupedColumn;
		        }
		    }
		}

		/// <summary>
		/// Event that is fired when the GroupedColumnAdded event is being handled.
		/// </summary>
        public event GroupedColumnAddedHandler GroupedColumnAdded;

		/// <summary>
		/// Returns 'true' if there are one or more handlers attached to the GroupedColumnAdded event; that is, if GroupedColumnAdded != null.
		/// </summary>
		public bool GroupedColumnAddedHandled
		{
			get { return GroupedColumnAdded != null; }
		}

		/// <summary>
		/// Called if a the GroupedColumnAdded event happened.
		/// </summary>
		/// <param name="groupedColumn">The actual object that<b>will be</b> added</param>
		public void OnGroupedColumnAdded(GroupedColumn groupedColumn)
		{
			if (GroupedColumnAddedHandled)
			{
				GroupedColumnAddedEventArgs e = new GroupedColumnAddedEventArgs(groupedColumn);
                // The event is raised only when OnGroupedColumnAdded is called; nothing in this
                // file calls it.
                GroupedColumnAdded(Grid, e);
			}
		}

		#endregion

		#region InternalGroupedColumnsChanging

        public class GroupedColumnsChangingInternalEventArgs : EventArgs
		{
		    private IBand _band;

		    public GroupedColumnsChangingInternalEventArgs(IBand band)
		    {
		        _band = band;
		    }

		    public IBand Band
		    {
		        get
		        {
		            return _band;
		        }
		    }
		}

        public delegate void GroupedColumnsChangingHandler(object sender, GroupedColumnsChangingInternalEventArgs e);

        /// <summary>
        /// Event that is fired when the GroupedColumnsChanging event is being handled.
        /// </summary>
        public event GroupedColumnsChangingHandler GroupedColumnsChanging;

        /// <summary>
        /// Returns 'true' if there are one or more handlers attached to the GroupedColumnsChanging event; that is, if GroupedColumnsChanging != null.
        /// </summary>
        public bool GroupedColumnsChangingHandled
        {
            get { return GroupedColumnsChanging != null; }
        }

        /// <summary>
        /// Called if a the GroupedColumnsChanging event happened.
        /// </summary>
        /// <param name="band">The real band that notifies a change in the collection</param>
        public void OnGroupedColumnsChanging(IBand band)
        {
            if (GroupedColumnsChangingHandled)
            {
                GroupedColumnsChangingInternalEventArgs e = new GroupedColumnsChangingInternalEventArgs(band);
                // This event is raised from GroupedColumns whenever grouped columns are inserted
                // or removed.
                GroupedColumnsChanging(Grid, e);
            }
        }

		#endregion

		#endregion
	}
}
