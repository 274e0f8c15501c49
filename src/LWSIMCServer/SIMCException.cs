/*
 * Holds one recorded failure as a set of text fields, and a list of them that round-trips through
 * XML. A failure is built either from a caught exception together with the current user and
 * assembly details, or from an ERROR element. SIMCExceptions writes one ERROR element per entry
 * under ERRORS, using the same attribute names the XElement constructor reads, and LoadFromXML
 * rebuilds the list from those elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace LWSIMCServer
{
    /// <summary>
    /// The caught exception is not kept as InnerException; its message is copied into
    /// ErrorDescription, and Exception.Message stays the default text.
    /// </summary>
    public class SIMCException : Exception
    {
        private readonly string applicationName;
        private readonly string assemblyName;
        private readonly string assemblyVersion;
        private readonly string className;
        private readonly string detail1;
        private readonly string detail2;
        private readonly string errorDateTime;
        private readonly string errorDescription;
        private readonly string logType;
        private readonly string methodName;
        private readonly string securityLevel;
        private readonly string userID;
        private readonly string userInitials;
        private readonly string workStationID;
        private readonly string lastSQL;

        public string ApplicationName { get { return applicationName; } }
        public string AssemblyName { get { return assemblyName; } }
        public string AssemblyVersion { get { return assemblyVersion; } }
        public string ClassName { get { return className; } }
        public string Detail1 { get { return detail1; } }
        public string Detail2 { get { return detail2; } }
        public string ErrorDateTime { get { return errorDateTime; } }
        public string ErrorDescription { get { return errorDescription; } }
        public string LogType { get { return logType; } }
        public string MethodName { get { return methodName; } }
        public string SecurityLevel { get { return securityLevel; } }
        public string UserID { get { return userID; } }
        public string UserInitials { get { return userInitials; } }
        public string WorkStationID { get { return workStationID; } }
        public string LastSQL { get { return lastSQL; } }

        private SIMCException() { }

        /// <summary>
        /// A recorded failure read back from its ERROR element.
        /// </summary>
        internal SIMCException(XElement error)
        {
            // Casting an XAttribute to string yields null when the attribute is absent, so a
            // missing attribute leaves the matching property null.
            this.applicationName = (string)error.Attribute("APPLICATIONNAME");
            this.assemblyName = (string)error.Attribute("ASSEMBLYNAME");
            this.assemblyVersion = (string)error.Attribute("ASSEMBLYVERSION");
            this.className = (string)error.Attribute("CLASSNAME");
            this.detail1 = (string)error.Attribute("DETAIL1");
            this.detail2 = (string)error.Attribute("DETAIL2");
            this.errorDateTime = (string)error.Attribute("ERRORDATETIME");
            this.errorDescription = (string)error.Attribute("ERRORDESCRIPTION");
            this.logType = (string)error.Attribute("LOGTYPE");
            this.methodName = (string)error.Attribute("METHODNAME");
            this.securityLevel = (string)error.Attribute("SECURITYLEVEL");
            this.userID = (string)error.Attribute("USERID");
            this.userInitials = (string)error.Attribute("USERINITIALS");
            this.workStationID = (string)error.Attribute("WORKSTATIONID");
            this.lastSQL = (string)error.Attribute("LASTSQL");
        }

        /// <summary>
        /// Expects an exception that was actually thrown, since TargetSite supplies MethodName and
        /// is null otherwise; logType and uInfo must also be non-null.
        /// </summary>
        public SIMCException(Exception ex, string securityLevel, string logType, UserInfo uInfo)
            : base()
        {
            this.applicationName = LWBusinessLayer.I18N.GetLocalText(12431, "LWSIMCServer");
            this.assemblyName = Assembly.GetExecutingAssembly().FullName;
            // Reads the first AssemblyFileVersionAttribute on this assembly; indexing [0] throws
            // if the attribute is absent.
            this.assemblyVersion = ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0]).Version;
            this.className = ex.Source;
            this.detail1 = "";
            this.detail2 = "";
            // Formatted with the invariant culture so the stored text does not depend on the
            // server's regional settings.
            this.errorDateTime = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.errorDescription = ex.Message;
            this.logType = logType.ToUpper();
            this.methodName = ex.TargetSite.Name;
            this.securityLevel = LWPlatform.Error.SecurityLevel;
            this.userID = uInfo.UserNumber.ToString();
            this.userInitials = uInfo.UserName;
            this.workStationID = Environment.MachineName;
            // Only exceptions that carry a LASTSQL entry in Data get LastSQL set; otherwise it
            // stays null.
            if (ex.Data["LASTSQL"] != null)
                this.lastSQL = ex.Data["LASTSQL"].ToString();
        }
    }

    public partial class SIMCExceptions : List<SIMCException>, ILWListOperations
    {
        /// <summary>
        /// Every property except LastSQL must be non-null here, since XAttribute rejects a null
        /// value. An entry read back from an ERROR element that lacked an attribute would therefore
        /// fail to write. LastSQL null is written as an empty string and comes back as "".
        /// </summary>
        public XElement WriteToXML()
        {
            XElement ele = new XElement("ERRORS",
                from error in this
                select new XElement("ERROR",
                new XAttribute("APPLICATIONNAME", error.ApplicationName),
                new XAttribute("ASSEMBLYNAME", error.AssemblyName),
                new XAttribute("ASSEMBLYVERSION", error.AssemblyVersion),
                new XAttribute("CLASSNAME", error.ClassName),
                new XAttribute("DETAIL1", error.Detail1),
                new XAttribute("DETAIL2", error.Detail2),
                new XAttribute("ERRORDATETIME", error.ErrorDateTime),
                new XAttribute("ERRORDESCRIPTION", error.ErrorDescription),
                new XAttribute("LOGTYPE", error.LogType),
                new XAttribute("METHODNAME", error.MethodName),
                new XAttribute("SECURITYLEVEL", error.SecurityLevel),
                new XAttribute("USERID", error.UserID),
                new XAttribute("USERINITIALS", error.UserInitials),
                new XAttribute("WORKSTATIONID", error.WorkStationID),
                new XAttribute("LASTSQL", error.LastSQL ?? ""))
            );

            return ele;
        }

        /// <summary>
        /// Errors have no defaults.
        /// </summary>
        public void LoadDefault()
        {
        }

        /// <summary>
        /// Takes the ERRORS element itself; null leaves the list as it is.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            if (ele == null)
                return false;
            Clear();
            // Only direct ERROR children are read; any other child elements are ignored, and the
            // previous entries are dropped first.
            AddRange(ele.Elements("ERROR").Select(error => new SIMCException(error)));
            return true;
        }
    }
}
