using System;
using System.Runtime.Serialization;

namespace LWFaultDataContract
{
    /// <summary>
    /// Describes a fault that a service returns to its callers when an operation fails.
    /// </summary>
    [DataContract]
    public class LWFaultException
    {
        private string errorMessage;
        private string errorMethod;
        private string errorClass;
        private string lastSQLStatement;
        private string errorAssembly;
        private string errorAssmblyVersion;

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        [DataMember]
        public string ErrorMessage
        {
            get { return errorMessage; }
            internal set { errorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the name of the error method.
        /// </summary>
        /// <value>The name of the error method.</value>
        [DataMember]
        public string ErrorMethod
        {
            get { return errorMethod; }
            internal set { errorMethod = value; }
        }

        /// <summary>
        /// Gets or sets the name of the error class.
        /// </summary>
        /// <value>The name of the error class.</value>
        [DataMember]
        public string ErrorClass
        {
            get { return errorClass; }
            internal set { errorClass = value; }
        }

        /// <summary>
        /// Gets or sets the last SQL statement that causes the exception.
        /// </summary>
        /// <value>The last SQL statement.</value>
        [DataMember]
        public string LastSQLStatement
        {
            get { return lastSQLStatement; }
            internal set { lastSQLStatement = value; }
        }
        /// <summary>
        /// Gets or sets the Error Assembly
        /// </summary>
        /// <value>The full name of the error assembly.</value>
        [DataMember]
        public string ErrorAssembly
        {
            get { return errorAssembly; }
            internal set { errorAssembly = value; }
        }

        /// <summary>
        /// Gets or sets the Error Assembly Version
        /// </summary>
        /// <value>The version of the error assembly.</value>
        [DataMember]
        public string ErrorAssmblyVersion
        {
            get { return errorAssmblyVersion; }
            internal set { errorAssmblyVersion = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LWFaultException"/> class.
        /// </summary>
        public LWFaultException()
        {
            errorMessage = string.Empty;
            errorMethod = string.Empty;
            errorClass = string.Empty;
            lastSQLStatement = string.Empty;
            ErrorAssembly = string.Empty;
            errorAssmblyVersion = string.Empty;
        }

        /// <summary>
        /// Builds the fault description from an exception.
        /// </summary>
        /// <param name="ex">The ex.</param>
        /// <returns>LWFaultException</returns>
        public static LWFaultException GetLWFaultException(Exception ex)
        {
            LWFaultException lwException = new LWFaultException();
            string assemblyVersion = string.Empty;
            int versionIndex = 0;
            int commaIndex = 0;

            if (ex != null)
            {
                assemblyVersion = ex.TargetSite.DeclaringType.Assembly.FullName;
                versionIndex = assemblyVersion.IndexOf("Version", StringComparison.OrdinalIgnoreCase);
                assemblyVersion = assemblyVersion.Substring(versionIndex + "Version=".Length, assemblyVersion.Length - versionIndex - "Version=".Length);
                commaIndex = assemblyVersion.IndexOf(",", StringComparison.OrdinalIgnoreCase);
                assemblyVersion = assemblyVersion.Substring(0, commaIndex);

                lwException.ErrorMessage = ex.Message;
                lwException.ErrorAssembly = ex.TargetSite.DeclaringType.Assembly.FullName;
                lwException.ErrorAssmblyVersion = assemblyVersion;
                lwException.ErrorClass = ex.TargetSite.DeclaringType.Name;
                lwException.ErrorMethod = GetErrorMethodName(ex);

                if (ex.Data.Contains("LASTSQL"))
                {
                    lwException.LastSQLStatement = Convert.ToString(ex.Data["LASTSQL"], System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            return lwException;
        }

        private static string GetErrorMethodName(Exception ex)
        {
            string tempErrMethod = string.Empty;
            string errMethod = string.Empty;
            string[] sep = { "at " };


            try
            {
                // Get all Cs calls from the stack trace and extract only the method names called
                string[] arr = ex.StackTrace.ToString().Trim().Split(sep, StringSplitOptions.RemoveEmptyEntries);

                //the method name should be always the first method that triggered the same error
                if (arr.Length > 0)
                {
                    for (int i = (arr.Length - 1); i >= 0; i--)
                    {
                        //there is another piece of info right after the method name
                        tempErrMethod = arr[i].Substring(0, arr[i].ToString().IndexOf(" in ", StringComparison.OrdinalIgnoreCase));

                        if (i == arr.Length - 1)
                        {
                            errMethod = tempErrMethod.Trim().Remove(0, tempErrMethod.LastIndexOf('.') + 1);
                        }
                        else
                        {
                            //the second index from the right needs to be lower than the first index
                            errMethod = errMethod + " -> " + tempErrMethod.Trim().Remove(0, tempErrMethod.IndexOf('.') + 1);
                        }
                    }
                }
            }
            catch
            {
                return errMethod;
            }

            return errMethod;
        }
    }
}
