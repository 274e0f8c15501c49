// Stand-in (stubs/Infragistics.Web): the WebDataTree control, whose source is not in 063, and the
// types 063's tree files (DataTreeBot, DataTreeRenderer, DataTreeNode, their binding and event
// arguments) use and 063 does not hold: node slots, selection types, drag and drop values, the
// image check box, the event handlers and the renderer's style roles. Written from those callers:
// the tree keeps its settings in its RunBot, hands its work to DataTreeBot and DataTreeRenderer, and
// raises the events the bot finds in the posted state. A node click posted back as
// "NodeClick:<node address>" raises NodeClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>Positional slots of a DataTreeNode (slot 0 holds its flags, where Selected lives).</summary>
    internal static class DataTreeNodeProps
    {
        internal const int Selected = 0;
        internal const int Text = 4;
        internal const int Expanded = 9;
        internal const int Clicked = 11;
        internal const int CheckState = 18;
    }

    public enum NodeSelectionTypes
    {
        None,
        Single,
        Multiple
    }

    /// <summary>Which parts of a node may be edited.</summary>
    public enum DataTreeNodeEditableProps
    {
        Auto
    }

    /// <summary>What dropping a dragged node does (the names the client script posts).</summary>
    public enum DragDropEffect
    {
        Move,
        Copy
    }

    /// <summary>Where a dragged node is dropped relative to the target node (the names the client script posts).</summary>
    public enum DragDropPoint
    {
        On,
        Before,
        After
    }

    public enum DragDropMode
    {
        Default
    }

    public delegate void DataTreeNodeEventHandler(object sender, DataTreeNodeEventArgs e);
    public delegate void DataTreeNodeClickEventHandler(object sender, DataTreeNodeClickEventArgs e);
    public delegate void DataTreeSelectionEventHandler(object sender, DataTreeSelectionEventArgs e);
    public delegate void DataTreeCheckBoxSelectionEventHandler(object sender, DataTreeCheckBoxSelectionEventArgs e);
    public delegate void DataTreeNodeRangeEventHandler(object sender, DataTreeNodeRangeEventArgs e);
    public delegate void DataTreeNodeDroppedEventHandler(object sender, DataTreeNodeDroppedEventArgs e);

    public partial class DataTreeRenderer
    {
        /// <summary>The style roles of the tree, by their index in the roles DataTreeBot describes.</summary>
        internal static class DataTreeCssIndex
        {
            internal const int Control = 0;
            internal const int ControlActive = 1;
            internal const int ControlDisabled = 2;
            internal const int DataLoadingContainer = 3;
            internal const int DataLoadingMessage = 4;
            internal const int NodeGroup = 5;
            internal const int NodeHolder = 6;
            internal const int NodeImage = 7;
            internal const int Node = 8;
            internal const int NodeRoot = 9;
            internal const int NodeParent = 10;
            internal const int NodeSelected = 11;
            internal const int NodeActive = 12;
            internal const int NodeHover = 13;
            internal const int NodeDisabled = 14;
            internal const int InternalNodeEditor = 15;
            internal const int DragMarkup = 16;
            internal const int DropIndicator = 17;
            internal const int DropTarget = 18;
            internal const int DropInsertLine = 19;
            internal const int NodeGroupDragDrop = 20;
            internal const int NodeHolderDragDrop = 21;
        }
    }

    /// <summary>
    /// A tree of nodes, bound to hierarchical data or declared in markup, rendered by
    /// DataTreeRenderer as nested lists.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    [UltraLicense("WebDataTree")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class WebDataTree : NavControl, IPostBackEventHandler, INamingContainer
    {
        private const string NodeClickID = "NodeClick";
        private const string NodeBoundID = "NodeBound";
        private const string NodeExpandedID = "NodeExpanded";
        private const string NodeCollapsedID = "NodeCollapsed";
        private const string TextChangedID = "TextChanged";
        private const string SelectionChangedID = "SelectionChanged";
        private const string CheckBoxSelectionChangedID = "CheckBoxSelectionChanged";
        private const string NodeAddedID = "NodeAdded";
        private const string NodeRemovedID = "NodeRemoved";
        private const string NodeDroppedID = "NodeDropped";

        private Dictionary<string, DataTreeNode> _allNodesSnapshot = new Dictionary<string, DataTreeNode>();
        private DataTreeAutoPostBackFlags _autoPostBackFlags;
        private DragDropSettings _dragDropSettings;
        private DataTreeNodeSettings _nodeSettings;
        private DataTreeNodeEditing _nodeEditing;
        private ITemplate _dataLoadingTemplate;
        private ITemplate _noNodesTemplate;
        private Control _dataLoadingTemplateContainer;
        private Control _noNodesTemplateContainer;
        private object _controlState;
        private bool _isInsideCallback;
        private bool _isInternalDataBinding;

        /// <summary>Extra classes of the tree when an explorer bar draws it.</summary>
        internal string _explorerBarCss;

        #region Nodes

        /// <summary>The nodes by key, as last rendered; posted node changes are looked up in it.</summary>
        internal Dictionary<string, DataTreeNode> AllNodesSnapshot
        {
            get
            {
                if (_allNodesSnapshot == null)
                    _allNodesSnapshot = new Dictionary<string, DataTreeNode>();
                return _allNodesSnapshot;
            }
            set { _allNodesSnapshot = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataTreeNodeCollection Nodes
        {
            get { return (DataTreeNodeCollection)this.Items; }
        }

        /// <summary>All nodes, nested ones included.</summary>
        internal ArrayList AllNodes
        {
            get { return this.AllItems; }
        }

        public List<DataTreeNode> SelectedNodes
        {
            get { return this.FindNodes(delegate(DataTreeNode node) { return node.Selected; }); }
        }

        public List<DataTreeNode> CheckedNodes
        {
            get { return this.FindNodes(delegate(DataTreeNode node) { return node.CheckState == CheckBoxState.Checked; }); }
        }

        private List<DataTreeNode> FindNodes(Predicate<DataTreeNode> match)
        {
            List<DataTreeNode> found = new List<DataTreeNode>();
            foreach (DataTreeNode node in this.AllNodes)
            {
                if (match(node))
                    found.Add(node);
            }
            return found;
        }

        protected internal override HierarchicalObjectCollection CreateItemsCollection(HierarchicalUIObject item)
        {
            return new DataTreeNodeCollection();
        }

        protected internal override HierarchicalUIObject CreateItem()
        {
            DataTreeNode node = new DataTreeNode();
            node.NavControl = this;
            return node;
        }

        internal DataTreeNode CallCreateItem()
        {
            return (DataTreeNode)this.CreateItem();
        }

        /// <summary>
        /// Keeps the active node visible after a node collapses. The active node lives in the
        /// client script only (it is not posted), so there is nothing to move on the server.
        /// </summary>
        internal void EnsureActiveVisible(DataTreeNode node)
        {
        }

        #endregion

        #region Settings

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataTreeAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (_autoPostBackFlags == null)
                    _autoPostBackFlags = new DataTreeAutoPostBackFlags(this.IsTrackingViewState);
                return _autoPostBackFlags;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DragDropSettings DragDropSettings
        {
            get
            {
                if (_dragDropSettings == null)
                    _dragDropSettings = new DragDropSettings(this);
                return _dragDropSettings;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataTreeNodeSettings NodeSettings
        {
            get
            {
                if (_nodeSettings == null)
                    _nodeSettings = new DataTreeNodeSettings();
                return _nodeSettings;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataTreeNodeEditing NodeEditing
        {
            get
            {
                if (_nodeEditing == null)
                    _nodeEditing = new DataTreeNodeEditing(this);
                return _nodeEditing;
            }
        }

        [DefaultValue(CheckBoxMode.Off)]
        public CheckBoxMode CheckBoxMode
        {
            get { return this.RunBot.GetValue("CheckBoxMode", CheckBoxMode.Off); }
            set { this.RunBot.SetValue("CheckBoxMode", value); }
        }

        [DefaultValue(NodeSelectionTypes.Single)]
        public NodeSelectionTypes SelectionType
        {
            get { return this.RunBot.GetValue("SelectionType", NodeSelectionTypes.Single); }
            set { this.RunBot.SetValue("SelectionType", value); }
        }

        /// <summary>Whether child nodes are loaded on demand through callbacks.</summary>
        [DefaultValue(false)]
        public bool EnableAjax
        {
            get { return this.RunBot.GetValue("EnableAjax", false); }
            set { this.RunBot.SetValue("EnableAjax", value); }
        }

        [DefaultValue(false)]
        public bool EnableClientRendering
        {
            get { return this.RunBot.GetValue("EnableClientRendering", false); }
            set { this.RunBot.SetValue("EnableClientRendering", value); }
        }

        [DefaultValue(false)]
        public bool EnableConnectorLines
        {
            get { return this.RunBot.GetValue("EnableConnectorLines", false); }
            set { this.RunBot.SetValue("EnableConnectorLines", value); }
        }

        [DefaultValue(true)]
        public bool EnableExpandImages
        {
            get { return this.RunBot.GetValue("EnableExpandImages", true); }
            set { this.RunBot.SetValue("EnableExpandImages", value); }
        }

        [DefaultValue(false)]
        public bool EnableRenderingTemplatesInTables
        {
            get { return this.RunBot.GetValue("EnableRenderingTemplatesInTables", false); }
            set { this.RunBot.SetValue("EnableRenderingTemplatesInTables", value); }
        }

        /// <summary>Whether expanding a node collapses its expanded siblings.</summary>
        [DefaultValue(false)]
        public bool EnableSingleBranchExpand
        {
            get { return this.RunBot.GetValue("EnableSingleBranchExpand", false); }
            set { this.RunBot.SetValue("EnableSingleBranchExpand", value); }
        }

        /// <summary>The deepest level single branch expand applies to; -1 for all.</summary>
        [DefaultValue(-1)]
        public int SingleBranchExpandLevel
        {
            get { return this.RunBot.GetValue("SingleBranchExpandLevel", -1); }
            set { this.RunBot.SetValue("SingleBranchExpandLevel", value); }
        }

        /// <summary>How many levels are bound at first (-1: all); deeper ones come on demand.</summary>
        [DefaultValue(-1)]
        public int InitialDataBindDepth
        {
            get { return this.RunBot.GetValue("InitialDataBindDepth", -1); }
            set { this.RunBot.SetValue("InitialDataBindDepth", value); }
        }

        /// <summary>How many levels are expanded when the tree is bound.</summary>
        [DefaultValue(0)]
        public int InitialExpandDepth
        {
            get { return this.RunBot.GetValue("InitialExpandDepth", 0); }
            set { this.RunBot.SetValue("InitialExpandDepth", value); }
        }

        /// <summary>The deepest level that is bound (-1: all).</summary>
        [DefaultValue(-1)]
        public int MaxDataBindDepth
        {
            get { return this.RunBot.GetValue("MaxDataBindDepth", -1); }
            set { this.RunBot.SetValue("MaxDataBindDepth", value); }
        }

        /// <summary>The indent of a child level, in pixels.</summary>
        [DefaultValue(16)]
        public int NodeIndent
        {
            get { return this.RunBot.GetValue("NodeIndent", 16); }
            set { this.RunBot.SetValue("NodeIndent", value); }
        }

        public Unit NodeContentsHeight
        {
            get { return this.RunBot.GetValue("NodeContentsHeight", Unit.Empty); }
            set { this.RunBot.SetValue("NodeContentsHeight", value); }
        }

        /// <summary>The tool tip of the collapse image; "{0}" is the node's text.</summary>
        [DefaultValue("")]
        public string CollapseImageToolTip
        {
            get { return this.RunBot.GetValue("CollapseImageToolTip", string.Empty); }
            set { this.RunBot.SetValue("CollapseImageToolTip", value); }
        }

        /// <summary>The tool tip of the expand image; "{0}" is the node's text.</summary>
        [DefaultValue("")]
        public string ExpandImageToolTip
        {
            get { return this.RunBot.GetValue("ExpandImageToolTip", string.Empty); }
            set { this.RunBot.SetValue("ExpandImageToolTip", value); }
        }

        [DefaultValue("")]
        public string DataLoadingMessage
        {
            get { return this.RunBot.GetValue("DataLoadingMessage", string.Empty); }
            set { this.RunBot.SetValue("DataLoadingMessage", value); }
        }

        [DefaultValue("")]
        public string DataLoadingMessageCssClass
        {
            get { return this.RunBot.GetValue("DataLoadingMessageCssClass", string.Empty); }
            set { this.RunBot.SetValue("DataLoadingMessageCssClass", value); }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TemplateContainer))]
        public ITemplate DataLoadingTemplate
        {
            get { return _dataLoadingTemplate; }
            set { _dataLoadingTemplate = value; }
        }

        internal Control DataLoadingTemplateContainer
        {
            get
            {
                if (_dataLoadingTemplateContainer == null)
                    _dataLoadingTemplateContainer = new Control();
                return _dataLoadingTemplateContainer;
            }
        }

        /// <summary>What the tree shows when it has no nodes.</summary>
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TemplateContainer))]
        public ITemplate NoNodesTemplate
        {
            get { return _noNodesTemplate; }
            set { _noNodesTemplate = value; }
        }

        internal Control NoNodesTemplateContainer
        {
            get
            {
                if (_noNodesTemplateContainer == null)
                    _noNodesTemplateContainer = new Control();
                return _noNodesTemplateContainer;
            }
        }

        #endregion

        #region State

        /// <summary>Whether view state is on here and in every parent.</summary>
        internal bool EnableViewStateInternal
        {
            get
            {
                for (Control parent = this; parent != null; parent = parent.Parent)
                {
                    if (!parent.EnableViewState)
                        return false;
                }
                return true;
            }
        }

        internal bool IsInsideCallback
        {
            get { return _isInsideCallback; }
        }

        /// <summary>Whether the tree binds itself while it answers a callback.</summary>
        internal bool IsInternalDataBinding
        {
            get { return _isInternalDataBinding; }
        }

        /// <summary>The address under which nodes loaded in a callback are placed.</summary>
        internal string CallbackNodeAddress
        {
            get { return this.RunBot.GetValue("CallbackNodeAddress", string.Empty); }
        }

        /// <summary>
        /// The control state: a Pair whose first part lists (node address, expanded) pairs, so a
        /// rebound tree expands the nodes the user had expanded.
        /// </summary>
        protected internal object ControlState
        {
            get { return _controlState; }
        }

        protected override void LoadControlState(object savedState)
        {
            _controlState = savedState;
        }

        protected override object SaveControlState()
        {
            List<Pair> expanded = new List<Pair>();
            foreach (DataTreeNode node in this.AllNodes)
            {
                if (node.Expanded)
                    expanded.Add(new Pair(node.FullAddress, true));
            }
            _controlState = new Pair(expanded, null);
            return _controlState;
        }

        protected override void CallbackCreated(CallbackObject callbackObject)
        {
            _isInsideCallback = true;
        }

        #endregion

        #region Parts

        protected override RunBot CreateRunBot()
        {
            return new DataTreeBot(this);
        }

        protected override RendererBase CreateRenderer()
        {
            return new DataTreeRenderer();
        }

        protected override ClientEventsBase CreateClientEvents()
        {
            return new DataTreeClientEvents(this, this.IsTrackingViewState);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataTreeClientEvents ClientEvents
        {
            get { return (DataTreeClientEvents)this.GetClientEventsObject(); }
        }

        protected override DataBindingManager CreateDataBindingManager(WebControl control)
        {
            return new DataTreeBindingManager(control);
        }

        protected override void RaisePostDataChangedEvent()
        {
            if (this.RequiresDataBinding)
                this.DataBind();
            this.RunBot.HandleRaisePostDataChangedEvent();
        }

        #endregion

        #region Events

        public event DataTreeNodeClickEventHandler NodeClick
        {
            add { this.Events.AddHandler(NodeClickID, value); }
            remove { this.Events.RemoveHandler(NodeClickID, value); }
        }

        internal bool HasNodeClick
        {
            get { return this.Events[NodeClickID] != null; }
        }

        protected internal virtual void OnNodeClick(DataTreeNodeClickEventArgs e)
        {
            DataTreeNodeClickEventHandler handler = this.Events[NodeClickID] as DataTreeNodeClickEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeNodeEventHandler NodeBound
        {
            add { this.Events.AddHandler(NodeBoundID, value); }
            remove { this.Events.RemoveHandler(NodeBoundID, value); }
        }

        protected internal virtual void OnNodeBound(DataTreeNodeEventArgs e)
        {
            this.Raise(NodeBoundID, e);
        }

        public event DataTreeNodeEventHandler NodeExpanded
        {
            add { this.Events.AddHandler(NodeExpandedID, value); }
            remove { this.Events.RemoveHandler(NodeExpandedID, value); }
        }

        protected internal virtual void OnNodeExpanded(DataTreeNodeEventArgs e)
        {
            this.Raise(NodeExpandedID, e);
        }

        public event DataTreeNodeEventHandler NodeCollapsed
        {
            add { this.Events.AddHandler(NodeCollapsedID, value); }
            remove { this.Events.RemoveHandler(NodeCollapsedID, value); }
        }

        protected internal virtual void OnNodeCollapsed(DataTreeNodeEventArgs e)
        {
            this.Raise(NodeCollapsedID, e);
        }

        public event DataTreeNodeEventHandler TextChanged
        {
            add { this.Events.AddHandler(TextChangedID, value); }
            remove { this.Events.RemoveHandler(TextChangedID, value); }
        }

        protected internal virtual void OnTextChanged(DataTreeNodeEventArgs e)
        {
            this.Raise(TextChangedID, e);
        }

        private void Raise(string eventId, DataTreeNodeEventArgs e)
        {
            DataTreeNodeEventHandler handler = this.Events[eventId] as DataTreeNodeEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeSelectionEventHandler SelectionChanged
        {
            add { this.Events.AddHandler(SelectionChangedID, value); }
            remove { this.Events.RemoveHandler(SelectionChangedID, value); }
        }

        protected internal virtual void OnSelectionChanged(DataTreeSelectionEventArgs e)
        {
            DataTreeSelectionEventHandler handler = this.Events[SelectionChangedID] as DataTreeSelectionEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeCheckBoxSelectionEventHandler CheckBoxSelectionChanged
        {
            add { this.Events.AddHandler(CheckBoxSelectionChangedID, value); }
            remove { this.Events.RemoveHandler(CheckBoxSelectionChangedID, value); }
        }

        protected internal virtual void OnCheckBoxSelectionChanged(DataTreeCheckBoxSelectionEventArgs e)
        {
            DataTreeCheckBoxSelectionEventHandler handler = this.Events[CheckBoxSelectionChangedID] as DataTreeCheckBoxSelectionEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeNodeRangeEventHandler NodeAdded
        {
            add { this.Events.AddHandler(NodeAddedID, value); }
            remove { this.Events.RemoveHandler(NodeAddedID, value); }
        }

        protected internal virtual void OnNodeAdded(DataTreeNodeRangeEventArgs e)
        {
            DataTreeNodeRangeEventHandler handler = this.Events[NodeAddedID] as DataTreeNodeRangeEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeNodeRangeEventHandler NodeRemoved
        {
            add { this.Events.AddHandler(NodeRemovedID, value); }
            remove { this.Events.RemoveHandler(NodeRemovedID, value); }
        }

        protected internal virtual void OnNodeRemoved(DataTreeNodeRangeEventArgs e)
        {
            DataTreeNodeRangeEventHandler handler = this.Events[NodeRemovedID] as DataTreeNodeRangeEventHandler;
            if (handler != null)
                handler(this, e);
        }

        public event DataTreeNodeDroppedEventHandler NodeDropped
        {
            add { this.Events.AddHandler(NodeDroppedID, value); }
            remove { this.Events.RemoveHandler(NodeDroppedID, value); }
        }

        protected internal virtual void OnNodeDropped(DataTreeNodeDroppedEventArgs e)
        {
            DataTreeNodeDroppedEventHandler handler = this.Events[NodeDroppedID] as DataTreeNodeDroppedEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// A node click: queued by DataTreeBot from the posted state (argument null), or posted
        /// back directly as "NodeClick:&lt;node address&gt;".
        /// </summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            DataTreeNodeClickEventArgs args = null;
            if (eventArgument == null)
            {
                foreach (Pair change in this.RunBot.EventList)
                {
                    if (change.First is int && (int)change.First == DataTreeNodeProps.Clicked)
                    {
                        args = change.Second as DataTreeNodeClickEventArgs;
                        break;
                    }
                }
            }
            else if (eventArgument.StartsWith(NodeClickID + ":", StringComparison.Ordinal))
            {
                string[] parts = eventArgument.Split(':');
                args = new DataTreeNodeClickEventArgs(this.ResolveItem(parts[1]) as DataTreeNode, -1);
            }
            if (args != null)
                this.OnNodeClick(args);
        }

        #endregion
    }
}

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// A check box drawn as an image of its state (unchecked, checked, partial), as a tree node's.
    /// </summary>
    public class ImageCheckBox : ImageButton
    {
        private readonly object _owner;

        public ImageCheckBox(object owner, RunBot runBot, string markerName, string defaultAltText)
            : base(runBot, markerName, defaultAltText)
        {
            _owner = owner;
        }

        public CheckBoxState State { get; set; }

        public override void Render(HtmlTextWriter writer)
        {
            string image = this.State == CheckBoxState.Checked ? "ig_checkbox_on.gif" : this.State == CheckBoxState.Partial ? "ig_checkbox_partial.gif" : "ig_checkbox_off.gif";
            this.SetupDefaultImages(image, image, image);
            base.Render(writer);
        }
    }
}
