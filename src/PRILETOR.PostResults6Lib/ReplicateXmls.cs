/*
 * Builds one XML document of replicate information from a list of view models and writes it to
 * Parameters.ReplicateXMLFilePath, deleting any earlier file first. Each model becomes a
 * SampleInformation element whose attributes are the sample number, analysis code and analyte,
 * with the model's own generated XML parsed and nested inside it. The list comes from the
 * constructor or from the public field, and must be in place before CreateReplicateXml is called.
 */
using LWReplicateMgmtLibrary;
using LWBusinessLayer;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

namespace PRILETOR.PostResults6Lib
{
    public class ReplicateXmls
    {
        public ReplicateXmls()
        {
        }
        #region "Member Variables"
        public List<ReplicateMgmtViewModel> lstResultPostInformation = new List<ReplicateMgmtViewModel>();
        #endregion
        public ReplicateXmls(List<ReplicateMgmtViewModel> resultPostInformations)
        {
            this.lstResultPostInformation = resultPostInformations;
        }
        internal void CreateReplicateXml()
        {
            string contents = string.Empty;
            XElement xMainElement = new XElement("SampleReplicateInformation");
            if (lstResultPostInformation.Count > 0)
            {
                foreach (ReplicateMgmtViewModel rpi in lstResultPostInformation)
                {
                    // The analyte attribute is stored as FixSingleQuotes4SQL returns it, not as
                    // the raw name.
                    XElement xChildElem = new XElement("SampleInformation",
                                                   new XAttribute("SampNo", rpi.TheReplicateInformation.SampNo), new XAttribute("AnalysisCode", rpi.TheReplicateInformation.Acode), new XAttribute("AnalyteName", CommonFunctions.FixSingleQuotes4SQL(rpi.TheReplicateInformation.Analyte)),
                                                        XElement.Parse(rpi.GenerateXmlFromObject())
                                                   );
                    xMainElement.Add(xChildElem);
                    if (xChildElem != null)
                        contents += Environment.NewLine + xChildElem.ToString();
                }
            }
            // A root element always renders to non-empty text, so an empty list still writes a
            // file that holds just the empty root.
            if (!string.IsNullOrEmpty(xMainElement.ToString()))
            {
                try
                {
                    if (File.Exists(Parameters.ReplicateXMLFilePath))
                    {
                        File.Delete(Parameters.ReplicateXMLFilePath);
                    }
                }
                catch
                {
                }
                // AppendText creates the file when it is missing; after the delete above, this
                // writes a fresh file.
                using (StreamWriter outputFile = File.AppendText(Parameters.ReplicateXMLFilePath))
                {
                    outputFile.WriteLine(xMainElement.ToString());
                }
            }
        }
    }
}
