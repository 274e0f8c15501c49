/*
 * Checks the syntax of arithmetic expression strings and offers helpers to tidy them.
 * CheckExpressionIsValid drives the main path: MatchParentheses checks bracket balance, and
 * GetStringFromRoundBrackets cuts out each bracket's contents keyed by its start and end
 * positions. ConvertToOperands then masks nested groups with runs of 'v', and ParseRoundBrackets
 * checks operator placement in each piece and in the whole expression.
 * ParseMathUnaryOperatorFunctions separately checks calls such as SQRT(...) and overwrites each
 * checked call with '1's so later passes read it as a number. Most errors are logged through
 * LogErrorToDB and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using LWPlatform;

namespace LWCalculationEngine
{
    class ParseExpression
    {


      #region "Methods"

        /// <summary>
        /// Returns false when a ')' ever appears before its '(' or when a '(' is left open, and
        /// then rejects a bracket with nothing inside. Examples: ")(" fails at the first character,
        /// "((" fails at the end, "()" fails in the second pass, and an empty string passes.
        /// </summary>
        public bool MatchParentheses(String sExpression)
        {
            int iCount = 0;
            int sCnt = 0;
            Char openBracket = '(';
            Char closeBracket = ')';
            string chrString = string.Empty;
            try
            {
                while (sCnt < sExpression.Length)
                {
                    if (sExpression[sCnt] == openBracket)
                    {
                        iCount += 1;
                    }
                    if (sExpression[sCnt] == closeBracket)
                    {
                        iCount -= 1;
                    }
                    sCnt++;

                    // Checked after each character, so a running depth below zero fails at once
                    // even if later characters would balance it.
                    if (iCount < 0)
                    {
                        return false;
                    }
                }

                if (iCount > 0)
                {
                    return false;
                }

                sCnt = 0;

                // The balance check above guarantees every '(' has a later ')', so the inner while
                // cannot run past the end.
                for (; sCnt < sExpression.Length; sCnt++)
                {
                    if (sExpression[sCnt] == openBracket)
                    {
                        // Collects characters up to the first ')' after this '('. For "(a)"
                        // chrString becomes "a)", and the trailing ')' is then dropped, leaving
                        // "a". The for loop resumes after that ')', so a '(' nested before it is
                        // not visited again.
                        while (sExpression[sCnt] != closeBracket)
                        {
                            sCnt++;
                            chrString += sExpression[sCnt];
                        }
                        chrString = chrString.Remove(chrString.Length - 1);
                        if (chrString == string.Empty)
                        {
                            return false;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e,"ParseExpression", "MatchParentheses(string sExpression)");
                throw e;
            }
            
            return true;
        }

        /// <summary>
        /// Sends the message and stack trace with a confidential security level, a client log type,
        /// fixed module names and a fixed version string.
        /// </summary>
        private void LogErrorToDB(Exception ex, string className, string methodName)
        {
            Error.LOG_TYPE logType = Error.LOG_TYPE.CLIENT_LOG;
            Error.SECURITY_LEVEL securityLevel = Error.SECURITY_LEVEL.CONFIDENTIAL;

            LWErrorHandler.LogErrorToDB(ex.Message + " => " + ex.StackTrace, securityLevel.ToString(), logType.ToString(), "LWCalculationEngine", "LWCalculationEngine", "6.6.0.1", className, methodName);
        }

        /// <summary>
        /// Returns true or throws; it never returns false. Unbalanced brackets throw "Invalid
        /// Expression.", and a misplaced operator in any bracket or in the whole expression throws
        /// "Syntax error!".
        /// </summary>
        public bool CheckExpressionIsValid(string strExpression, SortedList availableOperand)
        {
            SortedList slGetStringFromRoundBrackets = new SortedList();

            try
            {
                if (MatchParentheses(strExpression) == false)
                {
                    throw new Exception("Invalid Expression.");
                }

                // Each bracket's contents are masked before checking, so an inner group looks like
                // one operand. Example: "2*(3+(4*5))" yields "3+vvvvv" for the outer bracket and
                // "4*5" for the inner one.
                if (strExpression.Contains("(") == true && strExpression.Contains(")") == true)
                {
                    slGetStringFromRoundBrackets = GetStringFromRoundBrackets(strExpression);
                    slGetStringFromRoundBrackets = ConvertToOperands(slGetStringFromRoundBrackets);
                    if (ParseRoundBrackets(slGetStringFromRoundBrackets) == false)
                    {
                        throw new Exception("Syntax error!");
                    }
                }

                // The whole expression is added unmasked under the key "", which cannot collide
                // with the "start,end" keys. The list is then checked again with it, so bracket
                // contents are validated twice; with no brackets it is the only entry.
                slGetStringFromRoundBrackets.Add("", strExpression);

                if (ParseRoundBrackets(slGetStringFromRoundBrackets) == false)
                {
                    throw new Exception("Syntax error!");
                }
            }
            catch (Exception e)            
            {
                LogErrorToDB(e, "ParseExpression", "CheckExpressionIsValid(" + strExpression + ")");
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Returns a list with the same keys in which every top-level bracket group inside each
        /// value is replaced by the same number of 'v' characters, keeping length and positions.
        /// Example: "2*(3+4)" has '(' at 2 and its ')' at 6, so diff is 4 and five 'v's replace the
        /// group, giving "2*vvvvv".
        /// </summary>
        private SortedList ConvertToOperands(SortedList objSortedList)
        {
            SortedList cnvrtdSortedList = new SortedList();
            
            try
            {
                int sStart;
                int InnerCnt = 0, Cnt = 0;
                int sEnd,
                entryIndex;
                int diff = 0;
                string valStr;
                string pStr = string.Empty;
                string StrCnvrt = string.Empty;
                valStr = string.Empty;

                diff = 0;



                for (entryIndex = 0; entryIndex < objSortedList.Count; entryIndex++)
                {
                    valStr = Convert.ToString(objSortedList.GetByIndex(entryIndex));
                    StrCnvrt = valStr;

                    for (int charCnt = 0; charCnt < valStr.Length; charCnt++)
                    {
                        if (valStr[charCnt] == '(')
                        {
                            sStart = charCnt;

                            // Finds the matching ')' by counting. It is the first ')' at which the
                            // closes seen exceed the opens seen since this '(', or the first ')'
                            // when no '(' came between. For "(a(b))" the ')' at 4 gives Cnt 1
                            // against InnerCnt 1, so the one at 5 is chosen.
                            for (int inCnt = charCnt + 1; inCnt < valStr.Length; inCnt++)
                            {
                                if (valStr[inCnt] == ')')
                                {
                                    Cnt++;
                                    if (InnerCnt < Cnt || InnerCnt == 0)
                                    {
                                        sEnd = inCnt;

                                        diff = sEnd - sStart;

                                        for (int newCnt = 0; newCnt <= diff; newCnt++)
                                        {
                                            pStr += "v";
                                        }

                                        StrCnvrt = StrCnvrt.Remove(sStart, diff + 1);

                                        StrCnvrt = StrCnvrt.Insert(sStart, pStr);

                                        pStr = string.Empty;

                                        // Skips past the masked group so brackets inside it are
                                        // not masked again.
                                        charCnt = sEnd;

                                        break;
                                    }

                                }

                                if (valStr[inCnt] == '(')
                                {
                                    InnerCnt++;
                                }
                            }

                        }
                        // Counters are reset after every character step. This works because a
                        // match always moves charCnt to the group's end.
                        Cnt = 0;
                        InnerCnt = 0;
                    }

                    cnvrtdSortedList.Add(objSortedList.GetKey(entryIndex), StrCnvrt);

                }

            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "ConvertToOperands(SortedList objSortedList)");
                throw e;
            }

            return cnvrtdSortedList;
        }

        /// <summary>
        /// Returns false when an entry is empty, starts with '*', '/' or '^', ends with any
        /// operator, or has an operator followed by another operator. The one allowed pair is a '-'
        /// right after '*' or '/', so "2*-3" passes while "2+-3" and "2--3" fail. A leading '+' or
        /// '-' is allowed, and letters or masked 'v's after an operator pass.
        /// </summary>
        private Boolean ParseRoundBrackets(SortedList roundBracketsDataSortedList)
        {
            SortedList slparseRoundBrackets = new SortedList();
            
            string strData;
            int bracketEntryIndex;

            string key;
            string[] split = new string[2];
            char[] delimiterChars = { ',' };

            try
            {
                strData = string.Empty;

                key = string.Empty;



                bracketEntryIndex = 0;

                bracketEntryIndex = 0;

                for (; bracketEntryIndex < roundBracketsDataSortedList.Count; bracketEntryIndex++)
                {
                    strData = Convert.ToString(roundBracketsDataSortedList.GetByIndex(bracketEntryIndex));



                    if (strData == string.Empty)
                    {
                        key = Convert.ToString(roundBracketsDataSortedList.GetKey(bracketEntryIndex));
                        split = key.Split(delimiterChars);
                        // Converting the start position throws when the key's text before the
                        // comma is not an integer, so such an entry raises an error instead of
                        // returning false.
                        Convert.ToInt32(split[0], CultureInfo.InvariantCulture);

                        return false;
                    }

                    if (strData.StartsWith("*") || strData.StartsWith("/") || strData.StartsWith("^"))
                    {
                        return false;
                    }

                    if (strData.EndsWith("*") || strData.EndsWith("/") || strData.EndsWith("+") || strData.EndsWith("-") || strData.EndsWith("^"))
                    {
                        return false;
                    }
                    int charIndex;

                    for (charIndex = 0; charIndex < strData.Length; charIndex++)
                    {
                        if (strData[charIndex] == '+' || strData[charIndex] == '-' || strData[charIndex] == '*' || strData[charIndex] == '/' || strData[charIndex] == '^')
                        {
                            // Steps onto the character after the operator. The for loop's own
                            // increment then skips it, so the second sign of "*-" is not checked
                            // as an operator itself.
                            charIndex++;

                            if ((strData.Length - 1) < charIndex)
                            {
                                return false;
                            }

                            if (strData[charIndex] != '(' && !Char.IsDigit(strData[charIndex]))
                            {
                                if (strData[charIndex] == '+' || strData[charIndex] == '-' || strData[charIndex] == '*' || strData[charIndex] == '/' || strData[charIndex] == '^')
                                {
                                    if (strData[charIndex] != '-' || (strData[charIndex - 1] != '/' && strData[charIndex - 1] != '*'))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "ParseRoundBrackets(SortedList roundBracketsDataSortedList)");
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Checks every call of funName that is followed by '(' and returns true unless it throws.
        /// For each call it reads up to the first ')' and throws "Missing operand" if nothing is
        /// inside. It then checks the characters after any nested '(' and overwrites the whole call
        /// with '1's of the same length through the ref string. Example: in "SQRT(4)+1" the call
        /// spans indices 0 to 6, so varstart is 7 and the text becomes "1111111+1".
        /// </summary>
        private Boolean ParseLogarithmicFunctions(ref string sExpression, string funName, SortedList availableOperand)
        {
            string strInner = string.Empty;
            int varstart = 0;
            decimal tmpData = 0;
            int findPos = 0;
            string store = string.Empty;
            int end = 0;
            int sPos = 0;
            int scount = 0;
            int ftCnt = 0;
            string convertStr = string.Empty;
            int fPos = 0;
            SortedList slparseLogarithmicFunctions = new SortedList();


            try
            {

                scount = funName.Length;

                if (sExpression.Contains(funName))
                {
                    // A string's index within itself is 0, so the search always starts at the
                    // beginning of the expression.
                    fPos = funName.IndexOf(funName);
                    while (fPos < sExpression.Length)
                    {
                        findPos = sExpression.IndexOf(funName, fPos);

                        if (findPos <= -1)
                        {
                            break;
                        }

                        sPos = findPos;

                        findPos = findPos + scount;

                        // Requires at least two characters from the position after the name, room
                        // for '(' and one more; otherwise this occurrence is skipped.
                        if ((findPos + 2) <= sExpression.Length)
                        {
                            if (sExpression[findPos] == '(')
                            {
                                // This slice only tests whether any ')' follows, and it is cleared
                                // before the real contents are read.
                                strInner = sExpression.Substring(findPos, sExpression.Length - findPos);

                                if (strInner.Contains(")"))
                                {
                                    strInner = string.Empty;

                                    // Stops at the first ')', so when the argument holds its own
                                    // brackets the contents are cut at the inner ')'.
                                    while (sExpression[findPos] != ')')
                                    {
                                        findPos++;
                                        strInner += sExpression[findPos];
                                    }

                                    // The next search starts after this ')', and ftCnt marks one
                                    // past it so the masked span covers the closing bracket.
                                    fPos = findPos + 1;
                                    ftCnt = (findPos + 1);
                                    strInner = strInner.Remove(strInner.Length - 1);

                                    if (strInner == string.Empty)
                                    {
                                        throw new Exception("Missing operand");
                                    }

                                    for (int valCnt = 0; valCnt < strInner.Length; valCnt++)
                                    {
                                        if (strInner[valCnt] == '(')
                                        {
                                            valCnt++;

                                            try
                                            {
                                                // Takes up to three chars after the inner "(".
                                                string phrase = strInner.Substring(valCnt, Math.Min(3, strInner.Length - valCnt));
                                                // Examples: after "(" the text "2.5" gives phrase
                                                // "2.5" and target "2.", so the rest of the contents
                                                // from there must parse as a decimal. Text starting
                                                // with '1', as a masked call does, skips that parse.
                                                string target = phrase.Length > 2 ? phrase.Remove(2) : phrase;

                                                if (strInner[valCnt] != '1' && phrase != "EXP" && phrase != "LOG" && phrase != "LOG10" && target != "LN" && target != "INT" && target != "ABS" && target != "SQR" && target != "SQRT" && target != "SIN" && target != "COS" && target != "TAN" && target != "ATN")
                                                {
                                                    if (decimal.TryParse(strInner.Substring(valCnt), out tmpData) == false)
                                                    {
                                                        throw new Exception("Invalid characters in expression");
                                                    }
                                                }
                                                else
                                                {
                                                    // A masked call reads as a number and a nested
                                                    // function is checked on its own name's pass:
                                                    // only a data item read into convertStr is looked up.
                                                    if (convertStr != string.Empty && availableOperand.Contains(convertStr) == false)
                                                    {
                                                        throw new Exception("Invalid data item");
                                                    }
                                                    convertStr = string.Empty;
                                                }
                                            }
                                            catch
                                            {
                                                throw;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception("Syntax Error");
                                }

                                // varstart is the call's full length, from the name's first letter
                                // through the ')'.
                                varstart = ftCnt - sPos;

                                sExpression = sExpression.Remove(sPos, varstart);

                                for (int vCnt = 0; vCnt < varstart; vCnt++)
                                {
                                    store += "1";
                                }

                                // Masking keeps the expression the same length, so positions found
                                // later in this pass and in later names' passes stay valid.
                                sExpression = sExpression.Insert(sPos, store);

                                store = string.Empty;

                            }
                            else
                            {
                                // When no '(' follows the name directly, as with "SQR" inside
                                // "SQRT(", the search moves on past this occurrence.
                                fPos = findPos + scount;
                            }
                        }
                        else
                        {
                            fPos = findPos + scount;
                        }
                    }
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the check once per function name, in array order, over one working copy of the
        /// expression. Each pass therefore sees the calls masked by earlier passes, and the
        /// caller's string is unchanged. Returns true or throws. Example: on "LOG10(x)" the LOG
        /// pass finds '1' after the name and skips it, and the LOG10 pass then checks the call.
        /// </summary>
        public Boolean ParseMathUnaryOperatorFunctions(string sExpression, SortedList availableOperand)
        {
            string[] arrayOpFunction = { "INT", "ABS", "SQR", "SQRT", "LOG", "LOG10", "LN", "EXP", "SIN", "COS", "TAN", "ATN" };

            try
            {
                for (int opFun = 0; opFun < arrayOpFunction.Length; opFun++)
                {
                    if (ParseLogarithmicFunctions(ref sExpression, arrayOpFunction[opFun].ToString(), availableOperand) == false)
                    {
                        throw new Exception("Syntax error!");
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "ParseMathUnaryOperatorFunctions(String sExpression, SortedList availableOperand)");
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Matches the whole string against an optional sign followed either by digits or by
        /// optional digits, a point and at least one digit. "5", "-.5" and "+3.25" match; "5.",
        /// "1e3" and " 5" do not.
        /// </summary>
        public Boolean CheckItIsNumber(string sExpression)
        {
            string numberPattern = @"^[-+]?([0-9]*\.[0-9]+|[0-9]+)$";
            try
            {
                Regex r = new Regex(numberPattern);
                Match m = r.Match(sExpression);
                if (m.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one anchored pattern: an operand followed by zero or more operator-operand pairs,
        /// or a single bracketed operand with an optional sign. An operand is a number, or a run of
        /// letters, digits and the listed special characters between optional runs of '(' and ')'.
        /// Because that character set includes + - * / ^, a single operand run can itself span
        /// operators.
        /// </summary>
        private Boolean ParseSyntax(String sExpression)
        {
            try
            {
                string specialChars = @"\!\@\#\$\%\^\&\+\*\:\/\-\;\?\<\>\|";

                string openBrace = @"([\(]*)";
                string closeBrace = @"([\)]*)";
                string charFunc = "(" + openBrace + @"([\+|\-]?)([0-9A-Za-z" + specialChars + @"])*" + closeBrace + ")";

                string NumAlone = openBrace + @"[-+]?([0-9]*\.[0-9]+|[0-9]+)" + closeBrace; ;
                string mathOperator = @"((\+|\-|\*|\/|\^){1})";
                string parseExpr = @"([+/-]?" + charFunc + "|" + NumAlone + ")";
                string mathFunc = "(" + mathOperator + parseExpr + ")*";
                string negateAlone = @"(\([+|-]?" + parseExpr + @"\))";

                string finalExpr = @"^((" + parseExpr + mathFunc + ")|(" + negateAlone + "))$";

                Regex r = new Regex(finalExpr);
                Match m = r.Match(sExpression);

                if (m.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes every space character and steps the index back after each removal so a following
        /// space is not skipped. Trim then removes other leading or trailing white space such as
        /// tabs, while tabs or line breaks inside the text stay.
        /// </summary>
        public string RemoveWhiteSpaces(string sExpression)
        {
            try
            {
                for (int cnt = 0; cnt < sExpression.Length; cnt++)
                {
                    if (sExpression[cnt] == ' ')
                    {
                        sExpression = sExpression.Remove(cnt, 1);
                        cnt--;
                    }
                }
                sExpression = sExpression.Trim();
            }
            catch
            {
                throw;
            }

            return sExpression;
        }

        /// <summary>
        /// Records the contents of every bracket, nested ones included, under the key "start,end"
        /// of its '(' and matching ')'. Example: "2*(3+(4))" gives key "2,8" with "3+(4)" and key
        /// "5,7" with "4". A '(' with no matching ')' adds nothing. Keys sort as text, so "10,12"
        /// comes before "2,8".
        /// </summary>
        public SortedList GetStringFromRoundBrackets(String sExpression)
        {
            SortedList bracketContents = new SortedList();

            try
            {
                int sStart;
                int InnerCnt = 0, Cnt = 0;
                int sEnd,
                cCnt;

                string keyString, rString;
                keyString = string.Empty;
                rString = string.Empty;

                cCnt = 0;

                for (int Cnt2 = 0; Cnt2 < sExpression.Length; Cnt2++)
                {
                    if (sExpression[Cnt2] == '(')
                    {
                        sStart = Cnt2;

                        cCnt = (Cnt2 + 1);

                        for (; cCnt < sExpression.Length; cCnt++)
                        {
                            if (sExpression[cCnt] == ')')
                            {
                                Cnt++;

                                if (InnerCnt < Cnt || InnerCnt == 0)
                                {
                                    sEnd = cCnt;

                                    rString = sExpression.Substring(sStart + 1, sEnd - (sStart + 1));

                                    bracketContents.Add(Convert.ToString(sStart) + "," + Convert.ToString(sEnd), rString);

                                    break;
                                }
                            }

                            if (sExpression[cCnt] == '(')
                            {
                                InnerCnt++;
                            }
                        }
                    }
                    Cnt = 0;

                    InnerCnt = 0;
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "GetStringFromRoundBrackets(string sExpression)");
                throw e;
            }

            return bracketContents;
        }

        /// <summary>
        /// Lists operators in order of appearance: each '+', '-', '*', '/' or '^', and each
        /// three-character run starting with an uppercase 'M', taken as one token. Example:
        /// "MAX(a,b)*-c" gives "MAX", "*", "-". An 'M' within the last three characters makes the
        /// indexing throw, which is logged and rethrown.
        /// </summary>
        public List<string> GetOperatorsFromExpression(string exp)
        {
            List<string> lstOperator = new List<string>();

            string[] arrOpe = { "+", "-", "*", "/", "^", "MIN", "MAX" };
            try
            {
                for (int i = 0; i < exp.Length; i++)
                {
                    if (exp[i].ToString().Equals("M"))
                    {
                        lstOperator.Add(exp.Substring(i, 3).ToString());
                        // Jumps to the character right after the token, which the check below
                        // examines in this same pass.
                        i = i + 3;
                    }

                    if (arrOpe.Contains(exp[i].ToString()))
                    {
                        lstOperator.Add(exp[i].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "GetOperatorsFromExpression(string exp)");
                throw e;
            }

            return lstOperator;
        }
        #endregion

        #region
        /// <summary>
        /// Unwraps each bracket whose contents are a plain number, then merges sign pairs across
        /// the whole string. Example: "5-(-3)" has contents "-3", becomes "5--3", and then "5+3";
        /// likewise "2*(-3)" becomes "2*-3". Replace acts on every copy of the bracketed text, and
        /// brackets holding other brackets or names are left as they are.
        /// </summary>
        public string RemoveOperandBrackets(string sExpression)
        {
            SortedList bracketContents = new SortedList();
            
            try
            {
                bracketContents = GetStringFromRoundBrackets(sExpression);

                for (int cnt = 0; cnt < bracketContents.Count; cnt++)
                {
                    // Looked up by key, so the stored contents stay usable even after earlier
                    // replacements have shifted the text those positions referred to.
                    string value = bracketContents[bracketContents.GetKey(cnt).ToString()].ToString();

                    if (!value.Contains("(") && !value.Contains(")") && CheckItIsNumber(value))
                    {
                        sExpression = sExpression.Replace("(" + value + ")", value);
                        sExpression = sExpression.Replace("--", "+");
                        sExpression = sExpression.Replace("-+", "-");
                        sExpression = sExpression.Replace("+-", "-");
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorToDB(e, "ParseExpression", "RemoveOperandBrackets(string sExpression)");
                throw e;
            }

            return sExpression;
        }
        #endregion
 

    }
}
