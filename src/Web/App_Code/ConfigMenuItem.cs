/*
 * Holds the settings of one menu entry as read/write properties: its name, type, spec, command
 * line, required privilege, folder, image index, tooltip, visibility and position. There is no
 * logic beyond storing values, so whoever builds the menu decides what each field means and fills
 * it in.
 */
namespace Configurator
{
    public class ConfigMenuItem
    {
        private string appName;
        private string appType;
        private string appSpec;
        private string appCmdLine;


        private int imageIndex;
        private string toolTipText;
        /// <summary>
        /// The privilege text needed to show the entry; when an empty value is passed to
        /// ConfigurationSettings.IsUserPrivileged, that method returns true without querying the
        /// database.
        /// </summary>
        private string appPrivs;
        private bool isVisible;
        private string appFolder;
        private int appIndex;

        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        public string AppSpec
        {
            get { return appSpec; }
            set { appSpec = value; }
        }

        public string AppPrivs
        {
            get { return appPrivs; }
            set { appPrivs = value; }
        }

        public string AppCmdLine
        {
            get { return appCmdLine; }
            set { appCmdLine = value; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public string AppFolder
        {
            get { return appFolder; }
            set { appFolder = value; }
        }

        public int AppIndex
        {
            get { return appIndex; }
            set { appIndex = value; }
        }

        /// <summary>
        /// Class type to hold LIMS Menu Item
        /// </summary>
        public ConfigMenuItem()
        {
            // Every string starts empty rather than null, so callers can read or compare them
            // without null checks; both numbers start at 0, and IsVisible starts false, so an item
            // is hidden until a caller sets it visible.
            appName = "";
            appType = "";
            appSpec = "";
            appCmdLine = "";
            imageIndex = 0;
            toolTipText = "";
            appPrivs = "";
            isVisible = false;
            appFolder = "";
            appIndex = 0;
        }
    }
}
