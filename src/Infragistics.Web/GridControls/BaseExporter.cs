/*
 * Provides the shared plumbing for grid exporters. Derived classes supply the MIME type, the file
 * extension and the Export overloads, and call the protected helpers defined here.
 * DownloadDocument writes the finished bytes to the current HTTP response, with a
 * content-disposition header chosen from ExportMode and the browser, and then ends the response.
 * LoadLinkedStyles and LoadPageStyles collect stylesheet paths and inline style text from the page
 * header. RebindToAllData and RestoreBinding work as a pair: the first turns off paging and
 * virtual scrolling when all source data is wanted and records what it changed in ref flags, and
 * the second turns those features back on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Web.UI.Framework;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
using System.Text.RegularExpressions;

namespace Infragistics.Web.UI.GridControls
{
	public abstract class BaseExporter : System.Web.UI.Control, IExporter, IUltraLicensedComponent
	{
		#region Private members

		/// <summary>
		/// Backing field for DownloadName; the property reports a null value as an empty string.
		/// </summary>
		private string _downloadName;
		private ExportMode _exportMode = ExportMode.Download;
		private DataExportMode _dataExportMode;
		private bool _enableStylesExport = true;
		/// <summary>
		/// Disposition header templates, where {0} receives the name. The filename*=utf-8'' form
		/// carries a percent-encoded UTF-8 name, the plain filename= form serves some downloads,
		/// and the inline form is used for in-browser display.
		/// </summary>
		private const string DownloadDispositionFormat = "attachment; filename*=utf-8''{0}";
		private const string DownloadDispositionFormatIE8 = "attachment; filename={0}";
		private const string InBrowserDispositionFormat = "inline; filename={0}";
		/// <summary>
		/// Matches an opening or closing tag. Because .* is greedy and does not cross a newline,
		/// one match runs to the last '&gt;' on its line, so it can cover several tags and the text
		/// between them.
		/// </summary>
		private static Regex scriptRegex = new Regex("<[/]?script.*>", RegexOptions.IgnoreCase);
		private static Regex styleRegex = new Regex("<[/]?style.*>", RegexOptions.IgnoreCase);
		/// <summary>
		/// Created on first use by the UserAgent property.
		/// </summary>
		private UserAgent _userAgent;
		#endregion

		#region Constructor

        /// <summary>
        /// Fetches the license during construction. A NullReferenceException from the provider is
        /// swallowed and leaves license null, and Dispose handles a null license.
        /// </summary>
        public BaseExporter()
            : base()
        {
            try
            {
                this.license = UltraLicenseProvider.GetLicense(this);
            }
            catch (NullReferenceException)
            {
                // this can occur in the VS.NET designer, ignore it
            }


        }
		#endregion

		#region Protected abtract

        /// <summary>
        /// Written to the response Content-Type by DownloadDocument.
        /// </summary>
        protected abstract string MimeType { get; }

        /// <summary>
        /// Extension without the leading dot; DownloadNameResolved adds the '.' itself.
        /// </summary>
        protected abstract string DownloadExtension { get; }

		#endregion


		#region Public Methods

        /// <summary>
        /// Implemented by each concrete exporter; the params overload takes several grids in one
        /// call.
        /// </summary>
        public abstract void Export(WebDataGrid grid);
        public abstract void Export(WebHierarchicalDataGrid grid);
        public abstract void Export(params WebControl[] grids);

		#endregion

		#region Public properties

        [LocalizedDescription("LD_P_ExportMode")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(ExportMode.Download)]
        public ExportMode ExportMode
        {
            get
            {
                return this._exportMode;
            }
            set
            {
                this._exportMode = value;
            }
        }

		[NotifyParentProperty(true)]
		[DefaultValue("")]
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_P_DownloadName")]
        public string DownloadName
		{
			// Never returns null: an unset name reads as an empty string, which
			// DownloadNameResolved treats as no name at all.
			get
			{
				if (this._downloadName != null)
					return this._downloadName;
				return String.Empty;
			}
            set
            {
                this._downloadName = value;
            }

		}

        /// <summary>
        /// Appends the extension unless the name already ends with it. For example, name "report"
        /// with extension "pdf" gives "report.pdf", while "report.pdf" stays unchanged. With no
        /// name the result is "document." plus the extension. The check is case-sensitive, so
        /// "report.PDF" becomes "report.PDF.pdf".
        /// </summary>
        protected virtual string DownloadNameResolved
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DownloadName))
                {
                    string downloadName = this.DownloadName;
                    if (downloadName.EndsWith("." + this.DownloadExtension))
                        return downloadName;
                    return downloadName + "." + DownloadExtension;
                }
                return "document." + DownloadExtension;
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(DataExportMode.DataInGridOnly)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_DataExportMode")]
		public DataExportMode DataExportMode
		{
			get
			{
				return this._dataExportMode;
			}
			set
			{
				this._dataExportMode = value;
			}

		}

        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_EnableStylesExport")]
		public bool EnableStylesExport
		{
            get { return this._enableStylesExport; }
            set { this._enableStylesExport = value; }
            
		}

        protected UserAgent UserAgent
        {
            get
            {
                if (this._userAgent == null)
                    this._userAgent = new UserAgent();

                return this._userAgent;
            }
        }
		#endregion

		#region Protected

		#region Downloading

		/// <summary>
		/// Returns at once when ExportMode is None. Otherwise it clears any output already
		/// buffered, writes the content with the disposition header and MimeType, and calls
		/// Response.End. Response.End stops the request, so code after this call on the same
		/// request does not run normally.
		/// </summary>
		protected void DownloadDocument( byte[] content )
		{
			if (this._exportMode == ExportMode.None)
				return;

			HttpResponse response = System.Web.HttpContext.Current.Response;
			response.Clear();

		    string dispositionFormat = DownloadDispositionFormat;

            string downloadName = this.DownloadNameResolved;
			// Downloads get a URL-encoded name. UrlEncode turns spaces into '+', and that '+'
			// becomes "%20" for browsers flagged IsMozilla but not IsSafari, and a literal space
			// for all others. For example, "my file.pdf" becomes "my+file.pdf", then either
			// "my%20file.pdf" or "my file.pdf".
			if (this._exportMode == ExportMode.Download)
			{
                downloadName = HttpUtility.UrlEncode(downloadName);
                downloadName = downloadName.Replace("+", 
                    (UserAgent.IsMozilla && !UserAgent.IsSafari) ? "%20" : " ");
                // The plain filename= form is used only when UserAgent.IsIE or IsSafari is set and
                // IsIE9 is not; every other browser gets the filename*=utf-8'' form.
                dispositionFormat = DownloadDispositionFormatIE8;
                if (!(UserAgent.IsIE || UserAgent.IsSafari) || UserAgent.IsIE9)
                    dispositionFormat = DownloadDispositionFormat;
            }
            else
            {
                // Any mode other than None and Download shows the document inline, and the name is
                // not encoded.
                dispositionFormat = InBrowserDispositionFormat;
            }

            // From here on, downloadName holds the whole header value rather than just the file
            // name.
            downloadName = String.Format(dispositionFormat, downloadName);

			response.AddHeader("content-disposition", downloadName);
			response.ContentType = this.MimeType;
			response.Buffer = true;
			response.BinaryWrite(content);
			response.Flush();
			response.End();

		}

		#endregion

		#region Css stylesheets reading

		/// <summary>
		/// Builds three stylesheet paths under the resolved style set folder, then appends every
		/// link href found in the page header. For example, path "~/styles" with no set name gives
		/// "~/styles/Default\ig_shared.css", followed by the ig_dataGrid.css and
		/// ig_hierarchicalDataGrid.css entries. A backslash joins the set name and the file name.
		/// </summary>
		protected List<string> LoadLinkedStyles(RunBot runBot)
		{
			List<string> pathes = new List<string>();

			StringBuilder linkString = new StringBuilder();
			string path = runBot.StyleBot.StyleSetPathResolved;
			linkString.Append(path);

			// Puts exactly one '/' between the folder and the set name when the path has no
			// trailing slash.
			if (!path.EndsWith("/"))
				linkString.Append("/");

			if (!String.IsNullOrEmpty(runBot.StyleBot.StyleSetNameResolved))
				linkString.Append(runBot.StyleBot.StyleSetNameResolved);
			else
				linkString.Append("Default");

			pathes.Add(linkString.ToString() + "\\ig_shared.css");
			pathes.Add(linkString.ToString() + string.Format("{0}{1}", @"\", "ig_dataGrid.css"));
			pathes.Add(linkString.ToString() + "\\ig_hierarchicalDataGrid.css");

			// When there is no page or no header control, only the three built-in paths are
			// returned.
			if (this.Page != null && this.Page.Header != null)
				pathes.AddRange(this.FindLinkTags(this.Page.Header.Controls));

			return pathes;
		}
        
        /// <summary>
        /// Returns the text of the style blocks in the page header, after tags are stripped; the
        /// list is empty when there is no page or header.
        /// </summary>
        protected List<string> LoadPageStyles()
        {
            List<string> styles = new List<string>();

            if (this.Page != null && this.Page.Header != null)
                styles.AddRange(this.FindStyleTags(this.Page.Header.Controls));

            return styles;
        }

		/// <summary>
		/// Walks the control tree depth first. HtmlLink controls and generic controls tagged "link"
		/// contribute their href and are not searched further. Any other control is searched
		/// recursively.
		/// </summary>
		private List<string> FindLinkTags(ControlCollection controls)
		{
			List<string> pathes = new List<string>();
			foreach (Control ctrl in controls)
			{
				if (ctrl is System.Web.UI.HtmlControls.HtmlLink)
					pathes.Add(((System.Web.UI.HtmlControls.HtmlLink)ctrl).Href);
				else if (ctrl is System.Web.UI.HtmlControls.HtmlGenericControl &&
					((System.Web.UI.HtmlControls.HtmlGenericControl)ctrl).TagName.Equals("link", StringComparison.InvariantCultureIgnoreCase))
					pathes.Add(((System.Web.UI.HtmlControls.HtmlGenericControl)ctrl).Attributes["href"]);
				else
				{
					pathes.AddRange(FindLinkTags(ctrl.Controls));
				}
			}
			return pathes;
		}

       /// <summary>
       /// Collects style text from three kinds of controls. Literal markup containing "&lt;style"
       /// in any case is passed through StripStyleString. Generic "style" controls contribute their
       /// trimmed inner text. ContentPlaceHolder controls are searched recursively. Unlike
       /// FindLinkTags, this method does not descend into other container controls.
       /// </summary>
       private List<string> FindStyleTags(ControlCollection controls)
        {
            List<string> pathes = new List<string>();
            foreach (Control ctrl in controls)
            {
                // There is still no way to pass in styles using Page.Header.Controls as they are simply not accessable there and there is
                // no event hooks to process the outgoing html, e.g. to get rrendered output of a master page 
                // and its content placeholders
                if (ctrl is LiteralControl && ((LiteralControl)ctrl).Text.IndexOf("<style", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    pathes.Add(this.StripStyleString(((LiteralControl)ctrl).Text));

                else if (ctrl is System.Web.UI.HtmlControls.HtmlGenericControl &&
                    ((System.Web.UI.HtmlControls.HtmlGenericControl)ctrl).TagName.Equals("style", StringComparison.InvariantCultureIgnoreCase))
                    pathes.Add(((System.Web.UI.HtmlControls.HtmlGenericControl)ctrl).InnerText.Trim());
                else if (ctrl is ContentPlaceHolder)
                {
                    List<string> styles = FindStyleTags(ctrl.Controls);
                    if (styles != null && styles.Count > 0)
                        pathes.AddRange(styles);
                }
            }
            return pathes;
        }

        /// <summary>
        /// Removes script tags, and on multi-line input the text between them, then removes style
        /// tag matches and trims the result.
        /// </summary>
        private string StripStyleString(string styleString)
        {
            MatchCollection mc = scriptRegex.Matches(styleString);
            
            int i = 0, start = 0, end = 0;
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    string match = m.Value;
                    // Even-numbered matches are taken as opening tags and odd-numbered ones as
                    // closing tags, and each pair bounds a span that is cut out at the closing
                    // match. For example, "<script>\nx\n</script>" yields the matches "<script>"
                    // and "</script>", and everything from the first through the second is
                    // removed.
                    if (i % 2 == 0)
                    {
                        // security: remove literal <script> tags in case style is coming as part of rendered content 
                        // from maliciously crafted SOAP request
                        if (match.IndexOf("<script", StringComparison.OrdinalIgnoreCase) > -1 &&
                            match.IndexOf("</script>", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            styleString = styleString.Replace(match, "");
                            continue;
                        }
                        // IndexOf searches the string as already shortened by earlier cuts, and it
                        // finds the first occurrence of the match text.
                        start = styleString.IndexOf(match);
                    }
                    else
                    {
                        end = styleString.IndexOf(match);
                        styleString = styleString.Substring(0, start) + styleString.Substring(end + match.Length);
                    }

                    i++;
                }
            }

            // Runs after the script pass. Each match is deleted together with whatever else the
            // greedy pattern covers on its line.
            styleString = styleRegex.Replace(styleString, string.Empty);
            return styleString.Trim();
        }

		#endregion

        #region Paging and virtual scrolling

        /// <summary>
        /// Re-enables virtual scrolling and paging only where RebindToAllData set the matching
        /// flag. Because RebindToAllData sets a flag only for a non-null object, each object is
        /// non-null whenever its flag is true.
        /// </summary>
        protected void RestoreBinding(bool shouldEnableVirtualScrolling, bool shouldEnablePaging, VirtualScrolling virtualScrolling, Paging paging)
        {
            if (shouldEnableVirtualScrolling)
                virtualScrolling.Enabled = true;

            if (shouldEnablePaging)
                paging.Enabled = true;
        }

        /// <summary>
        /// Acts only in AllDataInDataSource mode. It disables virtual scrolling and paging where
        /// each is present and enabled, and sets the matching ref flag so that RestoreBinding can
        /// undo the change. The flags are only ever set to true here, so callers must start them as
        /// false.
        /// </summary>
        protected void RebindToAllData(ref bool shouldEnableVirtualScrolling, ref bool shouldEnablePaging, 
            VirtualScrolling virtualScrolling, Paging paging)
        {
            if (DataExportMode == DataExportMode.AllDataInDataSource)
            {
                if (virtualScrolling != null && virtualScrolling.Enabled)
                {
                    virtualScrolling.Enabled = false;
                    shouldEnableVirtualScrolling = true;
                }
                if (paging != null && paging.Enabled)
                {
                    paging.Enabled = false;
                    shouldEnablePaging = true;
                }
            }
        }
        #endregion
		#endregion

        #region IUltraLicensedComponent Members and license
        /// <summary>
        /// Explicit interface member; it returns null when the license lookup failed or after
        /// Dispose.
        /// </summary>
        Infragistics.Web.UI.Framework.UltraLicense IUltraLicensedComponent.License{get { return this.license; }}
        private Infragistics.Web.UI.Framework.UltraLicense license;
        #endregion
        #region Dispose
        /// <summary>
        /// Disposes the license before the base control and nulls the field, so a second Dispose
        /// call skips it.
        /// </summary>
        public override void Dispose()
        {
            if (this.license != null)
            {
                this.license.Dispose();
                this.license = null;
            }
            base.Dispose();
        }
        #endregion
	}

}
