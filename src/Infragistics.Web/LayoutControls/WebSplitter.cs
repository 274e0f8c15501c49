using System;
using System.ComponentModel.Design;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.Web.UI.LayoutControls
{
    internal class SplitterAssemblyRef
    {
        /// <summary>
        /// These names locate the client script resources. The "_obf" folder is the one used for
        /// release builds.
        /// </summary>
        internal const string SplitterTypeName = "Infragistics.Web.UI.WebSplitter";
        internal const string SplitterBehavior = "igSplitter.js";

        
        internal const string SplitterFolder = "Infragistics.Web.UI.LayoutControls.WebSplitter.js";
        internal const string SplitterFolder_release = "Infragistics.Web.UI.LayoutControls.WebSplitter.js_obf";
    }

    /// <summary>
    /// Represents the the event arguments for the <b>OnServerPaneCollapsed</b> event.
    /// </summary>
    public class SplitterPaneCollapsedEventArgs : System.EventArgs
    {
        private SplitterPane _pane = null;

        internal SplitterPaneCollapsedEventArgs(SplitterPane pane)
        {
            _pane = pane;
        }

        /// <summary>
        /// Gets the pane that was collapsed.
        /// </summary>
        public SplitterPane Pane
        {
            get { return _pane; }
        }
    }

    /// <summary>
    /// Represents the the event arguments for the <b>OnServerPaneExpanded</b> event.
    /// </summary>
    public class SplitterPaneExpandedEventArgs : System.EventArgs
    {
        private SplitterPane _pane = null;

        internal SplitterPaneExpandedEventArgs(SplitterPane pane)
        {
            _pane = pane;
        }

        /// <summary>
        /// Gets the pane that was expanded.
        /// </summary>
        public SplitterPane Pane
        {
            get { return _pane; }
        }
    }

    /// <summary>
    /// Represents the the event arguments for the <b>OnServerPaneSizeChanged</b> event.
    /// </summary>
    public class SplitterPaneSizeChangedEventArgs : System.EventArgs
    {
        private SplitterPane _pane = null;

        internal SplitterPaneSizeChangedEventArgs(SplitterPane pane)
        {
            _pane = pane;
        }

        /// <summary>
        /// Gets the pane whose size has changed.
        /// </summary>
        public SplitterPane Pane
        {
            get { return _pane; }
        }
    }

    /// <summary>
    /// Manages how the WebSplitter control posts back to the server when the bar position changes
    /// </summary>
    public class SplitterAutoPostBackFlags : ObjectBase
    {
        #region Constructor
		/// <summary>
		/// Creates an instance of the SplitterAutoPostBackFlags class.
		/// </summary>
		/// <param name="trackViewState">Determines if the property changes should be tracked by ViewState or not.</param>
        public SplitterAutoPostBackFlags(bool trackViewState) : base(trackViewState)
        {
        }
        #endregion //Constructor

        #region Properties

        #region Collapsed

		private static readonly string CollapsedID = "C";

		/// <summary>
		/// Determines how the WebSplititer control posts back to the server when a pane is collapsed.
		/// </summary>
        [LocalizedDescription("LD_SplitterAutoPostBackFlags_P_Collapsed")]
        [DefaultValue(AutoPostBackFlag.Off)]
        [NotifyParentProperty(true)]
        public AutoPostBackFlag Collapsed
        {
            // The flag is stored as an int with 0 as the default, so a missing value reads as
            // AutoPostBackFlag.Off, assuming Off is 0.
            get { return (AutoPostBackFlag)base.GetValue(CollapsedID, 0); }
            set { base.SetValue(CollapsedID, (int)value); }
        }

        #endregion //Collapsed

        #region Expanded

		private static readonly string ExpandedID = "E";

		/// <summary>
		/// Determines how the WebSplitter control posts back to the server when a pane is expanded.
		/// </summary>
        [LocalizedDescription("LD_SplitterAutoPostBackFlags_P_Expanded")]
        [DefaultValue(AutoPostBackFlag.Off)]
        [NotifyParentProperty(true)]
        public AutoPostBackFlag Expanded
        {
            get { return (AutoPostBackFlag)base.GetValue(ExpandedID, 0); }
            set { base.SetValue(ExpandedID, (int)value); }
        }

        #endregion //Expanded

        #region SplitterBarPositionChanged

        private static readonly string SplitterBarPositionChangedID = "P";

        /// <summary>
        /// Determines how the WebSplititer control posts back to the server when the bar position changes.
        /// </summary>
        [LocalizedDescription("LD_SplitterAutoPostBackFlags_P_SplitterBarPositionChanged")]
        [DefaultValue(AutoPostBackFlag.Off)]
        [NotifyParentProperty(true)]
        public AutoPostBackFlag SplitterBarPositionChanged
        {
            get { return (AutoPostBackFlag)base.GetValue(SplitterBarPositionChangedID, 0); }
            set { base.SetValue(SplitterBarPositionChangedID, (int)value); }
        }

        #endregion //SplitterBarPositionChanged

        #endregion //Properties

        #region Base Class Overrides

        #region IsEmpty

        public override bool IsEmpty
        {
            get
            {
                // When no data can be stored yet, the object counts as empty without reading any
                // flag.
                if (!this.IsDataPossible)
                    return true;

                // It is empty only when all three flags are Off. Any single non-Off flag makes it
                // serializable.
                return (Collapsed == AutoPostBackFlag.Off && Expanded == AutoPostBackFlag.Off && SplitterBarPositionChanged == AutoPostBackFlag.Off);
            }
        }
        #endregion //IsEmpty

        #region ToString

        public override string ToString()
        {
            if (IsEmpty)
                return string.Empty;

            // A localized "has data" label is used for the property grid. The literal text is the
            // fallback when the resource is missing or empty.
            string hasData = SR.GetString("LD_HasData");
            if (!string.IsNullOrEmpty(hasData))
                return hasData;

            return "(Has Data)";
        }
        #endregion //ToString

        #endregion //Base Class Overrides
    }

    /// <summary>
    /// Event data for a moved splitter bar. It holds the panes on either side of the bar, as passed
    /// by the raiser.
    /// </summary>
    public class SplitterBarPositionChangedEventArgs : System.EventArgs
    {
        private SplitterPane _previousPane = null;
        private SplitterPane _nextPane = null;

        internal SplitterBarPositionChangedEventArgs(SplitterPane previousPane, SplitterPane nextPane)
        {
            _previousPane = previousPane;
            _nextPane = nextPane;
        }

        /// <summary>
        /// Gets the reference to the <b>SplitterPane</b> object that precedes the splitter bar.
        /// </summary>
        public SplitterPane PreviousPane
        {
            get { return _previousPane; }
        }

        /// <summary>
        /// Gets the reference to the <b>SplitterPane</b> object that follows the splitter bar.
        /// </summary>
        public SplitterPane NextPane
        {
            get { return _nextPane; }
        }
    }
}
