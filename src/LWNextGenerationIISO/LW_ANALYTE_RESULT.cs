/*
 * Holds one analyte result and serializes it as an LW_ANALYTE_RESULT element. Each public property
 * setter writes both its backing field and a matching entry in analyteResultAttributes. CreateXML
 * builds the element's attributes from that dictionary rather than from the fields, then adds one
 * LW_PARAMETER child per AddParameter call. Failures while adding parameters or building XML are
 * recorded in the shared exception collection instead of being thrown.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;


namespace LWNextGenerationIISO
{
    public class LW_ANALYTE_RESULT
    {        
        private String analyteName;
        private String unit;
        private String valueName;
        private String resultValue;
        private String measurementTime;
        private String comment;
        /// <summary>
        /// The constructor fixes the keys; setters only replace values through the indexer, so no
        /// key is added twice.
        /// </summary>
        private Dictionary<String, String> analyteResultAttributes;
        private List<Parameters> AnalyteResultParameters;
        private LWNextGenerationIISOExceptions exception;


         public LW_ANALYTE_RESULT()
        {                           
            analyteName = "";
            unit = "";
            valueName = "";
            comment = "";
            analyteResultAttributes = new Dictionary<String, String>();
            analyteResultAttributes.Add("AnalyteName", analyteName);
            analyteResultAttributes.Add("Unit", unit);
            analyteResultAttributes.Add("ValueName", valueName);
            // resultValue is still null here, so the ResultValue entry starts as null, and
            // CreateXML writes it as an empty attribute.
            analyteResultAttributes.Add("ResultValue", resultValue);
            // MeasurementTime starts as an empty string in the dictionary, while its backing field
            // stays null until the setter runs.
            analyteResultAttributes.Add("MeasurementTime", "");
            analyteResultAttributes.Add("Comment",comment);
            AnalyteResultParameters = new List<Parameters>();
            exception = LWNextGenerationIISOExceptions.GetLWNextGenerationIISOExceptions();
        }

         /// <summary>
         /// Runs the parameterless constructor first, so the dictionary exists before the
         /// AnalyteName entry is overwritten.
         /// </summary>
         public LW_ANALYTE_RESULT(String analyteName) : this()
            {            
                this.analyteName = analyteName;             
                analyteResultAttributes["AnalyteName"] =analyteName;
            }
        
        public String ResultValue
        {
            get
            {
                return resultValue;
            }
            set
            {
                resultValue = value;
                analyteResultAttributes["ResultValue"] = resultValue;
            }
        }
        public String MeasurementTime
        {
            get
            {
                return measurementTime;
            }
            set
            {
                measurementTime = value;
                analyteResultAttributes["MeasurementTime"] = measurementTime;
            }
        }

        public string AnalyteName
        {
            get 
            { 
                return analyteName; 
            }
            set
            {               
                analyteName = value;
                analyteResultAttributes["AnalyteName"] = analyteName;
            }
        }

        public string Unit
        {
            get 
            { 
                return unit; 
            }
            set 
            { 
                unit = value;
                analyteResultAttributes["Unit"] = unit;
            }
        }

        public string ValueName
        {
            get 
            { 
                return valueName; 
            }
            set 
            { 
                valueName = value;
                analyteResultAttributes["ValueName"] = valueName;
            }
        }

        public string Comment
        {
            get 
            { 
                return comment; 
            }
            set 
            { 
                comment = value;
                analyteResultAttributes["Comment"] = comment;
            }
        }

        internal XElement CreateXML()
        {
            XElement nodeObj = null;
            try
            {
                nodeObj = new XElement("LW_ANALYTE_RESULT",
                                                from att in analyteResultAttributes
                                                select new XAttribute(att.Key, (String.IsNullOrEmpty(att.Value) ? "" : att.Value)),
                                                from para in AnalyteResultParameters
                                                select CommonFunctions.CreateParameter(para));                             
            }
            catch (Exception ex)
            {
                // On failure nodeObj stays null, so the caller receives null and the exception
                // remains in the shared collection.
                LWNextGenerationIISOException objCurrException =exception.CurrentLWException(ex, "", "");
                exception.AddException(objCurrException);
            }
            return nodeObj;
        } 

        public void AddParameter(string name, string label, Types type, string parametervalue)
        {
            try
            {
                // The Types value is stored by its name through ToString, and CreateParameter
                // later writes it as the type attribute.
                AnalyteResultParameters.Add(new Parameters(name, label, type.ToString(), parametervalue));                   
            }
            catch (Exception ex)
            {
                LWNextGenerationIISOException objCurrException = exception.CurrentLWException(ex, "", "");
                // Records which parameter failed, so the logged exception can be traced back to
                // it.
                objCurrException.AnalyteParameterName = name;
                exception.AddException(objCurrException);

            }
        }

             
    }
}
