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

        public static void ChangeMenuControlState(bool flag, object page)
        {
            try
            {
                Page PageObj = (Page)page;
                
                if (ConfigurationManager.AppSettings["MenuType"].ToString().ToLower() == "link")
                {
                    var objSample = (LinkButton)PageObj.Master.FindControl("SampleLoginLinkButton");
                    objSample.Enabled = flag;

                    var objGenerate = (LinkButton)PageObj.Master.FindControl("GenerateLoginTemplateLinkButton");
                    objGenerate.Enabled = flag;

                    var objLogOut = (LinkButton)PageObj.Master.FindControl("LogOutLinkButton");
                    objLogOut.Enabled = flag;
                }
                else
                {
                    var objSample = (ImageButton)PageObj.Master.FindControl("SampleLoginButton");
                    objSample.Enabled = flag;

                    var objGenerate = (ImageButton)PageObj.Master.FindControl("GenerateLoginTemplateButton");
                    objGenerate.Enabled = flag;

                    var objLogOut = (ImageButton)PageObj.Master.FindControl("LogOutButton");
                    objLogOut.Enabled = flag;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }




        }

    }
