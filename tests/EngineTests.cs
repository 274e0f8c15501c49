/*
 * Runs the due-date, pricing, specification, calculation, rounding and batch-number engines
 * against seeded samples loaded through Lims. Each test changes values on an in-memory SIMC or
 * engine, runs the engine, and checks the values it writes back. The repository singletons, SYSMGR
 * rows and LOGINBATCHNAME value that the tests change are shared with other tests. A finally block
 * resets or deletes them, so later tests see the seeded state again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElroVel;
using LWBatchNumberGenerator;
using LWCalculationEngine;
using LWRoundOff;
using LWSIMCServer;
using LWSIMCServer.LWDueDateEngine;
using LWSIMCServer.LWPricingEngine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// Classes in the same LIMS collection run one at a time, because they share the seeded database.
/// </summary>
[Collection("LIMS")]
public class DueDateEngineTests
{
    [Fact]
    public void ContractualDueDateSkipsTheHolidayButTheRegulatoryOneDoesNot()
    {
        SIMC simc = Lims.Load("AA00001");
        Sample sample = simc.SampGroup.Samps[0];
        // The engine recomputes from this collection date, and its 09:00 time of day appears again
        // in both expected dates.
        sample.ColDate = new DateTime(2024, 12, 24, 9, 0, 0);

        new DueDateEngine(simc.TheUserInfo, simc.TheConnection).RecomputeDueDatesForSample(sample);

        AssignedAnalysis ph = Lims.Analysis(simc, "PH");
        Assert.Equal(new DateTime(2024, 12, 26, 9, 0, 0), ph.DueDate);
        Assert.Equal(new DateTime(2024, 12, 26, 9, 0, 0), ph.RDueDate);
    }

    [Fact]
    public void SequentialRecalculationGivesAnAnalysisWithoutPrerequisiteItsDueDates()
    {
        Database db = Lims.Connect();
        // The option row is added only for this test and deleted in the finally block, so the
        // other due-date tests run without it.
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO SYSMGR (SYSMGROPT, SYSMGRBVAL, SYSFIELDTYPE, HSEC) VALUES ('SEQUENTIAL_ANALYSIS_DUEDATE_RECALC', -1, 'IB', 0)");
        try
        {
            SIMC simc = Lims.Load("AA00001");
            AssignedAnalysis ph = Lims.Analysis(simc, "PH");
            // PH's own start date is the base here; the expected dates are two days after it, at
            // the same hour.
            ph.ASDate = new DateTime(2024, 12, 24, 9, 0, 0);

            new DueDateEngine(simc.TheUserInfo, simc.TheConnection).RecomputeDueDatesForSample(simc.SampGroup.Samps[0]);

            Assert.Equal(new DateTime(2024, 12, 26, 9, 0, 0), ph.DueDate);
            Assert.Equal(new DateTime(2024, 12, 26, 9, 0, 0), ph.RDueDate);
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYSMGR WHERE SYSMGROPT = 'SEQUENTIAL_ANALYSIS_DUEDATE_RECALC'");
        }
    }
}

[Collection("LIMS")]
public class PricingEngineTests
{
    [Fact]
    public void SpecialPriceListWinsOverTheListPrice()
    {
        SIMC simc = Lims.Load("AA00001");
        Sample sample = simc.SampGroup.Samps[0];
        // The billing rate sample login gives a sample at its location (LOC1), a percent.
        sample.BillRate = new Sample(sample.LocCode, sample.SampNo, simc.TheUserInfo, simc.TheConnection).BillRate;

        // PH gets 8 and COND gets 12, and the sample price of 20 is their sum.
        new PricingEngine(simc.TheUserInfo, simc.TheConnection).ComputePricesForSample(sample);

        Assert.Equal(8, Lims.Analysis(simc, "PH").Price);
        Assert.Equal(12, Lims.Analysis(simc, "COND").Price);
        Assert.Equal(20, sample.SamplePrice);
    }

    [Fact]
    public void RecomputedSamplePriceIsTheSumOfItsAnalysisPricesAtTheBillRate()
    {
        SIMC simc = Lims.Load("AA00001");
        Sample sample = simc.SampGroup.Samps[0];
        // At a bill rate of 80, the expected prices are 6.4 and 9.6, which are 80 percent of 8 and
        // 12, and the sample price of 16 is their sum.
        sample.BillRate = 80;

        new PricingEngine(simc.TheUserInfo, simc.TheConnection).ReComputePricesForSample(sample);

        // Six decimal places of precision absorb floating-point error in the percentage.
        Assert.Equal(6.4, Lims.Analysis(simc, "PH").Price, 6);
        Assert.Equal(9.6, Lims.Analysis(simc, "COND").Price, 6);
        Assert.Equal(16, sample.SamplePrice, 6);
    }

    [Fact]
    public void RecomputingAgainKeepsTheListPriceAtTheBillRate()
    {
        SIMC simc = Lims.Load("AA00001");
        Sample sample = simc.SampGroup.Samps[0];
        sample.BillRate = 80;
        PricingEngine engine = new PricingEngine(simc.TheUserInfo, simc.TheConnection);

        engine.ReComputePricesForSample(sample);
        // A second recompute must start again from the list price; applying the rate twice would
        // give 9.6 × 0.8 = 7.68.
        engine.ReComputePricesForSample(sample);

        Assert.Equal(9.6, Lims.Analysis(simc, "COND").Price, 6);
    }

    [Fact]
    public void ASamplePriceSetByHandIsKept()
    {
        SIMC simc = Lims.Load("AA00001");
        Sample sample = simc.SampGroup.Samps[0];
        sample.SamplePrice = 50;
        // With the flag set, the computed sum of 20 must not replace the price of 50.
        sample.SamplePriceIsSet = true;

        new PricingEngine(simc.TheUserInfo, simc.TheConnection).ComputePricesForSample(sample);

        Assert.Equal(50, sample.SamplePrice);
    }
}

[Collection("LIMS")]
public class SpecEngineTests
{
    /// <summary>
    /// Each row pairs a pH result for LOC1 with the VIOLTYPE that Validate must write on it.
    /// </summary>
    [Theory]
    [InlineData("7.0", 0)]
    [InlineData("6.0", 1)]
    [InlineData("9.0", 5)]
    public void LocationLimitsGiveTheViolationType(string value, int violationType)
    {
        LocationSpecs specs = new LocationSpecs(Lims.Connect()) { Use_62_Platform = false };
        specs.TheResultList.Add(new Result { SAMPNO = "LOC1", ACODE = "PH", ANALYTE = "pH", RESULT = value });

        // Validate writes VIOLTYPE onto the Result objects held in TheResultList.
        specs.Validate();

        Assert.Equal(violationType, specs.TheResultList[0].VIOLTYPE);
    }

    [Fact]
    public void BlankResultAfterAViolationHasNoViolation()
    {
        AnalysisSpecs specs = new AnalysisSpecs(Lims.Connect()) { Use_62_Platform = true };
        specs.TheResultList.Add(new Result { SAMPNO = "ANALYSIS", ACODE = "PH", ANALYTE = "pH", RESULT = "9.0" });
        // A blank result for the same analyte follows the 9.0 one; it must get 0, so a violation
        // is not carried forward.
        specs.TheResultList.Add(new Result { SAMPNO = "ANALYSIS", ACODE = "PH", ANALYTE = "pH", RESULT = "" });

        specs.Validate();

        Assert.Equal(5, specs.TheResultList[0].VIOLTYPE);
        Assert.Equal(0, specs.TheResultList[1].VIOLTYPE);
    }
}

[Collection("LIMS")]
public class CalculationEngineTests
{
    [Fact]
    public void PendingCalculationIsWorkedOutFromItsTriggerAndRounded()
    {
        SIMC simc = Lims.Load("AC00001");
        // PHX2 is worked out from this PH value: its raw result is 14.6, which is 7.3 × 2, and its
        // rounded result is 15.
        Lims.Analysis(simc, "PH").Analytes[0].Results[0].Result = "7.3";

        new LWCalculationWrapper().PerformCalculations(simc);

        ComponentResult result = Lims.Analysis(simc, "PHX2").Analytes[0].Results[0];
        Assert.Equal("15", result.Result);
        Assert.Equal("14.6", result.RawResult);
    }

    [Fact]
    public void SampleGivenAsXmlIsWorkedOutByACalculationMadeFromTheUserInfo()
    {
        SIMC simc = Lims.Load("AC00001");
        Lims.Analysis(simc, "PH").Analytes[0].Results[0].Result = "7.3";
        // The calculation repository is a shared singleton; it is loaded for AC00001 here and
        // reset in the finally block.
        CalculationDataRepository.Instance().LoadCalculationDataRepository(simc.TheConnection, "ORACLE", new[] { "AC00001" });
        try
        {
            // The sample goes in and comes out as XML, so the check reads PHX2 from the returned
            // XML, not from simc.
            string xml = new LWCalculation(simc.TheUserInfo, simc.TheConnection, "", "").PerformSamplePendingCalcs(simc.SaveAsXML(), "PH");

            SIMC calculated = new SIMC("ADMIN", "LIMS", "ORACLE", simc.TheConnection);
            calculated.LoadFromXML(xml);
            Assert.Equal("14.6", Lims.Analysis(calculated, "PHX2").Analytes[0].Results[0].RawResult);
        }
        finally
        {
            CalculationDataRepository.Instance().ResetCalculationDataRepository();
        }
    }

    [Fact]
    public void RoundingKeepsSignificantFiguresAndReportsValuesBelowTheDetectionLimit()
    {
        Database db = Lims.Connect();
        LWRoundOffCalculation rounding = new LWRoundOffCalculation();
        rounding.LoadDefaultSettings(db);
        // The round-off repository is a shared singleton as well, reset in the finally block.
        RoundOffDataRepository.Instance().LoadRoundOffDataRepository(db, "ORACLE");
        try
        {
            Assert.True(rounding.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS);
            Assert.Equal("457", rounding.GetFormattedResult("COND", "Conductivity", "456.7"));
            // 456.5 gives 456 while 456.7 gives 457, so an exact half is not rounded up here.
            Assert.Equal("456", rounding.GetFormattedResult("COND", "Conductivity", "456.5"));
            Assert.Equal("0.0012", rounding.GetFormattedResult("PH", "pH", "0.001234"));
            Assert.Equal("7.0", rounding.GetFormattedResult("PH", "pH", "7.04"));
            // With RMDL set to 0.1, the value 0.05 falls below it and is reported as ND.
            Assert.Equal("ND", rounding.GetFormattedResult("PH", "pH", "0.05", new Dictionary<string, string> { { "RMDL", "0.1" } }));
            // A value already given with "<" passes through unchanged.
            Assert.Equal("<5", rounding.GetFormattedResult("PH", "pH", "<5"));
        }
        finally
        {
            RoundOffDataRepository.Instance().ResetRoundOffDataRepository();
        }
    }

    [Fact]
    public void FormulaOfUnknownItemIsRefused()
    {
        Database db = Lims.Connect();
        CalculationDataRepository.Instance().LoadCalculationDataRepository(db, "ORACLE", new[] { "AC00001" });
        try
        {
            CommonClass common = new CommonClass { DatabaseType = "ORACLE", TheConnection = db };
            // Only the in-memory CALCDEFS row is changed; XX names no known item, so the call
            // throws FormatException.
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Rows[0]["CFUNCT"] = "SQRT(PH*2) + XX";

            Assert.Throws<FormatException>(() => new BuiltInCalculation(common).CalculateExpression("PHX2", new List<string> { "8" }, "BUILTINCALC"));
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Rows[0]["CFUNCT"] = "SQRT(PH*2) + 2^3";
            // With input 8, SQRT(8*2) + 2^3 is 4 + 8, which gives 12.
            Assert.Equal("12", new BuiltInCalculation(common).CalculateExpression("PHX2", new List<string> { "8" }, "BUILTINCALC")["UnformattedResult"]);
            // A non-numeric input such as ND gives an empty result.
            Assert.Empty(new BuiltInCalculation(common).CalculateExpression("PHX2", new List<string> { "ND" }, "BUILTINCALC"));
        }
        finally
        {
            CalculationDataRepository.Instance().ResetCalculationDataRepository();
        }
    }
}

[Collection("LIMS")]
public class BatchNumberTests
{
    [Fact]
    public void NextBatchNumberOfTheDayFollowsTheLastOne()
    {
        Database db = Lims.Connect();
        string today = DateTime.Now.ToString("yyMMdd");
        try
        {
            Assert.True(LoginBatchGenerator.SaveLoginBatchID(db, today + "007"));
            Assert.Equal(today + "008", LoginBatchGenerator.GetLoginBatchID(db));
            // The saved ID is from another day, so numbering starts again at 001 for today.
            Assert.True(LoginBatchGenerator.SaveLoginBatchID(db, "991231042"));
            Assert.Equal(today + "001", LoginBatchGenerator.GetLoginBatchID(db));
        }
        finally
        {
            // Clears the stored batch ID, so other tests start without a last batch number.
            db.ExecuteNonQuery(CommandType.Text, "UPDATE SYSMGR SET SYSMGRVAL = NULL WHERE SYSMGROPT = 'LOGINBATCHNAME'");
        }
    }
}
