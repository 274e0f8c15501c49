/*
 * Keeps a list of AssignedStudyGroup with at most one entry per study group code, comparing codes
 * upper-cased with the invariant culture, and converts it to and from XML. WriteToXML emits an
 * ASSIGNEDSTUDYGROUPS element with one ASSIGNEDSTUDYGROUP child per item. LoadFromXML reads the
 * same child shape nested under ASSIGNEDANALYSES, replacing the current contents. Every item it
 * builds shares this collection's user info and Database. Add and LoadFromXML both skip codes
 * already present. Load, Save and LoadDefault throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Data.Common;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;
using PRILETOR.LWServiceDataContracts;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// This class persists all of the study groups assigned to a collection.
    /// </summary>
    public class AssignedStudyGroups : LWList<AssignedStudyGroup>, ILWListOperations
    {
        /// <summary>
        /// These are passed to each AssignedStudyGroup that LoadFromXML creates.
        /// </summary>
        readonly UserInfo uInfo;
        readonly Database theConnection;

		/// <summary>
		/// Reference to the Database object being used.
		/// </summary>
		public Database TheConnection
		{
			get{ return theConnection;}
		}

		
		/// <summary>
		/// Being private, this constructor stops outside code from creating a collection without
		/// user info and a Database.
		/// </summary>
		private AssignedStudyGroups(){}

        public AssignedStudyGroups(UserInfo uInfo, Database theConnection)
		{
			this.uInfo = uInfo;
            this.theConnection = theConnection;
		}

        /// <summary>
        /// Writes the studygroups to xml
        /// </summary>
        /// <returns>The XML element for the study groups.</returns> 
        public XElement WriteToXML()
        {
            // The price is written with the invariant culture, and the flag is written as "true"
            // or "false", so LoadFromXML's invariant parse and bool cast read both back.
            var studyGroupsXEle = new XElement("ASSIGNEDSTUDYGROUPS",
                    from eleStudyGroup in list
                    select new XElement("ASSIGNEDSTUDYGROUP",
                        new XAttribute("STUDYGROUPCODE",eleStudyGroup.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture)),
                        new XAttribute("STUDYGROUPDESCRIPTION", eleStudyGroup.StudyGroupDescription), 
                        new XAttribute("STUDYGROUPPRICE", eleStudyGroup.StudyGroupPrice.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("STUDYGROUPPRICEISSET", eleStudyGroup.StudyGroupPriceIsSet)
                    )
                );

            return studyGroupsXEle;
        }

        /// <summary>
        /// Load the assigned study groups from the xml
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            try
            {
                // If ASSIGNEDANALYSES or ASSIGNEDSTUDYGROUPS is absent, Element returns null and
                // this line throws. The select is deferred, so items are only built inside the
                // foreach below. A missing STUDYGROUPPRICE attribute throws on .Value, while an
                // empty one gives a price of 0. A missing STUDYGROUPPRICEISSET throws on the bool
                // cast. The initializer runs after the constructor, so it replaces the empty
                // description.
                IEnumerable<AssignedStudyGroup> studyGroups = from eleStudyGroup in ele.Element("ASSIGNEDANALYSES").Element("ASSIGNEDSTUDYGROUPS").Elements("ASSIGNEDSTUDYGROUP")
                                                              select new AssignedStudyGroup(
                                                                (string)eleStudyGroup.Attribute("STUDYGROUPCODE"),
                                                                 uInfo,
                                                                 theConnection)
                                                              { StudyGroupDescription = (string)eleStudyGroup.Attribute("STUDYGROUPDESCRIPTION"),
                                                                  StudyGroupPrice = !string.IsNullOrEmpty(eleStudyGroup.Attribute("STUDYGROUPPRICE").Value)? double.Parse((string)eleStudyGroup.Attribute("STUDYGROUPPRICE"),CultureInfo.InvariantCulture):0,
                                                                  StudyGroupPriceIsSet = (bool)eleStudyGroup.Attribute("STUDYGROUPPRICEISSET")
                                                              };

                // Because the query is deferred, a bad attribute throws after this Clear, leaving
                // only the items added before it.
                list.Clear();
                foreach (AssignedStudyGroup item in studyGroups)
                {
                    // When the XML repeats a code, the first occurrence wins.
                    if (!IsObjectExist(item))
                    {
                        base.Add(item);
                    }

                }
                // Success returns true; every failure is rethrown rather than reported as false.
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Loads defaults for assigned analysis.
        /// </summary>
        public void LoadDefault()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds an AssignedStudyGroup to the collection if it doesn't exist already.
        /// </summary>
        /// <param name="item">The study group to add.</param>
        public override void Add(AssignedStudyGroup item)
        {
            try
            {
                // A duplicate is ignored without error; for example, adding "ab1" when "AB1" is
                // present does nothing.
                if (!IsObjectExist(item))
                {
                    base.Add(item);
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// This is a linear scan over the inherited list; a null searchObject throws
        /// NullReferenceException.
        /// </summary>
        public override bool IsObjectExist(AssignedStudyGroup searchObject)
        {
            bool isExist = false;
            try
            {
                foreach (AssignedStudyGroup curEle in list)
                {
                    // Both sides use the getter's unescaped form, upper-cased, so "ab1" and "AB1"
                    // match.
                    if (curEle.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture) != searchObject.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture))
                        continue;
                    isExist = true;
                    break;
                }
            }
            catch { throw; }
            return isExist;
        }

        /// <summary>
        /// Loading and saving are not supported, and both throw NotSupportedException.
        /// </summary>
        public override void Load()
        {
            throw new NotSupportedException();
        }
        public override void Save()
        {
            throw new NotSupportedException();
        }

        private static object locker = new object();
    }
}
