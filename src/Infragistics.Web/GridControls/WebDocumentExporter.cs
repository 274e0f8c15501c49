#region Using directives

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;
using System.ComponentModel;

using Infragistics.Documents.Reports.Report.Text;
using ISection = Infragistics.Documents.Reports.Report.Section.ISection;
using Infragistics.Documents.Reports.Report;
using System.ComponentModel.Design;
using System.Web.UI.Design.WebControls;
using Infragistics.Documents.Reports.SRS.Exchange.Html;
using Infragistics.Documents.Reports.SRS.Exchange.Html.Input;
using Infragistics.Documents.Reports.Primitives;
using Infragistics.Documents.Reports.Report.Cell;
using Infragistics.Documents.Reports.Report.Document;
using Infragistics.Documents.Reports.Report.Headers;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Style;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Web.UI.Framework.Exporters;
using System.Reflection.Emit;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Xml.Serialization;
using Infragistics.Documents.Reports.Graphics;
using Color = System.Drawing.Color;
using HorizontalAlign = Infragistics.Documents.Reports.Report.HorizontalAlign;
using VerticalAlign = Infragistics.Documents.Reports.Report.VerticalAlign;
using Table = Infragistics.Documents.Reports.Report.Table.Table;
using System.Drawing.Printing;
using Font = System.Drawing.Font;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Floating;
using Infragistics.Documents.Reports.Report.List;
using Infragistics.Documents.Reports.Report.List.Style;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Style;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Utils;
using Image = Infragistics.Documents.Reports.Graphics.Image;
using ListNumbering = Infragistics.Documents.Reports.Graphics.ListNumbering;
using Point = System.Drawing.Point;
using System.Web;

using Infragistics.Documents;
using Infragistics.Web.UI.Framework.Documents;
using Infragistics.Documents.Reports.Report.Grid;
using EnvDTE;

#endregion

namespace Infragistics.Web.UI.GridControls
{
    #region Event Envs

    #region Document Exporter
    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.Exporting"/> event.
    /// </summary>
    public class DocumentExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        private Report _report;

        public DocumentExportingEventArgs(Report report)
        {
            _report = report;
        }


        /// <summary>
        /// Gets the reference to the <see cref="Report"/> being exported.
        /// </summary>
        public Report Report
        {
            get { return _report; }
        }
    }

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.Exported"/> event.
    /// </summary>
    public class DocumentExportedEventArgs : System.EventArgs
    {
        private Report _report;

        public DocumentExportedEventArgs(Report report)
        {
            _report = report;
        }


        /// <summary>
        /// Gets the reference to the <see cref="Report"/> being exported.
        /// </summary>
        public Report Report
        {
            get { return _report; }
        }
    }
    #endregion

    #region Cell Events
    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.CellExported"/> event.
    /// </summary>
    public class DocumentCellExportedEventArgs : BaseExportCellEventArgs
    {
        private IGridCell _cellElement;

        [Obsolete]
        public DocumentCellExportedEventArgs(GridRecordItem gridCell, bool isHeader, bool isFooter, bool isSummary)
            :base(gridCell, isHeader, isFooter, isSummary, null)
        { 
        }

        public DocumentCellExportedEventArgs(GridRecordItem gridCell, IGridCell cellElement, bool isHeader, bool isFooter, bool isSummary)
            :base(gridCell, isHeader, isFooter, isSummary, null)
        {
             _cellElement = cellElement;
        }

        public IGridCell ReportCellElement
        {
            get { return _cellElement; }
        }
          
        ITableCell ReportCell
        {
            // This always returns null.
            get { return  null ; }
        }
    }

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.CellExporting"/> event;
    /// </summary>
    public class DocumentCellExportingEventArgs : DocumentCellExportedEventArgs
    {
        private object exportValue;
        private object oldExportValue;
        private bool exportValueChanged;


        [Obsolete]
        public DocumentCellExportingEventArgs(GridRecordItem gridCell, object exportValue, bool isHeader, bool isFooter, bool isSummary)
            : base(gridCell, isHeader, isFooter, isSummary)
        {
            this.exportValue = exportValue;
        }

        public DocumentCellExportingEventArgs(GridRecordItem gridCell, IGridCell cellElement, object exportValue, bool isHeader, bool isFooter, bool isSummary)
            : base(gridCell, cellElement ,isHeader, isFooter, isSummary)
        {
            this.exportValue = exportValue;
        }


        /// <summary>
        /// Gets/sets whether the current cell's content should be exported.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets/sets the value that will be exported.
        /// </summary>
        public object ExportValue
        {
            get { return exportValue; }
            set
            {
                // The comparison is by reference, so a boxed value equal in content but a
                // different instance still counts as a change.
                if (this.exportValue != value)
                {
                    this.oldExportValue = this.exportValue;
                    this.exportValue = value;
                    this.exportValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets whether the value has been changed.
        /// </summary>
        protected internal bool HasExportValueChanged
        {
            // Reports a change whenever the setter replaced the value, including an initial
            // null value.
            get { return exportValueChanged; }
        }
    }
    #endregion

    #region Row Events

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.RowExporting"/> event.
    /// </summary>
    public class DocumentRowExportingEventArgs : DocumentRowExportedEventArgs
    {
        /// <summary>
        /// The report row does not exist yet before the row is exported, so it is passed as null.
        /// </summary>
        public DocumentRowExportingEventArgs(GridRecord gridRow, ITable containingTable, bool isHeader, bool isFooter, bool isSummary)
            : base(gridRow, null, containingTable, isHeader, isFooter, isSummary)
        {
        }

        /// <summary>
        /// Gets/sets whether the current row should be exported.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.RowExported"/> and <see cref="WebDocumentExporter.RowExporting"/> events.
    /// </summary>
    public class DocumentRowExportedEventArgs : BaseExportRowEventArgs
    {
        public DocumentRowExportedEventArgs(GridRecord gridRow, ITableRow reportRow, ITable containingTable, bool isHeader, bool isFooter, bool isSummary)
            : base(gridRow, isHeader, isFooter, isSummary)
        {
            this.containingTable = containingTable;
             this.reportRow = reportRow;
         
        }

        /// <summary>
        /// Gets the active report row.
        /// </summary>
        public ITableRow ReportRow
        {
            get { return this.reportRow; }
        }

        
        /// <summary>
        /// Gets containing table
        /// </summary>
        public ITable ContainingTable
        {
            get { return this.containingTable; }
        }

        #region fields

        private ITableRow reportRow;
        private ITable containingTable;
        #endregion
    }

    public class DocumentGridRecordItemExportedEventArgs : BaseExportGridRecordItemEventArgs
    {
        private IGridCell _cellElement;

        public IGridCell CellElement
        {
            get { return _cellElement; }
        }

        public DocumentGridRecordItemExportedEventArgs(GridRecordItem gridCell, IGridCell cellElement)
              : base(gridCell)
        {
            this._cellElement = cellElement;
        }
    }

    public class DocumentGridRecordItemExportingEventArgs : DocumentGridRecordItemExportedEventArgs
    {
        private object _exportValue;
        private object _oldExportValue;
        private bool _exportValueChanged;


        public DocumentGridRecordItemExportingEventArgs(GridRecordItem gridCell, object exportValue, IGridCell cellElement)
            : base(gridCell, cellElement)
        {
            this._exportValue = exportValue;
        }


        /// <summary>
        /// Gets/sets whether the current cell's content should be exported.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets/sets the value that will be exported.
        /// </summary>
        public object ExportValue
        {
            get { return _exportValue; }
            set
            {
                if (this._exportValue != value)
                {
                    this._oldExportValue = this._exportValue;
                    this._exportValue = value;
                    this._exportValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets whether the value has been changed.
        /// </summary>
        protected internal bool HasExportValueChanged
        {
            // Reports a change whenever the setter replaced the value, including an initial
            // null value.
            get { return _exportValueChanged; }
        }
    }

    #endregion

    #region Row Events

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.DocumentRowExporting"/> event.
    /// </summary>
    public class DocumentGridRowExportingEventArgs : DocumentGridRowExportedEventArgs
    {
             /// <summary>
             /// The report row does not exist yet before the row is exported, so it is passed as
             /// null.
             /// </summary>
             public DocumentGridRowExportingEventArgs(
            GridRecord gridRow, IGrid containingGrid, bool isHeader, bool isFooter, bool isSummary)
            : base(gridRow, null, containingGrid, isHeader, isFooter, isSummary)
        {
        }        
        /// <summary>
        /// Gets/sets whether the current row should be exported.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.DocumentRowExported"/> and <see cref="WebDocumentExporter.DocumentRowExporting"/> events.
    /// </summary>
    public class DocumentGridRowExportedEventArgs : BaseExportRowEventArgs
    {
        public DocumentGridRowExportedEventArgs(
            GridRecord gridRow, IGridRow reportRow, IGrid containingGrid, bool isHeader, bool isFooter, bool isSummary)
            : base(gridRow, isHeader, isFooter, isSummary)
        {
            _containingGrid = containingGrid;
            this.reportRow = reportRow;

        }

        /// <summary>
        /// Gets the active report row.
        /// </summary>
        public IGridRow ReportRow
        {
            get { return this.reportRow; }
        }


        /// <summary>
        /// Gets containing grid
        /// </summary>
        public IGrid ContainingGrid
        {
            get { return _containingGrid; }
        }

        #region fields

        private IGridRow reportRow;
        private IGrid _containingGrid;


        #endregion
    }

    #endregion

    public class DocumentGridFieldCaptionExportedEventArgs : BaseExportGridFieldCaptionEventArgs
    {
        private IGridCell _cellElement;

        public DocumentGridFieldCaptionExportedEventArgs(GridField column, 
                                                         GridFieldCaption caption,
                                                         IGridCell cellElement,
                                                         bool isHeaderCell, bool isFooterCell)
              : base(column, caption, isHeaderCell, isFooterCell)
        {
            this._cellElement = cellElement;
        }
        public IGridCell CellElement
        {
            get { return _cellElement; }
        }
    }

    public class DocumentGridFieldCaptionExportingEventArgs : DocumentGridFieldCaptionExportedEventArgs
    {
        private object _exportValue;
        private object _oldExportValue;
        private bool _exportValueChanged;
        private IGridCell cellElement;


        public DocumentGridFieldCaptionExportingEventArgs(GridField column, 
                                                         GridFieldCaption caption,
                                                         object exportValue, 
                                                         IGridCell cellElement,
                                                         bool isHeaderCell, bool isFooterCell)
            : base(column, caption, cellElement, isHeaderCell, isFooterCell)
        {
            this._exportValue = exportValue;
        }


        /// <summary>
        /// Gets/sets whether the current cell's content should be exported.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets/sets the value that will be exported.
        /// </summary>
        public object ExportValue
        {
            get { return _exportValue; }
            set
            {
                if (this._exportValue != value)
                {
                    this._oldExportValue = this._exportValue;
                    this._exportValue = value;
                    this._exportValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets whether the value has been changed.
        /// </summary>
        protected internal bool HasExportValueChanged
        {
            // Reports a change whenever the setter replaced the value, including an initial
            // null value.
            get { return _exportValueChanged; }
        }
    }

    /// <summary>
    /// Provides event data for the <see cref="WebDocumentExporter.SummaryCellExported"/> event.
    /// </summary>
    public class DocumentSummaryCellExportedEventArgs : BaseExportSummaryCellEventArgs
    {
        private IGridCell _cellElement;

        public IGridCell CellElement
        {
            get { return _cellElement; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentSummaryCellExportedEventArgs"/>.
        /// </summary>
        /// <param name="column"><see cref="ControlDataField"/> object associated with the column.</param>
        /// <param name="summary"><see cref="Summary"/> object associated </param>
        /// <param name="cellElement"><see cref="IGridCell"/> object for the report cell.</param>
        public DocumentSummaryCellExportedEventArgs(ControlDataField column, Summary summary, IGridCell cellElement)
            : base(column, summary)
        { 
            _cellElement = cellElement;
        }   
    }
    #endregion
    #region WebDocumentExporter
    /// <summary>
    /// An exporter for <see cref="WebDataGrid" /> and <see cref="WebHierarchicalDataGrid"/> for use with Ultra Reports. 
    /// </summary>
    [Designer(
        "Infragistics.Web.UI.Design.BaseExporterDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [ToolboxData("<{0}:" + "WebDocumentExporter runat=\"server\"></{0}:" + "WebDocumentExporter>")]
    [global::System.Drawing.ToolboxBitmap(
        typeof(WebDocumentExporter), "Export.WebDocumentExporter.png")]
    [LicenseProvider(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
    [Infragistics.Web.UI.Framework.UltraLicense("WebDocumentExporter")]
    public class WebDocumentExporter : BaseExporter
    {
        #region Members

        private WebDataGrid grid;
        private WebHierarchicalDataGrid hGrid;
        private ISection section;
        #region PageMargins
        private PageMargins pageMargins;
        #endregion //PageMargins
        #region TargetPaperSize
        private Infragistics.Documents.Reports.Report.PageSize targetPaperSize;
        #endregion //TargetPaperSize

        #endregion

        #region Properties

        #region Public Properties

        #region TargetPaperOrientation
        /// <summary>
        /// Gets and sets the orientation of the document.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(Infragistics.Documents.Reports.Report.PageOrientation.Portrait)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_TargetPaperOrientation")]
        public Infragistics.Documents.Reports.Report.PageOrientation TargetPaperOrientation
        {
            get
            {
                if (this.ViewState["TargetPaperOrientation"] != null)
                {
                    return (Infragistics.Documents.Reports.Report.PageOrientation)this.ViewState["TargetPaperOrientation"];
                }
                return Infragistics.Documents.Reports.Report.PageOrientation.Portrait;

            }
            set
            {
                this.ViewState["TargetPaperOrientation"] = value;
            }
        }
        #endregion // TargetPaperOrientation

        #region TargetPaperSize
        /// <summary>
        /// Gets or sets the <see cref="PageSize"/> object used to set the paper size of the target document to export to.
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_TargetPaperSize")]
        public Infragistics.Documents.Reports.Report.PageSize TargetPaperSize
        {
            get
            {
                if (this.targetPaperSize != null)
                    return this.targetPaperSize;

                // With no size set, Letter is returned, and because that value is not stored it is
                // never kept in view state.
                return PageSizes.Letter;

            }
            set
            {
                this.targetPaperSize = value;
            }
        }

        /// <summary>
        /// The resolved size adds the margins on top of the chosen paper size, so the content area
        /// keeps the full paper dimensions. For example, Letter with 36-point margins on each side
        /// becomes 684 x 864 when Letter is 612 x 792.
        /// </summary>
        internal PageSize TargetPaperSizeResolved
        {
            get
            {
                Infragistics.Documents.Reports.Report.PageSize size = this.TargetPaperSize;
               
                float width = size.Width, height = size.Height;

                width += this.Margins.Left + this.Margins.Right;
                height += this.Margins.Top + this.Margins.Bottom;

                return new Infragistics.Documents.Reports.Report.PageSize(width, height);
            }
        }
        #endregion //TargetPaperSize

        #region Format
        /// <summary>
        /// Gets or sets the file format for producing the document.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(FileFormat.PDF)]
        [LocalizedCategory("LC_Behaviour")]
        [LocalizedDescription("LD_P_Format")]
        public FileFormat Format
        {
            get
            {
                if (this.ViewState["Format"] != null)
                {
                    return (FileFormat)this.ViewState["Format"];
                }
                return FileFormat.PDF;

            }
            set
            {
                this.ViewState["Format"] = value;
            }
        }
        #endregion // Format
        #endregion // Public Properties

        #region Protected Properties

        #region MimeType
        /// <summary>
        /// Returns the MIMEtype of the actual exported content
        /// </summary>
        protected override string MimeType
        {
            get
            {
                switch (this.Format)
                {
                    case FileFormat.PDF:
                        return "application/pdf";

                    case FileFormat.XPS:
                        return "application/vnd.ms-xpsdocument";
                }

                // Any format other than PDF or XPS gives no MIME type.
                return null;
            }
        }
        #endregion // MimeType

        #region DownloadExtension
        /// <summary>
        /// Gets the download extension based on the <see cref="FileFormat"/> of the report.
        /// </summary>
        protected override string DownloadExtension
        {
            get
            {
                switch (this.Format)
                {
                    case FileFormat.PDF:
                        return "pdf";

                    case FileFormat.XPS:
                        return "xps";

                }

                // Any format other than PDF or XPS gives an empty extension.
                return string.Empty;
            }
        }
        #endregion // DownloadExtension

        #endregion

        #region Private Properties

        System.Drawing.Font _customFont;

        #region CustomFont

        /// <summary>
        /// Gets/sets a font that will replace the default font used for exporting. 
        /// </summary>
        /// <remarks>
        /// If a font is set to this property, it will not be serialized. It is recommended to reset the Font to Null after exporting.
        /// </remarks>
        [DefaultValue(null)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_CustomFont")]
        public System.Drawing.Font CustomFont
        {
            get
            {
                return _customFont;
            }
            set
            {
                _customFont = value;
            }
        }

        #endregion CustomFont

        #endregion

        #endregion

        #region Methods

        #region Public Methods

        #region Export(...)

        /// <summary>
        /// Exports a <see cref="WebDataGrid"/> to a <see cref="Report"/> using the default section
        /// and applying specific report document styling.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        /// <param name="report">The report to which to export.</param>
        public virtual void Export(WebDataGrid grid, Report report)
        {
            // add a new section and configure the report using it
            ISection section = report.AddSection();
            this.Export(grid, report, section);
        }

        /// <summary>
        /// Exports a <see cref="WebDataGrid"/> to a section of the specified document using
        /// the specific report document styling.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        /// <param name="report">The report to which' section you wish to export.</param>
        /// <param name="section">The section to use configuring within the document.</param>
        public virtual void Export(WebDataGrid grid, Report report, ISection section)
        {
            //no new section will be added
            //user will add one if he wants to
            if (section != null)
            {
                section.PageOrientation = this.TargetPaperOrientation;
            }

            DocumentExportingEventArgs args = new DocumentExportingEventArgs(report);

            this.OnExporting(args);

            // A handler that sets Cancel stops the export before any content is written and before
            // the Exported event, but the page orientation has already been applied to the
            // section.
            if (args.Cancel)
                return;

            section = this.ConfigureFlatSection(grid, report, section);

            this.OnExported(new DocumentExportedEventArgs(report));

            // If the export mode was only to the stream then
            // don't initiate a download
            if (this.ExportMode != ExportMode.Custom)
            {
                // download the document
                MemoryStream ms = new MemoryStream();
                // This uses section.Parent of the section that ConfigureFlatSection returned,
                // which is a new section added to the report when a null section was passed in.
                section.Parent.Publish(ms, GetReportFileFormat(this.Format));

                this.DownloadDocument(ms.ToArray());
            }
        }

        /// <summary>
        /// Exports a <see cref="WebHierarchicalDataGrid"/> to a <see cref="Report"/> using
        /// the default section
        /// and applying specific report document styling.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        /// <param name="report">The report to which you wish to export.</param>
        public virtual void Export(WebHierarchicalDataGrid grid, Report report)
        {
            // add a new section and configure the report using it
            ISection section = report.AddSection();
            this.Export(grid, report, section);
        }

        /// <summary>
        /// Exports a grid to a section of the specified document using
        /// the the specific report document styling.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        /// <param name="report">The report to which' section you wish to export.</param>
        /// <param name="section">The section to use when configuring the document.</param>
        public virtual void Export(WebHierarchicalDataGrid grid,
            Report report, ISection section)
        {
            //no new section will be added
            //user will add one if he wants to
            if (section != null)
            {
                section.PageOrientation = this.TargetPaperOrientation;
            }

            DocumentExportingEventArgs args = new DocumentExportingEventArgs(report);

            this.OnExporting(args);

            if (args.Cancel)
                return;

            section = this.ConfigureHierarchicalSection(grid, report, section);

            this.OnExported(new DocumentExportedEventArgs(report));

            // If the export mode was only to the stream then
            // don't initiate a download
            if (this.ExportMode != ExportMode.Custom)
            {
                // download the document
                MemoryStream ms = new MemoryStream();
                section.Parent.Publish(ms, GetReportFileFormat(this.Format));

                this.DownloadDocument(ms.ToArray());
            }
        }

        /// <summary>
        /// Exports the grids to a <see cref="Report"/> using the default section
        /// and applying specific report document styling.
        /// </summary>
        /// <param name="report">The report to which you wish to export.</param>
        /// <param name="grids">The grids to be exported.</param>
        public virtual void Export(Report report, params WebControl[] grids)
        {
            // add a new section and configure the report using it
            ISection section = report.AddSection();
            this.Export(report, section, grids);
        }

        /// <summary>
        /// Exports the grids to a section of the specified document using
        /// the specific report document styling.
        /// </summary>
        /// <param name="report">The report to which' section you wish to export.</param>
        /// <param name="section">The section to use when configuring the document.</param>
        /// <param name="grids">The list of grids to export.</param>
        public virtual void Export(Report report, 
                                   ISection section, 
                                   params WebControl[] grids
                                  )
        {
            //no new section will be added
            //user will add one if he wants to
            if (section != null)
            {
                section.PageOrientation = this.TargetPaperOrientation;
            }

            DocumentExportingEventArgs args = new DocumentExportingEventArgs(report);

            this.OnExporting(args);

            if (args.Cancel)
                return;

            // Controls that are neither grid type are skipped. All grids share one section, and
            // each one resets its page size, so the size from the last grid wins.
            foreach (WebControl control in grids)
            {
                if (control is WebDataGrid)
                {
                    section = ConfigureFlatSection(
                        control as WebDataGrid,report, section);
                }

                if (control is WebHierarchicalDataGrid)
                {
                    section = ConfigureHierarchicalSection(
                        control as WebHierarchicalDataGrid, report, section);
                }
            }

            this.OnExported(new DocumentExportedEventArgs(report));

            // If the export mode was only to the stream then
            // don't initiate a download
            if (this.ExportMode != ExportMode.Custom)
            {
                // download the document
                MemoryStream ms = new MemoryStream();
                section.Parent.Publish(ms, GetReportFileFormat(this.Format));

                this.DownloadDocument(ms.ToArray());
            }
        }

        /// <summary>
        /// Exports a <see cref="WebDataGrid"/> to a <see cref="Report"/>.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        public override void Export(WebDataGrid grid)
        {
            Report report = new Report();
            ISection section = report.AddSection();
            this.Export(grid, report, section);
        }

        /// <summary>
        /// Exports a <see cref="WebHierarchicalDataGrid"/> to a <see cref="Report"/>.
        /// </summary>
        /// <param name="grid">The grid to be exported.</param>
        public override void Export(WebHierarchicalDataGrid grid)
        {
            Report report = new Report();

            ISection section = report.AddSection();
            this.Export(grid, report, section);
        }

        /// <summary>
        /// Exports the grids to a <see cref="Report"/>.
        /// </summary>
        /// <param name="grids">The grids to be exported.</param>
        public override void Export(params WebControl[] grids)
        {
            Report report = new Report();

            ISection section = report.AddSection();
            this.Export(report, section, grids);
        }
        #endregion //Export(...)

        #endregion //Public Methods

        #region Private Methods

        /// <summary>
        /// Formats other than PDF and XPS fall back to PDF.
        /// </summary>
        private Infragistics.Documents.Reports.Report.FileFormat GetReportFileFormat(Infragistics.Web.UI.GridControls.FileFormat format)
        {
            switch (format)
            {
                //  return  FileFormat.PDF when PDF is selected
                case Infragistics.Web.UI.GridControls.FileFormat.PDF:
                    return Infragistics.Documents.Reports.Report.FileFormat.PDF;
               
                case Infragistics.Web.UI.GridControls.FileFormat.XPS:
                    return Infragistics.Documents.Reports.Report.FileFormat.XPS;
            }

            return Infragistics.Documents.Reports.Report.FileFormat.PDF;
        }

        #region ConfigureFlatSection
        /// <summary>
        /// Configures the current section with the data contained in the 
        /// DataExportGrid - for the flat model 
        /// </summary>
        /// <param name="grid">The WebDataGrid</param>
        /// <param name="fSection">The Section being configured</param>
        private ISection ConfigureFlatSection(WebDataGrid grid, Report report, ISection fSection)
        {
            ISection isec = fSection;
            if (isec == null)
                isec = report.AddSection();
            this.grid = grid;
            this.section = isec;

            bool pagingEnabled = false;
            bool virtualScrollingEnabled = false;
            VirtualScrolling vs = grid.Behaviors.GetBehavior<VirtualScrolling>();
            Paging pager = grid.Behaviors.GetBehavior<Paging>();

            // Paging and virtual scrolling are switched off so that all rows are exported. The
            // flags record what was on so RestoreBinding can turn it back after rendering; an
            // exception thrown by the renderer skips that restore.
            RebindToAllData(ref pagingEnabled, ref virtualScrollingEnabled, vs, pager);

            RowSelectors rowSelectors = null;
            if (this.grid.Behaviors != null && this.grid.Behaviors.RowSelectors != null)
            {
                rowSelectors = this.grid.Behaviors.RowSelectors;
            }
            // The page size is set before rendering so the renderer lays out against the widened
            // page.
            section.PageSize = PageStyling(grid.Columns, rowSelectors);

            Infragistics.Documents.Reports.StyleSheet sss = null;
            // The style sheet is built only when style export is enabled; otherwise the renderer
            // receives null.
            if (this.EnableStylesExport)
            {
                sss = new Infragistics.Documents.Reports.StyleSheet();
                sss.LinkedClasses.AddStyles(LoadLinkedStyles(grid.RunBot));
                sss.PageClasses.AddStyles(LoadPageStyles());
            }

            Infragistics.Documents.Reports.ReportRenderer renderer = new Infragistics.Documents.Reports.ReportRenderer(this, grid, section, sss);
            renderer.Render();


            RestoreBinding(pagingEnabled, virtualScrollingEnabled, vs, pager);
            
            return isec;
        }

        /// <summary>
        /// Copies the margins onto the current section as a side effect, so this.section must
        /// already be set before this is called.
        /// </summary>
        private PageSize PageStyling(GridFieldCollection columns, RowSelectors rowSelectors)
        {
            section.PageMargins.Left = Margins.Left;
            section.PageMargins.Right = Margins.Right;
            section.PageMargins.Top = Margins.Top;
            section.PageMargins.Bottom = Margins.Bottom;
            return CalculateIdealPageSize(columns, rowSelectors);
        }
        #endregion //ConfigureFlatSection

        #region ConfigureHierarchicalSection
        /// <summary>
        /// Configures the current section with the data contained in the 
        /// DataExportGrid - for the hierarchical model 
        /// </summary>
        /// <param name="grid">The WebHierarchicalDataGrid</param>
        /// <param name="hSection">The Section being configured</param>
        private ISection ConfigureHierarchicalSection(WebHierarchicalDataGrid grid, Report report, ISection hSection)
        {
            ISection isec = hSection;
            if (isec == null)
                isec = report.AddSection();
            hGrid = grid;
            this.section = isec;

            bool pagingEnabled = false;
            bool virtualScrollingEnabled = false;
            VirtualScrolling vs = hGrid.Behaviors.GetBehavior<VirtualScrolling>();
            Paging pager = hGrid.Behaviors.GetBehavior<Paging>();

            RebindToAllData(ref pagingEnabled, ref virtualScrollingEnabled, vs, pager);
         
            // In AllDataInDataSource mode the behaviors are refreshed after rebinding and every
            // row is expanded, so child bands are exported with their data and not only the rows
            // currently visible.
            if (this.DataExportMode == DataExportMode.AllDataInDataSource)
            {
                if (pagingEnabled || virtualScrollingEnabled)
                    grid.RefreshBehaviors();

                grid.ExpandAll();
            }

            RowSelectors rowSelectors = null;
            if (this.hGrid.Behaviors != null && this.hGrid.Behaviors.RowSelectors != null)
            {
                rowSelectors = this.hGrid.Behaviors.RowSelectors;
            }

            // The hierarchical grid uses the widest band in the tree, not just the top level, for
            // the page size.
            PageSize size = this.CalculatePageSize(grid, null, null, rowSelectors);

            section.PageSize = size;

            Infragistics.Documents.Reports.StyleSheet sss = null;
            if (this.EnableStylesExport)
            {
                sss = new Infragistics.Documents.Reports.StyleSheet();
                sss.LinkedClasses.AddStyles(LoadLinkedStyles(grid.RunBot));
                sss.PageClasses.AddStyles(LoadPageStyles());
            }

            Infragistics.Documents.Reports.ReportRenderer renderer = new Infragistics.Documents.Reports.ReportRenderer(this, grid, section, sss);
            renderer.Render();

            RestoreBinding(pagingEnabled, virtualScrollingEnabled, vs, pager);
            return isec;
        }

        /// <summary>
        /// Walks the band tree depth first and keeps the widest page size found. Each call also
        /// rewrites the section margins through PageStyling, and the incoming currentSize is always
        /// overwritten before use.
        /// </summary>
        private PageSize CalculatePageSize(IBand band, PageSize sectionSize, PageSize currentSize, RowSelectors selectors)
        {
            currentSize = PageStyling(band.Columns, selectors);

            if (currentSize != null)
            {
                // Only width decides the winner; the height comes along with whichever size is
                // widest, and on equal widths the first one found is kept.
                if (sectionSize == null || sectionSize.Width < currentSize.Width)
                {
                    sectionSize = currentSize;
                }
            }

            foreach (Band child in band.Bands)
            {
                currentSize = PageStyling(child.Columns, selectors);

                if (currentSize != null)
                {
                    if (sectionSize == null || sectionSize.Width < currentSize.Width)
                    {
                        sectionSize = currentSize;
                    }
                }

                // The recursive call evaluates the child band again at its start, so each child's
                // size is computed twice; the comparison keeps the result unchanged.
                sectionSize = CalculatePageSize(child, sectionSize, currentSize, selectors);
            }

            return sectionSize;
        }

                
        /// <summary>
        /// Returns true also for an empty collection or one where every column is hidden or
        /// templated, which makes CalculateIdealPageSize fall back to the default paper size.
        /// </summary>
        private bool HasAllRelativeWidthColumns(GridFieldCollection Columns)
        {
            foreach ( GridField cnt in Columns)
            { 
                if (!cnt.Hidden && !(cnt is TemplateDataField))
                {
                    // An empty width counts like a pixel width here, so such a column forces the
                    // extent-based size.
                    if ((cnt.WidthResolved.IsEmpty ) || cnt.WidthResolved.Type == UnitType.Pixel)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Derives the page size from the columns' pixel extent. When every visible non-template
        /// column has a relative width, the paper size plus margins is used as is, since nothing
        /// fixes an absolute width.
        /// </summary>
        private PageSize CalculateIdealPageSize(GridFieldCollection Columns, RowSelectors rowSelectors)
        {
            float columnsSize = CalculateBandExtent(Columns, rowSelectors);

            PageSize defaultSize = this.TargetPaperSizeResolved;

            if (HasAllRelativeWidthColumns(Columns))
            {
                return defaultSize;
            }
                
            // The extent is in pixels while page sizes and margins are in points, so it is
            // converted before margins are added.
            float width = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints(columnsSize);

            width += this.Margins.Left + this.Margins.Right;

            // The page only ever grows: a grid narrower than the resolved paper keeps the default
            // size.
            if (width <= defaultSize.Width)
                return defaultSize;

            // Height is scaled by the same factor as width to keep the paper's aspect ratio. For
            // example, a resolved paper of 612 x 792 and a required width of 918 gives a
            // multiplier of 1.5 and a page of 918 x 1188.
            float multiplier = width / defaultSize.Width;

            return new PageSize(width, defaultSize.Height * multiplier);
        }

        private float CalculateBandExtent(GridFieldCollection Columns, RowSelectors rowSelectors )
        {
            float totalWidth = 0;

            foreach (GridField column in Columns)
            {
                // Hidden columns and template columns never contribute to the band extent,
                // matching the rule in HasAllRelativeWidthColumns.
                if (!column.Hidden && !(column is TemplateDataField))
                {
                    // A column with a pixel width adds its truncated pixel value and skips the
                    // relative-width branch; an empty width falls through to that branch and then
                    // adds nothing.
                    if (!(column.WidthResolved.IsEmpty))
                    {
                        if (column.WidthResolved.Type == UnitType.Pixel)
                        {
                            totalWidth += (Int32)column.WidthResolved.Value;
                            continue;
                        }
                    }
                    
                    // Relative widths count only when the owning grid (or, with no grid, the band)
                    // has a pixel width; otherwise a percentage column adds nothing to the total.
                    // Both the column value and the container width are truncated to whole pixels
                    // before multiplying, so 25% of a 800px grid adds 25 * 800 / 100 = 200.
                    if ((((FieldCollection)Columns).Grid != null ? !((FieldCollection)Columns).Grid.Width.IsEmpty && ((FieldCollection)Columns).Grid.Width.Type == UnitType.Pixel : !Columns.Band.Width.IsEmpty && Columns.Band.Width.Type == UnitType.Pixel) )
                    {
                        if (!(column.WidthResolved.IsEmpty))
                        {
                            if ((column.WidthResolved.Type == UnitType.Percentage))
                            {
                            
                                    totalWidth += (Int32)column.WidthResolved.Value * ((((FieldCollection)Columns).Grid != null )? (Int32)((FieldCollection)Columns).Grid.Width.Value : (Int32)Columns.Band.Width.Value) / 100f;
                                
                            }
                        }
                    }
                }
            }

            // Row selectors, when present, reserve a fixed 22 pixels on top of the column total.
            if (rowSelectors != null)
            {
                totalWidth += 22f;
            }

            return totalWidth;
        }

        #endregion //ConfigureHierarchicalSection

        #endregion

        #region Margins
        /// <summary>
        /// Gets or sets the <see cref="PageMargins"/> object to be used while determining the page margins.
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_P_Margins")]
        public PageMargins Margins
        {
            get
            {
                if (this.pageMargins != null)
                    return this.pageMargins;
                // With no margins set, the Narrow preset is returned; like TargetPaperSize, this
                // is not stored in view state and lasts only for the current request.
                return PageMargins.Narrow;
            }
            set
            {
                this.pageMargins = value;
            }
        }
        #endregion

        #region Events

        #region Exporting
        /// <summary>
        /// Raised once before exporting any cell.
        /// </summary>
        [LocalizedDescription("LD_E_Exporting")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentExportingEventArgs> Exporting;

        /// <summary>
        /// Invokes the Exporting event.
        /// </summary>
        /// <param name="e">A DocumentExportingEventArgs that contains the event data.</param>
        public virtual bool OnExporting(DocumentExportingEventArgs e)
        {
            if (this.Exporting != null)
            {
                this.Exporting(this, e);
            }

            // Returns false when any handler set Cancel, so callers can skip the export.
            return !e.Cancel;
        }

        #endregion //Exporting

        #region Exported
        /// <summary>
        /// Raised once after exporting all cells.
        /// </summary>
        [LocalizedDescription("LD_E_Exported")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentExportedEventArgs> Exported;

        /// <summary>
        /// Invokes the Exported event.
        /// </summary>
        /// <param name="e">A DocumentExportedEventArgs that contains the event data.</param>
        public virtual void OnExported(DocumentExportedEventArgs e)
        {
            if (this.Exported != null)
            {
                this.Exported(this, e);
            }
        }

        #endregion //Exported

        #region CellExported
        /// <summary>
        /// An event that is obsolete. Use GridRecord Items, GridFieldCaption, and Summary Cell instead.
        /// </summary>
        [LocalizedDescription("LD_E_CellExported")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete("Use GridFieldCaptionExported, GridRecordItemExported, SummaryCellExported instead.")]
        public event EventHandler<DocumentCellExportedEventArgs> CellExported;

        /// <summary>
        /// Invokes the CellExporting event.
        /// </summary>
        /// <param name="e">A DocumentCellExportingEventArgs that contains the event data.</param>
        public virtual bool OnCellExporting(DocumentCellExportingEventArgs e)
        {
            if (this.CellExporting != null)
            {
                this.CellExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //CellExported

        #region CellExporting

        /// <summary>
        /// An event that is obsolete. Use GridRecord Items, GridFieldCaption, and Summary Cell instead.
        /// </summary>
        [LocalizedDescription("LD_E_CellExporting")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete ("Use GridFieldCaptionExporting, GridRecordItemExporting, SummaryCellExporting instead.")]
        public event EventHandler<DocumentCellExportingEventArgs> CellExporting;

        /// <summary>
        /// Invokes the CellExported event.
        /// </summary>
        /// <param name="e">A DocumentCellExportedEventArgs that contains the event data.</param>
        public virtual void OnCellExported(DocumentCellExportedEventArgs e)
        {
            if (this.CellExported != null)
            {
                CellExported(this, e);
            }
        }
        #endregion //CellExporting

        #region GridRecordItemExported
        /// <summary>
        /// An event that is raised after exporting a GridRecordItem.
        /// </summary>

        [LocalizedDescription("LD_E_GridRecordItemExported")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridRecordItemExportedEventArgs> GridRecordItemExported;

        /// <summary>
        /// Invokes the GridRecordItemExporting event.
        /// </summary>
        /// <param name="e">A DocumentGridRecordItemExportingEventArgs that contains the event data.</param>
        public virtual bool OnGridRecordItemExporting(DocumentGridRecordItemExportingEventArgs e)
        {
            if (this.GridRecordItemExporting != null)
            {
                this.GridRecordItemExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //GridRecordItemExported

        #region GridRecordItemExporting

        /// <summary>
        /// An event that is raised before exporting a GridRecordItem.
        /// </summary>
        [LocalizedDescription("LD_E_GridRecordItemExporting")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridRecordItemExportingEventArgs> GridRecordItemExporting;

        /// <summary>
        /// Invokes the GridRecordItemExported event.
        /// </summary>
        /// <param name="e">A DocumentGridRecordItemExportedEventArgs that contains the event data.</param>
        public virtual void OnGridRecordItemExported(DocumentGridRecordItemExportedEventArgs e)
        {
            if (this.GridRecordItemExported != null)
            {
                this.GridRecordItemExported(this, e);
            }
        }
        #endregion //GridRecordItemExporting

        #region GridFieldCaptionExported
        /// <summary>
        /// An event that is raised after exporting a GridFieldCaption
        /// </summary>

        [LocalizedDescription("LD_E_GridFieldCaptionExported")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridFieldCaptionExportedEventArgs> GridFieldCaptionExported;

        /// <summary>
        /// Invokes the GridFieldCaptionExporting event.
        /// </summary>
        /// <param name="e">A DocumentGridFieldCaptionExportingEventArgs that contains the event data.</param>
        public virtual bool OnGridFieldCaptionExporting(DocumentGridFieldCaptionExportingEventArgs e)
        {
            if (this.GridFieldCaptionExporting != null)
            {
                this.GridFieldCaptionExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //GridFieldCaptionExported

        #region GridFieldCaptionExporting

        /// <summary>
        /// An event that is raised before exporting a GridFieldCaption
        /// </summary>
        [LocalizedDescription("LD_E_GridFieldCaptionExporting")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridFieldCaptionExportingEventArgs> GridFieldCaptionExporting;

        /// <summary>
        /// Invokes the GridFieldCaptionExported event.
        /// </summary>
        /// <param name="e">A DocumentGridFieldCaptionExportedEventArgs that contains the event data.</param>
        public virtual void OnGridFieldCaptionExported(DocumentGridFieldCaptionExportedEventArgs e)
        {
            if (this.GridFieldCaptionExported != null)
            {
                this.GridFieldCaptionExported(this, e);
            }
        }
        #endregion //GridFieldCaptionExporting

        #region SummaryCellExported
        /// <summary>
        /// An event that is raised after a Summary Cell is exported
        /// </summary>
        [LocalizedDescription("LD_E_SummaryCellExported")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentSummaryCellExportedEventArgs> SummaryCellExported;

        /// <summary>
        /// Invokes the SummaryCellExporting event.
        /// </summary>
        /// <param name="e">A DocumentSummaryCellExportingEventArgs that contains the event data.</param>
        public virtual bool OnSummaryCellExporting(DocumentSummaryCellExportingEventArgs e)
        {
            if (this.SummaryCellExporting != null)
            {
                this.SummaryCellExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //SummaryCellExported

        #region SummaryCellExporting

        /// <summary>
        /// An event that is raised before a Summary Cell is exported
        /// </summary>
        [LocalizedDescription("LD_E_SummaryCellExporting")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentSummaryCellExportingEventArgs> SummaryCellExporting;

        /// <summary>
        /// Invokes the SummaryCellExported event.
        /// </summary>
        /// <param name="e">A DocumentSummaryCellExportedEventArgs that contains the event data.</param>
        public virtual void OnSummaryCellExported(DocumentSummaryCellExportedEventArgs e)
        {
            if (this.SummaryCellExported != null)
            {
                this.SummaryCellExported(this, e);
            }
        }
        #endregion //SummaryCellExporting

        #region RowExporting
        /// <summary>
        /// An event that is raised before exporting a Row.
        /// </summary>
        [LocalizedDescription("LD_E_RowExporting")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete]
        public event EventHandler<DocumentRowExportingEventArgs> RowExporting;

        /// <summary>
        /// Invokes the RowExported event.
        /// </summary>
        /// <param name="e">A DocumentRowExportedEventArgs that contains the event data.</param>
        public virtual void OnRowExported(DocumentRowExportedEventArgs e)
        {
            if (this.RowExported != null)
            {
                this.RowExported(this, e);
            }
        }

        #endregion //RowExporting

        #region RowExported
        /// <summary>
        /// An event that is raised once after exporting a Row.
        /// </summary>
        [LocalizedDescription("LD_E_RowExported")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete]
        public event EventHandler<DocumentRowExportedEventArgs> RowExported;

        /// <summary>
        /// Invokes the RowExporting event.
        /// </summary>
        /// <param name="e">A DocumentRowExportingEventArgs that contains the event data.</param>
        public virtual bool OnRowExporting(DocumentRowExportingEventArgs e)
        {
            if (this.RowExporting != null)
            {
                this.RowExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //RowExported

        #region DocumentRowExporting

        /// <summary>
        /// An event that is raised before exporting a Row.
        /// </summary>
        [LocalizedDescription("LD_E_RowExporting")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridRowExportingEventArgs> DocumentRowExporting;

        /// <summary>
        /// Invokes the DocumentRowExported event.
        /// </summary>
        /// <param name="e">A DocumentGridRowExportedEventArgs that contains the event data.</param>
        public virtual void OnDocumentRowExported(DocumentGridRowExportedEventArgs e)
        {
            if (this.DocumentRowExported != null)
            {
                this.DocumentRowExported(this, e);
            }
        }

        #endregion // DocumentRowExporting

        #region DocumentRowExported

        /// <summary>
        /// An event that is raised after exporting a Row.
        /// </summary>
        [LocalizedDescription("LD_E_RowExported")]
        [LocalizedCategory("LC_Behavior")]
        public event EventHandler<DocumentGridRowExportedEventArgs> DocumentRowExported;

        /// <summary>
        /// Invokes the DocumentRowExporting event.
        /// </summary>
        /// <param name="e">A DocumentGridRowExportingEventArgs that contains the event data.</param>
        public virtual bool OnDocumentRowExporting(DocumentGridRowExportingEventArgs e)
        {
            if (this.DocumentRowExporting != null)
            {
                this.DocumentRowExporting(this, e);
            }
            return !e.Cancel;
        }
        #endregion //DocumentRowExported

        #endregion //Events

        #endregion //Methods
    }

    #endregion 

    public class BaseExportGridFieldCaptionEventArgs : EventArgs
    {
        protected GridField column;
        protected GridFieldCaption caption;
        protected bool isHeaderCell;
        protected bool isFooterCell;

        protected BaseExportGridFieldCaptionEventArgs()
        {

        }

        public BaseExportGridFieldCaptionEventArgs(GridField column, GridFieldCaption caption, bool isHeaderCell, bool isFooterCell)
        {
            this.column = column;
            this.caption = caption;
            this.isHeaderCell = isHeaderCell;
            this.isFooterCell = isFooterCell;
        }

        public GridField Column
        {
            get { return column; }
        }

        public GridFieldCaption Caption
        {
            get { return caption; }
        }

        public bool IsHeaderCell
        {
            get { return isHeaderCell; }
        }

        public bool IsFooterCell
        {
            get { return isFooterCell; }
        }
    }

    public class BaseExportGridRecordItemEventArgs : EventArgs
    {
        private GridRecordItem gridCell;

        protected BaseExportGridRecordItemEventArgs()
        { 
            
        }

        public BaseExportGridRecordItemEventArgs(GridRecordItem gridCell)
        {
            this.gridCell = gridCell;
        }

        public GridRecordItem GridCell
        {
            get { return this.gridCell; }
        }
    }
}
