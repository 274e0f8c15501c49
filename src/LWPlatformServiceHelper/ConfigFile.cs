/*
 * Rewrites the running application's own configuration file so its connectionStrings section lists
 * the databases returned by BuildConnecionStrings.GetConnectionStrings. SetValue first calls
 * SetInitialConnection, which ensures a configSections element exists and replaces
 * connectionStrings with a single SYSCONFIGCS entry. SetValue then removes that section and
 * rebuilds it from the returned table, and it adds exceptionManagement, its section declaration
 * and a runtime probing element when they are missing. Each stage loads the file from disk, edits
 * it with XmlDocument, saves it and calls ConfigurationManager.RefreshSection so later reads see
 * the new content. Both methods log failures to the database and return false.
 */
#region Namespace
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Xml;
using LWPlatform;

#endregion

namespace LWPlatformServiceHelper
{
    /// <summary>
    /// Holds no state; every call reads and writes the configuration file named by the current
    /// AppDomain's setup information.
    /// </summary>
    public class ConfigFile
    {
        /// <summary>
        /// Set value into App.Config (Connection String property)
        /// </summary>
        /// <returns>Boolean flag</returns>
        public bool SetValue()
        {
            BuildConnecionStrings buildConnectionString;
            DataTable xDatatable;
            try
            {
                // Its boolean result is not checked, so SetValue continues even when the initial
                // write failed and was logged.
                SetInitialConnection();

                buildConnectionString = new BuildConnecionStrings();
                // Null when the registry read failed; the foreach below then throws and the catch
                // returns false, by which time the saved file no longer has a connectionStrings
                // element.
                xDatatable = buildConnectionString.GetConnectionStrings();

                //Write the registry connection string and all database into config file
                FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                doc.XmlResolver = null;
                doc.Load(fileInfo.FullName);
                //delete existing connection before write, because write again
                XmlNode nodeToFind = doc.SelectSingleNode("/configuration/connectionStrings/add[@name='SYSCONFIGCS']");
                if (nodeToFind != null)
                {
                    XmlNode nodeToDelete = nodeToFind.ParentNode.ParentNode;
                    nodeToDelete.RemoveChild(nodeToFind.ParentNode);
                    doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    // RefreshSection makes the next ConfigurationManager read of connectionStrings
                    // reload it from disk instead of using the cached copy.
                    ConfigurationManager.RefreshSection("connectionStrings");
                    nodeToDelete = null;
                }
                nodeToFind = null;

                //delete connection strings tag before write
                XmlDocument doc1 = new XmlDocument();
                doc1.XmlResolver = null;
                // Reloaded from disk so it reflects the save above; any connectionStrings element
                // still present, such as one without SYSCONFIGCS, is removed here, so only one is
                // ever written.
                doc1.Load(fileInfo.FullName);
                XmlNode nodeToFind1 = doc1.SelectSingleNode("/configuration/connectionStrings");
                if (nodeToFind1 != null)
                {
                    XmlNode nodeToDelete = nodeToFind1.ParentNode;
                    nodeToDelete.RemoveChild(nodeToFind1);
                    doc1.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    ConfigurationManager.RefreshSection("connectionStrings");
                    nodeToDelete = null;
                }


                // Created through doc1 so the new elements belong to the document they are
                // inserted into.
                XmlElement elemBase = doc1.CreateElement("connectionStrings");

                //write the datatable into connection string of app.config

                foreach (DataRow dr in xDatatable.Rows)
                {
                    // One add element per table row, in table order: SYSCONFIGCS, LWI18NRES, then
                    // the registry databases.
                    XmlElement xBuildFromRegistry = doc1.CreateElement("add");

                    XmlAttribute xBuildFromRegistryArrtibute1 = doc1.CreateAttribute("name");
                    xBuildFromRegistryArrtibute1.Value = dr["name"].ToString();
                    xBuildFromRegistry.SetAttributeNode(xBuildFromRegistryArrtibute1);

                    XmlAttribute xBuildFromRegistryArrtibute2 = doc1.CreateAttribute("connectionString");
                    xBuildFromRegistryArrtibute2.Value = dr["connectionString"].ToString();
                    xBuildFromRegistry.SetAttributeNode(xBuildFromRegistryArrtibute2);

                    XmlAttribute xBuildFromRegistryArrtibute3 = doc1.CreateAttribute("providerName");
                    xBuildFromRegistryArrtibute3.Value = dr["providerName"].ToString();
                    xBuildFromRegistry.SetAttributeNode(xBuildFromRegistryArrtibute3);

                    // The rebuilt section is then appended as the last child of the configuration
                    // root, so it now follows any element that used to come after it.
                    elemBase.AppendChild(xBuildFromRegistry);
                    xBuildFromRegistry = null;
                    xBuildFromRegistryArrtibute1 = null;
                    xBuildFromRegistryArrtibute2 = null;
                    xBuildFromRegistryArrtibute3 = null;
                }

                //Insert the connection string tag into app.config
                doc1.DocumentElement.InsertAfter(elemBase, doc1.DocumentElement.LastChild);
                elemBase = null;

                //add <exceptionManagement tag if not found
                XmlNode exceptionManagementNodeToFind = doc1.SelectSingleNode("/configuration/exceptionManagement");
                // Added only when absent, so an existing exceptionManagement element and its
                // publishers stay untouched.
                if (exceptionManagementNodeToFind == null)
                {
                    XmlElement xExceptionManagement = doc1.CreateElement("exceptionManagement");
                    XmlAttribute xExceptionManagementAttribute = doc1.CreateAttribute("mode");
                    xExceptionManagementAttribute.Value = "on";
                    xExceptionManagement.SetAttributeNode(xExceptionManagementAttribute);

                    // The publisher names type ExceptionXMLPublisher in assembly LWBusinessLayer,
                    // includes every exception through the * pattern and sets the format to xml.
                    XmlElement xExceptionManagementPublisher = doc1.CreateElement("publisher");
                    XmlAttribute xExceptionManagementPublisherAttribute0 = doc1.CreateAttribute("assembly");
                    xExceptionManagementPublisherAttribute0.Value = "LWBusinessLayer";
                    xExceptionManagementPublisher.SetAttributeNode(xExceptionManagementPublisherAttribute0);
                    XmlAttribute xExceptionManagementPublisherAttribute = doc1.CreateAttribute("type");
                    xExceptionManagementPublisherAttribute.Value = "LWBusinessLayer.ExceptionXMLPublisher";
                    xExceptionManagementPublisher.SetAttributeNode(xExceptionManagementPublisherAttribute);
                    XmlAttribute xExceptionManagementPublisherAttribute1 = doc1.CreateAttribute("include");
                    xExceptionManagementPublisherAttribute1.Value = "*";
                    xExceptionManagementPublisher.SetAttributeNode(xExceptionManagementPublisherAttribute1);
                    XmlAttribute xExceptionManagementPublisherAttribute2 = doc1.CreateAttribute("exceptionFormat");
                    xExceptionManagementPublisherAttribute2.Value = "xml";
                    xExceptionManagementPublisher.SetAttributeNode(xExceptionManagementPublisherAttribute2);
                    xExceptionManagement.AppendChild(xExceptionManagementPublisher);

                    //Insert the exception management tag                    
                    doc1.DocumentElement.InsertAfter(xExceptionManagement, doc1.DocumentElement.LastChild);
                    xExceptionManagement = null;
                    xExceptionManagementAttribute = null;
                    xExceptionManagementPublisher = null;
                    xExceptionManagementPublisherAttribute = null;
                    xExceptionManagementPublisherAttribute0 = null;
                    xExceptionManagementPublisherAttribute1 = null;
                    xExceptionManagementPublisherAttribute2 = null;

                }

                exceptionManagementNodeToFind = null;

                //add <exceptionManagement tag in sections if not found
                XmlNode exceptionManagementsectionNodeToFind = doc1.SelectSingleNode("/configuration/configSections/section[@name='exceptionManagement']");
                // The section declaration lets the configuration system accept the
                // exceptionManagement element; it is added only if no section with that name
                // exists.
                if (exceptionManagementsectionNodeToFind == null)
                {
                    XmlElement xExceptionManagementSection = doc1.CreateElement("section");
                    XmlAttribute xExceptionManagementSectionAttribute1 = doc1.CreateAttribute("name");
                    xExceptionManagementSectionAttribute1.Value = "exceptionManagement";
                    xExceptionManagementSection.SetAttributeNode(xExceptionManagementSectionAttribute1);
                    XmlAttribute xExceptionManagementSectionAttribute2 = doc1.CreateAttribute("type");
                    xExceptionManagementSectionAttribute2.Value = "LWBusinessLayer.ExceptionManagerSectionHandler,LWBusinessLayer";
                    xExceptionManagementSection.SetAttributeNode(xExceptionManagementSectionAttribute2);
                    //Insert the exception management section tag

                    XmlNode ConfigSectionsNodeToFind = doc1.SelectSingleNode("/configuration/configSections");
                    // Relies on configSections existing, which SetInitialConnection ensures when
                    // it succeeds; if it is absent, AppendChild on null throws and SetValue
                    // returns false.
                    ConfigSectionsNodeToFind.AppendChild(xExceptionManagementSection);

                    xExceptionManagementSection = null;
                    xExceptionManagementSectionAttribute1 = null;
                    xExceptionManagementSectionAttribute2 = null;
                    ConfigSectionsNodeToFind = null;
                }
                exceptionManagementsectionNodeToFind = null;

                // Added only when no runtime element exists; an existing one keeps its own probing
                // settings.
                XmlNode nodeToFindRuntimetag = doc1.SelectSingleNode("/configuration/runtime");
                if (nodeToFindRuntimetag == null)
                {
                    XmlElement runTime = doc1.CreateElement("runtime");
                    XmlElement xBuildRuntime = doc1.CreateElement("assemblyBinding", "urn:schemas-microsoft-com:asm.v1");
                    XmlAttribute xRuntimeAttribute1 = doc1.CreateAttribute("xmlns");
                    // The assemblyBinding element needs this namespace for the runtime to read it;
                    // the element is created in that namespace and the xmlns attribute matches it.
                    xRuntimeAttribute1.Value = "urn:schemas-microsoft-com:asm.v1";
                    xBuildRuntime.SetAttributeNode(xRuntimeAttribute1);
                    XmlElement xBuildprobingpath = doc1.CreateElement("probing", "urn:schemas-microsoft-com:asm.v1");
                    XmlAttribute xbuildProbingAttribute = doc1.CreateAttribute("privatePath");
                    // Semicolon-separated subdirectories of the application base that the runtime
                    // searches for assemblies.
                    xbuildProbingAttribute.Value = "bin;Release;System";
                    xBuildprobingpath.SetAttributeNode(xbuildProbingAttribute);
                    xBuildRuntime.AppendChild(xBuildprobingpath);
                    runTime.AppendChild(xBuildRuntime);

                    //Insert the Runtime Section
                    doc1.DocumentElement.InsertAfter(runTime, doc1.DocumentElement.LastChild);
                    // This save writes the runtime element at once, and the final save below
                    // writes the whole document again either way.
                    doc1.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    ConfigurationManager.RefreshSection("runtime");
                    runTime = null;
                    xBuildRuntime = null;
                    xRuntimeAttribute1 = null;
                    xBuildprobingpath = null;
                    xbuildProbingAttribute = null;
                }
                nodeToFindRuntimetag = null;

                //complete write the changes into file
                doc1.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                // Refreshes the sections this method changed; runtime is refreshed only when it
                // was added above.
                ConfigurationManager.RefreshSection("configSections");
                ConfigurationManager.RefreshSection("connectionStrings");
                ConfigurationManager.RefreshSection("exceptionManagement");
                buildConnectionString = null;
                doc1 = null;
                doc = null;

                // True means the file was written; it says nothing about how many databases the
                // registry returned.
                return true;
            }
            catch (Exception Ex)
            {
                // Errors go to the database log here, while BuildConnecionStrings logs to file.
                LWPlatform.LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.EXCEPTION.ToString());
                return false;
            }

        }

        /// <summary>
        /// To allow for the connection to LWREGISTRY database which is needed to 
        /// build the connection strings from database to be updated in app.config
        /// </summary>
        /// <returns>Boolean flag</returns>
        private static bool SetInitialConnection()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileInfo.FullName);
                // A missing configSections is created with a dataConfiguration section declaration
                // and prepended, because configSections must be the first child of configuration.
                XmlNode nodeToFind = doc.SelectSingleNode("/configuration/configSections");
                if (nodeToFind == null)
                {
                    XmlElement elemBase = doc.CreateElement("configSections");
                    XmlElement xBuildFromRegistry = doc.CreateElement("section");
                    XmlAttribute xBuildFromRegistryArrtibute1 = doc.CreateAttribute("name");
                    xBuildFromRegistryArrtibute1.Value = "dataConfiguration";
                    xBuildFromRegistry.SetAttributeNode(xBuildFromRegistryArrtibute1);

                    XmlAttribute xBuildFromRegistryArrtibute2 = doc.CreateAttribute("type");
                    xBuildFromRegistryArrtibute2.Value = "Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings, Microsoft.Practices.EnterpriseLibrary.Data, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null";
                    xBuildFromRegistry.SetAttributeNode(xBuildFromRegistryArrtibute2);

                    elemBase.AppendChild(xBuildFromRegistry);
                    doc.DocumentElement.PrependChild(elemBase);
                    doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    ConfigurationManager.RefreshSection("configSections");
                    elemBase = null;
                    xBuildFromRegistry = null;
                    xBuildFromRegistryArrtibute1 = null;
                    xBuildFromRegistryArrtibute2 = null;
                }

                nodeToFind = null;
                //To allow SYSCONFIGCS in config file with no connection string appended yet
                XmlNode nodeToFind1 = doc.SelectSingleNode("/configuration/connectionStrings/add[@name='SYSCONFIGCS']");
                if (nodeToFind1 != null)
                {
                    XmlNode nodeToDelete = nodeToFind1.ParentNode.ParentNode;
                    nodeToDelete.RemoveChild(nodeToFind1.ParentNode);
                    doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    ConfigurationManager.RefreshSection("connectionStrings");
                    nodeToDelete = null;
                }
                nodeToFind1 = null;

                XmlDocument doc1 = new XmlDocument();
                doc1.XmlResolver = null;
                // Loaded from the saved file, so doc1 includes the configSections and removal
                // changes made through doc.
                doc1.Load(fileInfo.FullName);
                // Any remaining connectionStrings element, with or without SYSCONFIGCS, is
                // removed, so exactly one is written below.
                XmlNode nodeToFind2 = doc1.SelectSingleNode("/configuration/connectionStrings");
                if (nodeToFind2 != null)
                {
                    XmlNode nodeToDelete = nodeToFind2.ParentNode;
                    nodeToDelete.RemoveChild(nodeToFind2);
                    doc1.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    ConfigurationManager.RefreshSection("connectionStrings");
                    nodeToDelete = null;
                }
                // The new section holds only SYSCONFIGCS, pointing at the system configuration
                // database with the same Jet provider string that BuildConnecionStrings uses.
                XmlElement elemBase1 = doc1.CreateElement("connectionStrings");
                XmlElement xBuildFromRegistry2 = doc1.CreateElement("add");
                XmlAttribute xBuildFromRegistry2Arrtibute1 = doc1.CreateAttribute("name");
                xBuildFromRegistry2Arrtibute1.Value = "SYSCONFIGCS";
                xBuildFromRegistry2.SetAttributeNode(xBuildFromRegistry2Arrtibute1);

                XmlAttribute xBuildFromRegistry2Arrtibute2 = doc1.CreateAttribute("connectionString");
                xBuildFromRegistry2Arrtibute2.Value = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppSpec.SYSCFGFilePath;
                xBuildFromRegistry2.SetAttributeNode(xBuildFromRegistry2Arrtibute2);

                XmlAttribute xBuildFromRegistry2Arrtibute3 = doc1.CreateAttribute("providerName");
                xBuildFromRegistry2Arrtibute3.Value = "System.Data.OleDb";
                xBuildFromRegistry2.SetAttributeNode(xBuildFromRegistry2Arrtibute3);

                elemBase1.AppendChild(xBuildFromRegistry2);
                // Appended as the last child of configuration and saved, so the file holds this
                // single connection until SetValue replaces it.
                doc1.DocumentElement.InsertAfter(elemBase1, doc1.DocumentElement.LastChild);
                doc1.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                ConfigurationManager.RefreshSection("connectionStrings");

                fileInfo = null;
                doc = null;
                doc1 = null;
                nodeToFind2 = null;
                elemBase1 = null;
                xBuildFromRegistry2 = null;
                xBuildFromRegistry2Arrtibute1 = null;
                xBuildFromRegistry2Arrtibute2 = null;
                xBuildFromRegistry2Arrtibute3 = null;
                return true;
            }
            catch (Exception Ex)
            {
                // Logged and reported as false, though SetValue ignores that result.
                LWPlatform.LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.EXCEPTION.ToString());
                return false;
            }
        }


    }
}
