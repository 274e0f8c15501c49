/*
 * Holds the saved state of one control as a tree: its type name, its id, a list of named property
 * values and nested child entries of the same shape. Both lists are created empty on first read,
 * so callers can add to them without null checks. RegisterTypes walks the tree depth first,
 * letting each property and then each child add the runtime types of its values to one shared
 * dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Web;
using System.Web.Script.Serialization;

namespace Infragistics.Web.UI.Framework.Persistence
{
    public class ControlData : PersistenceObject
    {
        private string _controlTypeName;

        public string ControlTypeName
        {
            get { return _controlTypeName; }
            set { _controlTypeName = value; }
        }

        private string _controlId;

        public string ControlId
        {
            get { return _controlId; }
            set { _controlId = value; }
        }

        private List<PropertyData> _properties;

        public List<PropertyData> Properties
        {
            get
            {
                // Created on first read; assigning null makes the next read create a fresh empty
                // list.
                if (_properties == null)
                {
                    _properties = new List<PropertyData>();
                }
                return _properties;
            }
            set { _properties = value; }
        }

        /// <summary>
        /// Reads the field rather than the ChildControls property, so checking does not create an
        /// empty list; it is left out of XML and JSON output because it is derived.
        /// </summary>
        [XmlIgnore]
        [ScriptIgnore]
        public bool HasChildControls
        {
            get
            {
                return _childControls != null && _childControls.Count > 0;
            }
        }

        private List<ControlData> _childControls;

        public List<ControlData> ChildControls
        {
            get
            {
                if (_childControls == null)
                {
                    _childControls = new List<ControlData>();
                }
                return _childControls;
            }
            set { _childControls = value; }
        }

        /// <summary>
        /// Returns the first direct child whose ControlId equals id by case-sensitive ordinal
        /// comparison; grandchildren are not searched, and null means no match.
        /// </summary>
        public ControlData GetChildControlById(string id)
        {
            if (this.ChildControls == null || this.ChildControls.Count == 0)
            {
                return null;
            }
            foreach (ControlData childControlData in this.ChildControls)
            {
                if (childControlData.ControlId == id)
                {
                    return childControlData;
                }
            }
            return null;
        }


        #region Static Methods

        /// <summary>
        /// The new modifier hides the base member, so callers get a ControlData back without a
        /// cast.
        /// </summary>
        public new static ControlData FromStream(Stream stream)
        {
            return PersistenceObject.FromStream<ControlData>(stream);
        }

        public new static ControlData FromXml(string xml)
        {
            return PersistenceObject.FromXml<ControlData>(xml);
        }

        public new static ControlData FromJson(string json)
        {
            return PersistenceObject.FromJson<ControlData>(json);
        }

        #endregion // Static Methods

        #region Base Overrides

        /// <summary>
        /// Properties register before children; an entry with no properties or children registers
        /// nothing.
        /// </summary>
        public override void RegisterTypes(Dictionary<int, System.Type> typesDictionary)
        {
            foreach (PropertyData propertyData in this.Properties)
            {
                propertyData.RegisterTypes(typesDictionary);
            }
            foreach (ControlData childControlData in this.ChildControls)
            {
                childControlData.RegisterTypes(typesDictionary);
            }
        }

        #endregion // Base Overrides
    }
}
