using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents an instance of GridRecord that has a separate dynamic area above
	/// the record itself.
	/// </summary>
	/// <remarks>
	/// The more typical scenario for using this type of GridRecord is to represent the dynamic
	/// record area as a series of child grids in a hierarchical (i.e. multi-banded) relationship.
	/// Thus, by having child grids dynamically added to one parent grid, the user gets the
	/// experience of scrolling down through a tree.  In this scenario, a 
	/// <see cref="WebDataGrid"/> would act as the parent and only one row of the parent grid
	/// would be displayed at one time.  As the user scrolled down, each record, or row of the 
	/// parent,  would be replaced by a distinct set of child grids.  Through delegation, these child
	/// grids will correspond to child sets of data in an underlying data structure that is two-dimmensional
	/// and relational, such as a data base set.
	/// </remarks>
	public class ContainerGridRecord : GridRecord, IHierarchicalDataObject, IXPathDataNavigableParent
	{
        private ContainerGrid _ownerControl;
        private ContainerGridCollection _rowIslands;
        private bool _populated;
        private string _rowIslandHTML;
        private const string EXPANDED = "P0";
        private bool? _allEmptyKids = null;
        private string _dataPath = string.Empty;
        private int _spanCount = -1;

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">The <see cref="ContainerGrid"/> that owns this instance.</param>
		public ContainerGridRecord(ContainerGrid owner)
			: base()
		{
            _ownerControl = owner;

            // Rows are expanded from InitialExpandDepth only on the first request; on a postback
            // the expanded state comes from view state.
            if(owner.Page != null && !owner.Page.IsPostBack)
            {
                // A depth of -1 expands every level. Otherwise, with a depth of 2, levels 0 and 1
                // start expanded.
                if(owner.MainGrid.InitialExpandDepth == -1 || owner.Level < owner.MainGrid.InitialExpandDepth)
			{
				Expanded = true;
			}
			}
		}

		/// <summary>
		/// Gets the Container
		/// </summary>
		internal ContainerGrid OwnerControl
		{
			get { return _ownerControl; }
		}
		
		/// <summary>
		/// Used internally by framework to set the data path of this row.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public string DataPath
		{
            get 
            {
                // The field takes priority over view state. View state is used only while the
                // field is empty, for example after a postback reload.
                if (ViewState["DataPath"] != null && string.IsNullOrEmpty( _dataPath ) )
                {
                    return ViewState["DataPath"] as string;
                }

                return _dataPath;
            }

            set 
            {
                _dataPath = value;
                ViewState["DataPath"] = value;
                this.NotifyPropertyChange();
            }
		}

        /// <summary>
        /// Internally set to true when this container gets populated
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Populated
        {
            // An expanded row always counts as populated, whatever was assigned.
            get { return _populated || Expanded; }

            set { _populated = value; }
        }

        /// <summary>
        /// Whether this record has child grids from datasource
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEmptyParent
        {
            get
            {
                // If nothing was stored, the row is treated as having children.
                if (ViewState["isEmptyParent"] == null)
                {
                    return false;
                }

                return (bool)ViewState["isEmptyParent"];
            }

            set
            {
                ViewState["isEmptyParent"] = value;
                NotifyPropertyChange(); 
            }
        }

		/// <summary>
		/// Gets the level of the instance.
		/// Level of zero means this instance represents a record of an IHierarchicalDataSource.
		/// A level 1 row means it is a row in a grid that is a child grid of an IHierarchicalDataSource row.
		/// A level 2 row is a row individually represented as either a <see cref="ContainerGridRecord"/> 
		/// or a <see cref="GridRecord"/> (depending on the <see cref="IBand.ContainerGridMode"/> property) in a grid collection contained by a grid that
		/// is child to another grid that represents a record of an IHierarchicalDataSource.
		/// Etc. for all the other Levels that can exist in an LOD configuration.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Level
		{
			get
			{
				return _ownerControl.Level;
			}
		}

		/// <summary>
		/// Get property count. This property returns the count of properties on this class.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				// This must stay in step with the number of values the record stores through
				// GetValue and SetValue.
				return 4;
			}
		}

		/// <summary>
		/// Determine whether to serialize the Expanded property.
		/// </summary>
		/// <returns>True if Expanded property should be serialized, otherwise false (the property has changed).</returns>
		protected bool ShouldSerializeExpanded()
		{
			return true;
		}

        /// <summary>
		/// Gets/sets whether the container grid itself is expanded.
		/// A container grid can have the parent indicate its container grid is expanded(true) while the container grid may contain a row island that is collapsed.
		/// </summary>
		public bool Expanded
		{
			get
			{
				return GetValue(ContainerGridRecord.EXPANDED, false);
			}
			set
			{
				// The old value is read before it is overwritten so that collapse, expand and
				// changed transitions can be detected.
				bool wasValue = Expanded;

				SetValue(ContainerGridRecord.EXPANDED, value);

				int initialDataBindDepth = this.OwnerControl.MainGrid.InitialDataBindDepth;

				// The collapsing event fires only on a real true-to-false change, and fires after
				// the value is already stored.
				if (wasValue && !value)
				{
                    this.OwnerControl.MainGrid.BehaviorEvents.OnRowCollapsing(this);

					// Below the on-demand data-binding depth, child islands are dropped on
					// collapse so that they are rebuilt the next time the row expands.
					if (initialDataBindDepth >= 0 && 
						this.OwnerControl.Level >= initialDataBindDepth)
					{
						// We're collapsing. If we need to clean up the potential kids, blow away 
						// our table on collapse.
						this.RowIslands.Clear();
					}
				}
				else if (!wasValue && value &&
					initialDataBindDepth >= 0 &&
					this.OwnerControl.Level >= initialDataBindDepth &&
					this.RowIslands.Count == 0 &&
                    this.IsEmptyParent)
				{
					// if we're expanding a container row, and the view supports 
					// a setup where we only populated the stuff under an container
					// row if the container was expanded, and we are at the point of never 
					// embellishing the item, and this container item does not already have 
					// kids, go ahead and put the kid in.
					this.OwnerControl.PopulateRecord(this, false);
				}

				if (value != wasValue)
				{
					NotifyPropertyChange();

					// A record that is not placed yet (index -1) changes without raising the
					// expanded-changed event.
					if (this.OwnerControl != null && this.Index > -1)
						this.OwnerControl.BehaviorEvents.OnContainerGridRecordExpandedChanged(this);
				}
			}
		}

        /// <summary>
        /// Gets/sets the key values of this ContainerGridRecord.
        /// </summary>
        public override object[] DataKey
        {
            get
            {
                // If the base key is gone, for example after a postback without data binding, the
                // copy kept in view state is returned.
                if (ViewState["DataKey"] != null && base.DataKey == null)
                {
                    return ViewState["DataKey"] as object[];
                }

                // Each read stores the current key so that it survives the next postback.
                ViewState["DataKey"] = base.DataKey;

                return base.DataKey;
            }
        }

		/// <summary>
		/// Returns whether the instance has been given an instance of a ContainerGridCollection.
		/// </summary>
		public bool HasRowIslands
		{
			get
			{
				// This is checked instead of RowIslands, because reading RowIslands creates the
				// collection.
				return null != _rowIslands;
			}
		}

		/// <summary>
		/// Gets the ContainerGridCollection (collection of <see cref="ContainerGrid"/>s) that represent child data of the row this instance represents.
		/// If the ContainerGridCollection does not exist, it is instantiated at this point.
		/// </summary>
		public ContainerGridCollection RowIslands
		{
			get
			{
				if (null == _rowIslands)
				{
					_rowIslands = new ContainerGridCollection(this) ;
				}
				return _rowIslands;
			}
		}

		/// <summary>
		/// Gets the ContainerGridRecordCollection object that owns this instance of ContainerGridRecord.
		/// </summary>
        public new ContainerGridRecordCollection Owner
		{
			get
            {
                return (ContainerGridRecordCollection)base.Owner;
            }
		}

		/// <summary>
		/// Causes all rows of all child grids to expand.
		/// </summary>
		public void ExpandChildren()
		{
			// The row is expanded before its islands are walked, so on-demand population can add
			// child grids for the recursion to visit.
			Expanded = true;
			foreach (ContainerGrid grid in RowIslands)
				foreach (ContainerGridRecord row in grid.Rows)
					row.ExpandChildren();
		}

        /// <summary>
        /// Causes all the ancestors of this row the expand.
        /// </summary>
        public void ExpandAnscestors()
        {
            // Recursion stops at the top-level grid, which has no parent row.
            if (this.OwnerControl != null && this.OwnerControl.ParentRow != null)
            {
                this.OwnerControl.ParentRow.Expanded = true;
                this.OwnerControl.ParentRow.ExpandAnscestors();
            }
        }

        /// <summary>
		/// Causes all rows of all child grids to collapse.
		/// </summary>
		public void CollapseChildren()
		{
			// Collapsing first may clear the islands when the row is below the bind depth, and
			// then the loop visits nothing.
			Expanded = false;
			foreach (ContainerGrid grid in RowIslands)
				foreach (ContainerGridRecord row in grid.Rows)
					row.CollapseChildren();
		}

        /// <summary>
        /// Causes all the ancestors of this row to collapse.
        /// </summary>
        public void CollapseAncestors()
        {
            if (this.OwnerControl != null && this.OwnerControl.ParentRow != null)
            {
                this.OwnerControl.ParentRow.Expanded = false;
                this.OwnerControl.ParentRow.CollapseAncestors();
            }
        }

		/// <summary>
		/// Returns an existing or new ContainerGrid for this instance
		/// based on simply the dataMember (a single string corresponding to 
		/// the dataMember of an IRelatingJoinedListData).
		/// </summary>
		/// <param name="dataMember">The name of the child data set corresponding to this instance.</param>
		/// <returns>A ContainerGrid to represent the child data set corresponding to the dataMember.</returns>
		internal ContainerGrid GetRowIsland(string dataMember)
		{
			// An existing island is reused by data member only, so at most one island per data
			// member is created here.
			ContainerGrid g = this.RowIslands.FindByDataMember(dataMember) ;
			if (null == g)
			{
                WebHierarchicalDataGrid wg = this._ownerControl.MainGrid;
				g = new ContainerGrid(wg, this.RowIslands, null);
                g.ClientIDMode = System.Web.UI.ClientIDMode.AutoID;
				g.DataMember = dataMember;
				// Child grids sit one level below the row that owns them.
				g.Level = this.Level + 1;
				this.RowIslands.Add(g);

                // The creation event fires after the grid is in the collection, so handlers can
                // see its parent.
                wg.OnRowIslandCreated(new RowIslandEventArgs(g));
			}
			return g;
		}

		/// <summary>
		/// Returns an existing or new ContainerGrid for this instance
		/// based on the dataMember, key and rootRelative, which
		/// information is specific to the <see cref="BandCollection"/> configuration.
		/// </summary>
		/// <param name="band">The configuration info for the band that this container grid will represent.</param>
		/// <returns>A ContainerGrid to represent the child data set corresponding to the specified band.</returns>
		internal ContainerGrid GetRowIsland(IBand band)
		{
			// The match is on data member alone; the band's key is not compared.
			ContainerGrid g = this.RowIslands.FindByDataMember(band.DataMember);
			if (g == null)
			{
				WebHierarchicalDataGrid wg = this._ownerControl.MainGrid;
				g = new ContainerGrid(wg, this.RowIslands, band);
                g.ClientIDMode = System.Web.UI.ClientIDMode.AutoID;
				g.DataMember = band.DataMember;
				g.Level = this.Level + 1;
				this.RowIslands.Add(g);

                wg.OnRowIslandCreated(new RowIslandEventArgs(g));
            }
			return g;
		}
	
		/// <summary>
		/// Returns the HTML for a row of one column that would be appended after the bottom-most
		/// record border.
		/// </summary>
		/// <returns>A string representing HTML.</returns>
		internal string GetRowIslandEndHTML()
		{
			return "</div></td></tr>";
		}

		/// <summary>
		/// Returns the HTML for a row of one column that 
		/// has a Div (as part of the one column) of a size that
		/// will not exceed the bounds of the WebDataGrid 
		/// (even if the actual content is larger than the Div).
		/// </summary>
		/// <returns>A string representing HTML.</returns>
		internal string GetRowIslandStartHTML()
		{
            // The HTML is built once per record and cached. Later changes to expansion, grouping
            // or columns are not reflected until the record is recreated.
            if (this._rowIslandHTML == null) 
            {

                // When rows are grouped, an extra indent cell is emitted so that the island lines
                // up with the grouped data.
                bool useFirstTD = OwnerControl.Band != null && OwnerControl.Band.GroupingSettings.EnableColumnGroupingResolved && OwnerControl.GroupedRows.Count > 0;

                int indentFactor = OwnerControl.Band != null ? OwnerControl.Band.GroupingSettings.IndentationFactorResolved : 0;

                this._rowIslandHTML = string.Format(
                    "<tr {0}=\"{1}\" style=\"{2}\">{3}<td colspan=\"{4}\" class=\"{5}\" style=\"overflow:visible;\"><div {6}>",
                    OwnerControl.RunBot.XAttribute,
                    this.RowIslandXAttribute,
                    this.RowIslandStyle,
                    useFirstTD ? string.Format( "<td style=\"width:{0}px;\" class=\"{1}\"></td>", indentFactor > 0 ? this.OwnerControl.GroupByExpansionTDWith * indentFactor : 20 , this.OwnerControl.MainGrid.RunBot.StyleBot.GetStyleClassString( (int)GridStyles.HeaderIndent ) ) : "",
                    this.SpanCount,
                    this.ExpAreaCssClassResolved,
                    "");
            }

            return this._rowIslandHTML;
		}

		/// <summary>
		/// Causes the record to re-render.
		/// </summary>
		protected internal override void NotifyPropertyChange()
		{
			if (null != this.Owner)
                this.Owner.MarkRecordChange(this.Index);
		}

		/// <summary>
		/// For internal context, this property resolves the cached ID of the RowIsland attribute
		/// that will represent this instance.
		/// </summary>
		private string RowIslandXAttribute
		{
			get
			{
				return this.OwnerControl.RunBot.GetXAttributeValue
					(
						new string[] { "mkr", "rowIsland", "adr", this.RenderIndex.ToString(), "type", "rowIsland" }
					);
			}
		}

        internal bool AllEmpty
        {
            get
            {
                // The result is computed once and cached on the record.
                if (_allEmptyKids == null)
                {
                    _allEmptyKids = false;

                    if (OwnerControl.HasBand)
                    {
                        // Islands count as all empty only when childless rows are populated and
                        // empty islands are not shown.
                        if(OwnerControl.Band.EnableChildlessRowsPopulation && ! OwnerControl.Band.EnableEmptyRowIslands)
                        {
                            for(int i = 0; i < RowIslands.Count; i++)
                            {
                                // Any island with rows stops the loop and leaves the result false.
                                // With no islands the loop never runs, so the result is false.
                                if(RowIslands[i].Rows.Count > 0)
                                    break;

                                if(i == (RowIslands.Count - 1))
                                    _allEmptyKids = true;
                            }
                        }
                    }
                }

                return (bool)_allEmptyKids;
            }
        }

		/// <summary>
		/// For internal context, this property resolves the CSS Style string of the HTML
		/// BODY element of the RowIsland (a Container Grid).
		/// </summary>
		private string RowIslandStyle
		{
			get
			{
                // A collapsed row, or one whose islands are all empty, renders its island row
                // hidden.
                if (!Expanded || AllEmpty)
					return "display:none;";
				else
					return string.Empty;
			}
		}

		private int SpanCount
		{
			get
			{
                if (_spanCount == -1)
                {
                    // The count starts at 1 for the expansion cell and adds 1 for each visible
                    // field. For example, 3 visible fields give 4, plus any extra columns that
                    // handlers report.
                    _spanCount = 1;

                    foreach (GridField f in OwnerControl.Fields)
                    {
                        if (!f.Hidden && !f.HiddenByParent)
                            _spanCount++;
                    }

                    // The value is cached after the first call, so the span-calculating event runs
                    // once per record.
                    _spanCount += OwnerControl.BehaviorEvents.OnContainerGridSpanCalculating();
                }
            
                return _spanCount;
			}
		}

        private string ExpAreaCssClassResolved
        {
            get
            {
                return OwnerControl.MainGrid.RunBot.StyleBot.GetStyleClassString((int)GridStyles.DataArea, OwnerControl.ExpandableAreaCssClass);
            }
        }

		/// <summary>
		/// Provides a hashtable of attributes for the the serializer/renderer to render.
		/// </summary>
		/// <param name="attributes">Name-Value pairs of strings that are attributes serialized for rendering.</param>
		protected override void GenerateAttributes(Hashtable attributes)
		{
			base.GenerateAttributes (attributes);
			attributes["xAttr"] = this.RowIslandXAttribute;
			attributes["IsExpanded"] = this.Expanded.ToString();
			attributes["IsEmptyParent"] = this.IsEmptyParent.ToString();
            // HasRowIslands is used so that rendering does not create an empty collection.
            attributes["chlGCnt"] = this.HasRowIslands ? this.RowIslands.Count.ToString() : "0";
			attributes["AllEmptyKids"] = this.AllEmpty.ToString();
            attributes["Populated"] = this.Populated.ToString();
            attributes["DataPath"] = this.DataPath;
            attributes["cntnrStyle"] = RowIslandStyle;
            attributes["expAreaCss"] = ExpAreaCssClassResolved;
            attributes["spanCount"] = SpanCount.ToString();
		}

		/// <summary>
		/// Returns the ViewState string for saved state.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// The entry order, with base state first and islands second, must match LoadViewState.
			return new ArrayList(2)
			{
                base.SaveViewState(),
				this.HasRowIslands ? ((System.Web.UI.IStateManager)this.RowIslands).SaveViewState() : null
			};
		}

		/// <summary>
		/// Arrange the object state based on the results of SaveViewState.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			ArrayList list = (ArrayList)savedState;
            base.LoadViewState(list[0]);
            // Islands are created on load only if state was saved for them.
            if(list[1] != null)
            ((System.Web.UI.IStateManager)this.RowIslands).LoadViewState(list[1]);
		}

		/// <summary>
		/// Cause the object to track its own changes.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			// The field is checked so that tracking does not create the collection.
			if (null != this._rowIslands)
				((System.Web.UI.IStateManager)this.RowIslands).TrackViewState();
		}

        #region IXPathDataNavigable
        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            // The islands come after the record's items in navigation, and only when at least one
            // island exists.
            if(item is ControlDataItemCollection && HasRowIslands && RowIslands.Count > 0)
                return RowIslands;

            return null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            if(item is ContainerGridCollection)
                return Items;

            return null;
        }
        #endregion

    }
}
