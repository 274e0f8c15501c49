/*
 * Wraps a caught exception as a set of named string attributes that can be written out as one XML
 * element. The public constructor first runs the private one, which seeds the dictionary with
 * every key set to null. It then logs the original exception to file and fills the class, method,
 * description, details and date entries from LWPlatform's Error. The internal setters let callers
 * tag the record afterwards, and CreateXML turns each dictionary entry into one attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LWPlatform;

namespace LWNextGenerationIISO
{
    internal class LWNextGenerationIISOException : Exception
    {
        /// <summary>
        /// Assigned only in the public constructor, from Error; there are no setters.
        /// </summary>
        readonly string className, detail1, errorDateTime, errorDescription, methodName;
        /// <summary>
        /// The private constructor fixes the keys; later writes use the indexer, which overwrites
        /// an existing key where Add would throw on a duplicate.
        /// </summary>
        private Dictionary<string, string> exceptionAttributes;

        private string fileSpecification;

        private string sampleName;
        private string sampleParameterName;

        private string analyteName;
        private string analyteParameterName;

        public string ClassName { get { return className; } }
        public string ErrorDescription { get { return errorDescription; } }
        public string Detail1 { get { return detail1; } }
        public string ErrorDateTime { get { return errorDateTime; } }
        public string MethodName { get { return methodName; } }
        
        /// <summary>
        /// Each setter writes the field and its dictionary entry together, so CreateXML shows
        /// values tagged after construction.
        /// </summary>
        internal string FileSpecification { get { return fileSpecification; } set { fileSpecification = value; exceptionAttributes["FileSpecification"] = fileSpecification; } }
        
        internal string SampleName { get { return sampleName; } set { sampleName = value; exceptionAttributes["SampleName"] = sampleName; } }
        internal string SampleParameterName { get { return sampleParameterName; } set { sampleParameterName = value; exceptionAttributes["SampleParameterName"] = sampleParameterName; } }
        
        internal string AnalyteName { get { return analyteName; } set { analyteName = value; exceptionAttributes["AnalyteName"] = analyteName; } }
        internal string AnalyteParameterName { get { return analyteParameterName; } set { analyteParameterName = value; exceptionAttributes["AnalyteParameterName"] = analyteParameterName; } }


        /// <summary>
        /// Every key is added up front with a null value, since no field is assigned yet; this
        /// fixes which attributes the XML will carry.
        /// </summary>
        private LWNextGenerationIISOException():base()
        {
            exceptionAttributes = new Dictionary<string, string>();
            exceptionAttributes.Add("ClassName", className);
            exceptionAttributes.Add("MethodName", methodName);
            exceptionAttributes.Add("ErrorDescription", errorDescription);
            exceptionAttributes.Add("Details", detail1);
            exceptionAttributes.Add("ErrorDateTime", errorDateTime);
            exceptionAttributes.Add("FileSpecification", fileSpecification);
            exceptionAttributes.Add("SampleName", sampleName);
            exceptionAttributes.Add("SampleParameterName", sampleParameterName);
            exceptionAttributes.Add("AnalyteName", analyteName);
            exceptionAttributes.Add("AnalyteParameterName", analyteParameterName);

        }


        /// <summary>
        /// securityLevel and logType are upper-cased before logging, so a null for either throws
        /// NullReferenceException before any attribute is filled.
        /// </summary>
        public LWNextGenerationIISOException(Exception ex, String securityLevel, String logType)
            : this()
        {
            //Log error in Log file.
            LWErrorHandler.LogErrorToFile(ex, securityLevel.ToUpper(), logType.ToUpper()); 


            exceptionAttributes["ClassName"] = Error.ClassName;
            className = Error.ClassName;
            exceptionAttributes["MethodName"] = Error.MethodName;
            methodName = Error.MethodName;
            exceptionAttributes["ErrorDescription"] = Error.ErrorDescription;
            errorDescription = Error.ErrorDescription;
            // The Details attribute holds the stack trace of ex, while the Detail1 property
            // returns Error.Detail1.
            exceptionAttributes["Details"] = ex.StackTrace;
            detail1 = Error.Detail1;
            exceptionAttributes["ErrorDateTime"] = Error.ErrorDateTime;
            errorDateTime = Error.ErrorDateTime;
        }



        internal XElement CreateXML()
        {
            // Null or empty values become empty strings, because XAttribute does not accept a null
            // value.
            return new XElement("LW_INTF_EXCEPTION",
                from sAtt in exceptionAttributes
                select new XAttribute(sAtt.Key, string.IsNullOrEmpty(sAtt.Value) ? "" : sAtt.Value));
        }

    }
}
