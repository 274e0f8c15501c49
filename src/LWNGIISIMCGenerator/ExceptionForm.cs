using System;
using System.Windows.Forms;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWNGIISIMCGenerator
{
    /// <summary>
    /// Reports an error of the result preview forms: the constructor logs it into the ERRORLOG
    /// table of the given database and shows its message; the caller disposes the form after.
    /// </summary>
    public class ExceptionForm : Form
    {
        public ExceptionForm(Exception exception, Database theConnection, string applicationPath, string applicationName)
        {
            Text = applicationName;
            LWErrorHandler.LogErrorToDB(exception.Message, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.ERR.ToString(), applicationName,
                applicationPath, string.Empty, exception.TargetSite == null ? string.Empty : exception.TargetSite.DeclaringType.Name,
                exception.TargetSite == null ? string.Empty : exception.TargetSite.Name, theConnection == null ? null : theConnection.ConnectionString);
            MessageBox.Show(exception.Message, applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
