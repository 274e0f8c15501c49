/*
 * Holds one sample: a name, type and comment kept in an attribute dictionary, a list of typed
 * parameters and a list of analyte results. Callers build it through the properties, AddParameter
 * and AddResult. CreateXML then nests the attributes, the parameter elements from
 * CommonFunctions.CreateParameter and each result's own XML under one LW_INTF_SAMPLE element.
 * Failures in AddParameter and AddResult are wrapped, tagged and handed to the shared collector
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LWNextGenerationIISO
{
    public class LW_INTF_SAMPLE
    {     
        private List<LW_ANALYTE_RESULT> theAnalyteResultList;
        private String sampleName;
        private String sampleType;
        private string comment;    
        /// <summary>
        /// The keys SampleName, Type and Comment become the XML attribute names; the property
        /// setters keep each entry in step with its field.
        /// </summary>
        private Dictionary<String, String> sampleAttributes;
        private List<Parameters> SampleParameters;

        /// <summary>
        /// Collector obtained from GetLWNextGenerationIISOExceptions; the Add methods pass wrapped
        /// failures to it instead of rethrowing.
        /// </summary>
        LWNextGenerationIISOExceptions exception;
        
        public LW_INTF_SAMPLE()
        {
            sampleName = "";
            sampleType = "";
            comment    = "";
            theAnalyteResultList = new List<LW_ANALYTE_RESULT>();
            sampleAttributes = new Dictionary<string, string>();
            sampleAttributes.Add("SampleName", sampleName);
            sampleAttributes.Add("Type", sampleType);
            sampleAttributes.Add("Comment", comment);
            SampleParameters = new List<Parameters>(); 

            exception = LWNextGenerationIISOExceptions.GetLWNextGenerationIISOExceptions();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the dictionary already exists when its
        /// SampleName entry is overwritten here.
        /// </summary>
        public LW_INTF_SAMPLE(String sampleName):this()
        {
            this.sampleName = sampleName;
            sampleAttributes["SampleName"] = sampleName;
        }

        public List<LW_ANALYTE_RESULT> TheAnalyteResultList
        {
            get { return theAnalyteResultList; }
        }

        public String SampleName 
        { 
            get {return sampleName;} 
            set {
                           sampleName = value; sampleAttributes["SampleName"] = sampleName;}
        }

        public String SampleType
        {
            get { return sampleType; }
            set { sampleType = value; sampleAttributes["Type"] = sampleType; }
        }

        public String Comment
        {
            get { return comment; }
            set { comment = value; sampleAttributes["Comment"] = comment; }
        }

        /// <summary>
        /// Attributes come first, then one element per parameter, then each result's XML, in list
        /// order. On any exception the error is logged with HIGH security level and INSTRUMENT log
        /// type, and the method returns null.
        /// </summary>
        internal XElement CreateXML()
        {
            XElement InterfaceSample = null;
            try
            {
                InterfaceSample = new XElement("LW_INTF_SAMPLE",
                        from sAtt in sampleAttributes
                            select new XAttribute(sAtt.Key, string.IsNullOrEmpty(sAtt.Value) ? "" : sAtt.Value),
                        from sPara in SampleParameters
                            select CommonFunctions.CreateParameter(sPara),
                        from aResultList in theAnalyteResultList
                            select aResultList.CreateXML()
                        );
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.INSTRUMENT.ToString());
            }

            return InterfaceSample;
        }
        
        public void AddParameter(String name, String label, Types type, String parametervalue)
        {
            try
            {
                // The type is stored by its member name: for example, Types.integer becomes the
                // string "integer".
                SampleParameters.Add(new Parameters(name, label, type.ToString(), parametervalue));
            }
            catch (Exception ex)
            {
                // The wrapper is tagged with the parameter name, so the recorded exception shows
                // which parameter failed.
                LWNextGenerationIISOException LWException = exception.CurrentLWException(ex, "", "");
                LWException.SampleParameterName = name;
                exception.AddException(LWException);
            }
        }

        public LW_ANALYTE_RESULT AddResult(String AnalyteName)
        {
            try
            {
                LW_ANALYTE_RESULT ANALYTE_RESULT = new LW_ANALYTE_RESULT(AnalyteName);
                theAnalyteResultList.Add(ANALYTE_RESULT);            
            }
            catch (Exception ex)
            {
                LWNextGenerationIISOException LWException = exception.CurrentLWException(ex, "", "");
                // The wrapper is tagged with the analyte name for the same reason.
                LWException.AnalyteName = AnalyteName;
                exception.AddException(LWException);
            }

            // After a successful add, the last element is the result just created, which is
            // returned to the caller.
            return theAnalyteResultList[theAnalyteResultList.Count - 1];
        }  
    }
}
