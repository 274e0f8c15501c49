/*
 * Links one extra stylesheet for the data grid on top of the base links. At run time, when the
 * grid's user agent reports both IsMac and IsWebKit, it links ig_dataGridMacWebKitScroll.css from
 * the folder of the main stylesheet.
 */
using System;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
	/// Defines the style layout of the WebDataGrid.
	/// </summary>
	public class GridStyleBot : StyleBot
	{        
		
		/// <summary>
		/// Creates a new GridStyleBot
		/// </summary>
		public GridStyleBot(System.Web.UI.Control control, IProvideAppStyling iProvideAppStyling) : base(control, iProvideAppStyling) { }

        protected override void RegisterExtraCssLinkFiles()
        {
            base.RegisterExtraCssLinkFiles();

            WebDataGrid grid = (WebDataGrid)Control;

            if (!grid.RunBot.DesignMode &&
                grid.RunBot.UserAgent.IsMac &&
                grid.RunBot.UserAgent.IsWebKit)
            {
                string path = FullStyleSheetPath;
                string defaultCss = System.IO.Path.GetFileName(path);
                // Only the file-name part changes and the folder is kept, so a main sheet at
                // a/b/theme.css gives a/b/ig_dataGridMacWebKitScroll.css.
                path = path.Replace(defaultCss, "ig_dataGridMacWebKitScroll.css");
                StyleRepo.AddCssLink(path, false);
            }
        }

    }
}
