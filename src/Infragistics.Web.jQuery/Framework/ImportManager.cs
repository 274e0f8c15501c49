/*
 * Design-time helper that finds the web project folder through the Visual Studio automation object
 * and resolves the application-relative DefaultPath against it. When that folder is missing, it
 * offers to copy template files there. Initialize drives this: getConfigFilePath finds the topmost
 * folder holding web.config, CheckForJQueryFiles shows ImportCssJs when the saved settings ask for
 * it, and appRoot comes from the root designer's document URL. The automation object and solution
 * are cached in static fields shared by all instances.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.IO;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.DesignerFx;
using Infragistics.Web.UI.jQuery.DesignerFx;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using Constants = EnvDTE.Constants;
using System.Reflection;
using Infragistics.Web.UI.jQuery.Resources;
using System.Web.UI.WebControls;
using System.Windows.Forms.Design;





namespace Infragistics.Web.UI.Framework
{
    public class ImportManager
    {

        
        public const string DefaultPath = "~/ig_ui/";
        private System.IServiceProvider serviceProvider = null;
        private string appRoot = string.Empty;
        protected bool DesignMode = false;
        /// <summary>
        /// Set only at the end of a complete Initialize, so an early return lets EnsureInitialized
        /// try again.
        /// </summary>
        private bool bInitialized = false;
        
       

        internal ImportManager(System.Web.UI.WebControls.WebControl control)
        {
            

        }

        /// <summary>
        /// Falls back to the page's site when the control has none. Exceptions from reading Page
        /// are swallowed, and the site found so far is returned.
        /// </summary>
        internal System.ComponentModel.ISite GetSite(System.Web.UI.Control control)
        {
            if (control == null)
            {
                return null;
            }

            System.ComponentModel.ISite site = control.Site;
            try
            {
                if (site == null)
                {
                    if (control.Page != null)
                    {
                        site = control.Page.Site;
                    }
                }
            }
            catch
            {
            }

            return site;
        }
        // control.Site will only return a valid value when control is part of Page. We need
        // a method that will determine if you are in the Designer BEFORE you've added the controls
        // to a page, so we'll use the control Page as an container
        private bool IsDesign(System.Web.UI.Control control)
        {
            if (control == null)
            {
                return false;
            }

            if (control.Site != null)
            {
                if (control.Site.DesignMode == true)
                {
                    return true;
                }
            }

            // Reading page.Site throws when the control has no Page; that exception is caught and
            // treated as not being in design mode.
            try
            {
                Page page = control.Page;
                if (page.Site != null)
                {
                    if (page.Site.DesignMode == true)
                    {
                        return true;
                    }
                }

            }
            catch
            {
            }


            return false;
        }

        internal void EnsureInitialized(System.Web.UI.Control control)
        {
            if (bInitialized == false)
                Initialize(control, false);
        }

        /// <summary>
        /// Passing true for internalCall skips the folder check and the import dialog.
        /// </summary>
        protected internal void Initialize(System.Web.UI.Control control, bool internalCall)
        {
            DesignMode = true;
            serviceProvider = GetSite(control);

            string appPath = null;
            try
            {
                // Any failure locating web.config, or an empty result, ends initialization without
                // setting bInitialized.
                appPath = this.getConfigFilePath(this.serviceProvider, "web.config");
            }
            catch (Exception)
            {
                return;
            }

            if (appPath == null || appPath.Length == 0)
            {
                return;
            }
            // Normalizes separators to '/' and decodes encoded spaces, so C:\My%20Sites\App
            // becomes C:/My Sites/App.
            appPath = appPath.Replace("\\", "/");
            appPath = appPath.Replace("%20", " ");

            string webAppPath = appPath;

            if (webAppPath.EndsWith("/"))
            {
                // appPath.Length equals webAppPath.Length here, so this drops exactly the trailing
                // '/'.
                webAppPath = webAppPath.Substring(0, appPath.Length - 1);
            }

            string path = DefaultPath;
            if (path.Contains("http:") == false)
            {
                // With DefaultPath "~/ig_ui/", the tilde is replaced by the project folder, so
                // C:/Sites/App gives C:/Sites/App/ig_ui/.
                if (path.StartsWith("~"))
                {
                    path = path.Substring(1);
                    path = webAppPath + path;
                }
                else if (path.StartsWith("/"))
                {
                    path = @"/Inetpub/wwwroot" + path;
                }
                else
                {
                    path = appPath + path;
                }

                if (DefaultPath.StartsWith("~") && !internalCall)
                {
                    this.CheckForJQueryFiles(control, path );
                }
            }

            WebFormsRootDesigner rootDesigner = null;
            if (this.serviceProvider != null)
            {
                rootDesigner = this.serviceProvider.GetService(typeof(WebFormsRootDesigner)) as WebFormsRootDesigner;
            }
            if (rootDesigner != null)
            {
                // The document URL is cut at its last '/', dropping the document name, so
                // ~/Pages/Default.aspx leaves ~/Pages.
                this.appRoot = rootDesigner.DocumentUrl;

                int lastIndex = this.appRoot.LastIndexOf('/');
                if (lastIndex > 0)
                {
                    this.appRoot = this.appRoot.Substring(0, lastIndex);
                }
            }

            bInitialized = true;

        }

     
        /// <summary>
        /// Acts only when the folder is missing. It removes the trailing '/', so
        /// C:/Sites/App/ig_ui/ becomes C:/Sites/App/ig_ui, and copies the template folder from
        /// FileUtility there.
        /// </summary>
        internal void CheckForJQueryFiles(System.Web.UI.Control control, string filesPath)
        {
            if (Directory.Exists(filesPath) == false)
            {
                int lastIndexOfSlash = filesPath.LastIndexOf('/');
                if (lastIndexOfSlash > 0)
                    filesPath = filesPath.Substring(0, lastIndexOfSlash);

                ConfigSettings configSettings = new ConfigSettings();
                configSettings.Load();

                string templateFilesPath = FileUtility.GetFilesPath();

                // Starts as Yes, so when the message is turned off in the settings the files are
                // copied without asking.
                var result = DialogResult.Yes;



                if ((configSettings as ConfigSettings).DisplayJQueryFilesImportMessage)
                {
                    bool displayFullMessage = (configSettings as ConfigSettings).DisplayJQueryFilesImportMessage;
                    ImportCssJs dialog = new ImportCssJs(configSettings as ConfigSettings);
                    result = dialog.ShowDialog();
                    // The dialog's checkbox may flip the setting; the settings are saved only when
                    // it changed.
                    if ((configSettings as ConfigSettings).DisplayJQueryFilesImportMessage != displayFullMessage)
                    {
                        configSettings.Save();
                    }
                }

                if (result == DialogResult.Yes)
                {
                    FileUtility.CopyDirectory(templateFilesPath, filesPath);
                }
            }
        }

        
        
        

        #region Private Methods

        private static Form uiForm;

        /// <summary>
        /// Lazily creates a hidden, zero-sized, off-screen form when there is no HttpContext; Show
        /// followed by Hide gets its window handle created. During a web request it returns null.
        /// </summary>
        internal static Form UIForm
        {
            get
            {
                if (uiForm == null)
                {
                    if (System.Web.HttpContext.Current == null)
                    {
                        uiForm = new Form();
                        Form form = uiForm;
                        form.Left = -100;
                        form.Top = -100;
                        form.Width = 0;
                        form.Height = 0;
                        form.ControlBox = false;
                        form.ShowInTaskbar = false;
                        form.Show();
                        form.Hide();
                    }
                }
                return uiForm;
            }
        }

        #endregion Private Methods
        private static Type envType = null;
        private static Object envDte = null;

        /// <summary>
        /// On first success, caches the automation object and the current Solution in static
        /// fields. The type comes from a fixed CLSID and the object from the service provider. When
        /// either lookup fails it returns null and retries on the next call.
        /// </summary>
        private static object GetDTE(IServiceProvider provider)
        {
            if (envDte != null)
            {
                return envDte;
            }

            envType = Type.GetTypeFromCLSID(new Guid("04A72314-32E9-48E2-9B87-A63603454F3E"), false);
            if (envType != null)
            {
                envDte = provider.GetService(envType);

                if (envDte != null)
                {
                    DTE = (EnvDTE.DTE)envDte;
                    GetSolution();
                    return envDte;
                }
            }

            return null;
        }

        private static EnvDTE.DTE DTE;
        private static EnvDTE.Solution solution;

        private static object GetSolution()
        {
            solution = DTE.Solution;
            return solution;
        }

        /// <summary>
        /// Returns the folder of the first project whose top-level items include web.config,
        /// compared without case. A project file name starting with http: uses the active document
        /// path instead. For example, C:\Sites\App\App.csproj gives C:\Sites\App. Null when there
        /// is no automation object or no such project.
        /// </summary>
        private static string GetActiveProjectPath(IServiceProvider provider)
        {
            
                EnvDTE.ProjectItems pi;
                if (GetDTE(provider) != null)
                {

                    foreach (EnvDTE.Project p in DTE.Solution.Projects)
                    {
                        Object item = p.Kind;
                        pi = p.ProjectItems;
                        if (pi != null)
                        {
                            foreach (Object o in pi)
                            {
                                if ((((EnvDTE.ProjectItem)o).Name).Equals("web.config", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    string projectFileName = p.FileName;

                                    if (projectFileName.ToLower().StartsWith("http:"))
                                    {

                                        string path = GetActiveDocumentPath(provider);

                                        return path;
                            

                                    }
                                    // remove file name, chances are a project file name given
                                    int lastIndex = projectFileName.LastIndexOf('\\');
                                    // A backslash is tried first, then '/'; a name with neither is
                                    // returned unchanged.
                                    if (lastIndex == -1)
                                    {
                                        lastIndex = projectFileName.LastIndexOf('/');
                                    }
                                    if (lastIndex != -1)
                                    {
                                        projectFileName = projectFileName.Substring(0, lastIndex);
                                    }
                                    return projectFileName;
                                }
                            }
                        }
                    }

                }
            
            return null;
        }

       
        /// <summary>
        /// Reads ActiveDocument.Path through reflection on the cached automation type. Any missing
        /// value yields an empty string, never null.
        /// </summary>
        public static string GetActiveDocumentPath(IServiceProvider provider)
        {

            string documentPath = null;

            if (GetDTE(provider) != null)
            {
                //The .Net Type Reflection routine
                Object activedoc = envType.InvokeMember("ActiveDocument", System.Reflection.BindingFlags.Public |
                                                    System.Reflection.BindingFlags.Instance |
                                                    System.Reflection.BindingFlags.GetProperty,
                                                    null, envDte, new object[] { });

                if (activedoc != null)
                {
                    documentPath = activedoc.GetType().InvokeMember("Path",
                                                        System.Reflection.BindingFlags.Public |
                                                        System.Reflection.BindingFlags.Instance |
                                                        System.Reflection.BindingFlags.GetProperty,
                                                        null, activedoc, new object[] { }) as String;

                    if (documentPath == null || documentPath.Length == 0)
                    {
                        return string.Empty;
                    }

                    return documentPath;
                }
            }

            return string.Empty;
        }

      
        /// <summary>
        /// Walks from the starting folder up to the drive root, replacing the result each time
        /// web.config is present, so the topmost folder with one wins. With web.config in
        /// C:\Sites\App and in C:\Sites\App\Sub, starting at Sub returns C:\Sites\App. Returns an
        /// empty string when none is found.
        /// </summary>
        private string getConfigFilePath(IServiceProvider provider, string webConfigName)
        {
            string ConfigFilePath = string.Empty;
            string path = GetActiveProjectPath(provider);
            if (path == null)
            {
                path = GetActiveDocumentPath(provider);
            }

            if (path != null && path.Length > 0)
            {
                // The process's current directory is changed to each folder visited and is left at
                // the last one.
                Directory.SetCurrentDirectory(path);

                while (path.Length > 0)
                {
                    try
                    {
                        if (File.Exists(path + Path.AltDirectorySeparatorChar + webConfigName))
                        {
                            ConfigFilePath = path;
                        }
                        DirectoryInfo dirInfoCurr = Directory.GetParent(path);
                        if (dirInfoCurr == null)
                        {
                            return ConfigFilePath;
                        }
                        else
                        {
                            path = Directory.GetParent(path).FullName;
                            Directory.SetCurrentDirectory(path);
                        }
                    }
                    catch (Exception)
                    {
                        // An exception stops the walk and returns what has been found so far.
                        return ConfigFilePath;
                    }
                }

            }

            return ConfigFilePath;
        }
       
        

    }
}
