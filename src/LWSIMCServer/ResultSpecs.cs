/*
 * Holds the spec limits of one result, keyed by spec name and result part, and moves them between
 * the cached RESULTSPECS rows, the RESULTSPECS table and XML. Load reads only the shared SIMC data
 * store, never the database. Save writes through the connection inside the caller's transaction.
 * The four key properties must be set, by the six-argument constructor or directly, before Load;
 * Save takes its key as arguments instead.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using LWBusinessLayer;
using LWUtilityBase;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// The specification limits of one result (sample, location, analysis and analyte). Load takes
    /// them from the cached RESULTSPECS rows: the analysis' own, then the location's, then the
    /// sample's, each replacing a spec of the same name and result part. Save writes them as the
    /// sample's own rows.
    /// </summary>
    public class ResultSpecs : LWList<ResultSpec>, ILWListOperations
    {
        private readonly UserInfo uInfo;
        private readonly Database theConnection;

        public string SampleNo { get; set; }
        public string LocCode { get; set; }
        public string ACode { get; set; }
        public string AnlName { get; set; }

        public Database TheConnection
        {
            get { return theConnection; }
        }

        private ResultSpecs()
        {
        }

        public ResultSpecs(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // All four start empty, and with ACode empty Load does nothing.
            SampleNo = LocCode = ACode = AnlName = string.Empty;
        }

        public ResultSpecs(string sampleNo, string locCode, string aCode, string anlName, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            SampleNo = sampleNo;
            LocCode = locCode;
            ACode = aCode;
            AnlName = anlName;
        }

        public override void Load()
        {
            DataSet store = SIMCDataRepository.Instance().TheSIMCDataStore;
            // Without the cached table or an analysis code the list is left as it was, not
            // cleared.
            if (store == null || !store.Tables.Contains("RESULTSPECS") || string.IsNullOrEmpty(ACode))
                return;

            Clear();
            // An analyte analysis ('$' code) keeps specs per analyte; other analyses share theirs.
            string analyteFilter = ACode.StartsWith("$") ? " AND ANALYTENAME = '" + Quote(AnlName) + "'" : string.Empty;
            // Example: ACode "$pb" and AnlName "Lead" give ANALYSISCODE = '$PB' AND ANALYTENAME =
            // 'Lead'. Only the code is upper-cased.
            string analysisFilter = "ANALYSISCODE = '" + Quote(ACode.ToUpperInvariant()) + "'" + analyteFilter;
            // The order of the three reads sets precedence: a later row with the same spec name
            // and result part overwrites the values an earlier one set.
            AddRows(store, "OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND " + analysisFilter);
            // A null LocCode is read as empty and matches only rows stored with an empty location
            // ID.
            AddRows(store, "OBJECTTYPE = 'LOCATION' AND OBJECTID = '" + Quote((LocCode ?? string.Empty).ToUpperInvariant()) + "' AND " + analysisFilter);
            // The sample rows are always filtered by analyte name, also for codes without '$',
            // because Save always writes one.
            if (!string.IsNullOrEmpty(SampleNo))
                AddRows(store, "OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + Quote(SampleNo.ToUpperInvariant()) + "' AND ANALYSISCODE = '"
                    + Quote(ACode.ToUpperInvariant()) + "' AND ANALYTENAME = '" + Quote(AnlName) + "'");
        }

        private void AddRows(DataSet store, string filter)
        {
            foreach (DataRow row in store.Tables["RESULTSPECS"].Select(filter))
            {
                string specName = row["SPECNAME"].ToString();
                string resultPart = row["RESULTPART"].ToString();
                // A spec found again keeps the SpecType from its first row but takes the new row's
                // numbers and text.
                ResultSpec spec = list.FirstOrDefault(s => s.SpecName == specName && s.ResultPart == resultPart);
                if (spec == null)
                {
                    spec = new ResultSpec(uInfo, theConnection) { SpecName = specName, ResultPart = resultPart, SpecType = SpecType(store, specName) };
                    base.Add(spec);
                }
                // A null limit becomes zero, so a stored zero and a missing limit look the same
                // here and in XML.
                spec.NumValue1 = row["NUMVALUE1"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(row["NUMVALUE1"], CultureInfo.InvariantCulture);
                spec.NumValue2 = row["NUMVALUE2"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(row["NUMVALUE2"], CultureInfo.InvariantCulture);
                spec.TextValue = row["TEXTVALUE"].ToString();
            }
        }

        private static string SpecType(DataSet store, string specName)
        {
            if (!store.Tables.Contains("SPECMASTER"))
                return string.Empty;
            DataRow[] rows = store.Tables["SPECMASTER"].Select("SPECNAME = '" + Quote(specName) + "'");
            // The first matching SPECMASTER row wins. No SPECMASTER table, or no match, gives an
            // empty type.
            return rows.Length > 0 ? rows[0]["SPECTYPE"].ToString() : string.Empty;
        }

        private static string Quote(string value)
        {
            // Doubles each single quote so the value stays inside its quoted filter literal, so
            // O'Neil becomes O''Neil; null becomes empty.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Replaces the sample's own spec rows of this analyte with the list.
        /// </summary>
        public void Save(string sampleNo, string aCode, string analyte, DbTransaction theTrans)
        {
            // Deleting first makes the save a replace. With an empty list it only removes the
            // sample's rows for this analysis code and analyte.
            DbCommand delete = theConnection.GetSqlStringCommand(
                "DELETE FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID = ? AND ANALYSISCODE = ? AND ANALYTENAME = ?");
            // The ? markers are positional, so parameters must be added in the order the markers
            // appear, here and in the insert.
            theConnection.AddInParameter(delete, "OBJECTID", DbType.String, sampleNo.ToUpperInvariant());
            theConnection.AddInParameter(delete, "ANALYSISCODE", DbType.String, aCode.ToUpperInvariant());
            theConnection.AddInParameter(delete, "ANALYTENAME", DbType.String, analyte);
            theConnection.ExecuteNonQuery(delete, theTrans);

            foreach (ResultSpec spec in list)
            {
                DbCommand insert = theConnection.GetSqlStringCommand(
                    "INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE, HSEC) " +
                    "VALUES ('SAMPLE', ?, ?, ?, ?, ?, ?, ?, ?, ?)");
                theConnection.AddInParameter(insert, "OBJECTID", DbType.String, sampleNo.ToUpperInvariant());
                theConnection.AddInParameter(insert, "SPECNAME", DbType.String, spec.SpecName);
                theConnection.AddInParameter(insert, "ANALYSISCODE", DbType.String, aCode.ToUpperInvariant());
                theConnection.AddInParameter(insert, "ANALYTENAME", DbType.String, analyte);
                theConnection.AddInParameter(insert, "RESULTPART", DbType.String, spec.ResultPart);
                theConnection.AddInParameter(insert, "NUMVALUE1", DbType.Decimal, spec.NumValue1);
                theConnection.AddInParameter(insert, "NUMVALUE2", DbType.Decimal, spec.NumValue2);
                theConnection.AddInParameter(insert, "TEXTVALUE", DbType.String, spec.TextValue);
                // Every inserted row gets the HSec of the current user.
                theConnection.AddInParameter(insert, "HSEC", DbType.Int32, uInfo.HSec);
                theConnection.ExecuteNonQuery(insert, theTrans);
            }
        }

        public XElement WriteToXML()
        {
            // Numbers are written in the invariant culture so LoadFromXML's invariant conversion
            // reads them back. SPECTYPE is written here, though Load takes it from SPECMASTER.
            return new XElement("RESULTSPECS",
                from spec in list
                select new XElement("RESULTSPEC",
                    new XAttribute("SPECNAME", spec.SpecName),
                    new XAttribute("SPECTYPE", spec.SpecType),
                    new XAttribute("NUMVALUE1", spec.NumValue1.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("NUMVALUE2", spec.NumValue2.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("TEXTVALUE", spec.TextValue),
                    new XAttribute("RESULTPART", spec.ResultPart)));
        }

        /// <summary>
        /// Takes the RESULTSPECS element itself; null leaves the list as it is.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            if (ele == null)
                return false;
            // Clears before reading. A missing NUMVALUE1 or NUMVALUE2 attribute converts to zero,
            // while text that is not a number makes Convert.ToDecimal throw after the earlier
            // specs were added.
            Clear();
            foreach (XElement spec in ele.Elements("RESULTSPEC"))
                base.Add(new ResultSpec((string)spec.Attribute("SPECNAME"), (string)spec.Attribute("SPECTYPE"),
                    Convert.ToDecimal((string)spec.Attribute("NUMVALUE1"), CultureInfo.InvariantCulture),
                    Convert.ToDecimal((string)spec.Attribute("NUMVALUE2"), CultureInfo.InvariantCulture),
                    (string)spec.Attribute("TEXTVALUE"), (string)spec.Attribute("RESULTPART"), uInfo, theConnection));
            return true;
        }
    }
}
