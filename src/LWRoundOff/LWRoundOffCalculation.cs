/*
 * Loads the rounding switches from SYSMGR, then formats result strings in a fixed order. Text that
 * does not parse as an invariant-culture number is returned first, then the detection-limit
 * replacement is tried, and only then are significant figures looked up and applied.
 * SignificantFigures scans SFRANGES for the analysis code and analyte, then falls back to
 * ANL_LIST, keeping that fallback per code in the instance until ResetRoundOffCache. Round turns
 * the figure count into decimal places from the value's order of magnitude.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWRoundOff
{
    /// <summary>
    /// The SYSMGR switches saying which results are rounded.
    /// </summary>
    public class RoundOffDefaults
    {
        public bool ROUND_CALCULATED_RESULTS { get; set; }
        public bool ROUND_IMPORTED_RESULTS { get; set; }
        public bool ROUND_MANUAL_RESULTS { get; set; }
        public bool DEFAULT_REPLACE_BDL { get; set; }
        public string DEFAULT_BDL_REPLACE_VALUE { get; set; }
    }

    /// <summary>
    /// Rounds a numeric result to the significant figures of its analyte: those of the SFRANGES
    /// row whose range holds the value, else the analysis' SIGFIGS (ANL_LIST); none leaves the
    /// value as it is. Halves round to even. A result below the detection limit handed in as RMDL
    /// is reported as the SYSMGR replacement value when that replacement is switched on. Text
    /// results pass unchanged. The tables come from RoundOffDataRepository.
    /// </summary>
    public class LWRoundOffCalculation
    {
        /// <summary>
        /// Holds the ANL_LIST fallback keyed by upper-cased analysis code, including zero for codes
        /// without a figure. SFRANGES matches are not stored here.
        /// </summary>
        private readonly Dictionary<string, int> sigFigsCache = new Dictionary<string, int>();

        public Database TheConnection { get; set; }

        public RoundOffDefaults TheRoundOffDefaults { get; private set; }

        /// <summary>
        /// With this constructor every switch is off and the replacement value is null until
        /// LoadDefaultSettings runs.
        /// </summary>
        public LWRoundOffCalculation()
        {
            TheRoundOffDefaults = new RoundOffDefaults();
        }

        /// <summary>
        /// With the SYSMGR switches loaded: its callers read TheRoundOffDefaults straight away.
        /// </summary>
        public LWRoundOffCalculation(Database theConnection)
            : this()
        {
            LoadDefaultSettings(theConnection);
        }

        public void LoadDefaultSettings(Database theConnection)
        {
            TheConnection = theConnection;
            RoundOffDefaults defaults = new RoundOffDefaults();
            using (DataSet ds = theConnection.ExecuteDataSet(CommandType.Text,
                "SELECT SYSMGROPT, SYSMGRVAL, SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT IN ('ROUND_CALCULATED_RESULTS', 'ROUND_IMPORTED_RESULTS', 'ROUND_MANUAL_RESULTS', 'DEFAULT_REPLACE_BDL', 'DEFAULT_BDL_REPLACE_VALUE')"))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A null SYSMGRBVAL counts as off, and any non-zero number counts as on.
                    bool on = row["SYSMGRBVAL"] != DBNull.Value && Convert.ToInt32(row["SYSMGRBVAL"], CultureInfo.InvariantCulture) != 0;
                    // Upper-casing makes the match independent of how the option names are stored.
                    switch (row["SYSMGROPT"].ToString().ToUpperInvariant())
                    {
                        case "ROUND_CALCULATED_RESULTS": defaults.ROUND_CALCULATED_RESULTS = on; break;
                        case "ROUND_IMPORTED_RESULTS": defaults.ROUND_IMPORTED_RESULTS = on; break;
                        case "ROUND_MANUAL_RESULTS": defaults.ROUND_MANUAL_RESULTS = on; break;
                        case "DEFAULT_REPLACE_BDL": defaults.DEFAULT_REPLACE_BDL = on; break;
                        case "DEFAULT_BDL_REPLACE_VALUE": defaults.DEFAULT_BDL_REPLACE_VALUE = row["SYSMGRVAL"].ToString(); break;
                    }
                }
            }
            // The whole set is replaced, so an option with no row reads as off, or as null for the
            // replacement value; a below-limit result then comes back as null.
            TheRoundOffDefaults = defaults;
        }

        /// <summary>
        /// sampNo is not used; the result depends only on the code, analyte, value and RMDL.
        /// </summary>
        public string GetFormattedResult(string sampNo, string aCode, string anlName, string result, Dictionary<string, string> moreParameters)
        {
            return GetFormattedResult(aCode, anlName, result, moreParameters);
        }

        public string GetFormattedResult(string aCode, string anlName, string result)
        {
            return GetFormattedResult(aCode, anlName, result, null);
        }

        public string GetFormattedResult(string aCode, string anlName, string result, Dictionary<string, string> moreParameters)
        {
            decimal value;
            // Float accepts a sign, a decimal point and an exponent but no thousands separators,
            // so "1,000" is returned unchanged as text.
            if (!decimal.TryParse(result, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return result;

            string mdlText;
            decimal mdl;
            // The comparison is strict: with RMDL 0.5, a value of 0.4 is replaced but 0.5 is
            // rounded as usual.
            if (TheRoundOffDefaults.DEFAULT_REPLACE_BDL && moreParameters != null && moreParameters.TryGetValue("RMDL", out mdlText)
                && decimal.TryParse(mdlText, NumberStyles.Float, CultureInfo.InvariantCulture, out mdl) && value < mdl)
                return TheRoundOffDefaults.DEFAULT_BDL_REPLACE_VALUE;

            int sigFigs = SignificantFigures(aCode, anlName, value);
            // Zero is returned as given because Round takes the logarithm of the value.
            if (sigFigs <= 0 || value == 0)
                return result;
            return Round(value, sigFigs);
        }

        /// <summary>
        /// The value to the given number of significant figures, trailing zeros kept; digits left
        /// of the point beyond them become zeros.
        /// </summary>
        private static string Round(decimal value, int sigFigs)
        {
            // The magnitude is the power of ten of the leading digit. For 0.0012345 with 2 figures
            // it is -3, giving 2-1+3 = 4 decimals and "0.0012". For 123.456 with 3 figures it
            // gives 0 decimals and "123".
            int magnitude = (int)Math.Floor(Math.Log10((double)Math.Abs(value)));
            int decimals = sigFigs - 1 - magnitude;
            if (decimals >= 0)
            {
                // Decimal rounding allows at most 28 places. The F format pads trailing zeros, so
                // 1.2 at 3 figures gives "1.20".
                decimals = Math.Min(decimals, 28);
                return Math.Round(value, decimals, MidpointRounding.ToEven).ToString("F" + decimals, CultureInfo.InvariantCulture);
            }
            // With negative decimals the value is rounded in units of ten to the power of
            // -decimals. For 12345 with 2 figures, decimals is -3, and 12.345 rounds to 12, giving
            // "12000".
            decimal scale = (decimal)Math.Pow(10, -decimals);
            return (Math.Round(value / scale, MidpointRounding.ToEven) * scale).ToString("F0", CultureInfo.InvariantCulture);
        }

        private int SignificantFigures(string aCode, string anlName, decimal value)
        {
            DataSet store = RoundOffDataRepository.Instance().TheRoundOffDataRepository;
            // Quotes are doubled so the names stay single literals in the DataTable filter
            // expressions.
            string code = (aCode ?? string.Empty).ToUpperInvariant().Replace("'", "''");
            string analyte = (anlName ?? string.Empty).Replace("'", "''");
            if (store.Tables.Contains("SFRANGES") && store.Tables["SFRANGES"].Columns.Contains("SIGFIGS"))
            {
                foreach (DataRow range in store.Tables["SFRANGES"].Select("ACODE = '" + code + "' AND ANLNAME = '" + analyte + "'"))
                {
                    // A null bound leaves that side open. The low bound is inclusive and the high
                    // bound exclusive, so with ranges 0–10 and 10–open, the value 10 takes the
                    // second row.
                    decimal low = range["LOWRANGE"] == DBNull.Value ? decimal.MinValue : Convert.ToDecimal(range["LOWRANGE"], CultureInfo.InvariantCulture);
                    decimal high = range["HIGHRANGE"] == DBNull.Value ? decimal.MaxValue : Convert.ToDecimal(range["HIGHRANGE"], CultureInfo.InvariantCulture);
                    // The absolute value is tested, so a negative result uses the range of its
                    // magnitude, and the first matching row wins.
                    if (Math.Abs(value) >= low && Math.Abs(value) < high)
                        return Convert.ToInt32(range["SIGFIGS"], CultureInfo.InvariantCulture);
                }
            }

            int sigFigs;
            if (sigFigsCache.TryGetValue(code, out sigFigs))
                return sigFigs;
            sigFigs = 0;
            if (store.Tables.Contains("ANL_LIST"))
            {
                DataRow[] rows = store.Tables["ANL_LIST"].Select("ACODE = '" + code + "'");
                // Only the first ANL_LIST row for the code is read, and a null SIGFIGS leaves 0,
                // which means no rounding.
                if (rows.Length > 0 && rows[0]["SIGFIGS"] != DBNull.Value)
                    sigFigs = Convert.ToInt32(rows[0]["SIGFIGS"], CultureInfo.InvariantCulture);
            }
            sigFigsCache[code] = sigFigs;
            return sigFigs;
        }

        public void ResetRoundOffCache()
        {
            // After clearing, each code reads ANL_LIST again on its next lookup.
            sigFigsCache.Clear();
        }
    }
}
