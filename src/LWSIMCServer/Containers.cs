/*
 * Keeps a list of containers in which no two codes match once upper-cased invariantly, and moves
 * it to and from XML. Add and LoadFromXML both pass through IsObjectExist, so a duplicate code is
 * dropped and the first one kept. Each loaded Container gets the user info and database handle
 * given to the constructor.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWUtilityBase;

namespace LWSIMCServer
{
    public class Containers : LWList<Container>, ILWListOperations
    {
        readonly UserInfo uInfo;
        readonly Database theConnection;

        public Database TheConnection
        {
            get { return theConnection; }
        }

        /// <summary>
        /// Leaves uInfo and theConnection null; being private, it keeps outside code from building
        /// a list without them.
        /// </summary>
        private Containers()
        {
        }
        public Containers(UserInfo uInfo, Database theConnection)
            : base()
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }
        public XElement WriteToXML()
        {
            // Codes are written upper-cased and prices with the invariant culture, so code "ab1"
            // with price 12.5 becomes "AB1" and "12.5" on any machine.
            XElement fields = new XElement("ASSIGNEDCONTAINERS",
                              from eleContainer in list
                              select new XElement("ASSIGNEDCONTAINER",
                                  new XAttribute("CONTAINERCODE", eleContainer.ContainerCode.ToUpper(CultureInfo.InvariantCulture)),
                                  new XAttribute("CONTAINERDESCRIPTION", eleContainer.ContainerDescription),
                                  new XAttribute("CONTAINERPRICE", eleContainer.ContainerPrice.ToString(CultureInfo.InvariantCulture)),
                                  new XAttribute("CONTAINERPRICEISSET", eleContainer.ContainerPriceIsSet)));
            return fields;
        }
        public bool LoadFromXML(XElement ele)
        {
            try
            {
                // The path runs from ele through ASSIGNEDANALYSES and ASSIGNEDCONTAINERS, so ele
                // must be their parent; a missing element, or a missing CONTAINERPRICE or
                // CONTAINERPRICEISSET attribute, throws. An empty price becomes 0.0.
                var containers =
                from eleContainer in ele.Element("ASSIGNEDANALYSES").Element("ASSIGNEDCONTAINERS").Elements("ASSIGNEDCONTAINER")
                select new Container((string)eleContainer.Attribute("CONTAINERCODE"), uInfo, theConnection)
                {
                    ContainerDescription = (string)eleContainer.Attribute("CONTAINERDESCRIPTION"),
                    ContainerPrice = !string.IsNullOrEmpty((string)eleContainer.Attribute("CONTAINERPRICE").Value) ? double.Parse((string)eleContainer.Attribute("CONTAINERPRICE"), CultureInfo.InvariantCulture) : 0.0,
                    ContainerPriceIsSet = (bool)eleContainer.Attribute("CONTAINERPRICEISSET")
                };

                // The query is deferred and only runs in the loop below, after this clear, so a
                // parse failure there leaves the list empty or partly filled.
                this.list.Clear();

                foreach (var containers_Loopvariable in containers)
                {
                    // This also drops duplicates within the XML itself, keeping the first.
                    if (!IsObjectExist(containers_Loopvariable))
                    {
                        base.Add(containers_Loopvariable);
                    }
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
        public override void Add(Container item)
        {
            // A duplicate code is ignored without error.
            if (!IsObjectExist(item)) base.Add(item);
        }
        public override bool IsObjectExist(Container searchObject)
        {
            bool foundFlag = false;
            try
            {
                foreach (Container eleContainer in list)
                {
                    // Case is ignored, so "ab1" matches "AB1"; this is a linear scan over the
                    // whole list.
                    if (eleContainer.ContainerCode.ToUpper(CultureInfo.InvariantCulture) != searchObject.ContainerCode.ToUpper(CultureInfo.InvariantCulture))
                        continue;
                    foundFlag = true;
                    break;
                }
            }
            catch
            {
                throw;
            }
            return foundFlag;
        }
    }
}
