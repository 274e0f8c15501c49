using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Represents class containing client-side properties for <see cref="WebSplitter" /> control.
    /// </summary>
    public class SplitterClientEvents : ClientEventsBase
    {
        #region Private Members

        private SplitterAutoPostBackFlags _autoPostBack;
        /// <summary>
        /// Ids 0 to 2 belong to the base class's events, so this class's ids begin at 3 and must
        /// stay in the same order as the names in _namesLocal.
        /// </summary>
        private const int SplitterBarMouseDownID = 3;

        private const int SplitterBarMouseUpID = 4;

        private const int SplitterBarMouseOverID = 5;

        private const int SplitterBarMouseOutID = 6;

        private const int SplitterBarMovingID = 7;

        private const int SplitterBarPositionChangingID = 8;

        private const int SplitterBarPositionChangedID = 9;

        private const int CollapseButtonMouseOverID = 10;

        private const int CollapseButtonMouseOutID = 11;

        private const int CollapsingID = 12;

        private const int CollapsedID = 13;

        private const int ExpandingID = 14;

        private const int ExpandedID = 15;

        private const int LoadedID = 16;

        /// <summary>
        /// The order must match the ids above: the first name maps to id 3, the second to 4, and so
        /// on up to Loaded at 16. Inserting a name in the middle shifts every later event onto the
        /// wrong handler.
        /// </summary>
        private static string[] _namesLocal = { "SplitterBarMouseDown",
                                                "SplitterBarMouseUp", 
                                                "SplitterBarMouseOver",
                                                "SplitterBarMouseOut",
                                                "SplitterBarMoving",
                                                "SplitterBarPositionChanging",
                                                "SplitterBarPositionChanged",
                                                "CollapseButtonMouseOver",
                                                "CollapseButtonMouseOut",
                                                "Collapsing",
                                                "Collapsed",
                                                "Expanding",
                                                "Expanded",
                                                "Loaded" };

        /// <summary>
        /// The number of names this class adds, which is the 14 entries in _namesLocal.
        /// </summary>
        private const int NumberOfPropertiesLocal = 14;

        /// <summary>
        /// The three base ids plus the 14 local ones: 3 + 14 = 17 slots. A subclass adding events
        /// would start its ids at this value.
        /// </summary>
        protected const int NumberOfProperties = 17;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitterClientEvents" /> class.
        /// </summary>
        /// <param name="owner">The <see cref="WebSplitter" /> control associated with this collection.</param>
        /// <param name="trackViewState">If true, the object will keep track of its dirty state in the viewstate.</param>
        protected internal SplitterClientEvents(WebSplitter owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            // Appends the local names after the base names, which is why the first local name
            // lands at index 3.
            AddNames(_namesLocal);
        }

        #endregion // Constructor

        #region Properties

        #region SplitterBarMouseDown

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the <see cref="WebSplitter"/> is clicked.
        /// </summary>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarMouseDown")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarMouseDown
        {
            get
            {
                // The id selects the stored handler name. A wrong id reads or writes another
                // event's handler.
                return this.GetProperty(SplitterBarMouseDownID);
            }
            set
            {
                this.SetProperty(SplitterBarMouseDownID, value);
            }
        }

        #endregion // SplitterBarMouseDown
        #region SplitterBarMouseUp

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the mouse button is released over the <see cref="WebSplitter"/>.
        /// </summary>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarMouseUp")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarMouseUp
        {
            get
            {
                return this.GetProperty(SplitterBarMouseUpID);
            }
            set
            {
                this.SetProperty(SplitterBarMouseUpID, value);
            }
        }

        #endregion // SplitterBarMouseUp
        #region SplitterBarMouseOver

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the mouse pointer enters the <see cref="WebSplitter"/>.
        /// </summary>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarMouseOver")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarMouseOver
        {
            get
            {
                return this.GetProperty(SplitterBarMouseOverID);
            }
            set
            {
                this.SetProperty(SplitterBarMouseOverID, value);
            }
        }

        #endregion // SplitterBarMouseOver
        #region SplitterBarMouseOut

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the mouse pointer leaves the <see cref="WebSplitter"/>.
        /// </summary>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarMouseOut")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarMouseOut
        {
            get
            {
                return this.GetProperty(SplitterBarMouseOutID);
            }
            set
            {
                this.SetProperty(SplitterBarMouseOutID, value);
            }
        }

        #endregion // SplitterBarMouseOut
        #region SplitterBarMoving

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the <see cref="SplitterBarPosition">SplitterBarPosition</see> is about to change.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked when the <see cref="SplitterBarPosition">SplitterBarPosition</see> is about to change.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarMoving")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterBarPositionCancelEventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarMoving
        {
            get
            {
                return this.GetProperty(SplitterBarMovingID);
            }
            set
            {
                this.SetProperty(SplitterBarMovingID, value);
            }
        }

        #endregion // SplitterBarMoving
        #region SplitterBarPositionChanging

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the <see cref="SplitterBarPosition">SplitterBarPosition</see> is about to change.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked when the <see cref="SplitterBarPosition">SplitterBarPosition</see> is about to change.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarPositionChanging")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterBarPositionCancelEventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarPositionChanging
        {
            get
            {
                return this.GetProperty(SplitterBarPositionChangingID);
            }
            set
            {
                this.SetProperty(SplitterBarPositionChangingID, value);
            }
        }

        #endregion // SplitterBarPositionChanging
        #region SplitterBarPositionChanged

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked after the <see cref="SplitterBarPosition">SplitterBarPosition</see> was changed.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked after the <see cref="SplitterBarPosition">SplitterBarPosition</see> was changed.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_SplitterBarPositionChanged")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterBarPositionEventArgs")]
        [SwitchToDesignView(true)]
        public string SplitterBarPositionChanged
        {
            get
            {
                return this.GetProperty(SplitterBarPositionChangedID);
            }
            set
            {
                this.SetProperty(SplitterBarPositionChangedID, value);
            }
        }

        #endregion // SplitterBarPositionChanged
        #region CollapseButtonMouseOver

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the mouse pointer enters 
        /// the focus area of the <see cref="CollapseButton">CollapseButton</see>.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked when the mouse pointer enters 
        /// the focus area of the <see cref="CollapseButton">CollapseButton</see>.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_CollapseButtonMouseOver")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string CollapseButtonMouseOver
        {
            get
            {
                return this.GetProperty(CollapseButtonMouseOverID);
            }
            set
            {
                this.SetProperty(CollapseButtonMouseOverID, value);
            }
        }

        #endregion // CollapseButtonMouseOver
        #region CollapseButtonMouseOut

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked when the mouse pointer leaves 
        /// the focus area of the <see cref="CollapseButton">CollapseButton</see>.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked when the mouse pointer leaves 
        /// the focus area of the <see cref="CollapseButton">CollapseButton</see>.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_CollapseButtonMouseOut")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        public string CollapseButtonMouseOut
        {
            get
            {
                return this.GetProperty(CollapseButtonMouseOutID);
            }
            set
            {
                this.SetProperty(CollapseButtonMouseOutID, value);
            }
        }

        #endregion CollapseButtonMouseOut
        #region Collapsing

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked 
        /// when a splitter pane is about to collapse.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked 
        /// when a splitter pane is about to collapse.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_Collapsing")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterCollapsedStateCancelEventArgs")]
        [SwitchToDesignView(true)]
        public string Collapsing
        {
            get
            {
                return this.GetProperty(CollapsingID);
            }
            set
            {
                this.SetProperty(CollapsingID, value);
            }
        }

        #endregion Collapsing
        #region Collapsed

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked 
        /// right after a splitter pane has collapsed.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked 
        /// right after a splitter pane has collapsed.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_Collapsed")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterCollapsedStateEventArgs")]
        [SwitchToDesignView(true)]
        public string Collapsed
        {
            get
            {
                return this.GetProperty(CollapsedID);
            }
            set
            {
                this.SetProperty(CollapsedID, value);
            }
        }

        #endregion Collapsed
        #region Expanding

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked 
        /// when a splitter pane is about to expand.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked 
        /// when a splitter pane is about to expand.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_Expanding")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterCollapsedStateCancelEventArgs")]
        [SwitchToDesignView(true)]
        public string Expanding
        {
            get
            {
                return this.GetProperty(ExpandingID);
            }
            set
            {
                this.SetProperty(ExpandingID, value);
            }
        }

        #endregion // Expanding
        #region Expanded

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked 
        /// right after a splitter pane has expanded.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked 
        /// right after a splitter pane has expanded.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_Expanded")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.SplitterCollapsedStateEventArgs")]
        [SwitchToDesignView(true)]
        public string Expanded
        {
            get
            {
                return this.GetProperty(ExpandedID);
            }
            set
            {
                this.SetProperty(ExpandedID, value);
            }
        }

        #endregion Expanded
        #region Loaded

        /// <summary>
        /// Gets or sets the name of the client-side event handler that is invoked after the complex control has been fully loaded.
        /// </summary>
        /// <value>The name of the client-side event handler that is invoked after the complex control has been fully loaded.</value>
        [LocalizedDescription("LD_SplitterClientEvents_P_Loaded")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebSplitter", "eventArgs", "Infragistics.Web.UI.EventArgs")]    
        [SwitchToDesignView(true)]
        public string Loaded
        {
            get
            {
                return this.GetProperty(LoadedID);
            }
            set
            {
                this.SetProperty(LoadedID, value);
            }
        }

        #endregion // Loaded


        /// <summary>
        /// Read lazily from the owning WebSplitter on first use and cached in this field
        /// afterwards. The owner is assumed to be a WebSplitter; any other owner makes the cast
        /// throw.
        /// </summary>
        private SplitterAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (this._autoPostBack == null)
                    this._autoPostBack = ((WebSplitter)this.Owner).AutoPostBackFlags;

                return this._autoPostBack;
            }
        }

        #endregion // Properties

        #region Property Overrides

        #region PostBackAction
        /// <summary>
        /// Returns a flag indicating what kind  of postback is associated with a particular client event.
        /// </summary>
        /// <param name="indexOfClientEventName"></param>
        /// <returns></returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // Only the three "after" events can trigger a postback. The cancelable "-ing" events
            // and the mouse events never do, whatever the owner's flags are set to.
            switch (indexOfClientEventName)
            {
                case CollapsedID: return this.AutoPostBackFlags.Collapsed;
                case ExpandedID: return this.AutoPostBackFlags.Expanded;
                case SplitterBarPositionChangedID: return this.AutoPostBackFlags.SplitterBarPositionChanged;
            }

            // Every other event, including the base class's ids, falls back to no postback.
            return AutoPostBackFlag.Off;
        }

        #endregion // PostBackAction

        #endregion // Property Overrides
    }
}
