using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

public partial class SaveAsDialog
{
    protected Button hiddenTargetControlForModalPopup;
    protected Panel SaveAsPopupDragHandle;
    protected Label lblTitle;
    protected Label LblTemplateName;
    protected TextBox TxtTemplateName;
    protected CheckBox ChkMakeDefault;
    protected CheckBox ChkApplyAll;
    protected ImageButton OKButton;
    protected ImageButton CancelButton;
    protected Panel SaveAsPopup;
    protected ModalPopupExtender SaveAsModalPopup;
    protected UpdatePanel UpdatePanel1;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildLayout();
    }

    private static void AddHtml(Control parent, string html)
    {
        parent.Controls.Add(new LiteralControl(html));
    }

    private void BuildLayout()
    {
        AddHtml(this, "\r\n\r\n<link href=\"../../Css/AjaxStyles.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n<style type=\"text/css\">\r\n    .style1\r\n    {\r\n        width: 350px;\r\n    }\r\n</style>\r\n");

        UpdatePanel1 = new UpdatePanel();
        UpdatePanel1.ID = "UpdatePanel1";
        UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(BuildUpdatePanelContent));
        Controls.Add(UpdatePanel1);
    }

    private void BuildUpdatePanelContent(Control container)
    {
        AddHtml(container, "\r\n    ");
        container.Controls.Add(BuildSaveAsPopup());
        AddHtml(container, " \r\n         ");

        SaveAsModalPopup = new ModalPopupExtender();
        SaveAsModalPopup.ID = "SaveAsModalPopup";
        SaveAsModalPopup.BehaviorID = "SaveAsModalPopupBehavior";
        SaveAsModalPopup.TargetControlID = "hiddenTargetControlForModalPopup";
        SaveAsModalPopup.PopupControlID = "SaveAsPopup";
        SaveAsModalPopup.BackgroundCssClass = "modalBackground";
        SaveAsModalPopup.DropShadow = true;
        SaveAsModalPopup.PopupDragHandleControlID = "SaveAsPopupDragHandle";
        SaveAsModalPopup.RepositionMode = ModalPopupRepositionMode.RepositionOnWindowScroll;
        container.Controls.Add(SaveAsModalPopup);

        AddHtml(container, "        \r\n    ");
    }

    private Panel BuildSaveAsPopup()
    {
        SaveAsPopup = new Panel();
        SaveAsPopup.ID = "SaveAsPopup";
        SaveAsPopup.Attributes["Style"] = "display: none";
        SaveAsPopup.CssClass = "modalPopup";
        SaveAsPopup.Width = Unit.Pixel(350);

        AddHtml(SaveAsPopup, "\r\n        ");

        hiddenTargetControlForModalPopup = new Button();
        hiddenTargetControlForModalPopup.ID = "hiddenTargetControlForModalPopup";
        hiddenTargetControlForModalPopup.Attributes["Style"] = "display: none";
        SaveAsPopup.Controls.Add(hiddenTargetControlForModalPopup);

        AddHtml(SaveAsPopup, "\r\n        ");

        SaveAsPopupDragHandle = new Panel();
        SaveAsPopupDragHandle.ID = "SaveAsPopupDragHandle";
        SaveAsPopupDragHandle.Attributes["Style"] = "cursor: move; background-color: #DDDDDD;\r\n                border: solid 1px Gray; color: Black";
        AddHtml(SaveAsPopupDragHandle, "\r\n        ");
        SaveAsPopup.Controls.Add(SaveAsPopupDragHandle);

        AddHtml(SaveAsPopup, "\r\n            <div id=\"SaveAsDiv\">\r\n                <table style=\"background-color:#eceded;text-align:left\" width=\"350px\">\r\n                    <tr>\r\n                        <td colspan=\"2\" align=\"center\">\r\n                            <b>");

        lblTitle = new Label();
        lblTitle.ID = "lblTitle";
        lblTitle.Text = "Explorer Save As Dialog";
        SaveAsPopup.Controls.Add(lblTitle);

        AddHtml(SaveAsPopup, "</b>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td colspan=\"2\">\r\n                            <table border=\"0\" width=\"100%\" >\r\n                                <tr>\r\n                                    <td>\r\n                                        ");

        LblTemplateName = new Label();
        LblTemplateName.ID = "LblTemplateName";
        LblTemplateName.Text = "Template name";
        SaveAsPopup.Controls.Add(LblTemplateName);

        AddHtml(SaveAsPopup, " :\r\n                                    </td>\r\n                                    <td>\r\n                                        ");

        TxtTemplateName = new TextBox();
        TxtTemplateName.ID = "TxtTemplateName";
        TxtTemplateName.MaxLength = 24;
        TxtTemplateName.Width = Unit.Pixel(220);
        SaveAsPopup.Controls.Add(TxtTemplateName);

        AddHtml(SaveAsPopup, "   \r\n                                    </td>\r\n                                </tr>\r\n                                <tr>\r\n                                    <td colspan=\"2\" align=\"left\">\r\n                                        ");

        ChkMakeDefault = new CheckBox();
        ChkMakeDefault.ID = "ChkMakeDefault";
        SaveAsPopup.Controls.Add(ChkMakeDefault);

        AddHtml(SaveAsPopup, "  \r\n                                    </td>\r\n                                </tr>\r\n                                <tr>\r\n                                    <td colspan=\"2\" align=\"left\">\r\n                                        ");

        ChkApplyAll = new CheckBox();
        ChkApplyAll.ID = "ChkApplyAll";
        SaveAsPopup.Controls.Add(ChkApplyAll);

        AddHtml(SaveAsPopup, "\r\n                                    </td>\r\n                                </tr>\r\n\r\n                            </table> \r\n                        </td>\r\n                    </tr>  \r\n                    <tr>\r\n                        <td colspan=\"2\" align=\"center\">\r\n                            <table width=\"100%\">\r\n                                <tr>\r\n                                    <td align=\"center\">\r\n                                        <table>\r\n                                            <tr>\r\n                                                <td>\r\n                                                    ");

        OKButton = new ImageButton();
        OKButton.ID = "OKButton";
        OKButton.Width = Unit.Pixel(89);
        OKButton.Height = Unit.Pixel(32);
        OKButton.AlternateText = "Ok";
        OKButton.Attributes["border"] = "0";
        OKButton.CssClass = "Pointer";
        OKButton.Click += new ImageClickEventHandler(OKButton_Click);
        SaveAsPopup.Controls.Add(OKButton);

        AddHtml(SaveAsPopup, " \r\n                                                </td>\r\n                                                <td style=\"width:20px\"></td>\r\n                                                <td>\r\n                                                    ");

        CancelButton = new ImageButton();
        CancelButton.ID = "CancelButton";
        CancelButton.AlternateText = "Cancel";
        CancelButton.Width = Unit.Pixel(89);
        CancelButton.Height = Unit.Pixel(32);
        CancelButton.Attributes["border"] = "0";
        CancelButton.CssClass = "Pointer";
        CancelButton.Click += new ImageClickEventHandler(CancelButton_Click);
        SaveAsPopup.Controls.Add(CancelButton);

        AddHtml(SaveAsPopup, " \r\n                                                </td>\r\n                                            </tr>\r\n                                        </table> \r\n                                    </td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>                        \r\n                    </tr>  \r\n                </table>               \r\n               </div>   \r\n                  \r\n        ");

        return SaveAsPopup;
    }
}
