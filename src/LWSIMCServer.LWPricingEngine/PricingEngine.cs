/*
 * Prices each assigned analysis of a Sample by looking up a base price and scaling it by the
 * sample's BillRate percentage. The base price comes from the special price list that the
 * PricingDataRepository singleton loads for the sample's LocCode, and otherwise from the ANL_LIST
 * list price. The XML entry points parse a group into theSIMC, pass it to the SampleGroup
 * overloads and serialize the result. The Compute variants skip samples or analyses whose price
 * flags are set, while the ReCompute variants overwrite prices regardless. Each path loads the
 * repository before any price lookup, because the special-price search reads the table that the
 * load creates.
 */
using System;
using System.Linq;
using LWSIMCServer;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer.LWPricingEngine
{
    public class PricingEngine
    {
        #region Declarations
        /// <summary>
        /// Serves both the repository load and the ANL_LIST list-price query.
        /// </summary>
        Database db;
        /// <summary>
        /// Holds the group parsed by the XML entry points; each XML call reloads it from its input
        /// before pricing, so those calls need the constructor that sets it.
        /// </summary>
        SIMC theSIMC;
        string DatabaseName = string.Empty;
        /// <summary>
        /// Passed to the repository so it can shape its SQL text for this database type.
        /// </summary>
        string DatabaseType = string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Makes use of WCFClinet User Info to reduce the Number of args passed to the Constructor
        /// </summary>
        /// <param name="theUserInfo"></param>
        /// <param name="theConnection"></param>
        public PricingEngine(UserInfo theUserInfo, Database theConnection)
        {
            try
            {
                DatabaseName = theUserInfo.DatabaseName;
                DatabaseType = theUserInfo.DatabaseType;
                
                // theSIMC stays null here, so only the SampleGroup and Sample overloads work on an
                // engine built this way.
                db = theConnection;
            }
            catch
            {
                throw;
            }
        }


        public PricingEngine(string userName, string password, string dbName, string dbType, int userNumber, string connString)
        {
            try
            {
                // Builds an OLE DB GenericDatabase from the raw string; the true argument only
                // picks that overload.
                db = LWConnection.GetConnection(connString, true);

                theSIMC = new SIMC(userName, dbName, dbType, connString);

                DatabaseName = dbName;
                DatabaseType = dbType;

                
            }
            catch
            {
                throw;
            }
        }

        #region Computing Prices for SIMC as XML
        /// <summary>
        /// Parsing must come first because the pricing reads theSIMC.SampGroup; the returned XML is
        /// the whole group with every sample priced.
        /// </summary>
        public string ComputePricesForSampleGroup(string xmlSIMCSampleGroup)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = ComputePricesForSampleGroup(theSIMC.SampGroup);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        /// <summary>
        /// Same flow as the compute version, but every sample is repriced whatever its price flags.
        /// </summary>
        public string RecomputePricesForSampleGroup(string xmlSIMCSampleGroup)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = RecomputePricesForSampleGroup(theSIMC.SampGroup);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        /// <summary>
        /// Prices only the sample with this ID and returns the whole group as XML.
        /// </summary>
        public string ComputePricesForSample(string xmlSIMCSampleGroup, string sampleID)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = ComputePricesForSample(theSIMC.SampGroup, sampleID);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        /// <summary>
        /// Reprices only the sample with this ID, ignoring its price flags, and returns the whole
        /// group as XML.
        /// </summary>
        public string ReComputePricesForSample(string xmlSIMCSampleGroup, string sampleID)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = ReComputePricesForSample(theSIMC.SampGroup, sampleID);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        /// <summary>
        /// Prices one analysis of one sample; the sample total is left as it was.
        /// </summary>
        public string ComputePricesForAnalysis(string xmlSIMCSampleGroup, string sampleID, string ACODE)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = ComputePricesForAnalysis(theSIMC.SampGroup, sampleID, ACODE);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        /// <summary>
        /// Reprices one analysis even when the sample price is set; the sample total is left as it
        /// was.
        /// </summary>
        public string ReComputePricesForAnalysis(string xmlSIMCSampleGroup, string sampleID, string ACODE)
        {
            string theXmlSIMCSampleGroup = string.Empty;

            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);

                theSIMC.SampGroup = ReComputePricesForAnalysis(theSIMC.SampGroup, sampleID, ACODE);

                theXmlSIMCSampleGroup = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }

            return theXmlSIMCSampleGroup;
        }

        #endregion

        #region Computing Prices for SIMC as Sample Group
        /// <summary>
        /// Prices each sample in place, so the returned group is the same object that was passed
        /// in.
        /// </summary>
        public SampleGroup ComputePricesForSampleGroup(SampleGroup theSampleGroup)
        {
            try
            {
                for (int i = 0; i < theSampleGroup.Samps.Count; i++)
                {
                    Sample theSample = theSampleGroup.Samps[i];

                    ComputePricesForSample(theSample);
                }
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }

        public SampleGroup RecomputePricesForSampleGroup(SampleGroup theSampleGroup)
        {
            try
            {
                for (int i = 0; i < theSampleGroup.Samps.Count; i++)
                {
                    Sample theSample = theSampleGroup.Samps[i];

                    ReComputePricesForSample(theSample);
                }
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }

        /// <summary>
        /// The sample is found by its ID in Samps; pricing changes it inside the group, which is
        /// then returned.
        /// </summary>
        public SampleGroup ComputePricesForSample(SampleGroup theSampleGroup, string sampleID)
        {
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);

                ComputePricesForSample(theSample);
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }

        /// <summary>
        /// A sample with PriceBySample true is returned untouched, with no repository load.
        /// Otherwise each analysis gets its base price times BillRate / 100, and the sample price
        /// becomes their sum, unless SamplePriceIsSet keeps both the analysis prices and the sample
        /// price.
        /// </summary>
        public Sample ComputePricesForSample(Sample theSample)
        {
            string ACODE = string.Empty;
            string LOCCODE = string.Empty;
            double SamplePrice = 0.0;
            double BillRate = 0.0;
            double APRICE = 0.0;

            try
            {
                if (theSample.PriceBySample == false)
                {
                    #region "Load Pricing Data Based On Sample"
                    // Merges the special prices for this LocCode into the shared table before
                    // GetAnalysisPrice reads it; repeated loads merge into the existing table
                    // rather than replace it.
                    PricingDataRepository.Instance().LoadPricingDataRepository(db, DatabaseType, theSample.LocCode);
                    #endregion

                    foreach (AssignedAnalysis theAssignedAnalysis in theSample.Analyses)
                    {
                        ACODE = theAssignedAnalysis.AnalysisCode;
                        LOCCODE = theSample.LocCode;
                        
                        // When SamplePriceIsSet is true, the analyses keep their prices and
                        // contribute nothing, and the set SamplePrice is kept.
                        if (theSample.SamplePriceIsSet == false)
                        {
                            APRICE = GetAnalysisPrice(ACODE, theSample);

                            BillRate = theSample.BillRate;

                            // BillRate is a percentage: a base of 200 at rate 80 gives 160, and a
                            // rate of 0 prices every analysis at 0.
                            APRICE = APRICE * BillRate / 100;

                            theAssignedAnalysis.Price = APRICE;

                            SamplePrice = SamplePrice + APRICE;
                        }
                    }

                    // The summed analysis prices already include the rate.
                    // At rate 80, analyses of 160 and 40 give a SamplePrice of 200.
                    if (theSample.SamplePriceIsSet == false)
                    {
                        theSample.SamplePrice = SamplePrice;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return theSample;
        }

        public SampleGroup ReComputePricesForSample(SampleGroup theSampleGroup, string sampleID)
        {
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);

                ReComputePricesForSample(theSample);
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }

        /// <summary>
        /// Ignores both PriceBySample and SamplePriceIsSet: every analysis price and the sample
        /// total are overwritten. A sample with no analyses ends with a SamplePrice of 0.
        /// </summary>
        public Sample ReComputePricesForSample(Sample theSample)
        {
            string ACODE = string.Empty;
            string LOCCODE = string.Empty;
            double SamplePrice = 0.0;
            double BillRate = 0.0;
            double APRICE = 0.0;

            try
            {
                #region "Load Pricing Data Based On Sample"
                PricingDataRepository.Instance().LoadPricingDataRepository(db, DatabaseType, theSample.LocCode);
                #endregion

                foreach (AssignedAnalysis theAssignedAnalysis in theSample.Analyses)
                {
                    ACODE = theAssignedAnalysis.AnalysisCode;
                    LOCCODE = theSample.LocCode;

                    APRICE = GetAnalysisPrice(ACODE, theSample);

                    BillRate = theSample.BillRate;

                    APRICE = APRICE * BillRate / 100;

                    theAssignedAnalysis.Price = APRICE;

                    SamplePrice = SamplePrice + APRICE;
                }

                // Replaces any set sample price with the sum of the rated analysis prices.
                theSample.SamplePrice = SamplePrice;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return theSample;
        }

        /// <summary>
        /// Leaves the analysis unchanged when the sample price is set or no analysis has this code;
        /// the repository is loaded only when a price will be computed.
        /// </summary>
        public SampleGroup ComputePricesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE)
        {
            string LOCCODE = string.Empty;
            double BillRate = 0.0;
            double APRICE = 0.0;

            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                // Takes the first analysis whose code matches exactly; null means nothing is
                // priced.
                AssignedAnalysis theAnalysis = GetAnalysis(theSample, ACODE);
                LOCCODE = theSample.LocCode;

                if (theSample.SamplePriceIsSet == false && theAnalysis != null)
                {
                    PricingDataRepository.Instance().LoadPricingDataRepository(db, DatabaseType, LOCCODE);

                    APRICE = GetAnalysisPrice(ACODE, theSample);

                    BillRate = theSample.BillRate;

                    APRICE = APRICE * BillRate / 100;

                    theAnalysis.Price = APRICE;
                }
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }

        /// <summary>
        /// Unlike the compute version, this reprices even when SamplePriceIsSet is true; only a
        /// missing analysis code stops it.
        /// </summary>
        public SampleGroup ReComputePricesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE)
        {
            string LOCCODE = string.Empty;
            double BillRate = 0.0;
            double APRICE = 0.0;

            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                AssignedAnalysis theAnalysis = GetAnalysis(theSample, ACODE);

                if (theAnalysis != null)
                {
                    LOCCODE = theSample.LocCode;

                    PricingDataRepository.Instance().LoadPricingDataRepository(db, DatabaseType, LOCCODE);

                    APRICE = GetAnalysisPrice(ACODE, theSample);

                    BillRate = theSample.BillRate;

                    APRICE = APRICE * BillRate / 100;

                    theAnalysis.Price = APRICE;
                }
            }
            catch
            {
                throw;
            }

            return theSampleGroup;
        }
        #endregion

        #region Reusable Methods for Getting Price Info
        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so "ab" does not match "AB"; with duplicate
        /// codes the first analysis wins.
        /// </summary>
        private AssignedAnalysis GetAnalysis(Sample theSample, string ACODE)
        {
            AssignedAnalysis theAnalysis = null;

            try
            {
                theAnalysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
            }
            catch
            {
                throw;
            }

            return theAnalysis;
        }

        /// <summary>
        /// True only for a strictly positive SamplePrice; zero and negative prices count as
        /// unpriced.
        /// </summary>
        private bool CheckSampleHasPrice(Sample theSample)
        {
            try
            {
                if (theSample.SamplePrice > 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// True only for a strictly positive Price; zero and negative prices count as unpriced.
        /// </summary>
        private bool CheckAnalysisHasPrice(AssignedAnalysis theAnalysis)
        {
            try
            {
                if (theAnalysis.Price > 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the base price before the bill rate by trying, in order: a study group with a
        /// set price (giving 0), the special price list, the ANL_LIST list price, and the
        /// analysis's current Price. An unknown code gives 0.
        /// </summary>
        private double GetAnalysisPrice(string ACODE, Sample theSample)
        {
            double APRICE = 0.0;

            try
            {
                AssignedAnalysis theAssignedAnalysis = GetAnalysis(theSample, ACODE);

                if (theAssignedAnalysis != null)
                {
                    // An analysis in a study group whose price is set gets 0, so it adds nothing
                    // to the sample total.
                    if (!(String.IsNullOrEmpty(theAssignedAnalysis.StudyGroupCode)) &&
                        GetStudyGroupPriceIsSetPropertyValue(theAssignedAnalysis.StudyGroupCode, theSample) == true)
                    {
                        APRICE = 0.0;
                        return APRICE;
                    }

                    #region "Search For Special Rates First"
                    // Looks up by the sample's PriceList among all special-price rows loaded so
                    // far, which can include rows loaded for other LocCodes.
                    APRICE = GetAPriceFromSpecialPriceList(ACODE, theSample.PriceList);
                    #endregion

                    // A missing, blank or zero special price falls back to the analysis's list
                    // price (ANL_LIST.APRICE), which, like a special price, is stored without the
                    // bill rate, so repeated recomputes at rate 80 keep 100 at 80. The analysis's
                    // current Price, which already includes the rate, is used only where the list
                    // holds no price for the analysis.
                    if (APRICE == 0)
                    {
                        // The ? placeholder is bound by position under OLE DB, so the single
                        // parameter added below fills it.
                        using (DbCommand cmdListPrice = db.GetSqlStringCommand("SELECT APRICE FROM ANL_LIST WHERE ACODE = ?"))
                        {
                            db.AddInParameter(cmdListPrice, "@ACODE", DbType.String, ACODE);
                            object listPrice = db.ExecuteScalar(cmdListPrice);
                            // A stored list price of 0 is kept as 0; only a missing row or a NULL
                            // falls back to the current Price.
                            APRICE = listPrice == null || listPrice == DBNull.Value ? theAssignedAnalysis.Price : Convert.ToDouble(listPrice);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return APRICE;
        }

        /// <summary>
        /// Returns the StudyGroupPriceIsSet flag of the first assigned study group whose code
        /// matches exactly, or false when none matches.
        /// </summary>
        private bool GetStudyGroupPriceIsSetPropertyValue(string studyGroupCode, Sample theSample)
        {
            bool studyGroupPriceIsSet = false;

            try
            {
                AssignedStudyGroup theAssignedStudyGroup = theSample.Analyses.TheAssignedStudyGroups.FirstOrDefault(p => p.StudyGroupCode.Equals(studyGroupCode));

                if (theAssignedStudyGroup != null)
                {
                    studyGroupPriceIsSet = theAssignedStudyGroup.StudyGroupPriceIsSet;
                }

            }
            catch
            {
                throw;
            }

            return studyGroupPriceIsSet;
        }

        /// <summary>
        /// Single quotes are doubled so names such as O'Neil stay inside the filter literals. If no
        /// load has run, Tables["SPECIALPRICELIST"] is null and the Select throws.
        /// </summary>
        private double GetAPriceFromSpecialPriceList(string ACODE, string priceList)
        {
            double APRICE = 0.0;

            try
            {
                DataRow[] foundSpecialPriceListRows = PricingDataRepository.Instance().ThePricingDataRepository.Tables["SPECIALPRICELIST"].Select("PRICELIST_NAME = '" + (priceList ?? string.Empty).Replace("'", "''") + "' AND ACODE = '" + (ACODE ?? string.Empty).Replace("'", "''") + "'");

                // With several matching rows the first one wins; Convert.ToString turns a DBNull
                // into an empty string, so a NULL price counts as blank and returns 0, which
                // triggers the list-price fallback.
                if (foundSpecialPriceListRows.Length > 0 && !String.IsNullOrEmpty(Convert.ToString(foundSpecialPriceListRows[0]["APRICE"])))
                {
                    // The text is parsed with the current culture's number format.
                    APRICE = Convert.ToDouble(Convert.ToString(foundSpecialPriceListRows[0]["APRICE"]));
                }
            }
            catch
            {
                throw;
            }

            return APRICE;
        }

        #endregion

        #endregion
    }
}
