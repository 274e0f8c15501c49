using System.ComponentModel;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Declaratively specifies client-side event handlers for the Clipboard behavior.
    /// </summary>
    /// <seealso cref="WebDataGrid.ClientEvents"/>
    /// <seealso cref="WebDataGrid.ClientEvents.ClipboardEvents"/>
    public class ClipboardClientEvents : BehaviorClientEventsBase
    {
        #region constants

        /// <summary>
        /// Ids below BehaviorClientEventsBase.NumberOfProperties belong to the base class, so the
        /// clipboard ids start there and never share a slot with an inherited property.
        /// </summary>
        private const int CopyingID = BehaviorClientEventsBase.NumberOfProperties;
        private const int CopiedID = BehaviorClientEventsBase.NumberOfProperties + 1;
        private const int CuttingID = BehaviorClientEventsBase.NumberOfProperties + 2;
        private const int CutID = BehaviorClientEventsBase.NumberOfProperties + 3;
        private const int PastingID = BehaviorClientEventsBase.NumberOfProperties + 4;
        private const int PastedID = BehaviorClientEventsBase.NumberOfProperties + 5;

        /// <summary>
        /// Entry i names the property whose id is BehaviorClientEventsBase.NumberOfProperties + i,
        /// so "Pasting" at index 4 matches PastingID.
        /// </summary>
        private static string[] _namesLocal = new string[]
        {
            // these names must be in the order of their id    
            "Copying",
            "Copied",
            "Cutting",
            "Cut",
            "Pasting",
            "Pasted"
        };

        /// <summary>
        /// This must equal both the number of id constants above and the length of _namesLocal.
        /// Adding an event means changing all three together, and the derived NumberOfProperties
        /// then grows by one.
        /// </summary>
        private const int NumberOfPropertiesLocal = 6;
        
        /// <summary>
        /// The total number of properties that the object has, including the ones introduced by the derived classes.
        /// </summary>
        protected new const int NumberOfProperties = BehaviorClientEventsBase.NumberOfProperties + NumberOfPropertiesLocal;
        #endregion

        /// <summary>
        /// Instantiates the instance
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="trackViewState"></param>
        public ClipboardClientEvents(WebDataGrid owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            // This runs on every construction, after the base constructor has finished. The static
            // name array is shared by all instances and is only read here.
            AddNames(_namesLocal);
        }

        #region Properties
        /// <summary>
        /// Client-side event handler that is called when a copy action is to be performed.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Copying")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Copying
        {
            // The value is a client-side handler name. "" is the declared default, so the designer
            // writes the attribute into markup only when a name is set.
            get
            {
                return GetProperty(CopyingID);
            }
            set
            {
                // The getter and setter must use the same id. A mismatch would make them read and
                // write different slots.
                SetProperty(CopyingID, value);
            }
        }

        /// <summary>
        /// Client-side event handler that is called after the copy has completed successfully.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Copied")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Copied
        {
            get
            {
                // Copied is the after-event paired with Copying, and its slot is one above it.
                return GetProperty(CopiedID);
            }
            set
            {
                SetProperty(CopiedID, value);
            }
        }

        /// <summary>
        /// Client-side event handler that is called when a cut action is to be performed.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Cutting")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Cutting
        {
            get
            {
                // Cutting and Cut follow the same before/after pairing as the copy events.
                return GetProperty(CuttingID);
            }
            set
            {
                SetProperty(CuttingID, value);
            }
        }

        /// <summary>
        /// Client-side event handler that is called after the cut has completed successfully.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Cut")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Cut
        {
            get
            {
                return GetProperty(CutID);
            }
            set
            {
                SetProperty(CutID, value);
            }
        }


        /// <summary>
        /// Client-side event handler that is called when a paste is to be performed.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Pasting")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Pasting
        {
            get
            {
                // Every handler is declared with the same client arguments, the grid as sender and
                // a ClipboardEventArgs, so one script signature fits all six.
                return GetProperty(PastingID);
            }
            set
            {
                SetProperty(PastingID, value);
            }
        }

        /// <summary>
        /// Client-side event handler that is called after the paste has completed successfully.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_BHVR_C_Pasted")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, " + Infragistics.Shared.AssemblyRef.Instance, typeof(System.Drawing.Design.UITypeEditor))]
        [Infragistics.Web.UI.Framework.SwitchToDesignView(true)]
        [Infragistics.Web.UI.Framework.ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ClipboardEventArgs")]
        public string Pasted
        {
            get
            {
                return GetProperty(PastedID);
            }
            set
            {
                // The value is stored through the base storage, which the constructor set up with
                // the caller's trackViewState choice.
                SetProperty(PastedID, value);
            }
        }

        #endregion // Properties
    }
}
