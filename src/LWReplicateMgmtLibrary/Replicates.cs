/*
 * Holds a list of replicate rows for binding and converts them to and from an XML string.
 * LoadFromXml appends one Replicate per "Replicate" element and restores the two counters from
 * root attributes, deriving NextReplicateID when it is absent. SaveAsXml writes the same shape
 * back. Rows whose ID is MINIMUM, MAXIMUM or AVERAGE, in any case, are skipped both when deriving
 * the ID and when saving.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using LWBusinessLayer;
using PRILETOR.LWCommonLibrary;

namespace LWReplicateMgmtLibrary
{
    public class Replicates : LWViewModelBase
    {
        #region Properties

        /// <summary>
        /// Assigning a new collection goes through the base class's SetPropertyValue, which
        /// receives an expression naming this property; Add calls on the existing collection do not
        /// pass through this setter.
        /// </summary>
        public ObservableCollection<Replicate> TheReplicates
        {
            get { return theReplicates; }
            set
            {
                SetPropertyValue<ObservableCollection<Replicate>>(ref theReplicates, value, () => this.TheReplicates);
            }
        }
        private ObservableCollection<Replicate> theReplicates;
        /// <summary>
        /// Starts at 1; LoadFromXml replaces it with the saved attribute, or with the largest
        /// numeric ID plus one.
        /// </summary>
        public int NextReplicateID
        {
            get;
            set;
        }
        public bool DefaultReplicatesDeleted
        {
            get;
            set;
        }

        #endregion

        #region Constructor Methods

        public Replicates()
        {
            this.TheReplicates = new ObservableCollection<Replicate>();
            this.NextReplicateID = 1;
            this.DefaultReplicatesDeleted = false;
        }
      
        #endregion
        #region Public Mdthods

        /// <summary>
        /// Rows are appended to TheReplicates without clearing it first, so loading twice into one
        /// instance doubles the rows.
        /// </summary>
        public void LoadFromXml(string xmlString)
        {
            XElement root = XElement.Parse(xmlString);
            if (root != null)
            {

                // MDL and DilutionFactor may be missing and become empty strings, but every other
                // attribute is read through .Value, so an element lacking one throws
                // NullReferenceException once the loop below runs this deferred query.
                var LtXml = from p in root.Elements("Replicate")
                            select new Replicate
                            {
                               ID = Convert.ToString(p.Attribute("SeqNo").Value),
                                Result = p.Attribute("Result").Value,
                                MDL = p.Attribute("MDL") != null ? p.Attribute("MDL").Value : string.Empty,
                                DilutionFactor = p.Attribute("DilutionFactor") != null ? p.Attribute("DilutionFactor").Value : string.Empty,
                                Comment = p.Attribute("Comment").Value,
                                Analyst = p.Attribute("Analyst").Value,
                                ReplicateDate = CommonFunctions.ConvertStringToDateTime(p.Attribute("Date").Value),
                                ViolType = p.Attribute("ViolType").Value,
                                 ViolValue = p.Attribute("ViolValue").Value,
                                IsChecked = Convert.ToBoolean(p.Attribute("IsChecked").Value),
                                IsDilutionFactorChanged = false
                            };
                foreach (Replicate row in LtXml)
                {
                    this.TheReplicates.Add(row);
                }
                if (root.Attribute("NextReplicateID") != null)
                {
                    this.NextReplicateID = Convert.ToInt32(Convert.ToString(root.Attribute("NextReplicateID").Value));
                }
                else
                {

                    //Get the next replicate id based on the maximum replicate id among the replicates
                    var Result = (from p in this.TheReplicates
                                  where (!p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE"))
                                    select p);
                    // Only non-summary rows count, and each of their IDs must parse as an integer
                    // or Convert.ToInt32 throws; IDs "1", "3" and "Average" give 3 + 1 = 4. With
                    // no such rows the value set earlier, 1 for a new instance, stays.
                    if (Result.Count() > 0)
                    {
                        this.NextReplicateID =
                            (from p in Result
                             select p.ID).Max(p => Convert.ToInt32(p)) + 1;
                    }
                }

                // If the attribute is absent the flag keeps its earlier value.
                if (root.Attribute("DefaultReplicatesDeleted") != null)
                {
                    this.DefaultReplicatesDeleted = Convert.ToBoolean(Convert.ToString(root.Attribute("DefaultReplicatesDeleted").Value));
                }
            }
        }

        /// <summary>
        /// Produces the XML that LoadFromXml reads back, putting the ID counter and flag on the
        /// root so a reload need not recompute them.
        /// </summary>
        public string SaveAsXml()
        {
            System.String ReplicatesAsXml = string.Empty;

            var teResultCol = from p in this.TheReplicates
                              where (!p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE"))
                              select p;

            // Result, ViolType and ViolValue are passed unchecked, so a null in any of them makes
            // the XAttribute constructor throw, while the other text fields fall back to empty
            // strings. Dates keep minutes on a 12-hour clock with an AM/PM marker, so seconds are
            // lost on a round trip; IsChecked is written as "true" or "false", which
            // Convert.ToBoolean reads back.
            XElement XmlTestsFormat =
               new XElement("Replicates",
                   new XAttribute("NextReplicateID", this.NextReplicateID),
                   new XAttribute("DefaultReplicatesDeleted", this.DefaultReplicatesDeleted),
                from p in teResultCol
                   select new XElement("Replicate",
                       new XAttribute("SeqNo", p.ID),
                        new XAttribute("Result", p.Result),
                       new XAttribute("MDL", !string.IsNullOrEmpty(p.MDL) ? p.MDL : string.Empty),
                        new XAttribute("DilutionFactor", !string.IsNullOrEmpty(p.DilutionFactor) ? p.DilutionFactor : string.Empty),
                       new XAttribute("Comment", !string.IsNullOrEmpty(p.Comment) ? p.Comment : string.Empty),
                       new XAttribute("Analyst", !string.IsNullOrEmpty(p.Analyst) ? p.Analyst : ""),
                        new XAttribute("Date", p.ReplicateDate.ToString("MM/dd/yyyy hh:mm tt")),
                        new XAttribute("ViolType", p.ViolType),
                       new XAttribute("ViolValue", p.ViolValue),
                       new XAttribute("IsChecked",p.IsChecked)
                       
                       ));            

            if (XmlTestsFormat != null)
            {
                ReplicatesAsXml = XmlTestsFormat.ToString();
              
            }
            return ReplicatesAsXml;

        }
        #endregion
    }
}
