/*
 * Bridges the WebDataTree control and its client script: it registers scripts, writes the tree's
 * settings, CSS classes, selected and checked addresses and, with client rendering, the whole node
 * hierarchy as a script literal, then reads the client's state back on postback. LoadClientData
 * loads node properties, replays the client's add, remove, move, copy and drop change log through
 * the nested CommandExecuter, captures the old selected and checked nodes and loads the
 * transaction list. AllNodesSnapshot maps addresses from before the change log to nodes, so
 * transaction entries still find nodes after the change log has moved them. FormatCollectionEvent
 * turns transaction entries into pairs on EventList, keyed by a property index or by the added,
 * removed or dropped ids. RaisePostDataChangedEvent later dispatches the pairs it recognises to
 * the matching WebDataTree event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Text;

using Infragistics.Web.ClientFramework;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Transactions;
using Infragistics.Web.UI.Framework.API;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.LayoutControls;

namespace Infragistics.Web.UI.NavigationControls
{
	#region DataTreeBot

	public class DataTreeBot : NavBot
	{
		#region Members

		private WebDataTree _dataTree;
		/// <summary>
		/// Selection captured in LoadClientData after the change log ran but before the transaction
		/// list applied property changes; selection events report it as the old selection.
		/// </summary>
		private List<DataTreeNode> _oldSelectedNodes;
		/// <summary>
		/// Checked nodes captured at the same point; check-box events report them as the old
		/// checked set.
		/// </summary>
		private List<DataTreeNode> _oldCheckedNodes;
		/// <summary>
		/// Raw __EVENTARGUMENT of the current postback, stored by HandleLoadPostData and parsed by
		/// the Clicked branch of FormatCollectionEvent.
		/// </summary>
		private string PostArguments = null;
		/// <summary>
		/// Keys for EventList pairs that carry node-range and drop events rather than a node
		/// property index; RaisePostDataChangedEvent matches on these values.
		/// </summary>
		private const int NodeAddedID = 21;
		private const int NodeRemovedID = 22;
		private const int NodeDroppedID = 23;
		/// <summary>
		/// Image names resolved through StyleBot and sent to the client as the move and copy drop
		/// images.
		/// </summary>
		private const string ArrowDropImage = "ig_tree_move.gif";
		private const string PlusDropImage = "ig_tree_copy.gif";

		/// <summary>
		/// Set by LoadAdditionalClientState: element 0 is the array of command strings, element 1
		/// the per-address client property dictionary that Add commands read.
		/// </summary>
		private object[] _changeLog;
		/// <summary>
		/// Dictionary of scroll settings from the client, written back unchanged as client-only
		/// properties by SaveClientProperties.
		/// </summary>
		private object _scrollState;

		#endregion Members

		#region Constructor

		public DataTreeBot(IControlMain iControlMain) : base(iControlMain)
		{
			// An as-cast: a control that is not a WebDataTree leaves _dataTree null, and almost
			// every member here dereferences it.
			_dataTree = iControlMain as WebDataTree;
		}

		#endregion Constructor

		#region Properties (Public)

		protected WebDataTree DataTree
		{
			get { return _dataTree; }
		}

		#endregion Properties

		#region Methods (Public)

		protected internal override void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
		{
			base.PopulateScriptDescriptor(descriptor);

			// The client component is registered under the control's server ID and created as the
			// Infragistics.Web.UI.WebDataTree script type.
			descriptor.Name = Control.ID;
			descriptor.Type = "Infragistics.Web.UI.WebDataTree";
		}

		#endregion Methods

		#region Methods (Protected)

		protected override void RegisterScripts(System.Collections.Generic.List<ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);

			scriptReferences.Add(this.ResolveScriptReference(
									  "Infragistics.Web.UI.SharedScripts",
									  "Infragistics.Web.UI.SharedScripts_obf",
									  "igAnimation.js")
								  );

			// The drag-drop script is only registered when the tree can be dragged from or dropped
			// on, the same test SaveClientProperties uses before writing the drag-drop settings.
			if (_dataTree.DragDropSettings.EnableDragDrop ||
				_dataTree.DragDropSettings.AllowDrop)
			{
				scriptReferences.Add(this.ResolveScriptReference(
										  "Infragistics.Web.UI.SharedScripts",
										  "Infragistics.Web.UI.SharedScripts_obf",
										  "igDragDrop.js")
									  );
			}

			scriptReferences.Add(this.ResolveScriptReference(
									  "Infragistics.Web.UI.NavigationControls.WebDataTree.js",
									  "Infragistics.Web.UI.NavigationControls.WebDataTree.js_obf",
									  "igWebDataTree.js")
								  );

			scriptReferences.Add(this.ResolveScriptReference(
									  "Infragistics.Web.UI.NavigationControls.WebDataTree.js",
									  "Infragistics.Web.UI.NavigationControls.WebDataTree.js_obf",
									  "igWebDataTreeNode.js")
								  );
		}

		protected internal void WriteClientProperties(StringBuilder builder)
		{
			base.WriteClientProperties(builder);
		}

		protected override void SaveClientCollections(System.Collections.ArrayList collectionList)
		{
			base.SaveClientCollections(collectionList);

			// Add Top-Level Nodes
			System.Collections.ArrayList treeNodes = _dataTree.AllNodes;
			// The tree's AllNodes list goes to the base as one collection; LoadClientCollections
			// reads the matching client entries back from data[0].
			collectionList.Add(treeNodes);
		}

		/// <summary>
		/// Walks the client node dictionaries depth first, resolving each by its FullAddress and
		/// descending only into a non-empty Nodes array.
		/// </summary>
		private void LoadNodePropsRecursive(object[] items)
		{
			foreach (Dictionary<string, object> nodeProperties in (System.Collections.IEnumerable)items)
			{
				DataTreeNode node = ResolveItem(nodeProperties["FullAddress"] as string) as DataTreeNode;

				// Recursively do all nested nodes
				if (nodeProperties.ContainsKey("Nodes") && ((object[])nodeProperties["Nodes"]).Length != 0)
				{
					LoadNodePropsRecursive((object[])nodeProperties["Nodes"]);
				}
			}
		}

		public override void LoadClientData()
		{

			// The flag makes the body run once per request even if this method is called again.
			if (!_loadClientDataCalled)
			{


				// Order matters: client collections fill AllNodesSnapshot under pre-change
				// addresses, and LoadAdditionalClientState sets _changeLog, both before
				// ExecuteChangeLog replays the structural changes.
				if (CollectionData != null)
					LoadClientCollections(CollectionData);

				if (AdditionalClientState != null)
					LoadAdditionalClientState(AdditionalClientState);

				if (IsClientStateDirty)
					ExecuteChangeLog();

				// Captured after structural changes but before the transaction list applies
				// property changes, so these are the old sets that selection and check events
				// report.
				_oldSelectedNodes = _dataTree.SelectedNodes;
				_oldCheckedNodes = _dataTree.CheckedNodes;

				// The defer decision is cached in _deferLoadPostDataProcessing and passed on to
				// LoadTransactionList.
				_deferLoadPostDataProcessing = DeferLoadPostDataProcessing;
				LoadTransactionList(_deferLoadPostDataProcessing);

				// With single selection, two selected nodes means the earlier one must give way:
				// e.g. A was selected and the client selected B, so SelectedNodes holds A and B
				// and A is deselected here.
				if (_dataTree.SelectionType == NodeSelectionTypes.Single && _dataTree.SelectedNodes.Count > 1 && _oldSelectedNodes.Count > 0)
					_oldSelectedNodes[0].Selected = false; // The new node selection will override this
			}

			_loadClientDataCalled = true;
		}

		/// <summary>
		/// Creates nodes based on the change log
		/// </summary>
		private void ExecuteChangeLog()
		{
			// Clones of the added and removed nodes, collected for the NodeAdded and NodeRemoved
			// events.
			DataTreeNodeCollection newTreeNodes = new DataTreeNodeCollection();
			DataTreeNodeCollection removedTreeNodes = new DataTreeNodeCollection();

			// Change log layout: element 0 holds command strings such as "m:from:to", element 1
			// maps an address to the client properties of a node being added.
			object[] commandList = _changeLog[0] as object[];
			Dictionary<string, object> clientProps = _changeLog[1] as Dictionary<string, object>;
			CommandExecuter executor = new CommandExecuter(this);

			// A pre-scan tells the executor, before any command runs, whether more than one move
			// occurs; with several, moved sources are only removed at DisposeList, so they keep
			// their positions while later commands resolve addresses.
			AnalyseChangelog(executor, commandList);

			// Execute commands and store newly created nodes
			foreach (object command in commandList)
			{
				executor.Command = command as string;
				DataTreeNode node = executor.Execute(clientProps);
				if (node != null)
				{
					if (executor.Operation == CommandExecuter.NodeOperation.Add)
					{
						// Clones go into the event arguments; in the Remove branch the original
						// has already been detached from the tree.
						newTreeNodes.Add(node.Clone() as DataTreeNode);
					}
					else if (executor.Operation == CommandExecuter.NodeOperation.Remove)
					{
						removedTreeNodes.Add(node.Clone() as DataTreeNode);
					}
				}
			}

			// Deferred removals of multi-move sources happen only after every command has run.
			executor.DisposeList();

			// Each range event is queued only when its list is non-empty; both are raised later in
			// RaisePostDataChangedEvent.
			if (newTreeNodes.Count > 0)
			{
				DataTreeNodeRangeEventArgs e = new DataTreeNodeRangeEventArgs(newTreeNodes);
				this.EventList.Add(new Pair(NodeAddedID, e));
			}

			if (removedTreeNodes.Count > 0)
			{
				DataTreeNodeRangeEventArgs e = new DataTreeNodeRangeEventArgs(removedTreeNodes);
				this.EventList.Add(new Pair(NodeRemovedID, e));
			}
		}

		/// <summary>
		/// Sets multipleMoveOp once a second move command appears; a single move leaves it false,
		/// so that move removes its source at once. Assigning Command parses each string, so the
		/// executor's fields are overwritten here and parsed again by the main loop.
		/// </summary>
		private void AnalyseChangelog(CommandExecuter executor, object[] changeLog)
		{
			int moveCount = 0;
			foreach (object command in changeLog)
			{
				executor.Command = command as string;
				if (executor.Operation == CommandExecuter.NodeOperation.Move)
				{
					if (++moveCount > 1)
					{
						executor.multipleMoveOp = true;
						break;
					}
				}
			}
		}


		protected override void LoadAdditionalClientState(object state)
		{
			base.LoadAdditionalClientState(state);

			// Client state array: element 0 is the scroll dictionary, element 1 the change log.
			object[] stateArray = state as object[];

			this._scrollState = stateArray[0];
			this._changeLog = stateArray[1] as object[];
		}

		protected override void LoadClientCollections(object[] data)
		{
			// Two layouts: with server rendering each node entry carries its client properties,
			// with client rendering element 0 of the entry value is itself the array of binding
			// properties.
			if (!DataTree.EnableClientRendering)
			{
				Dictionary<string, object> collectionProperties = data[0] as Dictionary<string, object>;
				foreach (KeyValuePair<string, object> nodeEntry in collectionProperties)
				{
					// With server rendering, keys holding a comma are skipped; only plain
					// addresses are resolved against the current tree.
					if(!nodeEntry.Key.Contains(","))
					{
						// When the client state is dirty the node is recorded under this address
						// before the change log runs, so later transaction entries can find it by
						// its old address; a null result is recorded as well.
						DataTreeNode node = ResolveItem(nodeEntry.Key) as DataTreeNode;

						// Update for AllNodesSnapshot
						if(IsClientStateDirty)
							DataTree.AllNodesSnapshot.Add(nodeEntry.Key, node);

						if (node != null)
							node.CallLoadClientProperties(nodeEntry.Value as object[]);
					}
				}
			}
			else
			{
				// We have client & server connections between us & widget,
				// so we want to add all properties to the node
				Dictionary<string, object> collectionProperties = data[0] as Dictionary<string, object>;
				foreach (KeyValuePair<string, object> nodeEntry in collectionProperties)
				{
					DataTreeNode node = ResolveItem(nodeEntry.Key) as DataTreeNode;

					// Update for AllNodesSnapshot
					if (IsClientStateDirty)
						DataTree.AllNodesSnapshot.Add(nodeEntry.Key, node);

					if (node != null)
					{
						// Loading client properties updates our internal state.  We only want to consider TransactionList changes
						// to nodes.  Provide a wrapper array with the values.  Only 1 occasional event for a collection.
						object[] saveState = (nodeEntry.Value as object[])[0] as object[];
						node.CallLoadClientBindingProperties(saveState);
					}
				}
			}
		}


		protected override bool IsClientStateDirty
		{
			get
			{
				// Positional client property 24, the last of the 25 slots declared by PropCount,
				// counts as dirty only when it is the integer 1; absent or any other value reads
				// as clean.
				object dirty = this.PreFetchPositionalClientProperty(24);
				if (dirty != null)
				{
					if ((int)dirty != 1)
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				return false;
			}
		}

		protected override void WriteClientCollections(StringBuilder builder, System.Collections.ArrayList collections)
		{
			base.WriteClientCollections(builder, collections);
		}

		protected override void SaveClientObjects(System.Collections.ArrayList propertyObjectList)
		{
			// NodeSettings and NodeEditing are placed ahead of the base class's objects in the
			// list.
			propertyObjectList.Add(_dataTree.NodeSettings);
			propertyObjectList.Add(_dataTree.NodeEditing);

			base.SaveClientObjects(propertyObjectList);
		}

		protected override void SaveClientProperties()
		{
			// Both flags are always set here from DragDropSettings, replacing the False defaults
			// from EnsureFlags.
			if(_dataTree.DragDropSettings.EnableDragDrop)
			{
				SetValue(ClientUIFlags.Draggable, DefaultableBoolean.True);
			}
			else
			{
				SetValue(ClientUIFlags.Draggable, DefaultableBoolean.False);
			}

			
			if (_dataTree.DragDropSettings.AllowDrop)
			{
				SetValue(ClientUIFlags.Droppable, DefaultableBoolean.True);
			}
			else
			{
				SetValue(ClientUIFlags.Droppable, DefaultableBoolean.False);
			}


			if (_dataTree.DragDropSettings.EnableDragDrop || _dataTree.DragDropSettings.AllowDrop)
			{
				WriteClientOnlyProperty("dragMarkupCssClass", StyleBot.GetCssClassAttribute(_dataTree.DragDropSettings.DragMarkupCssClass, 16));
				
				WriteClientOnlyProperty("dropIndicatorCssClass", StyleBot.GetCssClassAttribute(_dataTree.DragDropSettings.DropIndicator.CssClass, 17));
                WriteClientOnlyProperty("dropTargetCssClass", StyleBot.GetCssClassAttribute(_dataTree.DragDropSettings.DropTargetCssClass, 18));
                WriteClientOnlyProperty("dropInsertLineCssClass", StyleBot.GetStyleClassString(19 /* DropInsertLine */));
                WriteClientOnlyProperty("enableExpandOnDrop", _dataTree.DragDropSettings.EnableExpandOnDrop);
				
				WriteClientOnlyProperty("dropImageMove", StyleBot.ResolveImageUrl(ArrowDropImage));
				WriteClientOnlyProperty("dropImageCopy", StyleBot.ResolveImageUrl(PlusDropImage));

				WriteClientOnlyProperty("dd_expandDelay", _dataTree.DragDropSettings.ExpandDelay);

				// These keys carry the drop indicator's visibility and its text format strings to
				// the client.
				WriteClientOnlyProperty("dd_divisible", _dataTree.DragDropSettings.DropIndicator.Visible);
				WriteClientOnlyProperty("dd_diibfs", _dataTree.DragDropSettings.DropIndicator.InsertBeforeTextFormatString);
				WriteClientOnlyProperty("dd_diiafs", _dataTree.DragDropSettings.DropIndicator.InsertAfterTextFormatString);
				WriteClientOnlyProperty("dd_diibetfs", _dataTree.DragDropSettings.DropIndicator.InsertBetweenTextFormatString);
				WriteClientOnlyProperty("dd_dimttfs", _dataTree.DragDropSettings.DropIndicator.MoveToTextFormatString);
				WriteClientOnlyProperty("dd_dicttfs", _dataTree.DragDropSettings.DropIndicator.CopyToTextFormatString);
			}

			WriteClientOnlyProperty("ns_parentImg", StyleBot.ResolveImageUrl(_dataTree.NodeSettings.ParentNodeImageUrl));
            WriteClientOnlyProperty("ns_leafImg", StyleBot.ResolveImageUrl(_dataTree.NodeSettings.LeafNodeImageUrl));
            WriteClientOnlyProperty("ns_img", StyleBot.ResolveImageUrl(_dataTree.NodeSettings.ImageUrl));

			WriteClientOnlyProperty("nodeIndent", DataTree.NodeIndent);

			// The application root "~" resolved as a client URL.
			WriteClientOnlyProperty("res", this.Control.Page.ResolveClientUrl("~"));
            WriteClientOnlyProperty("cssControl", StyleBot.GetStyleClassString(0 /* Control */));
            WriteClientOnlyProperty("cssControlActive", StyleBot.GetStyleClassString(1 /* ControlActive */));
            WriteClientOnlyProperty("cssControlDisabled", StyleBot.GetStyleClassString(2 /* ControlDisabled */));
            WriteClientOnlyProperty("cssNode", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.CssClass, 8/* Node */));

			// cssNodeGroup
			int groupRoleIndex = ((DataTreeRenderer)_dataTree.Renderer).IsAppliedDragDropCss ? DataTreeRenderer.DataTreeCssIndex.NodeGroupDragDrop : DataTreeRenderer.DataTreeCssIndex.NodeGroup;
			WriteClientOnlyProperty("cssNodeGroup", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.GroupCssClass, groupRoleIndex));
			
			WriteClientOnlyProperty("cssNodeRoot", StyleBot.GetStyleClassString(9 /* NodeRoot */));
			WriteClientOnlyProperty("cssNodeParent", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.NodeParentCssClass, 10 /* NodeParent */));
			WriteClientOnlyProperty("cssNodeActive", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.ActiveCssClass, 12 /* NodeActive */));
			WriteClientOnlyProperty("cssNodeHover", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.HoverCssClass, 13 /* NodeHover */));
			WriteClientOnlyProperty("cssNodeSelected", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.SelectedCssClass, 11 /* NodeSelected */));
			WriteClientOnlyProperty("cssNodeDisabled", StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.DisabledCssClass, 14 /* NodeDisabled */));
			WriteClientOnlyProperty("cssInternalNodeEditor", StyleBot.GetStyleClassString(15 /* InternalNodeEditor */));

			WriteClientOnlyProperty("collapseImageToolTip", _dataTree.CollapseImageToolTip);
			WriteClientOnlyProperty("expandImageToolTip", _dataTree.ExpandImageToolTip);

			// Sent as the enum's integer value.
			WriteClientOnlyProperty("checkBoxMode", (int)_dataTree.CheckBoxMode);

			if (_dataTree.CheckBoxMode != CheckBoxMode.None)
			{
				WriteClientOnlyProperty("uncheckedImageURL", StyleBot.ResolveImageUrl("ig_checkbox_off.gif"));
				WriteClientOnlyProperty("checkedImageURL", StyleBot.ResolveImageUrl("ig_checkbox_on.gif"));
				WriteClientOnlyProperty("partialImageURL", StyleBot.ResolveImageUrl("ig_checkbox_partial.gif"));

				// Checked addresses are joined with commas, e.g. checked nodes at "0" and "1.2"
				// give "0,1.2"; no checked nodes give an empty string.
				List<DataTreeNode> checks = _dataTree.CheckedNodes;
				string[] checkAddresses = new string[checks.Count];
				for (int i = 0; i < checks.Count; ++i)
					checkAddresses[i] = checks[i].FullAddress;

				WriteClientOnlyProperty("checkedNodesAdr", string.Join(",", checkAddresses));
			}

			// Selected addresses are sent the same way whenever any selection type is enabled.
			if (_dataTree.SelectionType != NodeSelectionTypes.None)
			{
				List<DataTreeNode> selects = _dataTree.SelectedNodes;
				string[] selectAddresses = new string[selects.Count];
				for (int i = 0; i < selects.Count; ++i)
					selectAddresses[i] = selects[i].FullAddress;

				WriteClientOnlyProperty("selectedNodesAdr", string.Join(",", selectAddresses));
			}

			// Scroll
			if (_scrollState != null)
			{
				// Each scroll entry is written back under its own key, with its value converted to
				// a string.
				Dictionary<string, object> scrollInfo = _scrollState as Dictionary<string, object>;
				foreach (KeyValuePair<string, object> entry in scrollInfo)
				{
					WriteClientOnlyProperty(entry.Key.ToString(), entry.Value.ToString());
				}
			}

			base.SaveClientProperties();
		}



		
		protected override void WriteAdditionalClientProperties(StringBuilder builder)
		{
			base.WriteAdditionalClientProperties(builder);

			// With client rendering the node hierarchy follows the base properties as one more
			// element, hence the leading comma.
			if (DataTree.EnableClientRendering)
			{
				builder.Append(",");
				WriteDataTreeJSON(builder, DataTree.Nodes);
			}
		}

		/// <summary>
		/// Writes a bracketed list with commas only between items, e.g. three nodes give
		/// [{..},{..},{..}] and an empty collection gives []; children recurse through
		/// WriteDataTreeNodeJSON.
		/// </summary>
		internal void WriteDataTreeJSON(StringBuilder builder, DataTreeNodeCollection nodes)
		{
			builder.Append("[");
			int nodesCount = nodes.Count;
			for(int i=0;i<nodesCount;i++)
			{
				WriteDataTreeNodeJSON(builder, nodes[i]);
				if(i < nodesCount-1)
				{
					builder.Append(",");
				}
			}
			builder.Append("]");
		}
		
		/// <summary>
		/// Writes one node as an object literal with unquoted keys. Properties before FullAddress
		/// end with a comma and those after it begin with one, so FullAddress, which is always
		/// written, anchors the separators; optional properties are left out when empty or false.
		/// </summary>
		private void WriteDataTreeNodeJSON(StringBuilder builder, DataTreeNode node)
		{
			builder.Append("{");

			// Flags
			builder.AppendFormat("Flags:{0},", StateBot.CalculateFlags(
				node.Visible ? DefaultableBoolean.True : DefaultableBoolean.False,
				node.Enabled ? DefaultableBoolean.True : DefaultableBoolean.False,
				this._dataTree.SelectionType > NodeSelectionTypes.None ? DefaultableBoolean.True : DefaultableBoolean.False,
				node.Selected,
				DefaultableBoolean.True,
				false,
				this._dataTree.NodeEditing.Enabled ? DefaultableBoolean.True : DefaultableBoolean.False,
				DefaultableBoolean.True,
				false,
				this._dataTree.DragDropSettings.EnableDragDrop ? DefaultableBoolean.True : DefaultableBoolean.False,
				this._dataTree.DragDropSettings.AllowDrop ? DefaultableBoolean.True : DefaultableBoolean.False,
				DefaultableBoolean.True
			));

			// Text
			builder.AppendFormat("Text:\"{0}\",", System.Web.HttpUtility.JavaScriptStringEncode(node.Text));

			// Value
			if (!string.IsNullOrEmpty(node.Value))
				builder.AppendFormat("Value:\"{0}\",", System.Web.HttpUtility.JavaScriptStringEncode(node.Value));

			// Key
			if (!string.IsNullOrEmpty(node.Key))
				builder.AppendFormat("Key:\"{0}\",", System.Web.HttpUtility.JavaScriptStringEncode(node.Key));

			// Expanded
			if (node.Expanded == true)
				builder.Append("Expanded:1,");

			// FullAddress, ALWAYS SET AS LAST PROP BEFORE HAVING TO CHECK DEFAULT VALUES!!
			builder.AppendFormat("FullAddress:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(node.FullAddress));

			// DataPath
			if (!string.IsNullOrEmpty(node.DataPath))
				builder.AppendFormat(",DataPath:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(node.DataPath));

			// CssClass
			if (!string.IsNullOrEmpty(node.CssClass))
				builder.AppendFormat(",CssClass:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(node.CssClass));

			// Selected
			if (node.Selected)
				builder.Append(",Selected:1");

			// NavigateUrl
			string nav = node.ResolvedNavigateUrl;
			if (!string.IsNullOrEmpty(nav))
				builder.AppendFormat(",NavigateUrl:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(nav));

			// Image URL
			if (!string.IsNullOrEmpty(node.ImageUrl))
				builder.AppendFormat(",ImageUrl:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(node.ImageUrl));

			// Image Tooltip
			if (!string.IsNullOrEmpty(node.ImageToolTip))
				builder.AppendFormat(",ImageToolTip:\"{0}\"", System.Web.HttpUtility.JavaScriptStringEncode(node.ImageToolTip));

			// IsEmptyParent
			if (node.IsEmptyParent)
				builder.Append(",IsEmptyParent:1");

			// Populated
			if (node.Populated)
				builder.Append(",Populated:1");

			// Nodes
			if (node.Nodes.Count > 0)
			{
				// Children are nested as their own array, so the structure recurses to any depth.
				builder.Append(",Nodes:");
				WriteDataTreeJSON(builder, node.Nodes);
			}

			builder.Append("}");
		}


	


	



		/// <summary>
		/// Each entry value is [address, property index or name, value]. After a dirty change log,
		/// plain addresses are looked up in AllNodesSnapshot by their old address, while addresses
		/// tagged ",a" or ",c" name nodes the change log just created and resolve against the
		/// current tree.
		/// </summary>
		protected override void LoadClientCollectionsTransactionList(object[] collections)
		{
			Dictionary<string, object> collectionProperties = collections[0] as Dictionary<string, object>;
			if (collectionProperties != null && collectionProperties.Count > 0)
			{
				foreach (KeyValuePair<string, object> entry in collectionProperties)
				{
					object[] collectionEventValues = (object[])entry.Value;
					NavItem item = null;

					if (IsClientStateDirty)
					{
						// For 'ca' commands changesLog contains 'a.0,c'. In such cases we identify node index be removing ',c'
						string adr = collectionEventValues[0] as string;
						// Only element 0 is trimmed; the local adr keeps its suffix, so the tests
						// below can still tell whether it named an added or copied node.
						if (!string.IsNullOrEmpty(adr) && adr.IndexOf(',') != -1)
						{
							collectionEventValues[0] = adr.Split(',')[0];
						}

						WebDataTree dataTree = Control as WebDataTree;
						if ((dataTree != null)
							&& adr.IndexOf(",a") == -1
							&& adr.IndexOf(",c") == -1)
						{
							// A missing key leaves item null, and the entry is then ignored.
							try
							{
								// Try reaching the old node we did before dirtying the client state
								item = dataTree.AllNodesSnapshot[collectionEventValues[0] as string];
							}
							catch (KeyNotFoundException)
							{ }
						}
						else if (adr.IndexOf(",a") != -1
							|| adr.IndexOf(",c") != -1)
						{
							item = ResolveItem((string)collectionEventValues[0]);
						}
					}
					else
					{
						// Without structural changes, the addresses of the current tree are still
						// valid.
						item = _dataTree.ResolveItem((string)collectionEventValues[0]);
					}

					//// ResolveItem will automatically ensure the parent it
					//// is under is updated.
					if (item != null)
					{

						object val = collectionEventValues[2];
						if (collectionEventValues[1] is int)
						{
							int propIndex = (int)collectionEventValues[1];

							// For the Postback entry the auto-postback variant is tried first; if
							// it declines, the same entry is offered again as a normal change.
							if (entry.Key != null
								&& entry.Key == "Postback"
								&& FormatCollectionEvent(item, propIndex, val, true))
							{
								((IClientState)item).LoadPositionalProperty(propIndex, val);
							}
							else if (FormatCollectionEvent(item, propIndex, val, false))
							{
								((IClientState)item).LoadPositionalProperty(propIndex, val);
							}

						}
						else if (collectionEventValues[1] is string)
						{
							// This only happens with a server side collection change currently.
							string prop = (string)collectionEventValues[1];
							// Named properties are loaded as occasional properties instead of
							// positional ones.
							if (FormatCollectionEvent(item, prop, val))
							{
								((IClientState)item).LoadOccasionalProperty(prop, val);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only Expanded is special-cased. A value matching an enabled auto-postback flag (0 with
		/// NodeCollapsed, 1 with NodeExpanded) is accepted and, in auto-postback mode, queues one
		/// expand or collapse event. Any other Expanded change in auto-postback mode is accepted
		/// without an event. Everything else falls through to the three-argument overload, which
		/// queues its own Expanded event.
		/// </summary>
		protected override bool FormatCollectionEvent(NavItem item, int propIndex, object value, bool isAutoPostBack)
		{
			if (propIndex == DataTreeNodeProps.Expanded)
			{
				if (Control != null && Control is WebDataTree && value != null)
				{
					if ((value.Equals(0) && (int)((Control as WebDataTree).AutoPostBackFlags.NodeCollapsed) != 0)
						|| (value.Equals(1) && (int)((Control as WebDataTree).AutoPostBackFlags.NodeExpanded) != 0))
					{
						// We don't need to do anything in the TransactionLists
						// because we need postback to reload the data at the moment.  The actual value
						// for Expanded can be an infinite possibility since it can be based on
						// any type of object.
						if (isAutoPostBack)
						{
							DataTreeNodeEventArgs args = new DataTreeNodeEventArgs((DataTreeNode)item);
							Pair propertyPair = new Pair(propIndex, args);
							if (this.EventList != null && !this.EventList.Contains(propertyPair))
							{
								this.EventList.Add(propertyPair);
							}
						}
						return true;
					}
				}
				if(isAutoPostBack)
				{
					return true;
				}
			}

			return FormatCollectionEvent(item, propIndex, value);
		}

		/// <summary>
		/// Returns true for Text, Expanded and CheckState, each of which queues its event; Clicked
		/// and the flags property at index 0 queue their events and then leave the result to the
		/// base.
		/// </summary>
		protected override bool FormatCollectionEvent(NavItem item, int propIndex, object value)
		{
			if (propIndex == DataTreeNodeProps.Text)
			{
				DataTreeNodeEventArgs args = new DataTreeNodeEventArgs((DataTreeNode)item);
				EventList.Add(new Pair(propIndex, args));

				return true;
			}
			else if (propIndex == DataTreeNodeProps.Expanded)
			{
				DataTreeNodeEventArgs args = new DataTreeNodeEventArgs((DataTreeNode)item);
				EventList.Add(new Pair(propIndex, args));

				return true;
			}
			else if (propIndex == DataTreeNodeProps.CheckState)
			{
				DataTreeNode dtn = (DataTreeNode)item;
				// CheckState is applied here directly and only a real change queues the event;
				// every check change in a request shares one event argument, which
				// RaisePostDataChangedEvent fills with the old and new checked lists.
				if (dtn.CheckState != (CheckBoxState)value)
				{
					dtn.CheckState = (CheckBoxState)value;

					// Combine events if both CheckState and Value can occur.
					DataTreeCheckBoxSelectionEventArgs args = null;
					foreach (Pair entry in EventList)
					{
						if ((int)(entry.First) == DataTreeNodeProps.CheckState)
						{
							args = entry.Second as DataTreeCheckBoxSelectionEventArgs;
							break;
						}
					}
					if (args == null)
					{
						args = new DataTreeCheckBoxSelectionEventArgs();
						EventList.Add(new Pair(DataTreeNodeProps.CheckState, args));
					}
				}
				return true;
			}
			else if (propIndex == DataTreeNodeProps.Clicked)
			{
				DataTreeNode dtn = (DataTreeNode)item;
				// The click action stays -1 unless the postback argument reads "NodeClick:…:n";
				// e.g. "NodeClick:0.1:2" gives 2, while a non-numeric third field makes int.Parse
				// throw.
				int clickAction = -1;
				if (PostArguments != null)
				{
					string[] postArgs = PostArguments.Split(':');
					if (postArgs.Length >= 3 && postArgs[0] == "NodeClick")
					{
						clickAction = int.Parse(postArgs[2]);
					}
				}

				DataTreeNodeClickEventArgs args = new DataTreeNodeClickEventArgs(dtn, clickAction);
				EventList.Add(new Pair(DataTreeNodeProps.Clicked, args));

				// Registration needs a node-click handler and a postback target; then either this
				// control caused the postback or the NodeClick auto-postback flag is set.
				String target = Control.Page.Request["__EVENTTARGET"];
				if (((WebDataTree)Control).HasNodeClick && target != null)
				{
					// We only perform autopostback if we are the target.
					// otherwise the onclick postback will override it.
					if (target == Control.ClientID ||
						(int)(((WebDataTree)Control).AutoPostBackFlags.NodeClick) != 0)
					{
						Control.Page.RegisterRequiresRaiseEvent(Control as IPostBackEventHandler);
					}
				}
			}
			else if (propIndex == 0)
			{
				// Index 0 carries the flags integer; its Selected bit is compared with the node
				// and applied directly when it differs, and all selection changes share one event
				// argument.
				DataTreeNode dtn = (DataTreeNode)item;
				// This can't go through normal channels because an autopostback
				// populates the 'old' value with modified data.  
				if (dtn.Selected != StateBot.CheckBoolFlag((int)value, ClientUIFlags.Selected))
				{
					dtn.Selected = StateBot.CheckBoolFlag((int)value, ClientUIFlags.Selected);

					// Combine events if both CheckState and Value can occur.
					DataTreeSelectionEventArgs args = null;
					foreach (Pair entry in EventList)
					{
						if ((int)(entry.First) == DataTreeNodeProps.Selected)
						{
							args = entry.Second as DataTreeSelectionEventArgs;
							break;
						}
					}
					if (args == null)
					{
						args = new DataTreeSelectionEventArgs();
						EventList.Add(new Pair(DataTreeNodeProps.Selected, args));
					}
				}
			}

			return base.FormatCollectionEvent(item, propIndex, value);
		}

		/// <summary>
		/// These expose the event list and the transaction lists to other types in the assembly.
		/// </summary>
		internal List<Pair> EventListInternal
		{
			get { return base.EventList; }
		}

		internal object[] TransactionListsInternal
		{
			get { return base.TransactionLists; }
		}

		protected override void RaisePostDataChangedEvent()
		{
			// Events fire in the order they were queued; the pair's First value chooses the
			// handler.
			foreach (Pair value in EventList)
			{
				if ((int)value.First == DataTreeNodeProps.Expanded)
				{
					// The node's current Expanded state decides between the expanded and collapsed
					// events.
					if (((DataTreeNodeEventArgs)value.Second).Node.Expanded)
					{
						_dataTree.OnNodeExpanded(value.Second as DataTreeNodeEventArgs);
					}
					else
					{
						_dataTree.OnNodeCollapsed(value.Second as DataTreeNodeEventArgs);
					}
				}
				else if ((int)value.First == DataTreeNodeProps.Text)
				{
					DataTreeNodeEventArgs args = (DataTreeNodeEventArgs)value.Second;
					_dataTree.OnTextChanged(args);
				}
				else if ((int)value.First == DataTreeNodeProps.Selected)
				{
					DataTreeSelectionEventArgs args = value.Second as DataTreeSelectionEventArgs;

					// The old selection comes from LoadClientData; the new one is read now, after
					// every change has been applied.
					args._oldSelectedNodes = _oldSelectedNodes;
					args._newSelectedNodes = _dataTree.SelectedNodes;

					_dataTree.OnSelectionChanged(args);
				}
				else if ((int)value.First == DataTreeNodeProps.CheckState)
				{
					DataTreeCheckBoxSelectionEventArgs args = value.Second as DataTreeCheckBoxSelectionEventArgs;

					args._oldCheckedNodes = _oldCheckedNodes;
					args._newCheckedNodes = _dataTree.CheckedNodes;

					_dataTree.OnCheckBoxSelectionChanged(args);
				}
				else if ((int)value.First == NodeAddedID)
				{
					DataTreeNodeRangeEventArgs args = value.Second as DataTreeNodeRangeEventArgs;
					((WebDataTree)Control).OnNodeAdded(args);
				}
				else if ((int)value.First == NodeRemovedID)
				{
					DataTreeNodeRangeEventArgs args = value.Second as DataTreeNodeRangeEventArgs;
					((WebDataTree)Control).OnNodeRemoved(args);
				}
				// Dropped - move or copy
				else if ((int)value.First == NodeDroppedID)
				{
					DataTreeNodeDroppedEventArgs args = value.Second as DataTreeNodeDroppedEventArgs;
					DataTree.OnNodeDropped(args);
				}
			}
		}

		/// <summary>
		/// Defers while the tree has no nodes and no view state has been loaded, or while the
		/// control's init has not run.
		/// </summary>
		protected override bool DeferLoadPostDataProcessing
		{
			get
			{
				// We want to make sure that all nodes have been added before raising the events.
				if ((LoadViewStateCalled == false && _dataTree.Nodes.Count == 0) || _dataTree._initCalled == false)
				{
					return true;
				}
				return false;
			}
		}

		#endregion // Methods

		#region Virtual Methods

		protected internal override void HandleRaisePostDataChangedEvent()
		{
			base.HandleRaisePostDataChangedEvent();
		}

		/// <summary>
		/// The stored argument is read by the Clicked branch of FormatCollectionEvent.
		/// </summary>
		protected internal override bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// This stores the arguments that will come from an _doPostback
			PostArguments = postCollection.Get("__EVENTARGUMENT");

			return base.HandleLoadPostData(postDataKey, postCollection);
		}

		/// <summary>
		/// Number of positional client properties; IsClientStateDirty reads slot 24, the last one.
		/// </summary>
		protected override int PropCount
		{
			get { return 25; }
		}

		/// <summary>
		/// Drag and drop start disabled; SaveClientProperties then sets both flags from
		/// DragDropSettings.
		/// </summary>
		protected override void EnsureFlags()
		{
			base.EnsureFlags();
			EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.False);
			EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.False);
		}

		/// <summary>
		/// The array holds 22 roles indexed by DataTreeCssIndex, so every index used must stay
		/// below 22 or the assignment throws.
		/// </summary>
		protected override AppStyleInfo AppStyleInfo()
		{
			// Must match DataTreeRenderer.DataTreeCssIndex
			RoleInfo[] roles = new RoleInfo[22];
			roles[DataTreeRenderer.DataTreeCssIndex.Control] = new RoleInfo("Control", 0 /* Control */);
            roles[DataTreeRenderer.DataTreeCssIndex.ControlActive] = new RoleInfo("ControlActive");
            roles[DataTreeRenderer.DataTreeCssIndex.ControlDisabled] = new RoleInfo("ControlDisabled");
            roles[DataTreeRenderer.DataTreeCssIndex.DataLoadingContainer] = new RoleInfo("DataLoadingContainer");
            roles[DataTreeRenderer.DataTreeCssIndex.DataLoadingMessage] = new RoleInfo("DataLoadingMessage");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeGroup] = new RoleInfo("NodeGroup");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeHolder] = new RoleInfo("NodeHolder");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeImage] = new RoleInfo("NodeImage");
            roles[DataTreeRenderer.DataTreeCssIndex.Node] = new RoleInfo("Node");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeRoot] = new RoleInfo("NodeRoot");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeParent] = new RoleInfo("NodeParent");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeSelected] = new RoleInfo("NodeSelected");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeActive] = new RoleInfo("NodeActive");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeHover] = new RoleInfo("NodeHover");
            roles[DataTreeRenderer.DataTreeCssIndex.NodeDisabled] = new RoleInfo("NodeDisabled");
            roles[DataTreeRenderer.DataTreeCssIndex.InternalNodeEditor] = new RoleInfo("InternalNodeEditor");
            roles[DataTreeRenderer.DataTreeCssIndex.DragMarkup] = new RoleInfo("DragMarkup");
            roles[DataTreeRenderer.DataTreeCssIndex.DropIndicator] = new RoleInfo("DropIndicator");
            roles[DataTreeRenderer.DataTreeCssIndex.DropTarget] = new RoleInfo("DropTarget");
            roles[DataTreeRenderer.DataTreeCssIndex.DropInsertLine] = new RoleInfo("DropInsertLine");
			roles[DataTreeRenderer.DataTreeCssIndex.NodeGroupDragDrop] = new RoleInfo("NodeGroupDragDrop");
			roles[DataTreeRenderer.DataTreeCssIndex.NodeHolderDragDrop] = new RoleInfo("NodeHolderDragDrop");

			return new AppStyleInfo("WebDataTree", "ig_datatree.css", "igdt_", roles);
		}

		/// <summary>
		/// Reports no AJAX indicator support when a data loading message or a data loading template
		/// is configured.
		/// </summary>
		protected override bool SupportsAjaxIndicator
		{
			get
			{
				// Legacy
				if (!string.IsNullOrEmpty(_dataTree.DataLoadingMessage) || _dataTree.DataLoadingTemplate != null)
					return false;

				return true;
			}
		}

		#endregion Virtual Methods

		#region CommandExecuter class

		/// <summary>
		/// Applies one change-log command at a time: assigning Command parses it into Operation and
		/// addresses, then Execute carries it out. State persists across commands: nodes placed by
		/// add, move or copy gather in _sourceNodesList, and the first placed node's neighbours go
		/// into _droppedNodeContext, until a NodeDropped command turns them into one drop event and
		/// resets them.
		/// </summary>
		private class CommandExecuter
		{
			DropContext _droppedNodeContext;
			WebDataTree _sourceTree;
			DragDropEffect _dropEffect;
			DragDropPoint _dropPoint;

			string _fromAdr;
			string _toAdr;
			string _cmd;
			DataTreeBot _bot;
			/// <summary>
			/// True when the log has more than one move; moved sources are then queued in
			/// NodesToRemove instead of being removed at once.
			/// </summary>
			public bool multipleMoveOp;

			List<DataTreeNode> _sourceNodesList = new List<DataTreeNode>();

			#region Public
			public CommandExecuter(DataTreeBot bot)
			{
				_bot = bot;
				multipleMoveOp = false;
				NodesToRemove = new List<DataTreeNode>();
			}

			/// <summary>
			/// Detaches the sources queued by multi-move commands; ExecuteChangeLog calls it once,
			/// after every command has run.
			/// </summary>
			public void DisposeList()
			{
				foreach (DataTreeNode node in NodesToRemove)
				{
					node.Remove();
				}
			}

			public string Command
			{
				get { return _cmd; }

				// Setting a command parses it; the getter returns the last non-empty command.
				set { ParseCommand(value); }
			}

			public NodeOperation Operation { get; set; }

			public List<DataTreeNode> NodesToRemove { get; set; }

			// incoming parameter is map of node changes made on client
			public DataTreeNode Execute(Dictionary<string, object> items) //returns the affected node after applying the operation
			{
				DataTreeNode node = null;
				switch (Operation)
				{
					case NodeOperation.Add:
						// Add: _toAdr must contain a comma, or Substring throws; the part before
						// the comma is the insert address and the whole string keys both the
						// snapshot and the client property map. E.g. "2.0,a" inserts at index 0
						// under top-level node 2.
						node = new DataTreeNode();
						_bot._dataTree.AllNodesSnapshot.Add(_toAdr, node);
						AddItemByAddress(node, _toAdr.Substring(0, _toAdr.IndexOf(',')));
						node.CallLoadClientProperties(items[_toAdr] as object[]);
						_sourceNodesList.Add(node);
						// Only the first node placed in a drop sets the context, so GetDestNode
						// measures the drop point from that node.
						if (_droppedNodeContext == null)
						{
							_droppedNodeContext = new DropContext(node.ParentNode, node.PreviousNode, node.NextNode, node);
						}
						break;
					case NodeOperation.Remove:
						// Remove also drops the node from the snapshot, so later transaction
						// entries for that old address find nothing.
						node = _bot.ResolveItem(_fromAdr) as DataTreeNode;
						if (node != null)
						{
							node.Remove();
							// Update for AllNodesSnapshot
							_bot._dataTree.AllNodesSnapshot.Remove(_fromAdr);
						}
						break;
					case NodeOperation.Move:
						DataTreeNode source = _bot.ResolveItem(_fromAdr) as DataTreeNode;
						if (source != null)
						{
							// Move inserts a deep clone and points the snapshot entries at the
							// clone's nodes, so entries keyed by old addresses reach the new copy;
							// the clone is what gets recorded as a drop source.
							node = source.Clone(true);

							UpdateReferences(source, node);
							_sourceNodesList.Add(node);

							// Check if we need to remove more than one node at a time
							if (multipleMoveOp)
							{
								NodesToRemove.Add(source);
							}
							else
							{
								source.Remove();
							}

							AddItemByAddress(node, _toAdr);

							if (_droppedNodeContext == null)
							{
								_droppedNodeContext = new DropContext(node.ParentNode, node.PreviousNode, node.NextNode, node);
							}
						}
						break;
					case NodeOperation.Copy:
						// Copy prefers the snapshot's node for the source address, so an address
						// from before this request's changes still resolves; the original is
						// recorded as a drop source and its clone is inserted.
						if (_bot._dataTree.AllNodesSnapshot.ContainsKey(_fromAdr))
						{
							node = _bot._dataTree.AllNodesSnapshot[_fromAdr];
						}
						else
						{
							node = _bot.ResolveItem(_fromAdr) as DataTreeNode;
						}

						if (node != null)
						{
							// Copying nodes from either a different tree or same tree
							_sourceNodesList.Add(node);
							node = node.Clone(true);

							// Update for AllNodesSnapshot
							// NOTE: This can be set if the same node is being dragged to different trees (One way sync).
							if (_bot._dataTree.AllNodesSnapshot.ContainsKey(_toAdr))
							{
								_bot._dataTree.AllNodesSnapshot[_toAdr] = node;
							}
							else
							{
								_bot._dataTree.AllNodesSnapshot.Add(_toAdr, node);
							}

							AddItemByAddress(node, _toAdr);

							if (_droppedNodeContext == null)
							{
								_droppedNodeContext = new DropContext(node.ParentNode, node.PreviousNode, node.NextNode, node);
							}
						}

						break;
					case NodeOperation.NodeDropped:
						// NodeDropped packs the gathered sources, the source tree found by
						// ClientID during parsing, the effect and the point into one NodeDroppedID
						// event, then clears the per-drop state for the next drop.
						DataTreeNode destNode = GetDestNode();
						DataTreeNode[] sourceNodes = new DataTreeNode[_sourceNodesList.Count];
						_sourceNodesList.CopyTo(sourceNodes);
						List<DataTreeNode> nodes = new List<DataTreeNode>(sourceNodes);
						DataTreeNodeDroppedEventArgs eventDroppedArgs = new DataTreeNodeDroppedEventArgs(_sourceTree, nodes, destNode, _dropEffect, _dropPoint);
						_bot.EventList.Add(new Pair(NodeDroppedID, eventDroppedArgs));

						_sourceNodesList.Clear();
						_droppedNodeContext = null;
						_sourceTree = null;
						break;
				}
				return node;
			}
			#endregion Public

			#region Private

			/// <summary>
			/// Walks source and clone in parallel, relying on the clone having the same children in
			/// the same order, and replaces the first snapshot entry that points at each source
			/// node with its counterpart.
			/// </summary>
			private void UpdateReferences(DataTreeNode sourceDtn, DataTreeNode dtn)
			{
				if (sourceDtn == null || dtn == null)
				{
					return;
				}

				// Update for AllNodesSnapshot
				foreach (KeyValuePair<string, DataTreeNode> entry in _bot._dataTree.AllNodesSnapshot)
				{
					if ((object)entry.Value == (object)sourceDtn)
					{
						_bot._dataTree.AllNodesSnapshot[entry.Key] = dtn;
						break;
					}
				}

				if (sourceDtn.HasChildren)
				{
					for (int i = 0; i < sourceDtn.Nodes.Count; ++i)
					{
						UpdateReferences(sourceDtn.Nodes[i], dtn.Nodes[i]);
					}
				}
			}

			private class DropContext
			{
				public DropContext() { }
				public DropContext(DataTreeNode parent, DataTreeNode previous, DataTreeNode next, DataTreeNode node){
					this.ParentNodeRef = parent;
					this.PreviousNodeRef = previous;
					this.NextNodeRef = next;
					this.NodeRef = node;
				}
				public DataTreeNode ParentNodeRef { get; set; }
				public DataTreeNode PreviousNodeRef { get; set; }
				public DataTreeNode NextNodeRef { get; set; }
				public DataTreeNode NodeRef { get; set; }
			}
			public enum NodeOperation
			{
				None,
				Add,
				Remove,
				Move,
				Copy,
				NodeDropped
			}

			/// <summary>
			/// Maps the drop point to a node beside the first placed node: On gives its parent,
			/// Before its next sibling, After its previous sibling; no context or any other point
			/// gives null.
			/// </summary>
			private DataTreeNode GetDestNode()
			{
				DataTreeNode dtn = null;
				if (_droppedNodeContext != null)
				{
					switch (_dropPoint)
					{
						case DragDropPoint.On:
							dtn = _droppedNodeContext.ParentNodeRef;
							break;
						case DragDropPoint.Before:
							dtn = _droppedNodeContext.NextNodeRef;
							break;
						case DragDropPoint.After:
							dtn = _droppedNodeContext.PreviousNodeRef;
							break;
					}
				}
				return dtn;
			}

			/// <summary>
			/// An address is dot-separated child indices from the root. E.g. for "1.4.2" the parent
			/// becomes Nodes[1], then that node's child 4, and the node is inserted at index 2
			/// under it. A single index inserts at the top level; an empty address inserts nothing.
			/// </summary>
			private void AddItemByAddress(DataTreeNode node, string address)
			{
				if (string.IsNullOrEmpty(address))
					return;

				string[] indices = address.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				if (indices.Length == 1)
				{
					_bot.DataTree.Nodes.Insert(int.Parse(indices[0]), node);
				}
				else if (indices.Length > 1)
				{
					HierarchicalObjectCollection hcoll = _bot.DataTree.Nodes;
					DataTreeNode parent = null;

					for (int i = 0; i < indices.Length - 1; ++i)
					{
						int index = int.Parse(indices[i]);
						// An out-of-range step stops the walk, so the node goes under the last
						// parent reached; if the first step is already out of range, parent stays
						// null and nothing is inserted.
						if (index >= hcoll.Count)
							break;

						parent = hcoll[index] as DataTreeNode;
						hcoll = parent.InnerItems;
					}

					if (parent != null)
					{
						int destIndex = int.Parse(indices[indices.Length - 1]);
						parent.Nodes.Insert(destIndex, node);
					}
				}
			}

			private NodeOperation GetOperation(string op)
			{
				NodeOperation val = NodeOperation.None;

				// Unrecognised prefixes map to None, which Execute skips and returns null for.
				if (op == "a")
				{
					val = NodeOperation.Add;
				}
				else if (op == "r")
				{
					val = NodeOperation.Remove;
				}
				else if (op == "m")
				{
					val = NodeOperation.Move;
				}
				else if (op == "c")
				{
					val = NodeOperation.Copy;
				}
				else if (op == "NodeDropped")
				{
					val = NodeOperation.NodeDropped;
				}
				
				return val;
			}

			/// <summary>
			/// Fields by operation: "a" takes the target from field 1 and "r" the source from field
			/// 1; NodeDropped reads the source tree's ClientID from field 2 and the effect and
			/// point names from fields 4 and 5; every other prefix reads source and target from
			/// fields 1 and 2. A null or empty command leaves the previous operation and addresses
			/// in place.
			/// </summary>
			private void ParseCommand(string command)
			{ //extract cmd, fromAdr, toAdr
				if (!string.IsNullOrEmpty(command))
				{
					_cmd = command;

					string[] items = command.Split(':');
					Operation = GetOperation(items[0]);
					if (Operation == NodeOperation.Add)
					{
						_toAdr = items[1];
					}
					else if (Operation == NodeOperation.Remove)
					{
						_fromAdr = items[1];
					}
					else if (Operation == NodeOperation.NodeDropped)
					{
						_sourceTree = FindControlRecursive(_bot.DataTree.Page, items[2]) as WebDataTree;
						// Both enum names are parsed case-insensitively.
						_dropEffect = (DragDropEffect)Enum.Parse(typeof(DragDropEffect), items[4], true);
						_dropPoint = (DragDropPoint)Enum.Parse(typeof(DragDropPoint), items[5], true);
					}
					else
					{
						_fromAdr = items[1];
						_toAdr = items[2];
					}
				}
			}

			/// <summary>
			/// Depth-first search by ClientID. When a child's own subtree has no match, the panes
			/// of a WebSplitter and the content pane of a WebDialogWindow are searched as well.
			/// </summary>
			private Control FindControlRecursive(Control root, string id)
			{
				if (root.ClientID == id)
				{
					return root;
				}

				foreach (Control ctrl in root.Controls)
				{
					Control found = FindControlRecursive(ctrl, id);
					if (found != null)
					{
						return found;
					}
					else if (ctrl is WebSplitter)
					{
						SplitterPaneCollection panes = (ctrl as WebSplitter).Panes;
						for (int i = 0; i < panes.Count && found == null; ++i)
						{
							found = FindControlRecursive(panes[i], id);
						}
					}
					else if (ctrl is WebDialogWindow)
					{
						found = FindControlRecursive((ctrl as WebDialogWindow).ContentPane, id);
					}

					if (found != null)
					{
						return found;
					}
				}

				return null;
			}

			#endregion Private
		}

		#endregion CommandExecuter class
	}

	#endregion DataTreeBot
}
