using LWBusinessLayer;
using System.Xml.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds the passed replicate data in the form of XML String from the PrileTor to the Business Layer to perform operations related to replicate generation, calculated value and qc codes.
    /// </summary>
    public class ReplicateInformation
    {
        /// <summary>
        /// Represents the sample number.
        /// </summary>
        public string SampNo { get; set; }

        /// <summary>
        /// Represents the location code.
        /// </summary>
        public string LocCode { get; set; }

        /// <summary>
        /// Represents the analysis code.
        /// </summary>
        public string Acode { get; set; }

        /// <summary>
        /// Represents the analyte.
        /// </summary>
        public string Analyte { get; set; }

        /// <summary>
        /// Represents the base MDL.
        /// </summary>
        public string BaseMDL { get; set; }

        /// <summary>
        /// Represents the object of the Replicates class.
        /// </summary>
        public Replicates TheReplicates { get; set; }

        /// <summary>
        /// Represents the object of the ProcessingInformation class.
        /// </summary>
        public ProcessingInformation TheProcessingInformation { get; set; }

        // Version.
        public string Version { get; set; }

        /// <summary>
        /// Initialization of ReplicateInformation object.
        /// </summary>
        public ReplicateInformation()
        {
            SampNo = string.Empty;
            LocCode = string.Empty;
            Acode = string.Empty;
            Analyte = string.Empty;
            BaseMDL = string.Empty;
            // New objects are marked version 1.0, and LoadFromXml never reads Version back.
            Version = "1.0";
            TheReplicates = new Replicates();
            TheProcessingInformation = new ProcessingInformation();
        }

        /// <summary>
        /// Method to load the Replicate Information.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {
            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                // SampNo, LocationCode, AnalysisCode and AnalyteName are required, and a missing
                // one throws.
                SampNo = e.Attribute("SampNo").Value;
                LocCode = e.Attribute("LocationCode").Value;
                Acode = e.Attribute("AnalysisCode").Value;
                // The analyte name is unquoted here and FixSingleQuotes4SQL re-applies the quoting
                // on save, so the two calls must stay paired or the name drifts on each round
                // trip.
                Analyte = CommonFunctions.RemoveSingleQuotesReplace4SQL(e.Attribute("AnalyteName").Value);
                
                // When BaseMDL is absent the earlier value, or an empty string, is kept.
                if (e.Attribute("BaseMDL") != null) // If passed from PrileTor.
                {
                    BaseMDL = e.Attribute("BaseMDL").Value;
                }
                
                if (e.Element("Replicates") != null)
                {
                    TheReplicates.LoadFromXml(e.Element("Replicates").ToString());
                }
                if (e.Element("ProcessingInformation") != null)
                {
                    TheProcessingInformation.LoadFromXml(e.Element("ProcessingInformation").ToString());
                }
            }
        }

        /// <summary>
        /// Method to save the ReplicateInformation.
        /// </summary>
        public string SaveAsXml()
        {
            string sampleInformationXmlString = string.Empty;

            // The element order must match what LoadFromXml and the host application expect: the
            // attributes first, then Replicates, then ProcessingInformation.
            XElement outPutEle = new XElement("ReplicateInformation",
            new XAttribute("SampNo", this.SampNo),
            new XAttribute("LocationCode", this.LocCode),
            new XAttribute("AnalysisCode", this.Acode),
            new XAttribute("AnalyteName", CommonFunctions.FixSingleQuotes4SQL(this.Analyte)),
            new XAttribute("BaseMDL", this.BaseMDL),
            new XAttribute("Version", this.Version),
            XElement.Parse(this.TheReplicates.SaveAsXml()),
            XElement.Parse(this.TheProcessingInformation.SaveAsXml()));

            if (outPutEle != null)
            {
                sampleInformationXmlString = outPutEle.ToString();
            }

            return sampleInformationXmlString;
        }

        /// <summary>
        /// Method to save the ReplicateInformation and adds the Audit Reason on the outer tag.
        /// </summary>
        public string SaveAsXml(string auditReason)
        {
            // This overload matches the plain SaveAsXml except for the AuditReason attribute, so
            // any change to one must also be made to the other.
            string sampleInformationXmlString = string.Empty;

            XElement outPutEle = new XElement("ReplicateInformation",
            new XAttribute("SampNo", this.SampNo),
            new XAttribute("LocationCode", this.LocCode),
            new XAttribute("AnalysisCode", this.Acode),
            new XAttribute("AnalyteName", CommonFunctions.FixSingleQuotes4SQL(this.Analyte)),
            new XAttribute("AuditReason", CommonFunctions.FixSingleQuotes4SQL(auditReason)),             
            new XAttribute("BaseMDL", this.BaseMDL),
            new XAttribute("Version", this.Version),
            XElement.Parse(this.TheReplicates.SaveAsXml()),
            XElement.Parse(this.TheProcessingInformation.SaveAsXml()));

            if (outPutEle != null)
            {
                sampleInformationXmlString = outPutEle.ToString();
            }

            return sampleInformationXmlString;
        }
    }
}
