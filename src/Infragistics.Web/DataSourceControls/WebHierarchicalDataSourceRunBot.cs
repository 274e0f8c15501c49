using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.DataSourceControls
{
    #region WebDataSourceRunBot
    /// <summary>
    /// Provides means for managing the lifecycle of a <see cref="IControlMain"/> instance.
    /// </summary>
    /// <seealso cref="IRunBot"/>
    /// <seealso cref="IControlMain"/>
    /// <seealso cref="IRenderer"/>
    public class WebHierarchicalDataSourceRunBot : Infragistics.Web.UI.Framework.RunBot
    {
        #region Fields
        private WebHierarchicalDataSource _dataSource;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <b>WebHierarchicalDataSourceRunBot</b> class.
        /// </summary>
        /// <param name="iControlMain"></param>
        public WebHierarchicalDataSourceRunBot(IControlMain iControlMain)
            : base(iControlMain) 
        {
            // Null when the owner is some other IControlMain. Only WebHierarchicalDataSource
            // creates this run bot.
            _dataSource = iControlMain as WebHierarchicalDataSource;
        }
        #endregion //Constructor

        #region Methods

        #region Public

        #region InitializeStyles

        /// <summary>
        /// Handles the initialize styles portion of the create children lifecycle.
        /// </summary>
        /// <remarks>
        /// Called only once during the lifecycle of the control when <b>CreateChildren</b> is called, even in post back. Before the style properties are applied, 
        /// the control first needs to apply the style sheets applied to the control through themes, master pages, etc. Both <b>InitializeStyles</b> and 
        /// <b>ApplyStyles</b> get called during a <b>CreateChildren</b> lifecycle.
        /// </remarks>
        public override void InitializeStyles()
        {
        }
        #endregion //InitializeStyles

        #region RegisterScriptDescriptors

        /// <summary>
        /// Handles the registration of the JavaScript descriptor and references to the proper script files.
        /// </summary>
        /// <remarks>
        /// Called only once during the lifecycle of the control when <b>CreateChildren</b> is called, even in post back. It is called after <b>ApplyStyles</b> 
        /// so any JavaScript options that are based on the style properties gets serialized after all style sheets and style properties are applied.
        /// </remarks>
        public override void RegisterScriptDescriptors()
        {
            // the control does not have any service side functionality so we do not need to register descriptors
        }
        #endregion //RegisterScriptDescriptors

        #endregion //Public

        #region Protected

        #region CreateStyleBot

        /// <summary>
        /// Creates the <see cref="StyleBot"/> class that manages all of the styling for the <see cref="WebHierarchicalDataSource"/>.
        /// </summary>
        /// <returns>The desired <see cref="StyleBot"/> that handles the styling of the control.</returns>
        protected override StyleBot CreateStyleBot()
        {
            // The run bot itself is passed as the app-styling provider. The resulting style bot
            // has no styling work, because this control renders nothing.
            return new WebHierarchicalDataSourceStyleBot(
                this.Control,
                this);
        }
        #endregion //CreateStyleBot

        #endregion //Protected

        #endregion //Methods
    }
    #endregion //WebDataSourceRunBot
}
