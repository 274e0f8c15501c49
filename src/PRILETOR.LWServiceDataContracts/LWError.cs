/*
 * Carries an error across a service boundary as the detail of a fault, and builds one from a
 * caught exception. GetLWError always fills in the application name, the maximum severity and the
 * error-log type. The message comes from the exception only when there is one, and the assembly,
 * class and method fields only when its throwing method and that method's declaring type are
 * present.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Fault detail the platform services send with FaultException&lt;LWError&gt;.
    /// </summary>
    [DataContract]
    public class LWError
    {
        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string AssemblyName { get; set; }

        [DataMember]
        public string AssemblyVersion { get; set; }

        [DataMember]
        public string ClassName { get; set; }

        [DataMember]
        public string MethodName { get; set; }

        [DataMember]
        public int UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public ExceptionSeverity TheExceptionSeverity { get; set; }

        [DataMember]
        public ExceptionLogType TheExceptionLogType { get; set; }

        /// <summary>
        /// Builds the fault detail from an exception: its message and the assembly, class and
        /// method that threw it.
        /// </summary>
        public static LWError GetLWError(Exception ex)
        {
            // UserID and UserName are not set here, so they stay 0 and null unless the caller
            // fills them in.
            LWError lwError = new LWError();
            lwError.ApplicationName = AppDomain.CurrentDomain.FriendlyName;
            lwError.TheExceptionSeverity = ExceptionSeverity.Maximum;
            lwError.TheExceptionLogType = ExceptionLogType.ErrorLog;
            if (ex != null)
            {
                lwError.ErrorMessage = ex.Message;
                // TargetSite can be null, for example for an exception that was created but never
                // thrown, and DeclaringType can be null too; the location fields then stay null.
                MethodBase method = ex.TargetSite;
                if (method != null && method.DeclaringType != null)
                {
                    AssemblyName assemblyName = method.DeclaringType.Assembly.GetName();
                    lwError.AssemblyName = assemblyName.FullName;
                    lwError.AssemblyVersion = assemblyName.Version.ToString();
                    lwError.ClassName = method.DeclaringType.Name;
                    lwError.MethodName = method.Name;
                }
            }
            return lwError;
        }
    }
}
