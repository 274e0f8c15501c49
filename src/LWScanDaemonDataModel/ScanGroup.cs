/*
 * Holds a named group of scan targets with its post-cycle program settings and audit fields, and
 * converts it to and from an XML string. LoadFromXml fills this instance from a ScanGroup element.
 * SaveToXml builds the same element layout from the group passed to it, not from this instance.
 * CreateDeepCopy returns a copy whose target list and targets can be edited without touching the
 * source. The XML covers only the name, description, wait duration, post-cycle fields and targets;
 * neither XML method reads or writes the created and modified fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;

namespace LWScanDaemonDataModel
{
    [Serializable]
    public class ScanGroup
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Kept as the raw text of the WaitDuration element; no parsing or unit is applied here.
        /// </summary>
        public string WaitDuration { get; set; }
        public string PostCycleProgram { get; set; }
        public string PostCycleProgramParameters { get; set; }
        /// <summary>
        /// LoadFromXml sets this to a new list, and a deep copy replaces it with a new list.
        /// SaveToXml enumerates it, so it must not be null when saving.
        /// </summary>
        public List<ScanTarget> TheScanTargets { get; set; }
        /// <summary>
        /// The created and modified fields pass into a deep copy through MemberwiseClone but are
        /// not part of the XML form.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Expects a root holding Name, Description, PostCycleProg, PostCycleProgParams,
        /// WaitDuration and ScanTargets elements, looked up by name so their order does not matter.
        /// A missing element makes Element return null and the Value access throw, and boolean text
        /// that Convert.ToBoolean cannot parse also throws; either exception propagates.
        /// </summary>
        public void LoadFromXml(string scanGroupXml)
        {
            // Reset first, so a parse failure leaves an empty target list, while fields assigned
            // before the failure keep their new values.
            TheScanTargets = new List<ScanTarget>();

            try
            {
                XElement root = XElement.Parse(scanGroupXml);

                Name = root.Element("Name").Value;
                Description = root.Element("Description").Value;
                PostCycleProgram = root.Element("PostCycleProg").Value; 
                PostCycleProgramParameters = root.Element("PostCycleProgParams").Value; 
                WaitDuration = root.Element("WaitDuration").Value;

                // Each ScanTarget child becomes one target in document order, e.g. three children
                // give a list of three. An empty ScanTargets element gives an empty list.
                TheScanTargets = (from element in root.Element("ScanTargets").Elements("ScanTarget")
                                  select new ScanTarget()
                                      {
                                          // Some element names differ from the property names:
                                          // MoveCopyFolder, PostProcessingProg and
                                          // PostProcessingProgParams map to MoveOrCopyFolder,
                                          // PostProcessingProgram and
                                          // PostProcessingProgramParameters, and these must stay
                                          // in step with SaveToXml.
                                          Process = element.Element("Process").Value,
                                          ScannedFolder = element.Element("ScannedFolder").Value,
                                          FilePattern = element.Element("FilePattern").Value,
                                          InstrumentType= element.Element("InstrumentType").Value, 
                                          AddTests = Convert.ToBoolean(element.Element("AddTests").Value, System.Globalization.CultureInfo.CurrentCulture),
                                          ChangeResults = Convert.ToBoolean(element.Element("ChangeResults").Value, System.Globalization.CultureInfo.CurrentCulture),
                                          RenameRule = element.Element("RenameRule").Value,
                                          FileDisposition = element.Element("FileDisposition").Value,
                                          MoveOrCopyFolder = element.Element("MoveCopyFolder").Value,
                                          PostProcessingProgram = element.Element("PostProcessingProg").Value,
                                          PostProcessingProgramParameters = element.Element("PostProcessingProgParams").Value,                                         
                                          Enabled = Convert.ToBoolean(element.Element("Enabled").Value, System.Globalization.CultureInfo.CurrentCulture)
                                      }).ToList();
            } 
            catch
            {
                // Rethrows the exception unchanged, keeping its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Writes the element names that LoadFromXml reads, so the output can be loaded back.
        /// Booleans are written as True or False text, which Convert.ToBoolean parses on load.
        /// </summary>
        public string SaveToXml(ScanGroup theScanGroup )
        {
            XElement xmlSave = null;

            if (theScanGroup != null)
            {
                // A null string property produces an empty element, which LoadFromXml reads back
                // as an empty string rather than null.
                xmlSave = new XElement("ScanGroup",
                new XElement("Name", theScanGroup.Name),
                new XElement("Description", theScanGroup.Description),
                new XElement("WaitDuration", theScanGroup.WaitDuration),                                
                new XElement("PostCycleProg",  theScanGroup.PostCycleProgram),
                new XElement("PostCycleProgParams", theScanGroup.PostCycleProgramParameters),
                
                new XElement("ScanTargets",
                      from scanTarget in theScanGroup.TheScanTargets
                      select new XElement("ScanTarget",
                             new XElement("Process", scanTarget.Process),
                             new XElement("ScannedFolder", scanTarget.ScannedFolder),
                             new XElement("FilePattern", scanTarget.FilePattern),
                             new XElement("InstrumentType", scanTarget.InstrumentType), 
                             new XElement("AddTests", Convert.ToString(scanTarget.AddTests, System.Globalization.CultureInfo.CurrentCulture)),
                             new XElement("ChangeResults", Convert.ToString(scanTarget.ChangeResults, System.Globalization.CultureInfo.CurrentCulture)),
                             new XElement("RenameRule", scanTarget.RenameRule),
                             new XElement("FileDisposition", scanTarget.FileDisposition),
                             new XElement("MoveCopyFolder", scanTarget.MoveOrCopyFolder),
                              new XElement("PostProcessingProg", scanTarget.PostProcessingProgram),
                            new XElement("PostProcessingProgParams", scanTarget.PostProcessingProgramParameters),                            
                             new XElement("Enabled", Convert.ToString(scanTarget.Enabled, System.Globalization.CultureInfo.CurrentCulture))
                             )));
            }  
              
            return xmlSave.ToString(); 
        }

        /// <summary>
        /// MemberwiseClone copies every property, but the copy would share the source's list
        /// reference. So the list is replaced with new ScanTarget objects, while immutable strings
        /// can stay shared.
        /// </summary>
        public ScanGroup CreateDeepCopy()
        {
            ScanGroup deepCopyScanGroup = null;

            try
            {
                deepCopyScanGroup = (ScanGroup)MemberwiseClone();

                // A null target list stays null in the copy.
                if (TheScanTargets != null)
                {
                    // Null entries stay null at the same positions. Each ScanTarget property is
                    // copied by hand, so a property added to ScanTarget must also be added here,
                    // in LoadFromXml and in SaveToXml.
                    deepCopyScanGroup.TheScanTargets = (from scanTarget in TheScanTargets
                                                        select scanTarget == null ? null : new ScanTarget()
                                                            {
                                                                Process = scanTarget.Process,
                                                                ScannedFolder = scanTarget.ScannedFolder,
                                                                FilePattern = scanTarget.FilePattern,
                                                                InstrumentType = scanTarget.InstrumentType,
                                                                AddTests = scanTarget.AddTests,
                                                                ChangeResults = scanTarget.ChangeResults,
                                                                RenameRule = scanTarget.RenameRule,
                                                                FileDisposition = scanTarget.FileDisposition,
                                                                MoveOrCopyFolder = scanTarget.MoveOrCopyFolder,
                                                                PostProcessingProgram = scanTarget.PostProcessingProgram,
                                                                PostProcessingProgramParameters = scanTarget.PostProcessingProgramParameters,
                                                                Enabled = scanTarget.Enabled
                                                            }).ToList();
                }
            }
            catch
            {
                throw;
            }

            return deepCopyScanGroup;
        }
    }
}
