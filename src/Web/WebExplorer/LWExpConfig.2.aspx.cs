/*
 * Shows and saves the item layout of an explorer template in a configuration popup. Page_Load
 * picks a template name from the query string path or the session, loads its items together with
 * Global.xml unless the template is itself a Global one, and binds them to the grid and a
 * comma-joined hidden field. OKButton1_Click reads each grid row's first cell back into the
 * matching item by index. It then writes the items to a profile file, but only when that path
 * resolves inside the template directory.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Security.Cryptography;
using ExplorerBusiness;
using LWAuthenticate;
using LWUtilityClass;
using Infragistics.Web.UI.GridControls;
using LWI18N;

public partial class LWExpConfig : System.Web.UI.Page
{
    /// <summary>
    /// Template folder with a trailing backslash; every file path below is this plus a file name.
    /// </summary>
    string strTemplateDir = TemplateFolderPath.GetTemplatePathValue() + @"\";
    /// <summary>
    /// Built from the template path setting plus the first two characters of the template folder
    /// value.
    /// </summary>
    string strxslDir = ExplorerSetting.GetTemplatePath() + @"\" + TemplateFolderPath.GetTemplatePathValue().Substring(0, 2) + @"\";
    string _TemplateName = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        ChkHead.Checked = false;
        SetupToppingText();

        //grid popular
        LoadHiddenField();
        LoadGrid();

        if (Session["ProfileID"] != null)
        {
            if (Page.Request.QueryString["TemplateName"] != null)
            {
                InitialDropDownList();
            }
            else
            {
                _TemplateName = Session["TemplateName"].ToString();
            }
            // The default template maps the dropdown's display text to a file name, e.g. "Summary
            // Only" becomes SummaryOnly.xml.
            if (_TemplateName == "HTML_Default")
            {
                _TemplateName = Convert(DdlTemplateName.SelectedValue.ToString());
            }

            if (_TemplateName.Contains("Global"))
            {
                PopulateItemArray(strTemplateDir + _TemplateName + ".xml");
            }

            else
            {
                PopulateItemArray(strTemplateDir + _TemplateName + ".xml", strTemplateDir + "Global.xml");
            }


            // Reloads the hidden field and grid so they show the newly populated items rather than
            // those bound at the top of the method.
            LoadHiddenField();
            LoadGrid();
        }
        else
        {
            // With no profile in session, the page alerts and hides the parent's popup frame
            // instead of loading data.
            Response.Write(@"<script language='javascript'>alert('Session Timeout, please relogin.');</script>");
            Response.Write(@"<script language='javascript'>window.parent.document.getElementById('divPopupFrame').style.display='none';</script>");
        }
    }

    /// <summary>
    /// Maps dropdown display text to a template file name; unknown text yields "", giving the path
    /// "&lt;dir&gt;.xml".
    /// </summary>
    string Convert(string value)
    {
        switch (value)
        {
            case "Text Only":
                return "TextOnly";
            case "No Preview XSL":
                return "NoPreview";
            case "Display File with HTML Tag":
                return "DisplayFileWithHTMLTag";
            case "Summary Only":
                return "SummaryOnly";
            case "Text":
                return "Text";
            default:
                return "";

        }

    }

    /// <summary>
    /// Sets up the topping text for the popular configuration historical and global
    /// </summary>
    private void SetupToppingText()
    {
        // Any value other than these three leaves the header label unchanged.
        switch (ExplorerSetting.GetConfigPage())
        {

            case "popular":
                LabelHeaderText.Text = "Popular Config";
                break;
            case "historical":
                LabelHeaderText.Text = "Historical Config";
                break;
            case "global":
                LabelHeaderText.Text = "Global Config";
                break;
        }

    }

    protected void LoadGrid()
    {
        ConfigGridView.DataSource = this._lstItem;
        ConfigGridView.DataBind();
    }

    /// <summary>
    /// Joins item names with commas, e.g. items A and B give "A,B,", then the trailing comma is cut
    /// to "A,B"; an empty list leaves "".
    /// </summary>
    protected void LoadHiddenField()
    {
        hdnItemArray.Value = "";

        for (int i = 0; i < this._lstItem.Count; i++)
        {
            hdnItemArray.Value += this._lstItem[i].Name.ToString() + ",";
        }

        if (hdnItemArray.Value.Length > 0)
        {
            hdnItemArray.Value = hdnItemArray.Value.Substring(0, hdnItemArray.Value.Length - 1);
        }
    }

    protected void OKButton1_Click(object sender, EventArgs e)
    {
        if (hdnItemArray.Value != "")
        {
            _lstItem.Clear();
        }

        SaveHiddenField();

        if (Session["ProfileID"] != null)
        {
            // Grid row i is assumed to match item i; Int32.Parse throws on cell text that is not a
            // number.
            for (int i = 0; i < _lstItem.Count; i++)
            {
                if (ConfigGridView.Rows[i].Items[0].Text != null)
                {
                    _lstItem[i].X = Int32.Parse(ConfigGridView.Rows[i].Items[0].Text);
                }
            }
        }

        //save the item array 
        string profilePath = strTemplateDir + SaveAsDialog.Profile + ".xml";
        // An out-of-directory profile path ends the handler silently, with nothing written.
        if (!IsInsideTemplateDir(profilePath))
        {
            return;
        }

        if (_TemplateName.Contains("Global"))
        {
            WriteItemArray(profilePath);
        }
        else
        {
            WriteItemArray(profilePath, strTemplateDir + "Global.xml");
        }
    }

    /// <summary>
    /// Both paths go through GetFullPath so ".." segments are resolved. The trailing separator
    /// stops "C:\tpl" from matching "C:\tpl2\x". The prefix check ignores case.
    /// </summary>
    private bool IsInsideTemplateDir(string filePath)
    {
        string baseDir = Path.GetFullPath(strTemplateDir);
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(filePath);
        return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
    }
    protected void SaveHiddenField()
    {
    }
}
