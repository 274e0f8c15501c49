/*
 * Stores one named property value for persistence and reports the runtime type of that value for
 * registration. RegisterTypes skips null and string values; the protected overload also skips
 * primitive types and adds any other type to the shared dictionary keyed by its hash code, so a
 * repeated type is added once.
 */
using System.IO;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework.Persistence
{
    public class PropertyData : PersistenceObject
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private object _value;

        public object Value
        {
            get { return _value; }
            set { this._value = value; }
        }

        #region Static Methods

        public new static PropertyData FromStream(Stream stream)
        {
            return PersistenceObject.FromStream<PropertyData>(stream);
        }

        /// <summary>
        /// Returns a deserialized PropertyData instance using the specified Xml string.
        /// </summary>
        public new static PropertyData FromXml(string xml)
        {
            return PersistenceObject.FromXml<PropertyData>(xml);
        }

        /// <summary>
        /// Returns a deserialized PropertyData instance using the specified Json string.
        /// </summary>
        public new static PropertyData FromJson(string json)
        {
            return PersistenceObject.FromJson<PropertyData>(json);
        }

        #endregion // Static Methods

        #region Base Overrides

        public override void RegisterTypes(Dictionary<int, System.Type> typesDictionary)
        {
            if (_value == null || _value is string)
            {
                return;
            }
            RegisterTypes(typesDictionary, _value);
        }

        protected virtual void RegisterTypes(Dictionary<int, System.Type> typesDictionary, object obj)
        {
            if (obj == null || obj is string)
            {
                return;
            }
            // The runtime type is used: an int value returns early because Int32 is primitive,
            // while a DateTime or decimal is not primitive and gets registered.
            System.Type type = obj.GetType();
            if (type.IsPrimitive)
            {
                return;
            }
            // Add throws on a duplicate key, so the check lets many properties with the same value
            // type share the dictionary.
            if (!typesDictionary.ContainsKey(type.GetHashCode()))
            {
                typesDictionary.Add(type.GetHashCode(), type);
            }
        }

        #endregion // Base Overrides
    }
}
