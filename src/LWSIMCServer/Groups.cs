/*
 * Holds the loaded groups of one SIMC in memory, found case-insensitively by group ID, and moves
 * them between the database, this list and XML. LoadGroupHeader replaces any copy of a group with
 * a freshly loaded one. The recursive loads and saves walk members of type GROUP, and the detail
 * loads also add members of type SAMPLE to the given Samples. The information saves write headers
 * first and then the samples' pending changes. WriteToXML and LoadFromXML use the same element and
 * attribute names and invariant-culture dates, so a written list reads back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using LWUtilityBase;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// The sample groups of a SIMC. A group's members are samples and other groups; the hierarchy
    /// calls follow the member groups down, the detail calls also add the member samples. The
    /// group rows come from the SIMC data repository, which SIMC loads before calling here.
    /// </summary>
    public class Groups : LWList<Group>, ILWListOperations
    {
        private readonly UserInfo uInfo;
        private readonly Database theConnection;

        public Database TheConnection
        {
            get { return theConnection; }
        }

        private Groups()
        {
        }

        public Groups(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        public override bool IsObjectExist(Group searchObject)
        {
            // Existence is by GroupID only, so a different Group object with the same ID in any
            // letter case counts as present.
            return GetItem(searchObject.GroupID) != null;
        }

        public Group GetItem(string groupID)
        {
            // Returns the first match, or null when there is none; "G1" and "g1" find the same
            // group.
            return list.FirstOrDefault(g => g.GroupID.Equals(groupID, StringComparison.OrdinalIgnoreCase));
        }

        internal void CreateNewGroup(string groupTypeID)
        {
            Group group = new Group(uInfo, theConnection);
            group.CreateNewGroup(groupTypeID);
            // The group joins the list only after CreateNewGroup returns, so a throw there leaves
            // the list unchanged.
            base.Add(group);
        }

        internal Group LoadGroupHeader(string groupID)
        {
            Group group = GetItem(groupID);
            // Removing the old object first keeps one entry per ID. Anyone still holding the old
            // Group object has one the list no longer tracks.
            if (group != null)
                list.Remove(group);
            group = new Group(uInfo, theConnection) { GroupID = groupID };
            group.LoadGroupHeader(groupID);
            // The group is in the list before its members are walked, which is what stops the
            // recursive loads when a member group leads back to it.
            base.Add(group);
            return group;
        }

        internal void LoadGroupHeaders(string groupID)
        {
            Group group = LoadGroupHeader(groupID);
            // Example: A has member group B and B has member group A. Loading A adds A and loads
            // B; B's member A is then found by GetItem and skipped.
            foreach (GroupMember member in group.TheGroupMembers.Where(m => m.MemberType == "GROUP").ToList())
                if (GetItem(member.MemberID) == null)
                    LoadGroupHeaders(member.MemberID);
        }

        internal void LoadGroupDetail(string groupID, Samples samples)
        {
            AddMemberSamples(LoadGroupHeader(groupID), samples);
        }

        internal void LoadGroupDetails(string groupID, Samples samples)
        {
            Group group = LoadGroupHeader(groupID);
            AddMemberSamples(group, samples);
            // A member group already in the list, for instance one loaded earlier, is neither
            // reloaded nor has its samples added.
            foreach (GroupMember member in group.TheGroupMembers.Where(m => m.MemberType == "GROUP").ToList())
                if (GetItem(member.MemberID) == null)
                    LoadGroupDetails(member.MemberID, samples);
        }

        private static void AddMemberSamples(Group group, Samples samples)
        {
            // A sample ID that samples already holds is not added again, so a sample belonging to
            // several groups appears once.
            foreach (GroupMember member in group.TheGroupMembers.Where(m => m.MemberType == "SAMPLE"))
                if (samples.GetItem(member.MemberID) == null)
                    samples.Add(member.MemberID);
        }

        /// <summary>
        /// Inserts a new group header with its lists, or updates a stored one.
        /// </summary>
        internal void SaveGroupHeader(string groupID)
        {
            // An ID that is not in the list is ignored without error.
            Group group = GetItem(groupID);
            if (group == null)
                return;
            if (group.IsExists())
                group.UpdateGroupHeader();
            else
                group.SaveGroupHeader();
        }

        internal void SaveGroupsHeader(string groupID)
        {
            // Starts the recursive save with an empty list of visited group IDs.
            SaveGroupsHeader(groupID, new System.Collections.Generic.List<string>());
        }

        private void SaveGroupsHeader(string groupID, System.Collections.Generic.List<string> saved)
        {
            Group group = GetItem(groupID);
            // The visited list makes a member cycle save each group once and then end. A member
            // group not loaded into this list is skipped, along with its own members.
            if (group == null || saved.Contains(group.GroupID))
                return;
            saved.Add(group.GroupID);
            SaveGroupHeader(groupID);
            foreach (GroupMember member in group.TheGroupMembers.Where(m => m.MemberType == "GROUP"))
                SaveGroupsHeader(member.MemberID, saved);
        }

        internal void SaveGroupInformation(string groupID, Samples samples)
        {
            SaveGroupHeader(groupID);
            samples.SaveChangesToDatabase();
        }

        internal void SaveGroupsInformation(string groupID, Samples samples)
        {
            // Only groups reachable through loaded member groups are saved. The whole Samples
            // object is then asked to save, not only the members of these groups.
            SaveGroupsHeader(groupID);
            samples.SaveChangesToDatabase();
        }

        public XElement WriteToXML()
        {
            // Each GROUP element carries the header as attributes and the member, parameter,
            // comment, form, mail and document lists as child elements that those lists write.
            // Dates use the invariant culture so LoadFromXML reads them back on any machine.
            return new XElement("GROUPS",
                from theGroup in list
                select new XElement("GROUP",
                    new XAttribute("GROUPID", theGroup.GroupID),
                    new XAttribute("GRPTYPE", theGroup.GroupType),
                    new XAttribute("TITLE", theGroup.GroupTitle),
                    new XAttribute("CREATEDATE", theGroup.CreateDate.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("CREATEDBY", theGroup.CreatedBy),
                    new XAttribute("CURRENT_STATE", theGroup.CurrentState),
                    new XAttribute("MODUSER", theGroup.ModUser),
                    new XAttribute("MODDATE", theGroup.ModDate.ToString(CultureInfo.InvariantCulture)),
                    theGroup.TheGroupMembers.WriteToXML(),
                    theGroup.TheGroupParams.WriteToXML(),
                    theGroup.TheComments.WriteToXML(),
                    theGroup.GroupSIForms.WriteToXML(),
                    theGroup.TheMailListAddresses.WriteToXML(),
                    theGroup.TheDocumentObjects.WriteToXML()));
        }

        /// <summary>
        /// Takes the GROUPS element itself; null leaves the list as it is.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            if (ele == null)
                return false;
            // Clear raises onListClear before any group is read. A missing CREATEDATE or MODDATE
            // attribute makes DateTime.Parse throw, leaving the list with the groups read so far.
            Clear();
            foreach (XElement groupEle in ele.Elements("GROUP"))
            {
                string groupID = (string)groupEle.Attribute("GROUPID");
                // The document list is built here with the group's ID and is then filled from the
                // same element as the other lists.
                Group group = new Group(uInfo, theConnection)
                {
                    GroupID = groupID,
                    GroupType = (string)groupEle.Attribute("GRPTYPE"),
                    GroupTitle = (string)groupEle.Attribute("TITLE"),
                    CreateDate = DateTime.Parse((string)groupEle.Attribute("CREATEDATE"), CultureInfo.InvariantCulture),
                    CreatedBy = (string)groupEle.Attribute("CREATEDBY"),
                    CurrentState = (string)groupEle.Attribute("CURRENT_STATE"),
                    ModUser = (string)groupEle.Attribute("MODUSER"),
                    ModDate = DateTime.Parse((string)groupEle.Attribute("MODDATE"), CultureInfo.InvariantCulture),
                    TheDocumentObjects = new DocumentObjects(ObjectType.Group, groupID, string.Empty, uInfo, theConnection)
                };
                // Each child list is handed the whole GROUP element, not its own child element.
                group.TheGroupMembers.LoadFromXML(groupEle);
                group.TheGroupParams.LoadFromXML(groupEle);
                group.TheComments.LoadFromXML(groupEle);
                group.GroupSIForms.LoadFromXML(groupEle);
                group.TheMailListAddresses.LoadFromXML(groupEle);
                group.TheDocumentObjects.LoadFromXML(groupEle);
                base.Add(group);
            }
            return true;
        }
    }
}
