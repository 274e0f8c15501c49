/*
 * Runs rendering and state for one ContainerGrid band and leans on the main grid's bot for
 * anything the band leaves unset: style set name and path, embedded scripts and, for child bands,
 * client events. Child-grid script descriptors are registered before this grid's own.
 * SaveClientObjects writes the base objects, then the expand button, the collapse button and every
 * child descriptor. LoadClientObjects reads them back in that order and uses the "descCnt"
 * ViewState entry, set in SaveClientProperties, to skip the descriptors. LoadAdditionalClientState
 * applies the posted row expansion and grouped-row expansion changes, raising the main grid's
 * expand and collapse events.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.HelperControls;
using Infragistics.Web.UI.Framework.MobileInternal;
using System.Collections.Generic;
using Infragistics.Web.Shared;

namespace Infragistics.Web.UI.GridControls
{
	internal class ContainerGridBot : GridBot
	{
		/// <summary>
		/// CSS class name the registry returns for the stopper style. It stays null when
		/// HandlePreRender skips registration and is sent to the client as "szTRCl".
		/// </summary>
		string _sizeRowClass;
		/// <summary>
		/// {0} takes the registered row class. The child combinator "&gt;" limits the rule to cells
		/// of direct body rows.
		/// </summary>
		string _tdCssSelector = "TBODY>TR.{0}>TD";
		/// <summary>
		/// Descendant-selector form used for IE6, which does not support the "&gt;" child
		/// combinator.
		/// </summary>
		string _tdCssSelectorIE6 = "TBODY TR.{0} TD";
		/// <summary>
		/// Zeroes the border width, vertical padding and font size so cells in rows with this class
		/// add no visible height.
		/// </summary>
		string _stopperStyle = "border-width: 0px; padding-top: 0px; padding-bottom: 0px; font-size: 0px; height: auto;";

		/// <summary>
		/// Taken from element [1] of the posted client state in LoadAdditionalClientState. It stays
		/// null until then, or when the posted array has only one element.
		/// </summary>
		internal object[] _resizingInfos;

		private ContainerGrid _grid;

		/// <summary>
		/// The "as" cast leaves _grid null for a non-ContainerGrid, and every member that
		/// dereferences Grid would then throw NullReferenceException.
		/// </summary>
		public ContainerGridBot( IControlMain iControlMain ) : base( iControlMain )
		{
			_grid = iControlMain as ContainerGrid;
		}

		public override void HandlePreRender()
		{
			// The stopper class is registered only on full page loads, on this bot's callbacks, on
			// main grid callbacks, or while loading on demand. On any other AJAX postback
			// _sizeRowClass stays null.
			if ( AppSettings.IsAjaxPostBack == false || IsCallback == true || 
				Grid.MainGrid.RunBot.IsCallback == true || Grid.IsLoadingOnDemand == true )
			{
				_sizeRowClass = AppSettings.AppStylingManager.CssRegistry.Add( _stopperStyle, 
					UserAgent.IsIE6 ? _tdCssSelectorIE6 : _tdCssSelector, true );
			}

			base.HandlePreRender();
		}
		
		protected override void WriteClientEvents(StringBuilder builder)
		{
			// Only the top-level band renders its own client events. A child band renders the main
			// grid view's events, so handlers declared once reach every level. A child band with
			// no such events writes nothing.
			if (Grid.Band == Grid.MainGrid)
			{
				base.WriteClientEvents(builder);
				return;
			}
			else
			{
				RunBot topLevelGridRunBot = Grid.MainGrid.GridView.RunBot;

				if (topLevelGridRunBot.HasClientEvents)
				{
					topLevelGridRunBot.ClientEvents.Render(builder);
				}
			}
		}

		#region Public Properties

		public ContainerGrid Grid
		{
			get
			{
				return _grid;
			}
		}
		#endregion // Public Properties

		#region Protected Properties

			#region StyleSetName
		/// <summary>
		/// Gets and sets the name of the style set.
		/// </summary>
		public override string StyleSetName
		{
			get
			{
				// Null or empty in this band falls back to the main grid's style set name.
				if ( string.IsNullOrEmpty( base.StyleSetName ) )
					return Grid.MainGrid.RunBot.StyleSetName;
				else
					return base.StyleSetName;
			}
			set
			{
				base.StyleSetName = value;
			}
		}
			#endregion StyleSetName

		public override bool EnableEmbeddedJavaScript
		{
			get
			{
				// Always taken from the main grid. This band has no setting of its own.
				return Grid.MainGrid.RunBot.EnableEmbeddedJavaScript;
			}
		}
			#region StyleSetPath
		/// <summary>
		/// Gets and sets the path the the style set.
		/// </summary>
		public override string StyleSetPath
		{
			get
			{
				// Same fallback as StyleSetName: an unset path resolves to the main grid's path.
				if ( string.IsNullOrEmpty( base.StyleSetPath ) )
					return Grid.MainGrid.RunBot.StyleSetPath;
				else
					return base.StyleSetPath;
			}
			set
			{
				base.StyleSetPath = value;
			}
		}
			#endregion StyleSetPath

		#endregion Protected Properties

		protected internal override void PopulateScriptDescriptor(System.Web.UI.ScriptBehaviorDescriptor descriptor)
		{
			base.PopulateScriptDescriptor(descriptor);
			// Runs after the base population so these two values override whatever the base set.
			descriptor.Name = Grid.ID;
			descriptor.Type = "Infragistics.Web.UI.ContainerGrid";
		}

		protected override void RegisterScripts(System.Collections.Generic.List<System.Web.UI.ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);

			// The drag-and-drop script is added only while the main grid's group area is visible.
			// The hierarchical grid script below is added every time.
			if (Grid.MainGrid.GroupingSettings.GroupAreaVisibility == Visibility.Visible)
				scriptReferences.Add(Grid.RunBot.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igDragDrop.js"));

			scriptReferences.Add(Grid.RunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid.js", "Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid.js_obf", "igWebHierarchicalDataGrid.js"));
		}

		// we want to add the child descriptors as well
		public override void RegisterScriptDescriptors()
		{
			// Child grids' descriptors are registered before this grid's own descriptors.
			Grid.RegisterScriptDescriptorsForChildGrids();
			base.RegisterScriptDescriptors();
		}

		protected override void RegisterIScriptControlScript(Control c, ArrayList scripts)
		{
			// For the hierarchical grid band, an error template left from an earlier error is
			// reset whenever the grid is not currently in error.
			if ( Grid.Band is WebHierarchicalDataGrid )
			{
				if ( Grid.HasErrorTemplate && !Grid.IsError )
					Grid.ResetErrorTemplate( );
			}

			// Do not add ContainerGrid controls since these were added explicitly in RegisterScriptDescriptors (child bands).
			if ( c != null && c.GetType() != typeof(ContainerGrid) )
				base.RegisterIScriptControlScript(c, scripts);
		}
		
		/// <summary>
		/// Passes the attributes straight to the base implementation.
		/// </summary>
		public override string GetXAttributeString(params string[] attributes)
		{
			return base.GetXAttributeString( attributes );
		}

		/// <summary>
		/// Renders this bot's client state into a fresh builder and returns the text, so code
		/// outside the class can embed it.
		/// </summary>
		protected internal string GetClientStatePropsString()
		{
			StringBuilder sb = new StringBuilder();
			WriteClientState(sb);
			return sb.ToString();
		}

		protected override void SaveClientProperties()
		{
			// The short keys here are the names the client script reads these values under.
			WriteClientOnlyProperty( "cgxah", Grid.RunBot.XAttributeHash );
			WriteClientOnlyProperty( "mgId", Grid.MainGrid.ClientID );

			// Example: a band increment of 1 becomes 2 once grouping is enabled with at least one
			// grouped column and this grid has at least one grouped row.
			int cellIndexOffIncrement = Grid.CellIndexOffIncrement;

			if ( Grid.Band != null 
				&& Grid.Band.GroupingSettings.EnableColumnGroupingResolved
				&& Grid.Band.GroupingSettings.GroupedColumns.Count > 0 
				&& Grid.GroupedRows.Count > 0 )
			{
				cellIndexOffIncrement++;
			} 

			WriteClientOnlyProperty( "inccio", cellIndexOffIncrement );

			// Only enabled behaviors are counted. Four behaviors with one disabled send behCnt =
			// 3.
			int count = Grid.Behaviors.Count;
			for ( int i = 0; i < Grid.Behaviors.Count; i++ )
			{
				if ( Grid.Behaviors[ i ].Enabled == false )
					count--;
			}

			WriteClientOnlyProperty( "behCnt", count );

			// Stored in ViewState so LoadClientObjects can skip the same number of descriptor
			// objects on postback. It must equal the number of descriptors SaveClientObjects adds.
			ViewState[ "descCnt" ] = Grid.ChildDescriptors.Count;
			WriteClientOnlyProperty( "descCnt", Grid.ChildDescriptors.Count );

			// Use a JavaScriptSerializer which is capable of serializing a generic int collection.
			WriteClientOnlyProperty( "expRows", BaseGrid.JavaScriptSerializer.Serialize( Grid.VisibleChildGridRowIndecies ) );

			WriteClientOnlyProperty( "lvl", Grid.Level );
			WriteClientOnlyProperty( "grpRowCnt", Grid.GroupedRows.Count );
#pragma warning disable 0618
			// Compiler warning 0618, use of an obsolete member, is suppressed for this line only.
			// Without a band the value is false.
			WriteClientOnlyProperty( "grpingEnbl", Grid.Band != null ? Grid.Band.GroupingSettings.EnableColumnGroupingResolved : false );
#pragma warning restore 0618

			// An empty string is sent when this grid has no band.
			WriteClientOnlyProperty( "bandAdr", Grid.Band != null ? Grid.Band.BandIndexAddress : "" );

			WriteClientOnlyProperty( "szTRCl", _sizeRowClass );

			// "hmc" is written only when merging is needed. Otherwise the client gets no such key
			// at all.
			if ( Grid._needsMerging )
				WriteClientOnlyProperty( "hmc", true );
			
			WriteClientOnlyProperty("chldlsPop", ((IBand)Grid).EnableChildlessRowsPopulation);
			WriteClientOnlyProperty("emptRowIs", ((IBand)Grid).EnableEmptyRowIslands);

			base.SaveClientProperties();
		}

		protected override void SaveClientObjects(ArrayList propertyObjectList)
		{
			// Order matters: base objects, expand button, collapse button, then each descriptor.
			// LoadClientObjects reads them back by position.
			base.SaveClientObjects( propertyObjectList );

            propertyObjectList.Add(Grid.ExpandButton);

            propertyObjectList.Add(Grid.CollapseButton);
           
			foreach ( DescriptorObject descriptorObject in Grid.ChildDescriptors )
				propertyObjectList.Add( descriptorObject );
		}

		// Need a way of accessing this method from outside the class.
		internal void WriteClientObjectsInternal(StringBuilder sb, IEnumerable objects)
		{
			// Copies any enumerable into an ArrayList, the type WriteClientObjects accepts.
			ArrayList objs = new ArrayList();

			IEnumerator e = objects.GetEnumerator();
			while ( e.MoveNext() )
				objs.Add( e.Current );

			WriteClientObjects(sb, objs);
		}


		protected override int LoadClientObjects( object[] objects )
		{
			// i is the first index after the base objects. The buttons sit at i and i+1, and the
			// descriptors are skipped. With i = 3 and descCnt = 2 the method returns 7. A missing
			// "descCnt" counts as 0.
			int i = base.LoadClientObjects( objects );

			( (IClientState)Grid.ExpandButton ).LoadClientState( objects[ i ] as object[] );
			( (IClientState)Grid.CollapseButton ).LoadClientState( objects[ i + 1 ] as object[] );

			// Ignore the client descriptor objects
			int descCount = ViewState[ "descCnt" ] == null ? 0 : int.Parse( ViewState[ "descCnt" ].ToString() );

			return i + descCount + 2;
		}

        protected override void LoadAdditionalClientState(object state)
        {
            // Expected layout: [0] expanded rows, [1] resizing infos, [2] grouped rows, [3] state
            // handed to the base. State that is not an object array is ignored.
            object[] clientStateProps = state as object[];

            if (clientStateProps != null)
            {
                #region Expansion Changes and detailed message in case of Exception
                try
                {
                    // To load expansion changes after a multiple selected rows deletion in the row islands
                    // we need to ensure that the indeces of all rows which aren't deleted are processed
                    // before all the indeces of the rows that are deleted. So we assume that the expanded
                    // rows have come sorted in descending order of row indeces from the client side
                    object[] expandedArr = clientStateProps[0] as object[];
                    if (expandedArr != null)
                    {
                        if (clientStateProps.Length > 1)
                            _resizingInfos = clientStateProps[1] as object[];

                        for (int i = 0; i < expandedArr.Length; i++)
                        {
                            // Each entry is a dictionary holding an "idPair" dictionary and an
                            // "expanded" flag.
                            Dictionary<string, object> expandedRow = expandedArr[i] as Dictionary<string, object>;

                            IDPair idPair = new IDPair(expandedRow["idPair"] as Dictionary<string, object>);

                            #region Convert db-stored date values into client-stored string dates

                            // Key parts at positions listed in Grid._dateIndeces (matched as "j,"
                            // text) are turned from client date strings into server dates. Other
                            // string parts are URL-decoded, and non-strings are left as they are.
                            if (idPair.Key != null)
                            {
                                for (int j = 0; j < idPair.Key.Length; j++)
                                {
                                    if ((Grid.HasDateDataKey && Grid._dateIndeces.Contains(j + ",")))
                                    {
                                        idPair.Key[j] = Grid.ConvertClientStringToServerDate((string)idPair.Key[j]);
                                    }
                                    else if ( idPair.Key[j] != null && idPair.Key[j] is string )
                                    {
                                        idPair.Key[j] = System.Web.HttpUtility.UrlDecode( idPair.Key[j] as string );
                                    }
                                }
                            }

                            #endregion //Convert db-stored date values into client-stored string dates

                            // Entries whose row cannot be found from the id pair are ignored.
                            ContainerGridRecord row = Grid.Rows.FromIDPair(idPair);
                            if (row != null)
                            {
                                bool isExpanded = (bool)expandedRow["expanded"];
                                // Events fire only when the posted state differs from the row's
                                // current state. When they match and the row is collapsed, its row
                                // islands are cleared if the level is at or past
                                // InitialDataBindDepth (which must be 0 or more).
                                if (row.Expanded != isExpanded)
                                {
                                    if (isExpanded)
                                    {
                                        // If InitialDataBindDepth has been isEnabled and we're at or aster the
                                        // max level at which data was initially populated we need to populate data
                                        // first. This should occur asychronously.
                                        int maxInitialDepth = Grid.MainGrid.InitialDataBindDepth;
                                        // At or past the initial bind depth, a row with no islands
                                        // is populated first. If PopulateRecord fails, the row
                                        // stays collapsed and no expanded event is raised.
                                        if (maxInitialDepth >= 0
                                            && Grid.Level >= maxInitialDepth
                                            && row.RowIslands.Count == 0)
                                        {
                                            if (!Grid.PopulateRecord(row, true))
                                                isExpanded = false;
                                        }

                                        if (isExpanded)
                                        {
                                            row.Expanded = isExpanded;
                                            Grid.MainGrid.OnEventRowExpanded(row);
                                        }
                                    }
                                    else
                                    {
                                        row.Expanded = isExpanded;
                                        Grid.MainGrid.OnEventRowCollapsed(row);
                                    }
                                }
                                else if (!isExpanded && row.HasRowIslands
                                    && Grid.MainGrid.InitialDataBindDepth >= 0
                                    && Grid.Level >= Grid.MainGrid.InitialDataBindDepth)
                                    row.RowIslands.Clear();
                            }
                        }
                    }

                    if (clientStateProps.Length > 2)
                    {
                        object[] groupedRowsArr = clientStateProps[2] as object[];
                        if (groupedRowsArr != null)
                        {
                            for (int i = 0; i < groupedRowsArr.Length; i++)
                            {
                                Dictionary<string, object> row = groupedRowsArr[i] as Dictionary<string, object>;

                                // "indecies" is a path read from last to first. The last element
                                // indexes Grid.GroupedRows, and each earlier one indexes the
                                // previous group's ChildGroupRows. For example, [2, 0] resolves to
                                // GroupedRows[0].ChildGroupRows[2].
                                object[] rowIndecies = row["indecies"] as object[];

                                GroupedRecord groupedRow = null;
                                GroupedRecord prevGroupedRow = null;

                                for (int j = rowIndecies.Length - 1; j >= 0; j--)
                                {
                                    int rowIndex = (int)rowIndecies[j];

                                    if (prevGroupedRow == null)
                                        groupedRow = Grid.GroupedRows[rowIndex];
                                    else
                                        groupedRow = prevGroupedRow.ChildGroupRows[rowIndex];

                                    prevGroupedRow = groupedRow;
                                }

                                // An empty index path leaves groupedRow null, and that entry is
                                // skipped.
                                if (groupedRow != null)
                                    groupedRow.Expanded = (bool)row["expanded"];
                            }
                        }
                    }

                    if (clientStateProps.Length > 3)
                    {
                        // The fourth element is handed to the base as its own additional state.
                        base.LoadAdditionalClientState(clientStateProps[3]);
                    }
                }

                catch (Exception)
                {
                    // Any failure above sets the main grid view's error flag only when it has an
                    // error template and AJAX is off. Otherwise the exception is rethrown with its
                    // stack trace intact.
                    if (Grid.MainGrid.GridView.HasErrorTemplate && !Grid.MainGrid.EnableAjax)
                        Grid.MainGrid.GridView.IsError = true;
                    else
                        throw;
                }
                #endregion //Expansion Changes and detailed message in case of Exception
            }
        }

		protected override bool SupportsAjaxIndicator
		{	get	{ return false; }	}

		/// <summary>
		/// Let's disable the viewstate of each literal on the template
		/// </summary>
		/// <param name="tc"></param>
		protected override void TemplateInstantiated(TemplateContainer tc)
		{
			// let's look for these literals and disable their viewstates
			base.TemplateInstantiated(tc);
			// Only children whose exact type is DataBoundLiteralControl lose view state.
			// Subclasses and other controls keep theirs.
			for (int i = 0; i < tc.Controls.Count; i++ ) 
				if ( tc.Controls[ i ].GetType() == typeof( System.Web.UI.DataBoundLiteralControl ) )
				{
					tc.Controls[ i ].EnableViewState = false;
				}			
		}
	}
}
