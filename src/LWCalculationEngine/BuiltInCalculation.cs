/*
 * Evaluates the formula by recursive descent. CalculateExpression fills the operand table from the
 * trigger values and then calls ParseSum. ParseSum, ParseProduct, ParsePower and ParseUnary each
 * handle one level of precedence, from lowest to highest, and read tokens through Take. All of
 * them share the expression and position fields as the read cursor, so one instance evaluates only
 * one formula at a time. Format turns the final double into the text that is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace LWCalculationEngine
{
    /// <summary>
    /// Evaluates an analysis' CALCDEFS formula (CFUNCT) with the results of its trigger analyses,
    /// which stand in the formula under their codes (CALCPARAMS.INVAR, in INVAR_INDEX order, the
    /// order the values come in). The formula takes numbers, + - * / ^, brackets and the functions
    /// ParseExpression knows: INT ABS SQR SQRT LOG LOG10 LN EXP SIN COS TAN ATN. The result comes
    /// back unrounded as UnformattedResult, with the analysis' MDL as CalculatedMDL when CALCDEFS
    /// asks for it. A trigger result that is not a number gives no result.
    /// </summary>
    public class BuiltInCalculation
    {
        private readonly CommonClass theCommonClass;
        private Dictionary<string, double> operands;
        private string expression;
        private int position;

        public BuiltInCalculation(CommonClass theCommonClass)
        {
            this.theCommonClass = theCommonClass;
        }

        public SortedList CalculateExpression(string analysisCode, List<string> triggerAnalysisValue, string calculationType)
        {
            SortedList result = new SortedList();
            List<string> triggers = theCommonClass.GetTriggerAnalysisList(analysisCode);
            // Keys ignore case, so a formula that writes cu matches the trigger code CU.
            operands = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            // Triggers and values are paired by index and only up to the shorter list. A trigger
            // left without a value is not defined, so using it in the formula throws as an invalid
            // data item.
            for (int i = 0; i < triggers.Count && i < triggerAnalysisValue.Count; i++)
            {
                double value;
                if (!double.TryParse(triggerAnalysisValue[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return result;
                operands[triggers[i]] = value;
            }

            expression = theCommonClass.GetCalcFunction(analysisCode);
            // A blank formula gives the same empty list as a missing result.
            if (string.IsNullOrWhiteSpace(expression))
                return result;
            // The cursor must be reset because the fields keep their values from the previous
            // call.
            position = 0;
            double calculated = ParseSum();
            SkipBlanks();
            // Text left over after a complete sum is an error; for example, "2)" parses 2 and
            // leaves ")".
            if (position < expression.Length)
                throw new FormatException("Syntax error at '" + expression.Substring(position) + "' in " + expression);

            result.Add("UnformattedResult", Format(calculated));
            // Holds an empty string when the analysis has no MDL set.
            result.Add("CalculatedMDL", theCommonClass.IsMDLValueSet(analysisCode) ? theCommonClass.GetMDLValue(analysisCode) : string.Empty);
            return result;
        }

        private static string Format(double value)
        {
            // For example, 1/0 gives infinity and SQRT(-1) gives NaN; both throw here instead of
            // returning text.
            if (double.IsNaN(value) || double.IsInfinity(value))
                throw new ArithmeticException("The calculation has no finite result.");
            try
            {
                // Converting to decimal writes plain digits with no exponent, so 1E-05 comes out
                // as 0.00001.
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // Values beyond the range of decimal fall back to the round-trip format, which may
                // use an exponent, for example 1E+30.
                return value.ToString("R", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The loop makes the operators left-associative: 10-3-2 is (10-3)-2, which is 5.
        /// </summary>
        private double ParseSum()
        {
            double value = ParseProduct();
            while (true)
            {
                if (Take('+')) value += ParseProduct();
                else if (Take('-')) value -= ParseProduct();
                else return value;
            }
        }

        /// <summary>
        /// This is also left-associative: 8/4/2 is (8/4)/2, which is 1.
        /// </summary>
        private double ParseProduct()
        {
            double value = ParsePower();
            while (true)
            {
                if (Take('*')) value *= ParsePower();
                else if (Take('/')) value /= ParsePower();
                else return value;
            }
        }

        private double ParsePower()
        {
            double value = ParseUnary();
            // The recursion makes ^ right-associative: 2^3^2 is 2^9, which is 512.
            return Take('^') ? Math.Pow(value, ParsePower()) : value;
        }

        private double ParseUnary()
        {
            // Signs bind tighter than ^ because ParsePower calls ParseUnary, so -2^2 gives 4.
            if (Take('-')) return -ParseUnary();
            if (Take('+')) return ParseUnary();
            if (Take('('))
            {
                double value = ParseSum();
                Expect(')');
                return value;
            }

            SkipBlanks();
            int start = position;
            // A name or number runs until an operator, a bracket, a space or a tab.
            while (position < expression.Length && "+-*/^() \t".IndexOf(expression[position]) < 0)
                position++;
            string name = expression.Substring(start, position - start);
            // Reached when an operand is missing, as in "2*" or "()".
            if (name.Length == 0)
                throw new FormatException("Missing operand in " + expression);

            double number;
            // Trigger codes are checked before numbers, so a code that reads as a number takes the
            // trigger's value.
            if (operands.TryGetValue(name, out number))
                return number;
            if (double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            // Only a name followed by "(" is a function call; any other unknown name throws.
            if (!Take('('))
                throw new FormatException("Invalid data item '" + name + "' in " + expression);
            double argument = ParseSum();
            Expect(')');
            // INT rounds down, so INT(-2.5) is -3. LOG and LN both give the natural logarithm.
            switch (name.ToUpperInvariant())
            {
                case "INT": return Math.Floor(argument);
                case "ABS": return Math.Abs(argument);
                case "SQR":
                case "SQRT": return Math.Sqrt(argument);
                case "LOG":
                case "LN": return Math.Log(argument);
                case "LOG10": return Math.Log10(argument);
                case "EXP": return Math.Exp(argument);
                case "SIN": return Math.Sin(argument);
                case "COS": return Math.Cos(argument);
                case "TAN": return Math.Tan(argument);
                case "ATN": return Math.Atan(argument);
                default: throw new FormatException("Unknown function '" + name + "' in " + expression);
            }
        }

        private void SkipBlanks()
        {
            while (position < expression.Length && char.IsWhiteSpace(expression[position]))
                position++;
        }

        private bool Take(char symbol)
        {
            // Blanks are skipped before each token, and a token is consumed only when it matches.
            SkipBlanks();
            if (position < expression.Length && expression[position] == symbol)
            {
                position++;
                return true;
            }
            return false;
        }

        private void Expect(char symbol)
        {
            if (!Take(symbol))
                throw new FormatException("'" + symbol + "' expected in " + expression);
        }
    }
}
