/*
 * Prepares shared data and runs pending calculations for every sample held by a SIMC.
 * PerformCalculations first seeds the CalculationDataRepository singleton with copies of selected
 * SIMCDataRepository tables and loads it for the first sample. It then seeds the round-off
 * repository of a new LWCalculation the same way. Next it walks each sample's calculation targets
 * and calls PerformSamplePendingCalcs only for a target whose listed trigger analyses include one
 * with a dirty first result. Both repositories and the round-off cache are reset in finally,
 * whether the run succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LWSIMCServer;
using LWPlatform;

namespace LWCalculationEngine
{
    public class LWCalculationWrapper
    {
        /// <summary>
        /// Requires theSIMC.SampGroup.Samps to hold at least one sample, because Samps[0] is read
        /// before any loop. Samples in the group are replaced in place by what the calculations
        /// return.
        /// </summary>
        public void PerformCalculations(SIMC theSIMC)
        {
            // Declared outside the try so finally can tell whether the calculation object was
            // built before any failure.
            LWCalculation lwCalc = null;
            try
            {
                // Each seeding block copies a table only when the SIMC store exists and has it and
                // the target lacks it, so a table already present is kept. Copy() is needed
                // because a DataTable can belong to only one DataSet at a time, so adding the
                // store's own table would throw.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
                }

                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                    && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                }
                // Loaded after the seeding above and keyed by the first sample's SampNo only, even
                // when the group holds several samples.
                CalculationDataRepository.Instance().LoadCalculationDataRepository(theSIMC.TheConnection, LogonInfo.DatabaseType, new string[] { theSIMC.SampGroup.Samps[0].SampNo });
                // Falls back to the SIMC ANALYTES table when the loaded one has no rows and the
                // SIMC one has some. The empty table is removed first because the collection
                // rejects a second table with the same name.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES")
                    && CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("ANALYTES")
                    && SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Rows.Count > 0
                    && CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["ANALYTES"].Rows.Count == 0)
                {
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Remove("ANALYTES");
                    CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
                }
                // Built after the calculation repository is loaded. Its round-off repository is
                // seeded by the blocks below before LoadRoundOffDataRepository runs.
                lwCalc = new LWCalculation(theSIMC.TheUserInfo, theSIMC.TheConnection, LogonInfo.DataPath, LogonInfo.UserPath);
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST")
                    && !lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST"))
                {
                    lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES")
                    && !lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES"))
                {
                    lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES")
                    && !lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES"))
                {
                    lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
                }
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                    && !lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR"))
                {
                    lwCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                }
                lwCalc.TheRoundOffDataRepository.LoadRoundOffDataRepository(theSIMC.TheConnection, LogonInfo.DatabaseType);
                // Uses an indexed loop because each sample slot may be overwritten with the sample
                // that a calculation returns.
                for (int sampCount = 0; sampCount < theSIMC.SampGroup.Samps.Count; sampCount++)
                {
                    // Targets are taken once per sample, before any calculation, from analyses
                    // flagged IsXLCalcTarget or IsCalcTarget.
                    List<AssignedAnalysis> calcAssignedAnalyses = theSIMC.SampGroup.Samps[sampCount].Analyses.Where(p => p.IsXLCalcTarget.Equals(true)
                        || p.IsCalcTarget.Equals(true)).ToList();

                    List<String> associatedChangedAnalyses = null;
                    int changeCount = 0;

                    foreach (AssignedAnalysis calcAssignedAnalysis in calcAssignedAnalyses)
                    {
                        // changeCount acts as a flag: the breaks below stop it at 1, and it is
                        // reset for every target.
                        changeCount = 0;
                        associatedChangedAnalyses = calcAssignedAnalysis.AnalysisTriggerList;

                        // Trigger analyses are re-read from the current sample slot. If an earlier
                        // target's calculation replaced the sample, later targets check the
                        // returned sample's triggers. Only triggers whose AnalysisCode is in the
                        // target's AnalysisTriggerList count.
                        foreach (AssignedAnalysis changedAssignedAnalysis in theSIMC.SampGroup.Samps[sampCount].Analyses.Where(x => x.IsCalcTrigger.Equals(true)
                            || x.IsXLCalcTrigger.Equals(true)))
                        {
                            if (associatedChangedAnalyses.Contains(changedAssignedAnalysis.AnalysisCode))
                            {
                                foreach (ComponentAnalyte changedAnalyte in changedAssignedAnalysis.Analytes)
                                {
                                    // Only the first result of each analyte is consulted, and one
                                    // dirty result is enough for its analysis to count.
                                    if (changedAnalyte.Results[0].IsDirty)
                                    {
                                        changeCount++;
                                        break;
                                    }
                                }
                                if (changeCount > 0)
                                {
                                    break;
                                }
                            }
                        }

                        if (changeCount > 0)
                        {
                            // Example: target T lists triggers A and B. If B has an analyte whose
                            // Results[0] is dirty, T is calculated once, even if A changed too.
                            theSIMC.SampGroup.Samps[sampCount] = lwCalc.PerformSamplePendingCalcs(theSIMC.SampGroup.Samps[sampCount], calcAssignedAnalysis);
                        }
                    }
                }
            }
            catch
            {
                // Rethrows the caught exception; the finally block still runs its resets.
                throw;
            }
            finally
            {
                // lwCalc is still null if the failure happened before it was constructed, and then
                // only the calculation repository is reset.
                if (lwCalc != null)
                {
                    lwCalc.TheRoundOffDataRepository.ResetRoundOffDataRepository();
                    lwCalc.TheLWRoundOff.ResetRoundOffCache();
                }
                CalculationDataRepository.Instance().ResetCalculationDataRepository();
            }
        }
    }
}
