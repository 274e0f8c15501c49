/*
 * Holds the chart options for boundary lines, per-series trend lines and error bars, and turns
 * them to and from an XML fragment. LoadFromXml reads a GraphConfigurations element and overwrites
 * only the parts it finds, so constructor defaults survive for anything missing. SaveAsXml writes
 * every part back in the same shape, so its output can be read by LoadFromXml.
 * ProcessingInformation calls both methods, passing this element's text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class maintains the Configuration Settings related to the graph.
    /// </summary>
    public class GraphConfigurations
    {
        /// <summary>
        /// Show Boundary Lines flag.
        /// </summary>
        public bool ShowBoundaryLines { get; set; }

        /// <summary>
        /// Collection of Serieses.
        /// </summary>
        public List<Series> TheSerieses { set; get; }

        /// <summary> 
        /// Represents Obect of ErrorBarSettings class.
        /// </summary>
        public ErrorBarSettings TheErrorBarSettings { get; set; }

        /// <summary>
        /// Defaults apply until LoadFromXml finds the matching part: no boundary lines, no series,
        /// and hidden error bars using the Fixed method with a value of 1.
        /// </summary>
        public GraphConfigurations()
        {
            ShowBoundaryLines = false;
            TheSerieses = new List<Series>();
            TheErrorBarSettings = new ErrorBarSettings();
        }

        /// <summary>
        /// Method to load the Graph Configurations from the PrileTor application.
        /// </summary>        
        public void LoadFromXml(string xmlString)
        {
            // This local has the same name as the Series type, so the query below must spell out
            // the full class name to build Series objects.
            XElement Series;

            XElement e;
            e = XElement.Parse(xmlString);
            if (e != null)
            {
                // When neither spelling is present, the flag keeps its current value;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws on
                // other text.
                if (e.Attribute("ShowBoundaryLines") != null)
                {
                    ShowBoundaryLines = Convert.ToBoolean(e.Attribute("ShowBoundaryLines").Value);
                }
                else if (e.Attribute("ShowBoudaryLines") != null) // Handling the misspelled word in PrileTor.
                {
                    ShowBoundaryLines = Convert.ToBoolean(e.Attribute("ShowBoudaryLines").Value);
                }
                // Each nested Series needs SeqNo, TrendLinePeriod and TrendLineType attributes, or
                // reading Value throws; an empty TrendLinePeriod becomes 0, and the loaded list
                // replaces TheSerieses entirely.
                if (e.Element("Series") != null)
                {
                    Series = e.Element("Series");                    
                    var series = from p in Series.Elements("Series")
                                 select new LWReplicateMgmtLibrary.Series
                                 {
                                     ID = Convert.ToInt32(p.Attribute("SeqNo").Value),
                                     TrendLinePeriod = Convert.ToInt32(!string.IsNullOrEmpty(p.Attribute("TrendLinePeriod").Value) ? p.Attribute("TrendLinePeriod").Value : "0"),
                                     TheTrendLineType = p.Attribute("TrendLineType").Value
                                 };
                    TheSerieses = series.ToList<Series>();                    
                }
                // The existing settings object is updated in place rather than replaced;
                // ShowErrorBar, CalculationMethod and Value must all be present.
                if (e.Element("ErrorBarSettings") != null)
                {
                    TheErrorBarSettings.ShowErrorBar = Convert.ToBoolean(e.Element("ErrorBarSettings").Attribute("ShowErrorBar").Value);
                    TheErrorBarSettings.CalculationMethod = e.Element("ErrorBarSettings").Attribute("CalculationMethod").Value;

                    // The comparison is case sensitive, so "fixed" or any unknown name falls back
                    // to "Fixed".
                    if (!TheErrorBarSettings.CalculationMethod.Equals("Fixed")
                        && !TheErrorBarSettings.CalculationMethod.Equals("Percentage")
                        && !TheErrorBarSettings.CalculationMethod.Equals("Standard Deviation")
                        && !TheErrorBarSettings.CalculationMethod.Equals("Standard Error"))
                    {
                        TheErrorBarSettings.CalculationMethod = "Fixed";
                    }
                    
                    // Parsing uses the invariant culture, so "2.5" means two and a half on any
                    // machine; an empty value gives 1, and a stored 0 is also turned into 1.
                    TheErrorBarSettings.Value = Convert.ToDouble(!string.IsNullOrEmpty(e.Element("ErrorBarSettings").Attribute("Value").Value) ?
                                                                e.Element("ErrorBarSettings").Attribute("Value").Value : "1", CultureInfo.InvariantCulture);
                    TheErrorBarSettings.Value = TheErrorBarSettings.Value.Equals(0) ? 1 : TheErrorBarSettings.Value;
                }
            }
        }

        /// <summary>
        /// Method to save the Graph Configurations.
        /// </summary>
        public string SaveAsXml()
        {
            string graphConfigurationsXmlString = string.Empty;

            // The attribute is written with the spelling LoadFromXml checks first; series keep
            // their list order, and XAttribute writes the double Value in invariant form, matching
            // the invariant parse in LoadFromXml.
            XElement GraphConfigurations = new XElement("GraphConfigurations",
            new XAttribute("ShowBoundaryLines", this.ShowBoundaryLines),
            new XElement("Series", from p in this.TheSerieses
                                    select new XElement("Series",
                                    new XAttribute("SeqNo", p.ID),
                                    new XAttribute("TrendLineType", p.TheTrendLineType),
                                    new XAttribute("TrendLinePeriod", p.TrendLinePeriod))),
            new XElement("ErrorBarSettings",
                        new XAttribute("ShowErrorBar", this.TheErrorBarSettings.ShowErrorBar),
                        new XAttribute("CalculationMethod", this.TheErrorBarSettings.CalculationMethod),
                        new XAttribute("Value", this.TheErrorBarSettings.Value)));

            if (GraphConfigurations != null)
            {
                graphConfigurationsXmlString = GraphConfigurations.ToString();
            }

            return graphConfigurationsXmlString;
        }
    }
}
