/*
 * Groups a user's samples, their groups and any recorded errors over one database connection, and
 * serialises them as a SIMC document. Each load, add or save on samples or groups goes through
 * this class. Most of these methods wrap a failure in a SIMCException, add it to the error list
 * and rethrow it. Because SaveAsXML emits that list under SAMPLEGROUP, errors raised earlier in a
 * session show up in the next saved document. Before a sample is added for a location code, the
 * shared SIMCDataRepository is filled for that code if its LOCLIST table does not already hold it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using System.Data;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public partial class SampleGroup : SIMCOperations
    {
        #region Fields
        private static object locker = new object();

        private readonly UserInfo uInfo;
        private Samples samples;
        /// <summary>
        /// Collects failures raised by this instance's methods; it is written out by WriteToXML but
        /// never read back by LoadFromXML.
        /// </summary>
        private readonly SIMCExceptions exceptions;
        private Database theConnection;
        private Groups theGroups;

        #endregion

        #region Properties

        public Samples Samps
        {
            get { return this.samples; }
            set { this.samples = value; }
        }

        public Database TheConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }

        public Groups TheGroups
        {
            get { return theGroups; }
            set { theGroups = value; }
        }

        #endregion

        #region Constructors

        private SampleGroup() { }

        /// <summary>
        /// Samples and Groups are built with the same user and connection this instance holds.
        /// </summary>
        public SampleGroup(UserInfo uInfo, Database theConnection)
            : this()
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            this.samples = new Samples(uInfo, theConnection);
            this.exceptions = new SIMCExceptions();
            this.theGroups = new Groups(uInfo, theConnection);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The root SIMC element carries the assembly file version, the current user name and the
        /// global UseContainers setting, followed by the SAMPLEGROUP content.
        /// </summary>
        public override string SaveAsXML()
        {
            // write out the xml version to a string and return it
            XElement ele = null;

            try
            {
                FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                ele = new XElement("SIMC"
                    , new XAttribute("VERSION", fv.FileVersion)
                    , new XAttribute("CURRENTUSER", uInfo.UserName)
                    , new XAttribute("USECONTAINERS", LWSIMCServer.SIMC.UseContainers)
                    , WriteToXML());
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(),uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }

            return ele != null? ele.ToString() : "";
        }

        /// <summary>
        /// Returns false with nothing loaded when there is no SAMPLEGROUP child. Parse or
        /// conversion errors are recorded and rethrown. The result of each collection's own
        /// LoadFromXML is not checked.
        /// </summary>
        public override bool LoadFromXML(string xmlString)
        {
            bool success = false;

            try
            {
                XElement simcEle = XElement.Parse(xmlString);

                //set the level of loading
                if((simcEle.Attribute("USECONTAINERS") != null)
                    && (simcEle.Attribute("USECONTAINERS").Value != null))
                    LWSIMCServer.SIMC.UseContainers = Convert.ToBoolean(simcEle.Attribute("USECONTAINERS").Value);

                XElement containEle = simcEle.Element("SAMPLEGROUP");
                if (containEle != null)
                {
                    // Groups are loaded before samples; a missing GROUPS or SAMPLES child passes
                    // null to that collection.
                    XElement groupsEle = containEle.Element("GROUPS");
                    this.theGroups.LoadFromXML(groupsEle);

                    XElement samplesEle = containEle.Element("SAMPLES");
                    this.samples.LoadFromXML(samplesEle);

                    success = true;
                }
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(), uInfo);
                this.exceptions.Add(newEx);
                success = false;
                throw ex;
            }

            return success;
        }

        /// <summary>
        /// Stops at the first failing sample number; results already loaded for earlier numbers
        /// remain.
        /// </summary>
        public void LoadAnalysisResults(List<string> sampleList)
        {
            try
            {
                for (int i = 0; i < sampleList.Count; i++)
                {
                    this.samples.LoadAnalysisResult(sampleList[i]);
                }
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(),uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }
        }

        /// <summary>
        /// Adds every number first and sorts once at the end, so a failure part way leaves the
        /// added samples unsorted.
        /// </summary>
        public void LoadFromDatabase(List<string> sampleList)
        {
            try
            {
                for (int i = 0; i < sampleList.Count; i++)
                {
                    this.samples.Add(sampleList[i]);
                }

                this.samples.Sort();
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(), uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }
        }

        public void LoadFromDatabase(List<string> sampleList, List<KeyValuePair<string, String>> sampleAnalysisList)
        {
            try
            {
                for (int i = 0; i < sampleList.Count; i++)
                {
                    // made conversion from KeyValuePair<string, string> to string[]
                    var sampAcodes = (from sampAcode in sampleAnalysisList where sampAcode.Key == sampleList[i]
                                      select sampAcode.Value).ToArray();
                    this.samples.Add(sampleList[i], sampAcodes);
                }

                this.samples.Sort();
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(), uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }
        }

        /// <summary>
        /// As for SIMC, samples are loaded only by number.
        /// </summary>
        public override void LoadFromDatabase()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike the other operations, failures here are rethrown without being added to the error
        /// list.
        /// </summary>
        public override string[] SaveChangesToDatabase()
        {
            List<string> msgs = new List<string>();

            try
            {
                msgs = this.samples.SaveChangesToDatabase();
            }
            catch
            {
                throw;
            }

            return msgs.ToArray();
        }

        /// <summary>
        /// The location's repository data is made ready before the sample is added, so the sample
        /// can be built from it.
        /// </summary>
        public Sample AddSample(string locCode, string tempSampleNo)
        {
            Sample sample = null;
            try
            {
                LoadLocCodeRepository(locCode);
                sample = this.samples.Add(locCode, tempSampleNo);
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(),uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }

            return sample;
        }
        public Sample AddSample(string locCode, string tempSampleNo, int index)
        {
            Sample sample = null;
            try
            {
                this.LoadLocCodeRepository(locCode);
                // Places the new sample at the given position instead of appending it.
                sample = this.samples.Insert(locCode, tempSampleNo, index);
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(),uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }

            return sample;
        }

        /// <summary>
        /// Loads repository data for locCode when the data store or its LOCLIST table does not
        /// exist, or when no LOCLIST row has this LOCCODE.
        /// </summary>
        private void LoadLocCodeRepository(string locCode)
        {
            if (LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore != null && 
                LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LOCLIST"))
            {
                // Quotes are doubled for the DataTable filter syntax and null is treated as empty.
                // For example, A'B becomes the filter LOCCODE = 'A''B'.
                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select(string.Format("LOCCODE = '{0}'", (locCode ?? string.Empty).Replace("'", "''"))).Length == 0)
                {
                    SIMCDataRepository.Instance().LoadLocCodeRepositoryData(this.theConnection, uInfo, locCode);
                }
            }
            else
            {
                SIMCDataRepository.Instance().LoadLocCodeRepositoryData(this.theConnection, uInfo, locCode);
            }
        }

        public Sample AddSample(string locCode, string tempSampleNo, LocCodeLoadOptions theLocCodeLoadOptions)
        {
            Sample sample = null;
            try
            {
                this.LoadLocCodeRepository(locCode);

                // The load options are passed on to Samples.Add; the repository step is the same
                // as in the other AddSample overloads.
                sample = this.samples.Add(locCode, tempSampleNo, theLocCodeLoadOptions);
            }
            catch (Exception ex)
            {
                SIMCException newEx = new SIMCException(ex, LWPlatform.Error.SECURITY_LEVEL.PRIVATE.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString(), uInfo);
                this.exceptions.Add(newEx);
                throw ex;
            }

            return sample;
        }

        internal void LoadGroupHeader(string groupID)
        {
            this.theGroups.LoadGroupHeader(groupID);
        }

        /// <summary>
        /// The hierarchy variant calls the plural Groups method; the single-group one above loads
        /// only that header.
        /// </summary>
        internal void LoadGroupHeaderHierarchy(string groupID)
        {
            this.theGroups.LoadGroupHeaders(groupID);
        }

        /// <summary>
        /// Group detail loading is given this instance's samples collection.
        /// </summary>
        internal void LoadGroupInformation(string groupID)
        {
            this.theGroups.LoadGroupDetail(groupID, samples);
        }

        internal void LoadGroupInformationHierarchy(string groupID)
        {
            this.theGroups.LoadGroupDetails(groupID, samples);
        }

        /// <summary>
        /// Children are written in the order GROUPS, SAMPLES, ERRORS.
        /// </summary>
        private XElement WriteToXML()
        {
            XElement ele = new XElement("SAMPLEGROUP"
                , theGroups.WriteToXML()
                , samples.WriteToXML()
                , this.exceptions.WriteToXML());

            return ele;
        }
        /// <summary>
        /// Like the other save and create methods below, this only forwards to Groups; the bare
        /// rethrow does not record anything in the error list.
        /// </summary>
        internal void SaveGroupHeader(string groupID)
        {
            try
            {
                this.theGroups.SaveGroupHeader(groupID);
            }
            catch
            {
                throw;
            }
        }

        internal void SaveGroupsHeader(string groupID)
        {
            try
            {
                this.theGroups.SaveGroupsHeader(groupID);
            }
            catch
            {
                throw;
            }
        }

        internal void SaveGroupInformation(string groupID)
        {
            try
            {
                // Group information is saved together with this instance's samples.
                this.theGroups.SaveGroupInformation(groupID, this.samples);
            }
            catch
            {
                throw;
            }
        }

        internal void SaveGroupsInformation(string groupID)
        {
            try
            {
                this.theGroups.SaveGroupsInformation(groupID, this.samples);
            }
            catch
            {
                throw;
            }
        }

        internal void CreateNewGroup(string groupTypeID)
        {
            try
            {
                this.theGroups.CreateNewGroup(groupTypeID);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
