/*
 * Guards the page with a session check, then on first load sets the selected items in the master
 * page's horizontal and vertical menus, sizes the vertical menu from a session height, and calls
 * DisplayLabels. A visitor without a session user name is redirected to the login page with this
 * page's file name and any query string.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using LWAS.Extranet.UserMgmt;
using LWQS.BusinessLogic.Admin.ServiceHandler;
using LWAS.Extranet.Common;
using LWAS.Extranet.BusinessLogic;
using LWAS.Extranet.BusinessLogic.ServiceHandler;
using LWAS.Extranet.Extranet;

public partial class UserMgmt_ChangePassword : System.Web.UI.Page
{
    #region "Page Load"

    protected void Page_Load(object sender, EventArgs e)
    {
        #region Authentication

        if (HttpContext.Current.Session["UserName"] == null)
        {
            // Substring(1) below drops the leading '?' so the original query joins the login URL
            // after '&'.
            if (Request.Url.Query == "")
            {
                Response.Redirect("~/Login.aspx?" + "PageName=" + Path.GetFileName(Request.Path) + "", false);
            }
            else
            {
                Response.Redirect("~/Login.aspx?" + "PageName=" + Path.GetFileName(Request.Path) + "&" + Request.Url.Query.Substring(1) + "", false);
            }
            // The redirects pass false and do not end the response, so this return is what stops
            // the menu and label setup from running.
            return;
        }

        #endregion

        HorizontalHeader objHeader = (HorizontalHeader)Page.Master.FindControl("HorizontalHeader1");
        // Selection must be set before BindMenu for the bound menu to use it.
        if (objHeader != null && !IsPostBack)
        {
            objHeader.SelectedMenu = "3";
            objHeader.BindMenu();
        }

        VerticalHeader objVHeader = (VerticalHeader)Page.Master.FindControl("VerticalHeader1");
        if (objVHeader != null && !IsPostBack)
        {
            objVHeader.SelectedMenu = "4";
            objVHeader.SelectedSubMenu = "0";
            objVHeader.BindMenu();
            objVHeader.BindSubMenu();

            // Code to set the height of the complete body section below the horixontal menu bar[Start]
            HtmlGenericControl VerticalMenu = (HtmlGenericControl)objVHeader.FindControl("VertMenu");
            if (VerticalMenu != null)
            {
                // A session height of 700 gives a menu height of 588px.
                int iHeight = (Convert.ToInt32(Session["Height"]) - 112);
                VerticalMenu.Style.Add("height", (iHeight).ToString() + "px");
            }
            // Code to set the height of the complete body section below the horixontal menu bar[End]
        }

        if (!IsPostBack)
        {
            DisplayLabels();
        }
    }

    #endregion "Page Load"
}
