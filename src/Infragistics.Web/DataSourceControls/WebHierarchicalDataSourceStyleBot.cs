using Infragistics.Web.UI.Framework.AppStyling;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.DataSourceControls
{
    #region DataSourceStyleBot
    /// <summary>
    /// Provides the styling for an <see cref="WebHierarchicalDataSource"/> using CSS style sheets and html element style attributes. 
    /// </summary>
    internal class WebHierarchicalDataSourceStyleBot : StyleBot
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WebHierarchicalDataSourceStyleBot"/> class.
        /// </summary>
        /// <param name="control">The <see cref="Control"/> on which this class instance will work on.</param>
        /// <param name="iProvideAppStyling">An instance of <see cref="IProvideAppStyling"/> class which provides styling around the Application.</param>
        public WebHierarchicalDataSourceStyleBot(Control control, IProvideAppStyling iProvideAppStyling)
            : base(control, iProvideAppStyling)
        {
        }
        #endregion Constructor

        #region Methods

        #region Public Methods

        #region HandleInitializeStyles
        /// <summary>
        /// Handles the styling of the initialize styles phase in the control's lifecycle.
        /// </summary>
        /// <remarks>
        /// Get's triggered when <b>RunBot.InitializeStyles</b> is being called.
        /// </remarks>
        public override void HandleInitializeStyles()
        {
        }
        #endregion //HandleInitializeStyles

        #region HandleOnInit
        /// <summary>
        /// Handles the OnInit aspect of the control before any set operations are made.
        /// </summary>
        /// <remarks>
        /// Get's triggered when <b>RunBot.InitializeStyles</b> is being called.
        /// </remarks>
        public override void HandleOnInit(WebControl control)
        {
        }
        #endregion //HandleOnInit

        #region HandlePreRender
        /// <summary>
        /// Handles the pre-rendering phase in the control's lifecycle.
        /// </summary>
        /// <remarks>
        /// Get's triggered when <b>RunBot.PreRender</b> is being called as part of the <b>CreateChildren</b> process.
        /// </remarks>
        public override void HandlePreRender()
        {
        }
        #endregion //HandlePreRender

        #region HandleRender
        /// <summary>
        /// Handles the rendering phase in the control's lifecycle.
        /// </summary>
        /// <param name="htmlWriter">An <see cref="HtmlTextWriter"/> object where the control can render its html.</param>
        /// <remarks>
        /// Get's triggered when <b>RunBot.Render</b> is being called as part of the control's render process.
        /// </remarks>
        public override void HandleRender(HtmlTextWriter htmlWriter)
        {
        }
        #endregion //HandleRender

        #endregion //Public Methods

        #endregion //Methods
    }
    #endregion //DataSourceStyleBot
}
