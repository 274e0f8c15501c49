using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// A collection of client-side events that are related to cell activation.
    /// </summary>
    /// <seealso cref="P:Infragistics.Web.UI.GridControls.Activation.AutoPostBackFlags"/>
    /// <seealso cref="P:Infragistics.Web.UI.GridControls.ActivationClientEvents.ActiveCellChanged"/>
    public class ActivationClientEvents : BehaviorClientEventsBase
    {
        #region Member Variables

        /// <summary>
        /// Indices of this class's events in the shared name table; they follow the slots used by
        /// the base class and must match the order of _namesLocal, where ActiveCellChanging comes
        /// before ActiveCellChanged.
        /// </summary>
        private const int ActiveCellChangingID = 3;
        private const int ActiveCellChangedID = 4;

        #endregion //Member Variables

        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the ActivationClientEvents class.
        /// </summary>
        /// <param name="owner">The WebDataGrid this instance is attached to.</param>
        /// <param name="activation">The Activation object. Use this class to access methods or properties for this activation.</param>
        /// <param name="trackViewState">Specifies whether the view state for this activation is tracked.</param>
        public ActivationClientEvents( WebDataGrid owner, Activation activation, bool trackViewState )
            : base(owner, trackViewState)
        {
            // Registers the local event names after the base class's names so the ID constants
            // above line up with their entries.
            this.AddNames(ActivationClientEvents._namesLocal);
            this._activation = activation;
        }

        #endregion //Constructor

        #region Private Members

        private Activation _activation;

        private WebDataGrid Grid
        {
            get
            {
                // Grid is reached through the activation object, so the activation passed to the
                // constructor must not be null before PostBackAction runs.
                return this._activation.Grid;
            }
        }
        #endregion //Private Members

        #region Public Properties

        #region ActiveCellChanging

        /// <summary>
        /// The name of the client-side event handler that is invoked before an Active cell is changed. 
        /// </summary>
        /// <remarks> 
        /// <p class="body">Obtains a value of type String that specifies the name of the client-side event handler that is invoked before an Active cell is changed.</p>
        /// <p class="body">Obtains and sets a value of type String that specifies the name of the client-side event handler that is invoked before the active cell is changed. Thie event can be cancelled.</p>
        /// </remarks>
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.Activation.ClientEvents"/>
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.ActivationClientEvents.ActiveCellChanging"/>
        [LocalizedDescription("LD_CV_ActiveCellChanging")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ActiveCellChangingEventArgs" })]
        public string ActiveCellChanging
        {
            get
            {
                return this.GetProperty(ActivationClientEvents.ActiveCellChangingID);
            }
            set
            {
                this.SetProperty(ActivationClientEvents.ActiveCellChangingID, value);
            }
        }

        #endregion //ActiveCellChanging

        #region ActiveCellChanged

        /// <summary>
        /// The name of the client-side event handler that is invoked when an Active cell is changed. 
        /// </summary>
        /// <remarks> 
        /// <p class="body">Obtains a value of type String that specifies the name of the client-side event handler that is invoked when an Active cell is changed.</p>
        /// <p class="body">Obtains and sets a value of type String that specifies the name of the client-side event handler that is invoked when the active cell is changed.</p>
        /// </remarks>
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.Activation.ClientEvents"/>
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.ActivationClientEvents.ActiveCellChanged"/>
        [LocalizedDescription("LD_CV_ActiveCellChanged")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.WebDataGrid", "eventArgs", "Infragistics.Web.UI.ActiveCellChangedEventArgs" })]
        public string ActiveCellChanged
        {
            get
            {
                return this.GetProperty(ActivationClientEvents.ActiveCellChangedID);
            }
            set
            {
                this.SetProperty(ActivationClientEvents.ActiveCellChangedID, value);
            }
        }

        #endregion //ActiveCellChanged

        #endregion //Public Properties

        #region PostBackAction

        /// <internal />
        /// <summary>
        /// Specifies what to do when the event occurs.
        /// </summary>
        /// <param name="indexOfClientEventName">An integer representing the name of the client-side event to return the PostBackAction for.</param>
        /// <returns>An enum indicating what should happen when the client event occurs.</returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // Only ActiveCellChanged can post back; ActiveCellChanging and any other event defer
            // to the base class.
            if (ActiveCellChangedID == indexOfClientEventName)
            {
                // The flag decides whether the server hears about the change at all; the grid's
                // EnableAjax then picks a full postback when off or an async callback when on.
                if (!this._activation.AutoPostBackFlags.ActiveCellChanged)
                {
                    return AutoPostBackFlag.Off;
                }
                else if ( !this.Grid.EnableAjax )
                {
                    return AutoPostBackFlag.On;
                }
                else
                {
                    return AutoPostBackFlag.Async;

                }
            }
            return base.PostBackAction(indexOfClientEventName);
        }
        #endregion //PostBackAction

        /// <summary>
        /// Returns the total # of properties.
        /// </summary>
        protected const int NumberOfProperties = 2 + BehaviorClientEventsBase.NumberOfProperties;
        /// <summary>
        /// Must equal the length of _namesLocal and the 2 added to the base count in
        /// NumberOfProperties; adding an event means updating all three together with a new ID
        /// constant.
        /// </summary>
        const int NumberOfPropertiesLocal = 2;
        private static string[] _namesLocal = new string[NumberOfPropertiesLocal] 
            { 
              "ActiveCellChanging", "ActiveCellChanged"
            };
    }
}
