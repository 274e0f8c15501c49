// Example: the platform's desktop dialogs are a library for a desktop program that is not in the tree.
// This opens the one named on the command line for the seeded user ADMIN on database LIMS, signed on as
// the platform's login does. From the checkout root, with db/start and hosts/DataServices/start run:
//   MONO_IOMAP=all mono examples/Dialogs/bin/Debug/net48/Dialogs.exe <dialog> [argument]
// (xvfb-run -a before it where there is no display). Without a dialog name it lists them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LWPlatform;
using PRILETOR.LWALSService;
using PRILETOR.LWServiceDataContracts;
using UserSelector;

namespace Dialogs
{
    public static class Program
    {
        /// <summary>
        /// The dialogs by name. The argument is the audit row (KEYCOUNTER) of AuditTrailLongTextViewer and
        /// the mode of LWI18NLanguageUtility.
        /// </summary>
        private static readonly Dictionary<string, Func<string, Form>> dialogs = new Dictionary<string, Func<string, Form>>(StringComparer.OrdinalIgnoreCase)
        {
            { "frmAuditDialog", argument => new frmAuditDialog("SampleComment", "SAMPLE", "Logged", "Received", "AA00001", LogonInfo.UserInitials) },
            { "AuditChecksumViewer", argument => new AuditChecksumViewer() },
            { "AuditTrailLongTextViewer", argument => new AuditTrailLongTextViewer(Convert.ToInt32(argument ?? "0")) },
            { "frmEmailServerConfig", argument => new frmEmailServerConfig() },
            { "ESignDialog", argument => new ESignDialog() },
            { "LWI18NLanguageUtility", argument => new LWI18NLanguageUtility((LWI18NLanguageUtility.UTILITYMODE)Enum.Parse(typeof(LWI18NLanguageUtility.UTILITYMODE), argument ?? "EXPORTLANGUAGE", true)) },
            { "LWLicenseSetupUserControl", argument => Holding(new LWLicenseSetupUserControl()) },
            { "LWObjectsConfiguration", argument => new LWObjectsConfiguration() },
            { "PrivilegeMaster", argument => new PrivilegeMaster() },
            { "LWSessionSettings", argument => new LWSessionSettings() },
            { "SelectUser", argument => Holding(new SelectUser { LWConnection = LogonInfo.CreateDatabase() }) },
            { "LogonForm", argument => new LogonForm(string.Empty, new List<string> { "Full", "Automation" }) },
            { "PSServiceConnConfig", argument => new PRILETOR.LWPSServiceConfiguration.PSServiceConnConfig(argument ?? "127.0.0.1") },
            // Here once their parts are in the build: SingleComponentResultPreview
            // and MultiComponentResultPreview (092), ResultPostForm (111).
        };

        [STAThread]
        public static int Main(string[] args)
        {
            Func<string, Form> dialog;
            if (args.Length == 0 || !dialogs.TryGetValue(args[0], out dialog))
            {
                Console.Error.WriteLine("Usage: Dialogs.exe <dialog> [argument]. Dialogs: " + string.Join(", ", dialogs.Keys));
                return 2;
            }

            if (!SignOn("ADMIN", "admin", "LIMS"))
            {
                Console.Error.WriteLine("The seeded user could not sign on (is db/start run?).");
                return 1;
            }

            Application.Run(dialog(args.Length > 1 ? args[1] : null));
            return 0;
        }

        /// <summary>
        /// As the platform's login: the authentication service checks the password against the database
        /// LWREGISTRY names, and the signed-in user goes into LogonInfo.
        /// </summary>
        private static bool SignOn(string userInitials, string password, string databaseName)
        {
            AppSpec.ReadAppSpec();
            LWAuthentication authentication = new LWAuthentication();
            LWUser user = new LWUser { UserInitials = userInitials, Password = password, DatabaseName = databaseName };
            if (!authentication.AuthenticateUser(ref user))
            {
                return false;
            }

            LogonInfo.TheAuthenticationProxy = authentication;
            LogonInfo.ConnectionString = user.ConnectionString;
            LogonInfo.UserID = user.UserID;
            LogonInfo.IsUserValidated = user.IsUserValidated;
            LogonInfo.UserInitials = user.UserInitials;
            LogonInfo.UserName = user.UserName;
            LogonInfo.Password = user.Password;
            LogonInfo.DatabaseType = user.DatabaseType.ToString();
            LogonInfo.DatabaseName = user.DatabaseName;
            LogonInfo.DataPath = user.DataPath;
            LogonInfo.ExePath = user.ExePath;
            LogonInfo.TempPath = user.TempPath;
            LogonInfo.UserPath = user.UserPath;
            LogonInfo.SQCPath = user.SQCPath;
            LogonInfo.SysMgrPassword = user.SysmgrPassword;
            return true;
        }

        /// <summary>
        /// A window for a dialog made as a user control.
        /// </summary>
        private static Form Holding(UserControl control)
        {
            Form form = new Form { Text = control.GetType().Name, ClientSize = control.Size };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            return form;
        }
    }
}
