/*
 * Enables or disables the sample-login, login-template and log-out controls on a page's master
 * page in one call. The MenuType app setting picks which control set is touched: the LinkButton
 * IDs when it reads "link", otherwise the ImageButton IDs. Any exception is caught and thrown
 * again.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Configuration;

    public class CommonUIFunctions
    {
        public CommonUIFunctions()
        {
        }

        /// <summary>
        /// The page argument must be a System.Web.UI.Page with a master page holding the controls,
        /// or the cast or the Enabled assignment throws.
        /// </summary>
        public static void ChangeMenuControlState(bool enabled, object page)
        {
            try
            {
                Page PageObj = (Page)page;
                
                // The setting is lowered before comparing, so "Link" or "LINK" also match; any
                // other value, such as "image", takes the ImageButton branch.
                if (ConfigurationManager.AppSettings["MenuType"].ToString().ToLower() == "link")
                {
                    var objSample = (LinkButton)PageObj.Master.FindControl("SampleLoginLinkButton");
                    objSample.Enabled = enabled;

                    var objGenerate = (LinkButton)PageObj.Master.FindControl("GenerateLoginTemplateLinkButton");
                    objGenerate.Enabled = enabled;

                    var objLogOut = (LinkButton)PageObj.Master.FindControl("LogOutLinkButton");
                    objLogOut.Enabled = enabled;
                }
                else
                {
                    var objSample = (ImageButton)PageObj.Master.FindControl("SampleLoginButton");
                    objSample.Enabled = enabled;

                    var objGenerate = (ImageButton)PageObj.Master.FindControl("GenerateLoginTemplateButton");
                    objGenerate.Enabled = enabled;

                    var objLogOut = (ImageButton)PageObj.Master.FindControl("LogOutButton");
                    objLogOut.Enabled = enabled;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }




        }

    }
