/*
 * Holds a list of system settings and a list of user field mappings, and turns them into an XML
 * string and back. WriteToXml builds a PSServiceConfiguration element with a Settings child and a
 * UserFieldMappings child. LoadData expects that same element shape and replaces both lists from
 * it. DATETIME settings are written as milliseconds since DateTime.MinValue and turned back into a
 * date string when loaded. Only INTEGER settings keep their MinValue and MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PRILETOR.LWPSServiceConfiguration
{
    public class PSConfiguration
    {
        public List<SystemSetting> SystemSettingList { get; set; }
        public List<UserField> UserFieldList { get; set; }

        /// <summary>
        /// Starts both lists empty, so WriteToXml called before LoadData gives empty Settings and
        /// UserFieldMappings elements.
        /// </summary>
        public PSConfiguration()
        {
            SystemSettingList = new List<SystemSetting>();
            UserFieldList = new List<UserField>();
        }

        public string WriteToXml()
        {
            XElement xelementPSServiceConfiguration = new XElement("PSServiceConfiguration");
            try
            {
                // Each setting always gets all six attributes. Settings that are not INTEGER get
                // empty MinValue and MaxValue, which LoadData reads back as 0.
                XElement xelementSettings = new XElement("Settings",
                    from e in SystemSettingList
                    select new XElement("Setting",
                        new XAttribute("Key", e.Key), new XAttribute("Value",e.SettingDataType.ToUpperInvariant().Equals("DATETIME") ? ConvertDateTimeToMilliSeconds(e.KeyValue) : e.KeyValue),new XAttribute("MinValue",e.SettingDataType.ToUpperInvariant().Equals("INTEGER")?Convert.ToString(e.MinValue):string.Empty), new XAttribute("MaxValue",e.SettingDataType.ToUpperInvariant().Equals("INTEGER") ? Convert.ToString(e.MaxValue) : string.Empty),
                        new XAttribute("SettingDataType", e.SettingDataType), new XAttribute("ToolTip",e.ToolTip)));

                // The booleans are written through XAttribute as "true" or "false", and LoadData
                // parses them back with Convert.ToBoolean.
                XElement xelementUserFieldMapping = new XElement("UserFieldMappings",
                    from userField in UserFieldList
                    select new XElement("UserField",
                        new XAttribute("Name", userField.Name), new XAttribute("MappedField", userField.MappedField), new XAttribute("DisplayName", userField.DisplayName),
                        new XAttribute("IsCombo", userField.IsComboBox), new XAttribute("IsRequired", userField.IsRequired)));

                // Settings is added before UserFieldMappings, so it comes first in the output.
                // LoadData finds both by name, not by position.
                xelementPSServiceConfiguration.Add(xelementSettings);
                xelementPSServiceConfiguration.Add(xelementUserFieldMapping);
            }
            catch
            {
                throw;
            }
            return xelementPSServiceConfiguration.ToString();
        }
        private string ConvertDateTimeToMilliSeconds(string keyvalue)
        {
            try
            {
                // A null or empty value is returned unchanged, so an empty DATETIME setting stays
                // empty.
                if (!string.IsNullOrEmpty(keyvalue))
                {
                    // Measures the time since DateTime.MinValue, for example "0001-01-02" gives
                    // one day, so the result is "86400000". The date is parsed with the current
                    // culture.
                    TimeSpan milliSecondsTimeSpan = Convert.ToDateTime(keyvalue).Subtract(DateTime.MinValue);
                    keyvalue = Convert.ToString(milliSecondsTimeSpan.TotalMilliseconds);
                }
            }
            catch
            {
                throw;
            }
            return keyvalue;
        }
        private string ConvertMilliSecondsToDateTime(string keyvalue)
        {
            try
            {
                if (!string.IsNullOrEmpty(keyvalue))
                {
                    DateTime date = DateTime.MinValue;
                    // Reverses the write step, so "86400000" becomes midnight on 2 January of year
                    // 1. ToString uses the current culture's format, so the text can differ from
                    // the value first stored.
                    keyvalue = date.AddMilliseconds(Convert.ToDouble(keyvalue)).ToString();

                }
            }
            catch
            {
                throw;
            }
            return keyvalue;
        }
        

        public void LoadData(XElement xelement)
        {
            try
            {
                // A null element leaves both lists as they are.
                if (xelement != null)
                {
                    // Builds new lists, so earlier entries are dropped, not merged. A missing
                    // Settings element or missing attribute makes .Value run on null and throw
                    // NullReferenceException, and a non-numeric MinValue or MaxValue makes
                    // Convert.ToInt32 throw.
                    SystemSettingList = (from e in xelement.Element("Settings").Elements("Setting")
                                         select new SystemSetting
                                         {
                                             // RawKeyValue keeps the Value attribute as stored, so
                                             // DATETIME settings keep their millisecond text there
                                             // while KeyValue holds the converted date.
                                             SettingDataType = e.Attribute("SettingDataType").Value,
                                             Key = e.Attribute("Key").Value,
                                             RawKeyValue = e.Attribute("Value").Value,
                                             KeyValue = e.Attribute("SettingDataType").Value.ToUpperInvariant().Equals("DATETIME") ? ConvertMilliSecondsToDateTime(e.Attribute("Value").Value) : e.Attribute("Value").Value,
                                             MinValue=string.IsNullOrEmpty(e.Attribute("MinValue").Value)?0:Convert.ToInt32(e.Attribute("MinValue").Value),
                                             MaxValue = string.IsNullOrEmpty(e.Attribute("MaxValue").Value) ? 0 : Convert.ToInt32 (e.Attribute("MaxValue").Value),
                                             ToolTip = e.Attribute("ToolTip").Value
                                         }).ToList();

                    // Every UserField must have all five attributes, and IsCombo and IsRequired
                    // must parse as booleans, or loading stops with an exception.
                    UserFieldList = (from e in xelement.Element("UserFieldMappings").Elements("UserField")
                                     select new UserField
                                     {
                                         Name = e.Attribute("Name").Value,
                                         MappedField = e.Attribute("MappedField").Value,
                                         DisplayName = e.Attribute("DisplayName").Value,
                                         IsComboBox = Convert.ToBoolean(e.Attribute("IsCombo").Value),
                                         IsRequired = Convert.ToBoolean(e.Attribute("IsRequired").Value)
                                     }).ToList();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
