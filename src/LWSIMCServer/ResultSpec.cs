/*
 * Holds one result specification (name, type, two numeric values, text and a result part) together
 * with a database handle, and sends spec work to one of three collections: sample, analysis or
 * location. Add picks the collection from an object-type string and gives it the caller's spec
 * list to store. The Load methods build a collection on the stored connection and fill it. The
 * Validate methods build a collection, attach the caller's results and run its validation. Each
 * call creates a new collection object, and these operations read only the connection field, never
 * the spec values.
 */
using LWBusinessLayer;
using ElroVel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;


namespace LWSIMCServer
{
    /// <summary>
    /// Specification engine interface
    /// </summary>
    public class ResultSpec
    {
        #region variables

        /// <summary>
        /// Every public constructor sets this through the Database constructor, while the private
        /// parameterless one leaves it null; each Add, Load and Validate call passes it to the
        /// collection it creates.
        /// </summary>
        readonly Database theConnection;
        readonly UserInfo uInfo;
        /// <summary>
        /// When set through a property, the string fields hold the output of FixSingleQuotes4SQL,
        /// and the getters return RemoveSingleQuotesReplace4SQL of that stored value rather than
        /// the stored text itself.
        /// </summary>
        string specName, specType;
        decimal numValue1, numValue2;
        string textValue, resultPart;

        #endregion

        #region properties

        public string SpecName
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.specName); }
            set { this.specName = CommonFunctions.FixSingleQuotes4SQL(value ); }
        }

        public string SpecType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.specType); }
            set { this.specType = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        /// <summary>
        /// The numeric values pass through unchanged, unlike the string properties.
        /// </summary>
        public decimal NumValue1
        {
            get { return this.numValue1; }
            set { this.numValue1 = value; }
        }

        public decimal NumValue2
        {
            get { return this.numValue2; }
            set { this.numValue2 = value; }
        }

        public string TextValue
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.textValue); }
            set { this.textValue = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        public string ResultPart
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.resultPart); }
            set { this.resultPart = CommonFunctions.FixSingleQuotes4SQL(value); }
        }


        /// <summary>
        /// Gets Database
        /// </summary>
        public Database TheConnection
        { get { return theConnection; } }

        #endregion

        #region constructors
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        ResultSpec()
        {

        }

        /// <summary>
        /// Database constructor
        /// </summary>
        ResultSpec(Database theConnection)
        {
            // This is the only assignment of theConnection, and the public constructors reach it
            // by chaining.
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultSpec(UserInfo uInfo, Database theConnection)
            : this(theConnection)
        {
            // These defaults are written straight to the fields, so they bypass the property
            // setters and FixSingleQuotes4SQL.
            this.specName = string.Empty;
            this.specType = string.Empty;
            this.textValue = string.Empty;
            this.resultPart = string.Empty;

            // uInfo is readonly, so only this constructor and the eight-argument one can set it.
            this.uInfo = uInfo;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultSpec(string specName, string specType, decimal numValue1, decimal numValue2, string textValue, string resultPart, UserInfo uInfo, Database theConnection)
            : this(theConnection)
        {
            // The setters are used here, so each string passes through FixSingleQuotes4SQL before
            // it is stored; since this constructor chains only to the Database constructor, no
            // empty defaults are set first and a null argument reaches the helper as given.
            this.SpecName = specName;
            this.SpecType = specType;

            this.NumValue1 = numValue1;
            this.NumValue2 = numValue2;

            this.TextValue = textValue;
            this.ResultPart = resultPart;

            this.uInfo = uInfo;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultSpec(string specName, string specType, decimal numValue1, decimal numValue2, string textValue, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            // Chaining to the UserInfo constructor sets uInfo there and leaves resultPart at its
            // string.Empty default, because this overload takes no result part.
            this.SpecName = specName;
            this.SpecType = specType;

            this.NumValue1 = numValue1;
            this.NumValue2 = numValue2;

            this.TextValue = textValue;
        }

        #endregion

        #region methods

        /// <summary>
        /// Standard way of adding a spec
        /// </summary>
        public bool Add(string StrObjectType, List<Spec> theSpecList)
        {

            // The match is exact and case-sensitive, so "SAMPLE" selects sample specs while
            // "Sample" or a null type falls to default.
            switch (StrObjectType)
            {

                case "SAMPLE":
                    SampleSpecs theSampleSpecs = new SampleSpecs(theConnection);
                    // The caller's list is given to the new collection before AddSpecs runs, and
                    // whatever AddSpecs returns becomes the result of Add.
                    theSampleSpecs.TheSpecs.TheSpecList = theSpecList;
                    return theSampleSpecs.AddSpecs();
                case "ANALYSIS":
                    AnalysisSpecs theAnalysisSpecs = new AnalysisSpecs(theConnection);
                    theAnalysisSpecs.TheSpecs.TheSpecList = theSpecList;
                    return theAnalysisSpecs.AddSpecs();
                case "LOCATION":
                    LocationSpecs theLocationSpecs = new LocationSpecs(theConnection);
                    theLocationSpecs.TheSpecs.TheSpecList = theSpecList;
                    return theLocationSpecs.AddSpecs();
                // An unrecognised type returns false without creating any collection or touching
                // the connection.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Initialize and Load the sample specs from database
        /// </summary>
        public SampleSpecs LoadSampleSpecs()
        {
            SampleSpecs theSampleSpecs;
            try
            {
                // A new collection is built on every call, so nothing loaded earlier is reused;
                // exceptions from construction or LoadSpecs reach the caller, and on success the
                // filled object is returned.
                theSampleSpecs = new SampleSpecs(theConnection);

                theSampleSpecs.LoadSpecs();
            }
            catch
            {
                throw;
            }

            return theSampleSpecs;
        }

        /// <summary>
        /// Initialize and Load the analysis specs from database
        /// </summary>
        public AnalysisSpecs LoadAnalysisSpecs()
        {
            AnalysisSpecs theAnalysisSpecs;
            try
            {
                // This follows the same pattern as LoadSampleSpecs, but for analysis specs.
                theAnalysisSpecs = new AnalysisSpecs(theConnection);

                theAnalysisSpecs.LoadSpecs();
            }
            catch
            {
                throw;
            }

            return theAnalysisSpecs;
        }

        /// <summary>
        /// Initialize and Load the location specs from database
        /// </summary>
        public LocationSpecs LoadLocationSpecs()
        {
            LocationSpecs theLocationSpecs;
            try
            {
                // This follows the same pattern as LoadSampleSpecs, but for location specs.
                theLocationSpecs = new LocationSpecs(theConnection);

                theLocationSpecs.LoadSpecs();
            }
            catch
            {
                throw;
            }

            return theLocationSpecs;
        }


        /// <summary>
        /// Initialize and validate the sample specs from database against the results passed in
        /// </summary>
        public SampleSpecs ValidateSampleSpecs(List<Result> theResultSpec)
        {
            SampleSpecs theSampleSpecs;
            try
            {
                theSampleSpecs = new SampleSpecs(theConnection);
                // The results must be attached before Validate is called, because the collection
                // is freshly built here; the same object is returned after Validate finishes.
                theSampleSpecs.TheResultList = theResultSpec;
                theSampleSpecs.Validate();
            }
            catch
            {
                throw;
            }

            return theSampleSpecs;
        }

        /// <summary>
        /// Initialize and validate the analysis specs from database against the results passed in
        /// </summary>
        public AnalysisSpecs ValidateAnalysisSpecs(List<Result> theResultSpec)
        {
            AnalysisSpecs theAnalysisSpecs;
            try
            {
                theAnalysisSpecs = new AnalysisSpecs(theConnection);
                // As in ValidateSampleSpecs, the results are attached first and Validate runs
                // second, for analysis specs.
                theAnalysisSpecs.TheResultList = theResultSpec;
                theAnalysisSpecs.Validate();
            }
            catch
            {
                throw;
            }

            return theAnalysisSpecs;
        }

        /// <summary>
        /// Initialize and validate the location specs from database against the results passed in
        /// </summary>
        public LocationSpecs ValidateLocationSpecs(List<Result> theResultSpec)
        {
            LocationSpecs theLocationSpecs;
            try
            {
                theLocationSpecs = new LocationSpecs(theConnection);
                // As in ValidateSampleSpecs, the results are attached first and Validate runs
                // second, for location specs.
                theLocationSpecs.TheResultList = theResultSpec;
                theLocationSpecs.Validate();
            }
            catch
            {
                throw;
            }

            return theLocationSpecs;
        }

        #endregion

    }

}
