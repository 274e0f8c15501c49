/*
 * Holds the display strings that name the replicate calculation options: the custom result, the
 * trend-line fits and averaging methods, the fixed, percentage, standard deviation and standard
 * error calculations, the minimum, average and maximum replicate choices with their short codes,
 * and the replicate selection scopes. Being internal const fields, they can be used only inside
 * this assembly, and their values are compiled into each place that reads them.
 */
using System;

namespace LWReplicateMgmtLibrary
{
    public class ReplicateConstants
    {
        internal const string CustomMethod = "Custom Result";
        internal const string PolynomialTrendLineMethod = "Polynomial";
        internal const string LinearTrendLineMethod = "Linear";
        internal const string ExponentialTrendLineMethod = "Exponential";
        internal const string LogarithmicTrendLineMethod = "Logarithmic";
        internal const string PowerTrendLineMethod = "Power";
        internal const string Simple_AverageTrendLineMethod = "Simple Average";
        internal const string Exponential_AverageTrendLineMethod = "Exponential Average";
        internal const string Modified_AverageTrendLineMethod = "Modified Average";
        internal const string Cumulative_AverageTrendLineMethod = "Cumulative Average";
        internal const string Weighted_AverageTrendLineMethod = "Weighted Average";
        internal const string FixedCalculationMethod = "Fixed";
        internal const string PercentageCalculationMethod = "Percentage";
        internal const string Standard_DeviationCalculationMethod = "Standard Deviation";
        internal const string Standard_ErrorCalculationMethod = "Standard Error";
        /// <summary>
        /// Each short code is paired with the full text on the line after it.
        /// </summary>
        internal const string MinMethodAbbreviation = "MIN";
        internal const string MinMethod = "Minimum Replicate Captured";
        internal const string AverageMethodAbbreviation = "AVERAGE";
        internal const string AverageMethod = "Average Replicate Captured";
        internal const string MaxMethodAbbreviation = "MAX";
        internal const string MaxMethod = "Maximum Replicate Captured";
        internal const string ReplicateMethodOnAll = "All Available Replicates";
        internal const string ReplicateMethodOnSelected = "Selected Replicates";
        internal const string ReplicateMethodOnMDL_RANGE = "Replicates Inside MDL Range";
        internal const string MDL_RANGE = "MDL_RANGE";
    }
}
