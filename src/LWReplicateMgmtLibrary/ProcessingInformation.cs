using System.Xml.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds the values which represents the processing information which is used for graph, audit and calculation. 
    /// </summary>
    public class ProcessingInformation
    {
        /// <summary>
        /// Represents the object of the Output class.
        /// </summary>
        public Output TheOutput { get; set; }

        /// <summary>
        /// Represents the object of the SelectedReplicates class.
        /// </summary>
        public SelectedReplicates TheSelectedReplicates { get; set; }

        /// <summary>
        /// Represents the object of the GraphConfigurations class.
        /// </summary>
        public GraphConfigurations TheGraphConfigurations { get; set; }

        /// <summary>
        /// Represents the object of the StandardCalculations class.
        /// </summary>
        public StandardCalculations TheStandardCalculations { get; set; }

        /// <summary>
        /// Initializes the ProcessingInformation.
        /// </summary>
        public ProcessingInformation()
        {
            // All four parts are created up front, so a load that lacks any section keeps that
            // part's defaults and not null.
            TheOutput = new Output();
            TheSelectedReplicates = new SelectedReplicates();            
            TheGraphConfigurations = new GraphConfigurations();
            TheStandardCalculations = new StandardCalculations();
        }

        /// <summary>
        /// Method to load the Processing Information from the PrileTor application.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {            
            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                // Each section is passed on as its own XML string, and each sub-load parses it
                // again as its root.
                if (e.Element("Output") != null)
                {
                    TheOutput.LoadFromXml(e.Element("Output").ToString());
                }
                if (e.Element("SelectedReplicates") != null)
                {
                    TheSelectedReplicates.LoadFromXml(e.Element("SelectedReplicates").ToString());
                }
                if (e.Element("GraphConfigurations") != null)
                {
                    TheGraphConfigurations.LoadFromXml(e.Element("GraphConfigurations").ToString());
                }
                if (e.Element("StandardCalculations") != null)
                {
                    TheStandardCalculations.LoadFromXml(e.Element("StandardCalculations").ToString());
                }
            }
        }

        /// <summary>
        /// Method to save the ProcessingInformation.
        /// </summary>
        public string SaveAsXml()
        {
            string processingInformationXmlString = string.Empty;

            // The children are saved as strings and then parsed back into elements, so every part
            // must return well-formed XML, even when it has no replicates.
            XElement outPutEle = new XElement("ProcessingInformation",
            XElement.Parse(this.TheOutput.SaveAsXml()),
            XElement.Parse(this.TheSelectedReplicates.SaveAsXml()),
            XElement.Parse(this.TheGraphConfigurations.SaveAsXml()),
            XElement.Parse(this.TheStandardCalculations.SaveAsXml()));

            if (outPutEle != null)
            {
                processingInformationXmlString = outPutEle.ToString();
            }

            return processingInformationXmlString;
        }
    }
}
