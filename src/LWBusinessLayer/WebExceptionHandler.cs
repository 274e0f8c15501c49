using System;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;

namespace LWBusinessLayer
{
    /// <summary>
    /// Logs an error of a web page into the database of the user's session (the one the page
    /// passes, else the session's own) through LWErrorHandler. The failing statement (LASTSQL) is
    /// kept in the message.
    /// </summary>
    public class WebExceptionHandler
    {
        public WebExceptionHandler(Exception ex, Database theConnection, string applicationName, string className, string methodName, WebAuthentication theWebAuthentication)
        {
            MethodBase site = ex.TargetSite;
            Assembly assembly = site == null ? Assembly.GetExecutingAssembly() : site.Module.Assembly;
            if (string.IsNullOrEmpty(className) && site != null && site.DeclaringType != null)
            {
                className = site.DeclaringType.FullName;
            }
            if (string.IsNullOrEmpty(methodName) && site != null)
            {
                methodName = site.Name;
            }

            string message = ex.Message;
            if (ex.Data.Contains(Error.LASTSQL) && ex.Data[Error.LASTSQL] != null)
            {
                message += " " + Error.LASTSQL + ": " + ex.Data[Error.LASTSQL];
            }

            LWErrorHandler.LogErrorToDB(message, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.WEB.ToString(), applicationName,
                assembly.FullName, assembly.GetName().Version.ToString(), className, methodName,
                theConnection != null ? theConnection.ConnectionString : theWebAuthentication != null ? theWebAuthentication.ConnectionString : null);
        }
    }
}
