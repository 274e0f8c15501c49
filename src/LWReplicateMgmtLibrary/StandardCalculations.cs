/*
 * Keeps the replicates that standard calculations run on and converts them to and from a
 * StandardCalculations element with Replicate children. LoadFromXml builds a fresh list from the
 * element and replaces the old one. SaveAsXml writes each list entry back with the same attribute
 * names, so a saved string can be loaded again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LWBusinessLayer;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class maintains the replicates of that analysis on which Standard Calculations are applied like LRCalcs.
    /// </summary>
    public class StandardCalculations
    {
        /// <summary>
        /// Represents the replicates.
        /// </summary>
        public List<Replicate> TheReplicates { set; get; }

        /// <summary>
        /// Starts empty, so SaveAsXml yields an element with no children before any load.
        /// </summary>
        public StandardCalculations()
        {
            TheReplicates = new List<Replicate>();
        }

        /// <summary>
        /// Method to load the passed XString to StandardCalculations Object.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {
            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                // SeqNo, Result, Comment, Analyst and Date must exist; a missing MDL,
                // DilutionFactor or ViolValue becomes empty, and a missing ViolType becomes "0".
                // Because ID is set before DilutionFactor, the Replicate setter marks
                // IsDilutionFactorChanged when SeqNo is not empty and the loaded value differs
                // from the constructor's "1", for example "10" or a missing attribute.
                var replicates = from p in e.Elements("Replicate")
                                 select new LWReplicateMgmtLibrary.Replicate
                                 {
                                     ID = Convert.ToString(p.Attribute("SeqNo").Value),
                                     Result = Convert.ToString(p.Attribute("Result").Value),
                                     MDL = p.Attribute("MDL") != null ? p.Attribute("MDL").Value : string.Empty,
                                     DilutionFactor = p.Attribute("DilutionFactor") != null ? p.Attribute("DilutionFactor").Value : string.Empty,
                                     Comment = Convert.ToString(p.Attribute("Comment").Value),
                                     Analyst = Convert.ToString(p.Attribute("Analyst").Value),
                                     ReplicateDate = CommonFunctions.ConvertStringToDateTime(p.Attribute("Date").Value),
                                     ViolType = p.Attribute("ViolType") != null ? p.Attribute("ViolType").Value : "0",
                                     ViolValue = p.Attribute("ViolValue") != null ? p.Attribute("ViolValue").Value : string.Empty
                                 };

                // The new list replaces TheReplicates, so other holders of the old list do not see
                // the loaded items; fields absent from the XML, such as IsChecked, keep their
                // Replicate defaults.
                TheReplicates = replicates.ToList<Replicate>();                
            }
        }

        /// <summary>
        /// Method to save the StandardCalculations.
        /// </summary>
        public string SaveAsXml()
        {
            string standardCalculationsXmlString = string.Empty;

            // Dates are written to the minute on a 12-hour clock with the current culture's AM/PM
            // mark, so 14:05:30 is saved as 02:05 PM in an English culture and the seconds are
            // lost on reload.
            XElement outPutEle = new XElement("StandardCalculations",
            from p in this.TheReplicates
            select new XElement("Replicate",
                                new XAttribute("SeqNo", p.ID),
                                new XAttribute("Result", p.Result),
                                new XAttribute("MDL", !string.IsNullOrEmpty(p.MDL) ? p.MDL : string.Empty),
                                new XAttribute("DilutionFactor", !string.IsNullOrEmpty(p.DilutionFactor) ? p.DilutionFactor : string.Empty),
                                new XAttribute("Comment", p.Comment),
                                new XAttribute("Analyst", !string.IsNullOrEmpty(p.Analyst) ? p.Analyst : string.Empty),
                                new XAttribute("Date", p.ReplicateDate.ToString("MM/dd/yyyy hh:mm tt")),
                    new XAttribute("ViolType", p.ViolType),
                    new XAttribute("ViolValue", p.ViolValue)));

            if (outPutEle != null)
            {
                standardCalculationsXmlString = outPutEle.ToString();
            }

            return standardCalculationsXmlString;
        }
    }
}
