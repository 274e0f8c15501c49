/*
 * Loads an XML configuration file into a shared XmlDocument and finds web.config files across the
 * projects of an EnvDTE solution. LoadConfig parses the file into xmlDoc, and updateConfigSections
 * then reads and edits that same document, so it must run after a successful load.
 * getConfigFilePaths walks every project's top-level items through applicationObject and fills
 * ProjectList with ProjectItem entries. An entry is marked active when its project also contains
 * the document being edited.
 */
using System;
using System.Xml;
using System.Collections;
using System.Configuration;

namespace Infragistics.Web.UI.Framework.AppStyling
{
	/// <summary>
	/// Loads a project's configuration file and locates the configuration files of the solution's projects.
	/// </summary>
	class SaveConfigSettings
	{
		/// <summary>
		/// Parsed tree kept by LoadConfig; updateConfigSections reads and edits this instance.
		/// </summary>
		private XmlDocument xmlDoc;
        /// <summary>
        /// Automation root whose Solution.Projects getConfigFilePaths enumerates.
        /// </summary>
        private EnvDTE._DTE applicationObject;

		public SaveConfigSettings()
		{
		}

		/// <summary>
		/// Filled by getConfigFilePaths with ProjectItem entries for projects holding a web.config;
		/// cleared at the start of each scan.
		/// </summary>
		internal System.Collections.ArrayList ProjectList = new System.Collections.ArrayList();

		#region LoadConfig Methods
		/// <summary>
		/// Returns false when the file cannot be opened or parsed; the parsed document itself stays
		/// in xmlDoc for later edits.
		/// </summary>
		public bool LoadConfig(System.String uri)
		{
			XmlTextReader reader = null;
			bool retVal = true;

		    try
		    {                
				reader = new XmlTextReader(uri);
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched during Load.
				reader.XmlResolver = null;
				// Whitespace nodes are kept in the loaded tree, so its layout survives any later
				// save.
				reader.WhitespaceHandling = WhitespaceHandling.All;
				xmlDoc = new XmlDocument();
				xmlDoc.Load(reader);
				reader.Close();
            }
            catch(System.Exception) {
				retVal = false;
            }
			finally 
			{
				// The finally block also closes the reader when Load throws before the Close in
				// the try block is reached.
				if (reader != null) 
				{
					reader.Close();
					reader = null;
				}
			}
            // Exceptions from this lookup are swallowed, so the return value reflects only whether
            // the load succeeded.
            try
            {
                //locate the configuration section
                System.Xml.XmlNode infragisticsSection = xmlDoc.SelectSingleNode("//infragistics.web");
            }
            catch (System.Exception)
            {
            }

			return retVal;
		}

        /// <summary>
        /// Ensures the configuration root has a configSections element and a section entry for the
        /// configuration section named below, creating whichever is missing. A document without a
        /// configuration element is left unchanged. The configuration and configSections lookups
        /// use the field, while the section list and new elements use the parameter, so callers
        /// pass the loaded document itself.
        /// </summary>
        private void updateConfigSections(XmlDocument xmlDoc)
        {
            bool bConfigSections = false;
            bool bInfragSection = false;

            System.Xml.XmlNode configSection = this.xmlDoc.SelectSingleNode("//configuration");

            if (configSection == null)
                return;

            //find the infragitics section in config sections
            System.Xml.XmlNode configSections = this.xmlDoc.SelectSingleNode("//configuration/configSections");
            System.Xml.XmlNodeList sections = xmlDoc.SelectNodes("//configuration/configSections/section");

            if (configSections != null && sections != null)
            {
                bConfigSections = true;
            }

            if (sections != null && sections.Count > 0)
            {
                foreach (System.Xml.XmlNode item in sections)
                {
                    // Assumes every section element carries a name attribute.
                    if (item.Attributes["name"].Value == "infragistics.web")
                    {
                        bInfragSection = true;
                    }
                }
            }

            if(!bConfigSections)
            {
                //create configSectionNode
                System.Xml.XmlNode ChildConfigSectionNode = configSection.FirstChild;
                // Inserting before the first child puts configSections first under configuration,
                // as the .NET configuration system requires. With no children, InsertBefore with a
                // null reference appends the element.
                configSections = configSection.InsertBefore(xmlDoc.CreateElement("", "configSections", ""), ChildConfigSectionNode);
            }

            if (!bInfragSection)
            {
                //add section into config section
                System.Xml.XmlNode infragSerctionNode = configSections.AppendChild(xmlDoc.CreateElement("", "section", ""));
                // The type registers the framework's single-tag handler, which exposes the
                // element's attributes as key/value pairs.
                infragSerctionNode.Attributes.Append(xmlDoc.CreateAttribute("", "name", "")).Value = "infragistics.web";
                infragSerctionNode.Attributes.Append(xmlDoc.CreateAttribute("", "type", "")).Value = "System.Configuration.SingleTagSectionHandler,System, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds ProjectList from each project's top-level items. A project gives an entry for
        /// each top-level item named web.config, and that entry is marked Active when any item in
        /// the same project matches activeDocument by path, compared case-insensitively.
        /// </summary>
        private void getConfigFilePaths(string activeDocument)
        {
            ProjectList.Clear();
            // One ProjectItem is reused across projects until a web.config gives it a name; see
            // the reset after each project.
            ProjectItem projInfo = new ProjectItem(null, null, null);

            //Getting settings info from solution
            if (null != applicationObject.Solution.Projects)
            {
                foreach (EnvDTE.Project proj in applicationObject.Solution.Projects)
                {
                    EnvDTE.ProjectItems projItems = proj.ProjectItems;

                    if (null != projItems)
                    {
                        foreach (EnvDTE.ProjectItem projItem in projItems)
                        {
                            try
                            {
                                // Exceptions from reading an item's file name are swallowed, so
                                // one unusual item does not stop the scan.
                                if (projItem.Name != null && projItem.get_FileNames(0).ToLower() == activeDocument.ToLower())
                                {
                                    projInfo.Active = true;
                                }
                            }
                            catch (System.Exception)
                            {
                            }

                            // Matched by name only, so any top-level item called web.config, in
                            // any letter case, counts.
                            if (projItem.Name.ToLower() == "web.config")
                            {
                                //project's web.config
                                projInfo.ConfigPath = projItem.get_FileNames(0);

                                string name = proj.FileName;
                                int slashPos = -1;
                                // Strips the project file name to get its folder, e.g.
                                // C:\Sites\Shop\Shop.csproj becomes C:\Sites\Shop. A name with no
                                // backslash after position 0 is kept whole.
                                if ((slashPos = name.LastIndexOf('\\')) > 0)
                                {
                                    name = name.Substring(0, slashPos);
                                }

                                projInfo.ProjectName = proj.Name;
                                projInfo.ProjectPath = name;

                                ProjectList.Add(projInfo);
                            }
                            
                        }
                    }
                    // Once a project has produced an entry, a fresh ProjectItem is started so
                    // later projects do not overwrite it. Otherwise the same object is kept and
                    // only its Active flag is cleared.
                    if (projInfo.ProjectName != null && projInfo.ProjectName.Length > 0)
                    {
                        projInfo = new ProjectItem(null, null, null);
                    }
                    else
                    {
                        projInfo.Active = false;
                    }
                }
            }
        }
	}
}
