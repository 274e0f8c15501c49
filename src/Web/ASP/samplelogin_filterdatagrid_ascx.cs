/*
 * Builds the location filter popup in code inside an UpdatePanel. The popup is a draggable modal
 * panel with a close button, a collapsible criteria section (FilterTable plus Add Criteria and
 * View buttons), a heading label and a paged GridView. A script block ahead of the UpdatePanel
 * defines SetFilterSize, which finds the panel by the end of its client ID. Static helpers create
 * each panel or button, set its ID and append it to the given parent, so call order fixes nesting
 * and render order. Add Criteria and View each come as an image button and a hidden LinkButton,
 * each with its own handler.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;

    /// <summary>
    /// The control class of ~/SampleLogin/FilterDataGrid.ascx, which the sample login page creates.
    /// Its markup is not in the tree: the popup is built in code from the controls that
    /// FilterDataGrid's designer declares (criteria table with its buttons, the grid of locations).
    /// </summary>
    public class samplelogin_filterdatagrid_ascx : global::LWOPSWeb.WebTop.FilterDataGrid
    {
        public samplelogin_filterdatagrid_ascx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/FilterDataGrid.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // SetFilterSize, which the control's Page_Load calls on every load: the popup stays within
            // the window and scrolls when the grid of locations is longer.
            Controls.Add(new LiteralControl("<script type=\"text/javascript\">\r\n" +
                "function SetFilterSize() {\r\n" +
                "  var popup = document.querySelector('[id$=\"_filterGridPopup\"]');\r\n" +
                "  if (popup != null) { popup.style.maxHeight = (document.documentElement.clientHeight - 60) + 'px'; popup.style.overflow = 'auto'; }\r\n" +
                "}\r\n</script>\r\n"));
            // The script literal is added before the UpdatePanel, so it sits outside partial
            // updates and is not re-rendered by them.
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.ID = "UpdatePanel1";
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdatePanel1);
        }

        private void BuildContentTemplate(Control container)
        {
            // SetFilterSize finds this panel by a client ID ending in _filterGridPopup, so
            // renaming it breaks the sizing.
            filterGridPopup = AddPanel(container, "filterGridPopup");
            filterGridPopup.CssClass = "modalPopup";
            filterGridPopup.Style["display"] = "none";
            hiddenControlForFilterGridModalPopup = new Button();
            hiddenControlForFilterGridModalPopup.ID = "hiddenControlForFilterGridModalPopup";
            hiddenControlForFilterGridModalPopup.Style["display"] = "none";
            filterGridPopup.Controls.Add(hiddenControlForFilterGridModalPopup);
            filterGridPopupDragHandle = AddPanel(filterGridPopup, "filterGridPopupDragHandle");
            CloseButton = AddImageButton(filterGridPopupDragHandle, "CloseButton", "Close");
            // The relative URL resolves against the .ascx folder set in the constructor, which
            // points to the Images folder one level up.
            CloseButton.ImageUrl = "../Images/Btn_Close.gif";
            CloseButton.Click += CloseButton_Click;
            criteria_HeaderPanel = AddPanel(filterGridPopup, "criteria_HeaderPanel");
            // The toggle image gets an empty alternate text and no image URL here.
            criteria_ToggleImage = AddImageButton(criteria_HeaderPanel, "criteria_ToggleImage", "");
            CriteriaHeadLabel = new Label();
            CriteriaHeadLabel.ID = "CriteriaHeadLabel";
            criteria_HeaderPanel.Controls.Add(CriteriaHeadLabel);
            criteria_ContentPanel = AddPanel(filterGridPopup, "criteria_ContentPanel");
            FilterTable = new Table();
            FilterTable.ID = "FilterTable";
            criteria_ContentPanel.Controls.Add(FilterTable);
            AddRowButton1 = AddImageButton(criteria_ContentPanel, "AddRowButton1", "Add Criteria");
            AddRowButton1.Click += AddRowButton1_Click;
            AddRowButton = AddLinkButton(criteria_ContentPanel, "AddRowButton", "Add Criteria");
            AddRowButton.Click += AddRowButton_Click;
            ShowButton1 = AddImageButton(criteria_ContentPanel, "ShowButton1", "View");
            ShowButton1.Click += ShowButton1_Click;
            ShowButton = AddLinkButton(criteria_ContentPanel, "ShowButton", "View");
            ShowButton.Click += ShowButton_Click;
            // Only TargetControlID is set here, naming criteria_ContentPanel as the section the
            // extender collapses and expands.
            cpeCriteria = new CollapsiblePanelExtender();
            cpeCriteria.ID = "cpeCriteria";
            cpeCriteria.TargetControlID = criteria_ContentPanel.ID;
            filterGridPopup.Controls.Add(cpeCriteria);
            FilterHeadLabel = new Label();
            FilterHeadLabel.ID = "FilterHeadLabel";
            filterGridPopup.Controls.Add(FilterHeadLabel);
            // With AllowPaging on and no data source control, GridView raises PageIndexChanging
            // and throws if nothing handles it; the handler wired below is what lets paging work.
            DataGrid = new GridView();
            DataGrid.ID = "DataGrid";
            DataGrid.AllowPaging = true;
            DataGrid.RowDataBound += DataGrid_RowDataBound;
            DataGrid.SelectedIndexChanged += DataGrid_SelectedIndexChanged;
            DataGrid.PageIndexChanging += DataGrid_PageIndexChanging;
            filterGridPopup.Controls.Add(DataGrid);
            filterGridModalPopup = new ModalPopupExtender();
            filterGridModalPopup.ID = "filterGridModalPopup";
            filterGridModalPopup.TargetControlID = hiddenControlForFilterGridModalPopup.ID;
            filterGridModalPopup.PopupControlID = filterGridPopup.ID;
            filterGridModalPopup.BackgroundCssClass = "modalBackground";
            filterGridModalPopup.PopupDragHandleControlID = filterGridPopupDragHandle.ID;
            container.Controls.Add(filterGridModalPopup);
        }

        /// <summary>
        /// Each helper appends to the parent passed in, so the caller chooses the nesting; the
        /// returned control is the one already in the tree.
        /// </summary>
        private static Panel AddPanel(Control parent, string id)
        {
            Panel panel = new Panel();
            panel.ID = id;
            parent.Controls.Add(panel);
            return panel;
        }

        private static ImageButton AddImageButton(Control parent, string id, string text)
        {
            ImageButton button = new ImageButton();
            button.ID = id;
            button.AlternateText = text;
            button.CssClass = "Pointer";
            parent.Controls.Add(button);
            return button;
        }

        private static LinkButton AddLinkButton(Control parent, string id, string text)
        {
            LinkButton button = new LinkButton();
            button.ID = id;
            button.Text = text;
            // Hidden link buttons are not rendered, so only the image buttons can post back from
            // the page.
            button.Visible = false;
            parent.Controls.Add(button);
            return button;
        }
    }
}
