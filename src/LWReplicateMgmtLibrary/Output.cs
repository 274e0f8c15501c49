using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using LWBusinessLayer;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds the replicates and the method and method applied on for each analysis.
    /// </summary>
    public class Output
    {
        /// <summary>
        /// Represents the method.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// Represents the method applied on.
        /// </summary>
        public string MethodAppliedOn { get; set; }

        /// <summary>
        /// Represents the replicates.
        /// </summary>
        public ObservableCollection<Replicate> TheReplicates { set; get; }

        /// <summary>
        /// Initializes the Output.
        /// </summary>
        public Output()
        {
            Method = string.Empty;
            MethodAppliedOn = string.Empty;
            TheReplicates = new ObservableCollection<Replicate>();
        }

        /// <summary>
        /// Method to load the Output from the PrileTor Application.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {
            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                Method = e.Attribute("Method").Value;
                MethodAppliedOn = e.Attribute("MethodAppliedOn").Value;

                // SeqNo, Result, Analyst and Date are required on each Replicate; MDL,
                // DilutionFactor, Comment and ViolValue fall back to empty strings, ViolType to "0".
                var replicateCollection = from p in e.Elements("Replicate")
                                          select new LWReplicateMgmtLibrary.Replicate
                                          {
                                              ID = Convert.ToString(p.Attribute("SeqNo").Value),
                                              Result = p.Attribute("Result").Value,
                                              MDL = p.Attribute("MDL") != null ? p.Attribute("MDL").Value : string.Empty,
                                              DilutionFactor = p.Attribute("DilutionFactor") != null ? p.Attribute("DilutionFactor").Value : string.Empty,
                                              Analyst = p.Attribute("Analyst").Value,
                                              ReplicateDate = CommonFunctions.ConvertStringToDateTime(p.Attribute("Date").Value),
                                              Comment = p.Attribute("Comment") != null ? p.Attribute("Comment").Value : string.Empty,
                                              ViolType = p.Attribute("ViolType") != null ? p.Attribute("ViolType").Value : "0",
                                              ViolValue = p.Attribute("ViolValue") != null ? p.Attribute("ViolValue").Value : string.Empty
                                          };
                // A new collection is assigned instead of filling the old one, so bindings that
                // hold the old instance are not updated.
                TheReplicates = new ObservableCollection<Replicate>(replicateCollection);
            }
        }

        /// <summary>
        /// Method to save the OutPut.
        /// </summary>
        public string SaveAsXml()
        {
            string outPutXmlString = string.Empty;

            XElement outPutEle = new XElement("Output",
            new XAttribute("Method", this.Method),
            new XAttribute("MethodAppliedOn", this.MethodAppliedOn),
            from p in this.TheReplicates
            select new XElement("Replicate",
                    new XAttribute("SeqNo", p.ID),
                    new XAttribute("Result", p.Result),
                    new XAttribute("MDL", p.MDL),
                    new XAttribute("DilutionFactor", p.DilutionFactor),
                    new XAttribute("Comment", p.Comment),
                    new XAttribute("Analyst", p.Analyst == null ? string.Empty : p.Analyst),
                    new XAttribute("Date", p.ReplicateDate.ToString("MM/dd/yyyy hh:mm tt")),
                     new XAttribute("ViolType", p.ViolType),
                    new XAttribute("ViolValue", p.ViolValue)));

            if (outPutEle != null)
            {
                outPutXmlString = outPutEle.ToString();
            }

            return outPutXmlString;
        }
    }
}
