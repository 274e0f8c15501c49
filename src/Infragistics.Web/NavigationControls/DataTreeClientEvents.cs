using System;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using System.Web.UI;

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
    /// Client event base for WebDataTree
    /// </summary>
    public class DataTreeClientEvents : ClientEventsBase
    {
        #region member variables
        #region ClientEventIDs
        /// <summary>
        /// IDs start at 3, not 0, because the lower values are left outside this class. Each ID is
        /// the key used by GetProperty and SetProperty. It also has to line up with _namesLocal,
        /// where the name for ID n sits at index n - 3: KeyDownID 3 is entry 0, "KeyDown", and
        /// NodeRemovedID 44 is entry 41, "NodeRemoved".
        /// </summary>
        private const int KeyDownID = 3;
        private const int KeyPressID = 4;
        private const int KeyUpID = 5;
        private const int NodeClickID = 6;
        private const int NodeCollapsedID = 7;
        private const int NodeCollapsingID = 8;
        private const int NodeExpandedID = 9;
        private const int NodeExpandingID = 10;
        private const int NodeHoveredID = 11;
        private const int NodeUnhoveredID = 12;
        private const int NodePopulatedID = 13;
        private const int NodePopulatingID = 14;
        private const int NodeEditingEnteredID = 15;
        private const int NodeEditingEnteringID = 16;
        private const int NodeEditingExitedID = 17;
        private const int NodeEditingExitingID = 18;
        private const int NodeEditingTextChangedID = 19;
        private const int NodeEditingTextChangingID = 20;
        private const int SelectionChangedID = 21;
        private const int SelectionChangingID = 22;
        /// <summary>
        /// The drag IDs follow the order of _namesLocal (DragStart, DragEnter, DragMove), not the
        /// order the properties appear in this file. If you renumber one, move its name in the
        /// array to match.
        /// </summary>
        private const int DragStartID = 23;
        private const int DragEnterID = 24;
        private const int DragMoveID = 25;
        private const int DragLeaveID = 26;
        private const int DragEndID = 27;
        private const int DragCancelID = 28;
        /// <summary>
        /// NodeDroppingID is lower than NodeDroppedID, and _namesLocal lists "NodeDropping" before
        /// "NodeDropped" to match. The two properties are declared in the opposite order, which has
        /// no effect.
        /// </summary>
        private const int NodeDroppingID = 29;
        private const int NodeDroppedID = 30;
        private const int ActivationChangedID = 31;
        private const int ActivationChangingID = 32;
        /// <summary>
        /// CheckBoxSelectionChangedID and NodeCheckingID come after the activation IDs. Their names
        /// sit at indexes 30 and 31 of _namesLocal.
        /// </summary>
        private const int CheckBoxSelectionChangedID = 33;
        private const int NodeCheckingID = 34;
        private const int DataBindingID = 35;
        private const int DataBoundID = 36;
        private const int NodeRenderingID = 37;
        private const int NodeRenderedID = 38;
        private const int NodeCollectionRenderingID = 39;
        private const int NodeCollectionRenderedID = 40;
        private const int NodeAddingID = 41;
        private const int NodeAddedID = 42;
        private const int NodeRemovingID = 43;
        private const int NodeRemovedID = 44;

        /// <summary>
        /// Count of the event names this class adds itself. It must equal the number of entries in
        /// _namesLocal (42) and the number of ID constants from KeyDownID (3) through NodeRemovedID
        /// (44), which is 44 - 3 + 1 = 42.
        /// </summary>
        private const int NumberOfPropertiesLocal = 42;
        /// <summary>
        /// Total property slots including the lower IDs 0 to 2, which this class does not declare:
        /// 3 + 42 = 45. A derived class that adds events should give its new IDs numbers starting
        /// at 45, so they don't overlap these.
        /// </summary>
        protected const int NumberOfProperties = 45;
        #endregion //ClientEventIDs
        #endregion //member variables

        #region Constructors

        /// <summary>
        /// Creates the events without an owner tree and without view state tracking. Because
        /// _dataTree stays null, PostBackAction returns Off for every event on this instance.
        /// </summary>
        public DataTreeClientEvents()
            : base(null, false) {
            // Registers this class's 42 event names with the base. Without this step the IDs from
            // 3 to 44 would have no names to map to.
            AddNames(_namesLocal);
        }

        /// <summary>
        /// Creates the events for a given tree and passes trackViewState through to the base. The
        /// owner is kept so that PostBackAction can read its AutoPostBackFlags.
        /// </summary>
        public DataTreeClientEvents(WebDataTree owner, bool trackViewState)
            : base(owner, trackViewState) {
            // Names are added before the owner is stored. Nothing between these two lines reads
            // _dataTree.
            AddNames(_namesLocal);
            // The owner may be null. PostBackAction checks for null before reading its flags.
            _dataTree = owner;
        }
        #endregion //Constructors

        #region Properties
        #region Public Properties
        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a key is pressed down
        /// </summary>
        /// <remarks>This event will be raised when a key is pressed down on the tree</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_KeyDown")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string KeyDown
        {
            get
            {
                // Reads the handler stored under KeyDownID. The DefaultValue attribute gives the
                // empty string as the default, so an unset event should read back as "".
                return GetProperty(KeyDownID);
            }
            set
            {
                // Stores the handler under KeyDownID. KeyPress and KeyUp follow the same pattern
                // with their own IDs.
                SetProperty(KeyDownID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a key is pressed
        /// </summary>
        /// <remarks>This event will be raised when a key is pressed on the tree</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_KeyPress")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string KeyPress
        {
            get
            {
                return GetProperty(KeyPressID);
            }
            set
            {
                SetProperty(KeyPressID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a key is released
        /// </summary>
        /// <remarks>This event will be raised when a key is released on the tree</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_KeyUp")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string KeyUp
        {
            get
            {
                return GetProperty(KeyUpID);
            }
            set
            {
                SetProperty(KeyUpID, value);
            }
        }
 
        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is clicked
        /// </summary>
        /// <remarks>This event will be raised when a node is clicked</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeClick")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeClick
        {
            get
            {
                // NodeClick is one of the nine events PostBackAction can turn into a postback,
                // through AutoPostBackFlags.NodeClick.
                return GetProperty(NodeClickID);
            }
            set
            {
                SetProperty(NodeClickID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node gets collapsed
        /// </summary>
        /// <remarks>This event will be raised when a node has been collapsed</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeCollapsed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeCollapsed
        {
            get
            {
                return GetProperty(NodeCollapsedID);
            }
            set
            {
                // NodeCollapsed can post back through AutoPostBackFlags.NodeCollapsed.
                // NodeCollapsing below cannot.
                SetProperty(NodeCollapsedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is collapsing
        /// </summary>
        /// <remarks>This event will be raised when a node is collapsing</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeCollapsing")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeCollapsing
        {
            get
            {
                return GetProperty(NodeCollapsingID);
            }
            set
            {
                SetProperty(NodeCollapsingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side that will be raised when a node gets expanded
        /// </summary>
        /// <remarks>This event will be raised when a node has expanded</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeExpanded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeExpanded
        {
            get
            {
                return GetProperty(NodeExpandedID);
            }
            set
            {
                // NodeExpanded can post back through AutoPostBackFlags.NodeExpanded. NodeExpanding
                // below cannot.
                SetProperty(NodeExpandedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is expanding
        /// </summary>
        /// <remarks>This event will be raised when a node is expanding</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeExpanding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeExpanding
        {
            get
            {
                return GetProperty(NodeExpandingID);
            }
            set
            {
                SetProperty(NodeExpandingID, value);
            }
        }    

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node gets hovered
        /// </summary>
        /// <remarks>This event will be raised when a node gets hovered</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeHovered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeHovered
        {
            get
            {
                return GetProperty(NodeHoveredID);
            }
            set
            {
                SetProperty(NodeHoveredID, value);
            }
        }    

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node gets unhovered
        /// </summary>
        /// <remarks>This event will be raised when a node gets unhovered</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeUnhovered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeUnhovered
        {
            get
            {
                return GetProperty(NodeUnhoveredID);
            }
            set
            {
                SetProperty(NodeUnhoveredID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node has been populated
        /// </summary>
        /// <remarks>This event will be raised when a node has been populated</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodePopulated")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodePopulated
        {
            get
            {
                return GetProperty(NodePopulatedID);
            }
            set
            {
                SetProperty(NodePopulatedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is being populated
        /// </summary>
        /// <remarks>This event will be raised when a node is being populated</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodePopulating")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodePopulating
        {
            get
            {
                return GetProperty(NodePopulatingID);
            }
            set
            {
                SetProperty(NodePopulatingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node has entered the edit mode
        /// </summary>
        /// <remarks>This event will be raised after the node is entered the edit mode.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingEntered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.NodeEditingEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingEntered
        {
            get
            {
                return GetProperty(NodeEditingEnteredID);
            }
            set
            {
                SetProperty(NodeEditingEnteredID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node is entering the edit mode
        /// </summary>
        /// <remarks>This event will be raised before the node is entered the edit mode.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingEntering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.CancelNodeEditingEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingEntering
        {
            get
            {
                // This "entering" event declares CancelNodeEditingEventArgs, while "entered"
                // declares NodeEditingEventArgs. Keep the argument types in step if either event
                // changes.
                return GetProperty(NodeEditingEnteringID);
            }
            set
            {
                SetProperty(NodeEditingEnteringID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node exited the edit mode
        /// </summary>
        /// <remarks>This event will be raised after the node is exited the edit mode.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingExited")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.NodeEditingEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingExited
        {
            get
            {
                return GetProperty(NodeEditingExitedID);
            }
            set
            {
                SetProperty(NodeEditingExitedID, value);
            }
        }
        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node is exiting the edit mode
        /// </summary>
        /// <remarks>This event will be raised before the node is exited the edit mode.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingExiting")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.CancelNodeEditingEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingExiting
        {
            get
            {
                // This "exiting" event uses CancelNodeEditingEventArgs, like "entering". "Exited"
                // uses NodeEditingEventArgs.
                return GetProperty(NodeEditingExitingID);
            }
            set
            {
                SetProperty(NodeEditingExitingID, value);
            }
        } 
    
        /// <summary>
        /// Gets/Sets the client-side event that will be raised after the node text changed
        /// </summary>
        /// <remarks>This event will be raised after the node is text is changed.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingTextChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.TextChangeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingTextChanged
        {
            get
            {
                return GetProperty(NodeEditingTextChangedID);
            }
            set
            {
                // NodeEditingTextChanged can post back through
                // AutoPostBackFlags.NodeEditingTextChanged.
                SetProperty(NodeEditingTextChangedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node is changing the text
        /// </summary>
        /// <remarks>This event will be raised before the node is text is changed.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeEditingTextChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.TextChangeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeEditingTextChanging
        {
            get
            {
                return GetProperty(NodeEditingTextChangingID);
            }
            set
            {
                SetProperty(NodeEditingTextChangingID, value);
            }
        }
 
        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the selection changed
        /// </summary>
        /// <remarks>This event will be raised after the selection changed.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_SelectionChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeSelectionEventArgs")]
        [SwitchToDesignView(true)]
        public string SelectionChanged
        {
            get
            {
                return GetProperty(SelectionChangedID);
            }
            set
            {
                // SelectionChanged can post back through AutoPostBackFlags.SelectionChanged.
                // SelectionChanging cannot.
                SetProperty(SelectionChangedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the selection is changing
        /// </summary>
        /// <remarks>This event will be raised before the selection is changed.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_SelectionChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeSelectionEventArgs")]
        [SwitchToDesignView(true)]
        public string SelectionChanging
        {
            get
            {
                return GetProperty(SelectionChangingID);
            }
            set
            {
                SetProperty(SelectionChangingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the node is checkbox selection is changed
        /// </summary>
        /// <remarks>This event will be raised after the checkbox selection changes for a node.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_CheckBoxSelectionChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeCheckBoxSelectionEventArgs")]
        [SwitchToDesignView(true)]
        public String CheckBoxSelectionChanged
        {
            get
            {
                return GetProperty(CheckBoxSelectionChangedID);
            }
            set
            {
                // CheckBoxSelectionChanged can post back through
                // AutoPostBackFlags.CheckBoxSelectionChanged. NodeChecking cannot.
                SetProperty(CheckBoxSelectionChangedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is being checked
        /// </summary>
        /// <remarks>This event will be raised before the check state changes for a node.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeChecking")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeChecking
        {
            get
            {
                return GetProperty(NodeCheckingID);
            }
            set
            {
                // NodeChecking uses DataTreeNodeEventArgs, not the checkbox selection argument
                // type that CheckBoxSelectionChanged uses.
                SetProperty(NodeCheckingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag starts
        /// </summary>
        /// <remarks>This event will be raised after a drag starts</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragStart")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragMoveEventArgs")]
        [SwitchToDesignView(true)]
        public string DragStart
        {
            get
            {
                return GetProperty(DragStartID);
            }
            set
            {
                // DragStart and DragMove declare DataTreeDragMoveEventArgs. The other drag and
                // drop events declare DataTreeDragDropEventArgs.
                SetProperty(DragStartID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag over a target element
        /// </summary>
        /// <remarks>This event will be raised after a drag moves over the element</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragOver")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragMoveEventArgs")]
        [SwitchToDesignView(true)]
        public string DragMove
        {
            get
            {
                return GetProperty(DragMoveID);
            }
            set
            {
                // The property is named DragMove, but its description key is "LD_DT_CE_DragOver".
                // It is stored under DragMoveID and registered under the name "DragMove".
                SetProperty(DragMoveID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag enters a target element
        /// </summary>
        /// <remarks>This event will be raised after the drag enters the target element</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragEnter")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string DragEnter
        {
            get
            {
                return GetProperty(DragEnterID);
            }
            set
            {
                SetProperty(DragEnterID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag leaves a target element
        /// </summary>
        /// <remarks>This event will be raised after the drag leaves the target element</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragLeave")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string DragLeave
        {
            get
            {
                return GetProperty(DragLeaveID);
            }
            set
            {
                SetProperty(DragLeaveID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag ends
        /// </summary>
        /// <remarks>This event will be raised after the drag ends</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragEnd")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string DragEnd
        {
            get
            {
                return GetProperty(DragEndID);
            }
            set
            {
                SetProperty(DragEndID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the drag gets cancelled
        /// </summary>
        /// <remarks>This event will be raised after the drag gets cancelled</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragCancel")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string DragCancel
        {
            get
            {
                return GetProperty(DragCancelID);
            }
            set
            {
                SetProperty(DragCancelID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node has been dropped
        /// </summary>
        /// <remarks>This event will be raised after a node is dropped</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragDroped")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeDropped
        {
            get
            {
                return GetProperty(NodeDroppedID);
            }
            set
            {
                // NodeDropped can post back through AutoPostBackFlags.NodeDropped. Its description
                // key is "LD_DT_CE_DragDroped", not a NodeDropped key.
                SetProperty(NodeDroppedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when a node is about to be dropped
        /// </summary>
        /// <remarks>This event will be raised while a node is dropping</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DragDroping")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeDragDropEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeDropping
        {
            get
            {
                return GetProperty(NodeDroppingID);
            }
            set
            {
                // NodeDropping never posts back. Its description key is "LD_DT_CE_DragDroping".
                SetProperty(NodeDroppingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the activation state of an node changes
        /// </summary>
        /// <remarks>This event will be raised after the activation state of an node changes.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_ActivationChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeActivationEventArgs")]
        [SwitchToDesignView(true)]
        public String ActivationChanged
        {
            get
            {
                return GetProperty(ActivationChangedID);
            }
            set
            {
                SetProperty(ActivationChangedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the activation state of an node is changing
        /// </summary>
        /// <remarks>This event will be raised before the activation state of an node changes.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_ActivationChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeActivationEventArgs")]
        [SwitchToDesignView(true)]
        public String ActivationChanging
        {
            get
            {
                return GetProperty(ActivationChangingID);
            }
            set
            {
                SetProperty(ActivationChangingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the control is being databound
        /// </summary>
        /// <remarks>This event will be raised when the control is being databound</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DataBinding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
        [SwitchToDesignView(true)]
        public string DataBinding
        {
            get
            {
                // DataBinding and DataBound declare DataTreeNodeRangeEventArgs, as do the node
                // collection rendering events.
                return GetProperty(DataBindingID);
            }
            set
            {
                SetProperty(DataBindingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised when the control is databound
        /// </summary>
        /// <remarks>This event will be raised when the control is databound</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_DataBound")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
        [SwitchToDesignView(true)]
        public string DataBound
        {
            get
            {
                return GetProperty(DataBoundID);
            }
            set
            {
                SetProperty(DataBoundID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised before a node rendering
        /// </summary>
        /// <remarks>This event will be raised before a node will render</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeRendering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeRendering
        {
            get
            {
                return GetProperty(NodeRenderingID);
            }
            set
            {
                SetProperty(NodeRenderingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised after the node is rendered
        /// </summary>
        /// <remarks>This event will be raised after a node is rendered</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeRendered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeRendered
        {
            get
            {
                return GetProperty(NodeRenderedID);
            }
            set
            {
                SetProperty(NodeRenderedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised before the node collection is rendered
        /// </summary>
        /// <remarks>This event will be raised before the node collection is rendered</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeCollectionRendering")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeCollectionRendering
        {
            get
            {
                return GetProperty(NodeCollectionRenderingID);
            }
            set
            {
                SetProperty(NodeCollectionRenderingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised after the node collection is rendered
        /// </summary>
        /// <remarks>This event will be raised after the node collection is rendered</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeCollectionRendered")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeRangeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeCollectionRendered
        {
            get
            {
                return GetProperty(NodeCollectionRenderedID);
            }
            set
            {
                SetProperty(NodeCollectionRenderedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised before the node is added
        /// </summary>
        /// <remarks>This event will be raised before a node will add</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeAdding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeAdding
        {
            get
            {
                return GetProperty(NodeAddingID);
            }
            set
            {
                SetProperty(NodeAddingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised after the node is added
        /// </summary>
        /// <remarks>This event will be raised after a node is added</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeAdded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeAdded
        {
            get
            {
                return GetProperty(NodeAddedID);
            }
            set
            {
                // NodeAdded can post back through AutoPostBackFlags.NodeAdded. NodeAdding cannot.
                SetProperty(NodeAddedID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised before the node is removed
        /// </summary>
        /// <remarks>This event will be raised before a node is removed</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeRemoving")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeRemoving
        {
            get
            {
                return GetProperty(NodeRemovingID);
            }
            set
            {
                SetProperty(NodeRemovingID, value);
            }
        }

        /// <summary>
        /// Gets/Sets the client-side event that will be raised after the node is removed
        /// </summary>
        /// <remarks>This event will be raised after a node is removed</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DT_CE_NodeRemoved")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataTree", "eventArgs", "Infragistics.Web.UI.DataTreeNodeEventArgs")]
        [SwitchToDesignView(true)]
        public string NodeRemoved
        {
            get
            {
                return GetProperty(NodeRemovedID);
            }
            set
            {
                // NodeRemoved can post back through AutoPostBackFlags.NodeRemoved. NodeRemoving
                // cannot. This is the last ID, 44, and it matches the last entry of _namesLocal.
                SetProperty(NodeRemovedID, value);
            }
        }

        #endregion //Public Properties
        #region Private Properties

        #region _dataTree
        /// <summary>
        /// Set only by the owner constructor and never reassigned here. Used only by
        /// PostBackAction.
        /// </summary>
        private WebDataTree _dataTree = null;
        #endregion //_dataTree
        
        #endregion //Private Properties
        #endregion //Properties

        #region Methods

        #region Protected/Internal

        /// <summary>
        /// Decides whether the client event at the given ID should also cause a postback. Only nine
        /// events are mapped to a flag on the owning tree: NodeClick, NodeEditingTextChanged,
        /// SelectionChanged, CheckBoxSelectionChanged, NodeExpanded, NodeCollapsed, NodeAdded,
        /// NodeRemoved and NodeDropped. Every other ID falls through to Off.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // When there is no owner, for example after the parameterless constructor, there are
            // no flags to read, so every event returns Off.
            if (_dataTree != null)
            {
                #region NodeClick
                // The checks compare against distinct constants, so at most one can match, and the
                // order of the checks does not change the result.
                if (indexOfClientEventName == NodeClickID)
                    return _dataTree.AutoPostBackFlags.NodeClick;
                #endregion //NodeClick

                #region NodeEditingTextChanged
                // Only the "changed" event for text editing can post back. The "changing" event
                // (NodeEditingTextChangingID) is left out and returns Off.
                if (indexOfClientEventName == NodeEditingTextChangedID)
                    return _dataTree.AutoPostBackFlags.NodeEditingTextChanged;
                #endregion //NodeEditingTextChanged

                #region SelectionChanged
                if (indexOfClientEventName == SelectionChangedID)
                    return _dataTree.AutoPostBackFlags.SelectionChanged;
                #endregion //SelectionChanged

                #region CheckBoxSelectionChanged
                if (indexOfClientEventName == CheckBoxSelectionChangedID)
                    return _dataTree.AutoPostBackFlags.CheckBoxSelectionChanged;
                #endregion //CheckBoxSelectionChanged

                #region NodeExpanded
                // Expanded and collapsed can post back, but the "expanding" and "collapsing"
                // events before them cannot.
                if (indexOfClientEventName == NodeExpandedID)
                    return _dataTree.AutoPostBackFlags.NodeExpanded;
                #endregion //NodeExpanded

                #region NodeCollapsed
                if (indexOfClientEventName == NodeCollapsedID)
                    return _dataTree.AutoPostBackFlags.NodeCollapsed;
                #endregion //NodeCollapsed

                #region NodeAdded
                if (indexOfClientEventName == NodeAddedID)
                    return _dataTree.AutoPostBackFlags.NodeAdded;
                #endregion //NodeAdded

                #region NodeRemoved
                if (indexOfClientEventName == NodeRemovedID)
                    return _dataTree.AutoPostBackFlags.NodeRemoved;
                #endregion //NodeRemoved

                #region NodeDropped
                // NodeDropped can post back, but NodeDropping cannot. The drag events DragStart
                // through DragCancel always return Off.
                if (indexOfClientEventName == NodeDroppedID)
                    return _dataTree.AutoPostBackFlags.NodeDropped;
                #endregion //NodeDropped


            }
            // Default for every ID without its own flag, and for any ID at all when _dataTree is
            // null.
            return AutoPostBackFlag.Off;

        } //PostBackAction

        #endregion Protected/Internal

        #endregion //Methods

        #region Static Variables
        #region _namesLocal
        /// <summary>
        /// The order matters: entry i must name the event whose ID constant is i + 3. Swapping two
        /// entries, or inserting one without renumbering every later ID, would attach handlers to
        /// the wrong event. Its length must stay equal to NumberOfPropertiesLocal.
        /// </summary>
        private static String[] _namesLocal = {
                                                "KeyDown"
                                                , "KeyPress"
                                                , "KeyUp"
                                                , "NodeClick"
                                                , "NodeCollapsed"
                                                , "NodeCollapsing"
                                                , "NodeExpanded"
                                                , "NodeExpanding"
                                                , "NodeHovered"
                                                , "NodeUnhovered"
                                                , "NodePopulated"
                                                , "NodePopulating"
                                                , "NodeEditingEntered"
                                                , "NodeEditingEntering"
                                                , "NodeEditingExited"
                                                , "NodeEditingExiting"
                                                , "NodeEditingTextChanged"
                                                , "NodeEditingTextChanging"
                                                , "SelectionChanged"
                                                , "SelectionChanging"
                                                , "DragStart"
                                                , "DragEnter"
                                                , "DragMove"
                                                , "DragLeave"
                                                , "DragEnd"
                                                , "DragCancel"
                                                , "NodeDropping"
                                                , "NodeDropped"
                                                , "ActivationChanged"
                                                , "ActivationChanging"
                                                , "CheckBoxSelectionChanged"
                                                , "NodeChecking"
                                                , "DataBinding"
                                                , "DataBound"
                                                , "NodeRendering"
                                                , "NodeRendered"
                                                , "NodeCollectionRendering"
                                                , "NodeCollectionRendered"
                                                , "NodeAdding"
                                                , "NodeAdded"
                                                , "NodeRemoving"
                                                , "NodeRemoved"
                                            };
        #endregion //_namesLocal
        #endregion //Static Variables
    }
}
