using System;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.Security.Principal;
using System.Data.Common;
using LWBusinessLayer;

/// <summary>
/// Implementing IRequiresSessionState gives the page read and write access to session state, which
/// every handler here relies on for "authenticateObject", "UserName" and "SelLanguage".
/// </summary>
public class LWPages_AboutHelp : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These control fields are assigned by the matching __BuildControl methods of the derived page
    /// class; before FrameworkInitialize runs they are null.
    /// </summary>
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.Label HeaderNameLabel;
    protected System.Web.UI.WebControls.Label AddressLabel;
    protected System.Web.UI.WebControls.Label CopyrightLabel;
    protected System.Web.UI.WebControls.Label VersionLabel;
    protected System.Web.UI.WebControls.ImageButton btnConfigureCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Casts the context's profile to DefaultProfile; the cast throws if the profile is of another
    /// type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Casts the running application instance to the global_asax type so page code can reach its
    /// members with static typing.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Overwrites the markup defaults of the title and the four labels; VersionLabel keeps "---" if
    /// anything throws before its assignment, and the exception then reaches Page_Load's handler.
    /// </summary>
    public void LoadI18NInfo()
        {
        
        try
        {
            			// Page_Load sets Title just before calling this method, so this text
            			// replaces it unless GetLocalText throws here first.
            			this.Title = LWBusinessLayer.I18N.GetLocalText(12488, "About Page");

            // The second argument of GetLocalText is the fallback text used by the callers, here
            // the same heading the markup already shows.
            HeaderNameLabel.Text = LWBusinessLayer.I18N.GetLocalText(0, "PRILETOR");                    
            AddressLabel.Text = "PRILETOR " + "June" + " 2016";
            CopyrightLabel.Text = "Copyright © 2016 Priletor LLC. All Rights Reserved.";

            // GetBuildNumber reads the file version of the App_Code assembly
            string strBuildNumber = GetBuildNumber();

          // Below is the code for assigning the web version and Control Info
            LWPlatform.WebAuthentication auth;

            // A missing session object leaves auth null, and reading CtlSerialNumber below then
            // throws into the catch block.
            auth = (WebAuthentication)Session["authenticateObject"];
            VersionLabel.Text = LWBusinessLayer.I18N.GetLocalText(12422, "Version:") + GetVersionNumber() + LWBusinessLayer.I18N.GetLocalText(12412, "   Build:") + strBuildNumber
                 + LWBusinessLayer.I18N.GetLocalText(12413, "  Serial Number:") +  auth.CtlSerialNumber;
        
        }      
        catch (Exception ex)
        {
            throw ex;
        }   
    }
    
     /// <summary>
     /// Handles errors from Page_Load: when "UserName" is gone from the session it writes only
     /// "Session expired" into the response and returns; otherwise it hands the error to a
     /// WebExceptionHandler.
     /// </summary>
     private void LogErrorToDB(Exception ex)
        {
            if (Session["UserName"] == null)
            {
                Response.Write("Session expired");
                return;
            }
            WebAuthentication objWebAuthentication = (WebAuthentication)Session["authenticateObject"];
            // The database comes from the session's authentication object, so it opens the
            // database this user signed in to.
            Database database = objWebAuthentication.CreateDatabase();
            // The exception, that database, the "LWWebTop" label, two empty strings and the
            // authentication object all go to the WebExceptionHandler constructor; no other
            // logging happens in this method.
            WebExceptionHandler webExceptionHandler = new WebExceptionHandler(ex, database, "LWWebTop", "", "", objWebAuthentication);
        }


    /// <summary>
    /// To get Build number from the App_Code assembly file
    /// </summary>
    /// <returns></returns>
    public string GetBuildNumber()
    {        
        // Every failure is caught here, logged through LWErrorHandler and turned into "", so the
        // version line still renders with an empty build part.
        try
        {
             
            // Loading by the simple name "App_Code" finds the site's App_Code assembly; if it
            // cannot be found, Assembly.Load throws rather than returning null, and the catch
            // block handles it.
            Assembly objLWAssembly = Assembly.Load("App_Code");
            string strFileVersion = string.Empty;
            // Both branches return; the else branch returns the empty string it started with.
            if (objLWAssembly!=null)
            {
                // Reads the Win32 file version resource of the assembly file on disk; FileVersion
                // is null when the file has no version resource, and it then adds nothing to the
                // version label.
                FileVersionInfo objFileVersionInfo = FileVersionInfo.GetVersionInfo(objLWAssembly.Location);
                strFileVersion = objFileVersionInfo.FileVersion;
                return strFileVersion;
            }
            else
            {
                  return strFileVersion;
            }
           
        }
        catch (Exception ex)
        {            
                  // The error is logged at LEVEL_1 as CLIENT_ERROR, the enum values passed as
                  // their names.
                  LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_1.ToString(), LWPlatform.Error.LOG_TYPE.CLIENT_ERROR.ToString());
              return "";
        }
    }

    /// <summary>
    /// Reads the database version as text from the SYSMGR settings table; returns "" when no
    /// database is available, when no row matches, or when the value is DBNull, since
    /// Convert.ToString of DBNull gives "".
    /// </summary>
    private string GetVersionNumber()
    {
        object versionObj = null;
        LWPlatform.WebAuthentication auth = (WebAuthentication)Session["authenticateObject"];
        string commandString = string.Empty;

        try
        {
            // Selects the SYSMGRVAL value of the row whose SYSMGROPT is 'DBVERSION'; the text is
            // passed through GetCommandString with the session's DatabaseType before it runs.
            commandString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'DBVERSION'";

            Database database = auth.CreateDatabase();

            // When CreateDatabase returns null the query is skipped, versionObj stays null and the
            // method returns "".
            if (database != null)
            {
                // ExecuteScalar returns the first column of the first row and null when there are
                // no rows; any further matching rows are ignored.
                versionObj = database.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(commandString, auth.DatabaseType));
            }
        }
        catch (Exception ex)
        {
            // Records the SQL text under "LASTSQL" in the exception's Data so whoever catches it
            // can see the query; an existing non-null value is kept, and one present but null is
            // overwritten.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(commandString, auth.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null )
            {
                ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(commandString, auth.DatabaseType);
            }

            // Rethrowing sends the error up to LoadI18NInfo and from there to Page_Load's handler,
            // so the version label is never set on this path.
            throw ex;
        }

        // Null here means the query was skipped or found no row.
        if (versionObj == null)
            return "";

        return Convert.ToString(versionObj);
    }

    /// <summary>
    /// Runs before Page_Load; the button exists already because FrameworkInitialize built the
    /// control tree, and its image is set only here, since the markup gives it none.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // The folder is the session language upper-cased: "en" gives
        // "../images/EN/Btn_close_Rgd.gif"; with no language in the session Convert.ToString
        // returns "" and the path becomes "../images//Btn_close_Rgd.gif".
        btnConfigureCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_close_Rgd.gif";

        // These client handlers swap the image to the hover file on mouse over and back to the
        // regular file on mouse out, both in the same language folder.
        btnConfigureCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_close_hov.gif';");
        btnConfigureCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_close_Rgd.gif';");

    }
    /// <summary>
    /// Catches every exception from filling the page and passes it to LogErrorToDB, so errors are
    /// not shown as an error page; the labels then keep whatever texts were set before the failure.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // LoadI18NInfo sets Title again right after this, so this value remains only if that
            // first lookup throws.
            Title = LWBusinessLayer.I18N.GetLocalText(11414, "PRILETOR");            
            LoadI18NInfo();  
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    
    }
}

namespace ASP {
    /// <summary>
    /// Builds the page's control tree in code from the markup, adds the file dependencies and
    /// exposes the page as an IHttpHandler; it inherits the handlers above.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class lwpages_abouthelp_aspx : global::LWPages_AboutHelp, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances: the dependency list is computed only when it is
        /// still false.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Dependency object computed by the first instance and added to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Besides setting the page's virtual path, the first instance wraps the .aspx and .aspx.cs
        /// paths into the shared dependency object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public lwpages_abouthelp_aspx() {
            this.AppRelativeVirtualPath = "~/LWPages/AboutHelp.aspx";
            // The check-then-set on the static flag has no lock, so two instances built at the
            // same time can each compute the list, and the later one stores its result.
            if ((global::ASP.lwpages_abouthelp_aspx.__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/LWPages/AboutHelp.aspx";
                dependencies[1] = "~/LWPages/AboutHelp.aspx.cs";
                global::ASP.lwpages_abouthelp_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.lwpages_abouthelp_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds and applies to the current request's server object.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Each __BuildControl method creates one control, reports it through
        /// __PageInspector_SetTraceData with a five-slot array whose slot 1 stays null, and returns
        /// it for its parent to add.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtm" +
                    "l1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            // Slot 0 holds the control; slots 2 to 4 are fixed values passed along unchanged.
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 106;
            __parameters[3] = 172;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Looks up a static method on the page inspector tracing helper type; with throwOnError
        /// false, Type.GetType returns null when that assembly is absent, and so does this method.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type __hostType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=" +
	"14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means no tracing host, and the caller then stores null.
            if ((__hostType != null)) {
                return __hostType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the cached trace method statically with the array; when the helper was not found
        /// nothing happens, so pages render the same with or without the tracing assembly.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.lwpages_abouthelp_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.lwpages_abouthelp_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control5() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("About Page");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 312;
            __parameters[3] = 10;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Wraps the "About Page" literal in a title element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl __ctrl1;
             __ctrl1 = this.__BuildControl__control5();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 305;
            __parameters[3] = 25;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// The base element with target "_self" makes links and form posts open in the popup's own
        /// window.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control6() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" /> \r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 330;
            __parameters[3] = 36;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Links the shared stylesheet that defines the HelpHeader and HelpLabel classes used by
        /// the labels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../Css/LWCss.css";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 366;
            __parameters[3] = 65;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the shortcut icon shown for the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "SHORTCUT ICON");
            __ctrl.Href = "../Images/Icon_LAB.ico";
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 437;
            __parameters[3] = 58;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control9() {
            System.Web.UI.LiteralControl __ctrl;
            // Defines CloseWindow, which the close button's OnClientClick calls, and loads jQuery
            // and jQuery UI in the head.
            __ctrl = new System.Web.UI.LiteralControl("\r\n\r\n    <script type=\"text/javascript\" language=\"javascript\">\r\n        function CloseWin" +
                    "dow() \r\n        {\r\n            window.close(); \r\n        }\r\n    </script> " +
                    " \r\n    <script src=\"../Scripts/JQuery/jquery.min.js\" type=\"text/javascript\"></scri" +
                    "pt>\r\n<script src=\"../Scripts/JQuery/jquery-ui.min.js\" type=\"text/javascript\"></sc" +
                    "ript>\r\n");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 495;
            __parameters[3] = 332;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Assembles the head in document order: title, base target, stylesheet, icon, then the
        /// scripts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1;
             __ctrl1 = this.__BuildControl__control4();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.LiteralControl __ctrl2;
             __ctrl2 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink __ctrl3;
               __ctrl3 = this.__BuildControl__control7();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlLink __ctrl4;
               __ctrl4 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
               __ctrl5 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__ctrl5);
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 278;
            __parameters[3] = 556;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Opens the body with a fixed light grey background colour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control10() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n<body style=\"background-color:#eceded\">\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 834;
            __parameters[3] = 47;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Loads PopupPage.js and opens the outer layout table whose first cell holds the logo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control11() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n     <script src=\"../Scripts/JQuery/PopupPage.js\" type=\"text/javascript\"></" +
                    "script>\r\n        <table >\r\n            <tr align=\"left\">\r\n                " +
                    "<td valign=\"top\">\r\n                         ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 913;
            __parameters[3] = 195;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// The logo image is drawn at a fixed 260 by 60 pixels, whatever the size of the file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Image __BuildControlImage1() {
            System.Web.UI.WebControls.Image __ctrl;
            __ctrl = new System.Web.UI.WebControls.Image();
            this.Image1 = __ctrl;
            // Applying the style sheet skin before the explicit properties lets the values set
            // below win over the skin's.
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "Image1";
            __ctrl.ImageUrl = "~/Images/Logo_For_Help.jpg";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Priletor");
            __ctrl.Width = new System.Web.UI.WebControls.Unit(260D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.Height = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 1108;
            __parameters[3] = 117;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the logo cell, adds a 10 pixel spacer cell and opens the 70% wide cell with the
        /// inner table for the text rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control12() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("                                                   \r\n                </td>\r\n    " +
                    "            <td width=\"10px\">\r\n                </td>\r\n                <td width" +
                    "=\"70%\">\r\n                    <table width=\"100%\">\r\n                        <tr>" +
                    "\r\n                            <td>\r\n                                ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 1225;
            __parameters[3] = 306;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Heading label styled HelpHeader; its markup text is replaced in LoadI18NInfo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlHeaderNameLabel() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.HeaderNameLabel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "HeaderNameLabel";
            __ctrl.Text = "PRILETOR";
            __ctrl.CssClass = "HelpHeader";
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 1531;
            __parameters[3] = 98;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control13() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n                            </td" +
                    ">\r\n                        </tr>\r\n                        <tr>\r\n         " +
                    "                   <td height=\"10px\">\r\n                            </td" +
                    ">\r\n                        </tr> \r\n                        <tr>\r\n          " +
                    "                  <td>\r\n                                ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 1629;
            __parameters[3] = 309;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Caption label with the same fixed text that LoadI18NInfo assigns again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlAddressLabel() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.AddressLabel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "AddressLabel";
            __ctrl.Text = "PRILETOR " + "June" + " 2016";
            __ctrl.CssClass = "HelpLabel";
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 1938;
            __parameters[3] = 103;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control14() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n                            </td" +
                    ">\r\n                        </tr> \r\n                        \r\n              " +
                    "          <tr>\r\n                            <td>\r\n                             " +
                    "   ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2041;
            __parameters[3] = 191;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlCopyrightLabel() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.CopyrightLabel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "CopyrightLabel";
            __ctrl.Text = "Copyright © 2016 Priletor LLC. All Rights Reserved.";
            __ctrl.CssClass = "HelpLabel";
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2232;
            __parameters[3] = 138;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control15() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n                            </td" +
                    ">\r\n                        </tr>  \r\n                        <tr>\r\n         " +
                    "                   <td height=\"10px\">\r\n                            </td" +
                    ">\r\n                        </tr>   \r\n                        <tr>\r\n          " +
                    "                  <td>\r\n                                ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2370;
            __parameters[3] = 313;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Version label 180 pixels wide; the assembled version line can be longer than that.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlVersionLabel() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.VersionLabel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "VersionLabel";
            // The "---" placeholder stays visible when LoadI18NInfo fails before setting the
            // version text.
            __ctrl.Text = "---";
            __ctrl.CssClass = "HelpLabel";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(180D, System.Web.UI.WebControls.UnitType.Pixel);
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2683;
            __parameters[3] = 101;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control16() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n                            </td" +
                    ">\r\n                        </tr>  \r\n                         <tr>            " +
                    "  \r\n                            <td align=\"Right\">\r\n                       " +
                    "         ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2784;
            __parameters[3] = 195;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Close button; its image URLs come from Page_Init, and clicking it runs CloseWindow on
        /// the client.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnConfigureCancel() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnConfigureCancel = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "btnConfigureCancel";
            // OnClientClick runs CloseWindow before any postback, and CausesValidation false keeps
            // validators from blocking the click.
            __ctrl.OnClientClick = "CloseWindow()";
            __ctrl.CausesValidation = false;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("alt", "Close");
            __ctrl.Width = new System.Web.UI.WebControls.Unit(89D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.Height = new System.Web.UI.WebControls.Unit(32D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("border", "0");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 2979;
            __parameters[3] = 177;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the right-aligned button cell and both tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control17() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl(" \r\n                            </td>\r\n" +
                    "                         </tr>\r\n                    </table>\r\n             " +
                    "   </td>                \r\n             </tr>\r\n        </table>\r\n    ");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 3156;
            __parameters[3] = 181;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds its children in render order, markup literals interleaved with
        /// the image, the four labels and the button, so the order of these calls fixes the table
        /// layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = __ctrl;
            __ctrl.ID = "form1";
            System.Web.UI.LiteralControl __ctrl1;
             __ctrl1 = this.__BuildControl__control11();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Image __ctrl2;
               __ctrl2 = this.__BuildControlImage1();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
               __ctrl3 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Label __ctrl4;
               __ctrl4 = this.__BuildControlHeaderNameLabel();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
               __ctrl5 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Label __ctrl6;
               __ctrl6 = this.__BuildControlAddressLabel();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.LiteralControl __ctrl7;
               __ctrl7 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.Label __ctrl8;
               __ctrl8 = this.__BuildControlCopyrightLabel();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.LiteralControl __ctrl9;
               __ctrl9 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.Label __ctrl10;
                __ctrl10 = this.__BuildControlVersionLabel();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.LiteralControl __ctrl11;
                __ctrl11 = this.__BuildControl__control16();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.WebControls.ImageButton __ctrl12;
                __ctrl12 = this.__BuildControlbtnConfigureCancel();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.LiteralControl __ctrl13;
                __ctrl13 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__ctrl13);
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 881;
            __parameters[3] = 2463;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Closes the body and html elements after the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control18() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n");
            object[] __parameters = new object[5];
            __parameters[0] = __ctrl;
            __parameters[2] = 3344;
            __parameters[3] = 20;
            __parameters[4] = true;
            __PageInspector_SetTraceData(__parameters);
            return __ctrl;
        }
        
        /// <summary>
        /// Sets the page options and adds the top-level parts in order: doctype and html opening,
        /// head, body opening, form, closing tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.lwpages_abouthelp_aspx __ctrl) {
            // View state MAC stays on while event validation is off and view state is never
            // encrypted; these apply to every request of this page.
            __ctrl.EnableViewStateMac = true;
            __ctrl.EnableEventValidation = false;
            __ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            // InitializeCulture runs before any control is built.
            this.InitializeCulture();
            System.Web.UI.LiteralControl __ctrl1;
             __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlHead __ctrl2;
             __ctrl2 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
             __ctrl3 = this.__BuildControl__control10();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm __ctrl4;
               __ctrl4 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
             __ctrl5 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__ctrl5);
        }
        
        /// <summary>
        /// Builds the whole control tree before the page lifecycle's Init phase, then attaches the
        /// shared file dependencies computed in the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // The static dependency object is set in the constructor, which always runs before
            // this method on the same instance.
            this.AddWrappedFileDependencies(global::ASP.lwpages_abouthelp_aspx.__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant, so every instance of this page type reports the same type
        /// hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 105721586;
        }
        
        /// <summary>
        /// Passes the request straight to the base page's processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Looked up once when the type is initialized; null when the tracing helper type is
        /// absent, which turns every trace call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.lwpages_abouthelp_aspx.__PageInspector_LoadHelper("SetTraceData");
    }
}

namespace __ASP {
    using System;
    
    
#pragma warning disable 1591

    /// <summary>
    /// Holds a static method that creates the page; the class itself has only a private
    /// constructor, so it is never instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_abouthelp_aspx_c5bd6d96 {
        
        private FastObjectFactory_app_web_abouthelp_aspx_c5bd6d96() {
        }
        
        /// <summary>
        /// Returns a fresh page instance on each call; each one runs the constructor above, which
        /// sets the virtual path and the script timeout.
        /// </summary>
        private static object Create_ASP_lwpages_abouthelp_aspx() {
            return new global::ASP.lwpages_abouthelp_aspx();
        }
    }
    
#pragma warning restore 1591
}
