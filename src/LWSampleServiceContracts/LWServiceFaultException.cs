/*
 * Carries exception details to service clients as a fault detail. GetLWFaultException fills a new
 * instance from the exception: its message, throwing class, assembly name and version, a call path
 * taken from the stack trace, and an optional SQL statement from the exception's Data. Setters are
 * internal, so code outside this assembly can only read the values. It can obtain an instance only
 * through the factory or the empty constructor.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Globalization;
using System.Reflection;

namespace LWSampleServiceContracts
{
    /// <summary>
    /// LWServices Fault Exception detail object.
    /// </summary>
    [DataContract(Namespace = "http://priletor.com")]
    public class LWServiceFaultException
    {       
        string errorMessage;
        string errorMethod;
        string errorClass;
        string lastSQLStatement;        
        string errorAssembly;
        /// <summary>
        /// Holds just the version number cut out of the assembly's full name, while errorAssembly
        /// keeps the whole name.
        /// </summary>
        string errorAssmblyVersion;

        /// <summary>
        /// Error Message
        /// </summary>
        [DataMember]
        public string ErrorMessage
        {
            get { return errorMessage; }
            internal set { errorMessage = value; }
        }

        /// <summary>
        /// Error Method - from the stack trace.
        /// </summary>
        [DataMember]
        public string ErrorMethod
        {
            get { return errorMethod; }
            internal set { errorMethod = value; }
        }

        /// <summary>
        /// Error Class
        /// </summary>
        [DataMember]
        public string ErrorClass
        {
            get { return errorClass; }
            internal set { errorClass = value; }
        }

        /// <summary>
        /// Last SQL Statement - (only if specified in the TheException.Data collection)
        /// </summary>
        [DataMember]
        public string LastSQLStatement
        {
            get { return lastSQLStatement; }
            internal set { lastSQLStatement = value; }
        }

        /// <summary>
        /// Error Assembly
        /// </summary>
        [DataMember]
        public string ErrorAssembly
        {
            get { return errorAssembly; }
            internal set { errorAssembly = value;}
        }

        /// <summary>
        /// Error Assmbly Version
        /// </summary>
        [DataMember]
        public string ErrorAssmblyVersion
        {
            get { return errorAssmblyVersion; }
            internal set { errorAssmblyVersion = value; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LWServiceFaultException()
        {
            // Starts every field at an empty string so a fault built from a null exception
            // serializes no null members.
            this.errorMessage = string.Empty;
            this.errorMethod = string.Empty;
            this.errorClass = string.Empty;
            this.lastSQLStatement = string.Empty;
            this.errorAssembly = string.Empty;
            this.errorAssmblyVersion = string.Empty;           
        }

        /// <summary>
        /// Method to get lw service fault exception data contract
        /// </summary>
        /// <param name="ex">System Exception</param>
        /// <returns>LW Service Fault Exception</returns>
        public static LWServiceFaultException GetLWFaultException(Exception ex)
        {
            LWServiceFaultException faultEx = new LWServiceFaultException();
            string assemblyVersion = string.Empty;
            int indexofVersion = 0;
            int indexOfVersionComma = 0;

            // A null exception yields the empty instance from the constructor.
            if (ex != null)
            {
                assemblyVersion = ex.TargetSite.DeclaringType.Assembly.FullName;
                indexofVersion = assemblyVersion.IndexOf("Version", StringComparison.OrdinalIgnoreCase);
                assemblyVersion = assemblyVersion.Substring(indexofVersion + "Version=".Length, assemblyVersion.Length - indexofVersion - "Version=".Length);
                indexOfVersionComma = assemblyVersion.IndexOf(",", StringComparison.OrdinalIgnoreCase);
                assemblyVersion = assemblyVersion.Substring(0, indexOfVersionComma);

                faultEx.errorMessage = ex.Message;
                faultEx.errorAssembly = ex.TargetSite.DeclaringType.Assembly.FullName;
                faultEx.errorAssmblyVersion = assemblyVersion;
                faultEx.errorClass = ex.TargetSite.DeclaringType.Name;
                faultEx.errorMethod = GetErrorMethodName(ex);

                // Only a value stored under the LASTSQL key in the exception's Data is reported,
                // converted with the invariant culture.
                if (ex.Data.Contains("LASTSQL"))
                {
                    faultEx.LastSQLStatement = Convert.ToString(ex.Data["LASTSQL"], CultureInfo.InvariantCulture);
                }
                else
                {
                    faultEx.LastSQLStatement = string.Empty;
                }
            }
            return faultEx;
        }

        /// <summary>
        /// Method to get error method detail from stack trace.
        /// </summary>
        /// <param name="ex">System Exception</param>
        /// <returns>Error Method detail</returns>
        private static string GetErrorMethodName(Exception ex)
        {
            string method = string.Empty;
            string methodData = string.Empty;
            // Splits the stack trace on each "at " marker so each piece starts with one frame's
            // type-qualified method.
            string[] substringArray = { "at " };
            try
            {
                string[] stackTraceData = ex.StackTrace.ToString().Trim().Split(substringArray, StringSplitOptions.RemoveEmptyEntries);
                if (stackTraceData.Length > 0)
                {
                    // Walks frames from last to first; a .NET stack trace lists the throwing frame
                    // first, so the result reads from outermost caller to throwing method.
                    for (int iData = stackTraceData.Length - 1; iData >= 0; iData--)
                    {
                        // Keeps the text before " in ", dropping file and line. A frame without "
                        // in ", as when no symbol file is found, makes IndexOf return -1 and
                        // Substring throw, and the catch then returns the path built so far.
                        methodData	= stackTraceData[iData].Substring(0, stackTraceData[iData].ToString().IndexOf(" in ", StringComparison.OrdinalIgnoreCase));

                        if (iData == stackTraceData.Length - 1)
                        {
                            // The outermost frame keeps only what follows its last dot: A.B.Main()
                            // becomes Main().
                            method = methodData.Trim().Remove(0, methodData.LastIndexOf('.') + 1);
                        }
                        else
                        {
                            // Later frames drop up to the first dot, so A.B.Foo() is appended as
                            // B.Foo() and the result reads Main() -> B.Foo().
                            method = method + " -> " + methodData.Trim().Remove(0, methodData.IndexOf('.') + 1);
                        }
                    }
                }
            }
            catch
            {                
                return method;
            }
            return method;
        }
    }
}
