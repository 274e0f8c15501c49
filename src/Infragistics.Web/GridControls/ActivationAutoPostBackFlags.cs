using System.Text;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// A series of properties that allow you to specify that client-side events movements will be handled by the server(AutoPostBack).
    /// </summary>
    /// <seealso cref="P:Infragistics.Web.UI.GridControls.Activation.AutoPostBackFlags"/>
    /// <seealso cref="P:Infragistics.Web.UI.GridControls.ActivationAutoPostBackFlags.ActiveCellChanged"/>
    public class ActivationAutoPostBackFlags : ObjectBase
    {
        #region Member Variables

        /// <summary>
        /// Key under which the ActiveCellChanged flag is stored in the object's state.
        /// </summary>
        private const string ActiveCellChangedID = "activeCellChanged";


        #endregion //Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ActivationAutoPostBackFlags class.
        /// </summary>
        /// <param name="trackViewState">Specifies whether the view state for this activation is tracked.</param>
        public ActivationAutoPostBackFlags(bool trackViewState)
            : base(trackViewState)
        {
        }
        #endregion //Constructor

        #region Properties

        #region ActiveCellChanged

        /// <summary>
        /// Determines whether the ActiveCellChanged event will be handled by the server(AutoPostBack). 
        /// </summary>
        /// <remarks> 
        /// <p class="body">Obtains a value of type Boolen that determines whether AutoPostBack is enabled for <see cref="E:Infragistics.Web.UI.GridControls.Activation.ActiveCellChanged"/> event.</p>
        /// <p class="body">Obtains and sets a value of type Boolen that determines whether AutoPostBack is is enabled for the <see cref="E:Infragistics.Web.UI.GridControls.Activation.AutoPostBackFlags.ActiveCellChanged"/> event.</p> 
        /// <p class="body">If true, the ahe postback actived client-side event will be sent to the server as a callback .  
        /// See the <see cref="E:Infragistics.Web.UI.GridControls.WebDataGrid.ActiveCellChanged"/> event to handle the activations on the server.
        /// </p>
        /// <b>Note:</b> You would set this property to true if you wanted to determine when things were activated and have information from the server in  determining that.  From there you could load a column and set the style of the cell, or row.
        /// <see cref="E:Infragistics.Web.UI.GridControls.WebDataGrid.ActiveRowChanged" /> event.
        /// </remarks>
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.Activation.AutoPostBackFlags" />
        /// <seealso cref="P:Infragistics.Web.UI.GridControls.ActivationAutoPostBackFlags.ActiveCellChanged" />
        [LocalizedDescription("LD_ActivationAutoPostBackFlags_P_ActiveCellChanged")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool ActiveCellChanged
        {
            get
            {
                // An unset flag reads as false, matching the DefaultValue attribute, so postback
                // stays off until enabled.
                return this.GetValue(ActivationAutoPostBackFlags.ActiveCellChangedID, false);
            }
            set
            {
                this.SetValue(ActivationAutoPostBackFlags.ActiveCellChangedID, value);
            }
        }

        #endregion //ActiveCellChanged

        /// <summary>
        /// Returns true if no properties are set to true
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // Must be updated if more flags are added, since emptiness is derived only from
                // the flags checked here.
                return !ActiveCellChanged;
            }
        }

        /// <summary>
        /// Returns a trivial string (for use by the Visual Studio property grid):
        /// empty when no flags are set, otherwise a short note that data is present.
        /// </summary>
        public override string ToString()
        {
            if (this.IsEmpty)
            {
                return string.Empty;
            }

            // Uses the localized text when the resource exists and is non-empty; otherwise falls
            // back to the fixed English text below.
            string hasData = SR.GetString("LD_HasData");

            if (hasData != null && hasData.Length != 0)
            {
                return hasData;
            }

            return "(Has Data)";
        }

        #endregion //Properties
    }
}
