/*
 * Top-level container for saved control state: a list of ControlData entries plus a creation time.
 * Type registration fans out to each control, which covers its properties and children in turn, so
 * one dictionary gathers the types of the whole tree.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Web.Script.Serialization;


namespace Infragistics.Web.UI.Framework.Persistence
{
    public class PersistenceData : PersistenceObject
    {
        private List<ControlData> _controls;

        public List<ControlData> Controls
        {
            get
            {
                // Created on first read, so a new instance starts with an empty list that can be
                // added to directly.
                if (_controls == null)
                {
                    _controls = new List<ControlData>();
                }
                return _controls;
            }
            set { _controls = value; }
        }

        /// <summary>
        /// Set to the local time when the instance is built; assigning DateCreated replaces it with
        /// the stored value.
        /// </summary>
        private System.DateTime _dateCreated = System.DateTime.Now;

        public System.DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }


        #region Static Methods

        public new static PersistenceData FromStream(Stream stream)
        {
            return PersistenceObject.FromStream<PersistenceData>(stream);
        }

        public new static PersistenceData FromXml(string xml)
        {
            return PersistenceObject.FromXml<PersistenceData>(xml);
        }

        public new static PersistenceData FromJson(string json)
        {
            return PersistenceObject.FromJson<PersistenceData>(json);
        }

        #endregion // Static Methods

        #region Base Overrides

        public override void RegisterTypes(Dictionary<int, System.Type> typesDictionary)
        {
            foreach (ControlData controlData in this.Controls)
            {
                controlData.RegisterTypes(typesDictionary);
            }
        }
        
        #endregion // Base Overrides
    }
}
