using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds user selected and clicked replicates for which the graph will be plotted.
    /// </summary>
    public class SelectedReplicates
    {
        /// <summary>
        /// Represents the List Of Replicates.
        /// </summary>
        public List<Replicate> TheReplicates { set; get; }

        /// <summary>
        /// Initializes the SelectedReplicates.
        /// </summary>
        public SelectedReplicates()
        {
            TheReplicates = new List<Replicate>();
        }

        /// <summary>
        /// Method to load the passed XString to SelectedReplicates Object.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {
            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                // Only SeqNo is read, so the reloaded entries carry the constructor defaults for
                // every other field.
                var selectedReplicates = from p in e.Elements("Replicate")
                                         select new LWReplicateMgmtLibrary.Replicate
                                         {
                                             ID = Convert.ToString(p.Attribute("SeqNo").Value)
                                         };

                // Any element that has no Replicate children gives an empty list, not null.
                TheReplicates = selectedReplicates.ToList();
            }
        }

        /// <summary>
        /// Method to save the SelectedReplicates.
        /// </summary>
        public string SaveAsXml()
        {
            string selectedRepsXmlString = string.Empty;

            XElement outPutEle = new XElement("SelectedReplicates",
            from p in this.TheReplicates
            select new XElement("Replicate",
                                new XAttribute("SeqNo", p.ID),
                                new XAttribute("Result", p.Result),
                                new XAttribute("Comment", p.Comment),
                                new XAttribute("Analyst", !string.IsNullOrEmpty(p.Analyst) ? p.Analyst : string.Empty),
                                new XAttribute("Date", p.ReplicateDate),
                    new XAttribute("ViolType", p.ViolType),
                    new XAttribute("ViolValue", p.ViolValue)));

            if (outPutEle != null)
            {
                selectedRepsXmlString = outPutEle.ToString();
            }

            return selectedRepsXmlString;
        }
    }
}
