/*
 * Defines the choice sets used in replicate handling (error-bar calculation, trend-line fits and
 * averages, Enter-key movement, display mode and which replicates are selected) together with the
 * business-layer contract. That contract lists the same ten methods, with the same parameters, as
 * the data-access interface. GetDefaultMDL is the one difference: here it returns a string, where
 * the data-access interface returns a double.
 */
using System.Collections.Generic;

namespace LWReplicateMgmtLibrary
{
    public enum ErrorBarMethods
    {
        FixedValueCalculator,
        StandardDeviationCalculator,
        StandardErrorCalculator,
        PercentageCalculator
    }
    public enum TrendLineType
    {
        /// <summary>
        /// None is the first member, so an unset TrendLineType field holds None.
        /// </summary>
        None,
        LinearFit,
        ExponentialFit,
        LogarithmicFit,
        PowerLawFit,
        CubicFit,
        QuadraticFit,
        QuarticFit,
        QuinticFit,
        SimpleAverage,
        ModifiedAverage,
        WeightedAverage,
        CumulativeAverage,
        ExponentialAverage
    }
    public enum EnterKeyActions
    {
        /// <summary>
        /// None is first, so an unset EnterKeyActions value means no movement.
        /// </summary>
        None,
        Right,
        Down
    }

    public enum ReplicateDisplayMode
    {
        /// <summary>
        /// Full is first and therefore the value an unset display mode takes.
        /// </summary>
        Full,
        Readonly,
        ResultPosting
    }

    public enum ReplicateSelectionOption
    {
        /// <summary>
        /// ALL_REPLICATES is first and so the default selection option.
        /// </summary>
        ALL_REPLICATES,
        MDL_RANGE,
        SELECTED
    }
    public interface IReplicateManagementBAL
    {
        LWReplicateMgmtLibrary.Replicates LoadReplicates(string SampNo, string Acode, string AnlName, int nextReplicateID = 1, bool isLoadDefaultReplicates = false);
        string LoadGraphProcessingConfiguration(string SampNo, string Acode, string AnlName);
        LWReplicateMgmtLibrary.ReplicateConfiguration GetAnalysisReplicateConfiguration(string SampNo, string Acode);
        List<string> LoadAnalysts();
        LWReplicateMgmtLibrary.Replicates LoadReplicatesFromDB(string SampNo, string Acode, string AnlName);
        List<AuditInformation> GetAuditInformation(string SampNo, string Acode, string AnlName);
        void SaveApplicationContext(ApplicationContext applicationContext);
        ApplicationContext LoadApplicationContext();
        /// <summary>
        /// Returns the default MDL as text, unlike the double from the data-access method of the
        /// same name.
        /// </summary>
        string GetDefaultMDL(string Acode, string AnlName);
        bool IsSpecValidationRequire(string sampNo);
    }
}
