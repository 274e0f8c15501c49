using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;
using System.Diagnostics;

namespace LWCalculationEngine
{
    public class CommonClass
    {
        /// <summary>
        /// This class contains all the common fucntions used in calculation
        /// </summary>
        private String strQuery;
        
        private Database db;

        public string DatabaseType { get; set; }

        public String DataFolderPath { get; set; }

        public String UserFolderPath { get; set; }

        public Database TheConnection
        {
            get
            {
                return db;
            }
            set
            {
                db = value;
            }
        }

        /// <summary>
        /// This function gets the Minimum Detectable Limit from the analytes table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the MDL</returns>
        public string GetMDLValue(string anlCode)
        {
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["ANALYTES"].Select("ACODE='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["ANLMDL"];
                }

                if (theValue != DBNull.Value && theValue != null && theValue.ToString() != "")
                    return theValue.ToString();
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetMDLValue(string anlCode)");
                throw eX;
            }
            return "0";
        }

        /// <summary>
        /// This function logs the error to the database
        /// </summary>
        /// <param name="ex">The Exception</param>
        /// <param name="className">The class in which called this function</param>
        /// <param name="methodName">The Method in which called this function</param>
        private void LogErrorToDB(Exception ex, string className, string methodName)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex.Message + " => " + ex.StackTrace,
                    LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),
                    LWPlatform.Error.LOG_TYPE.APPLICATION.ToString(),
                    "LWCalculationEngine",
                    "LWCalculationEngine",
                    "6.6.0.1",
                    className,
                    methodName);
        }

        /// <summary>
        /// This function check whether or not Minimum Detectable Limit is set from the calcdefs table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns whether or not MDL value is set</returns>
        public bool IsMDLValueSet(string anlCode)
        { 
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Select("ACODE='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["CALCMDL"];
                }

                if (theValue != DBNull.Value && theValue != null  && theValue.ToString() != "0")
                    return true;
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "IsMDLValueSet(string anlCode)");
                throw eX;
            }
            return false;
        }

        /// <summary>
        /// This function gets the key test value from the calcdefs table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the key test value used in calculation</returns>
        public int GetKeyTestValue(string anlCode)
        {
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Select("ACODE='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["KEYTEST"];
                }
                if (!string.IsNullOrEmpty(Convert.ToString(theValue)) && theValue.ToString() != "0")
                    return Convert.ToInt32(theValue, CultureInfo.InvariantCulture);
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetKeyTestValue(string anlCode)");
                throw eX;
            }
            return 0;
        }

        /// <summary>
        /// This function gets the key test value from the XLPARAMS table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the key test value for Excel calculation</returns>
        public string GetKeyTestValueXL(string anlCode)
        {
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("(PARAMTYPE = 1) AND ACODE ='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    string XL_CALC_CODE = Convert.ToString(dr[0]["XLCALCCODE"]);

                    dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("PARAMTYPE = -1 AND XLCALCCODE = '"
                        + XL_CALC_CODE + "'");
                    if (dr != null && dr.Length > 0)
                        theValue = dr[0]["ACODE"];
                }

                if (!string.IsNullOrEmpty(Convert.ToString(theValue)) && theValue.ToString() != "0")
                    return theValue.ToString();
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetKeyTestValueXL(string anlCode)");
                throw eX;
            }
            return "";
        }

        /// <summary>
        /// This function gets the key test analysis from the CALCPARAMS table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <param name="KeyTestValue">The Key test value</param>
        /// <returns>Returns the key test analysis which is based on non numeric action</returns>
        public string GetKeyTestAnalysis(string anlCode, int KeyTestValue)
        {
            string strAns = string.Empty;
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCPARAMS"].Select("ACODE='" + anlCode.ToUpper() + "' AND INVAR_INDEX=" + KeyTestValue + "");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["INVAR"];
                }
                if (theValue != DBNull.Value && theValue != null)
                    strAns = theValue.ToString();
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetKeyTestAnalysis(string anlCode, int KeyTestValue)");
                throw eX;
            }
            return strAns;
        }

        /// <summary>
        /// This function gets the Non Numeric Key value from the CALCDEFS table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the Non Numeric Key to be used if the analysis is performed from instrument</returns>
        public int GetNonNumericKeyValueOption(string anlCode)
        {
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Select("ACODE='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["NNOPTION"];
                }
                if (theValue != DBNull.Value && Convert.ToInt32(theValue, CultureInfo.InvariantCulture) > 0)
                    return Convert.ToInt32(theValue);

            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetNonNumericKeyValueOption(string anlCode)");
                throw eX;
            }
            return 0;
        }

        /// <summary>
        /// This function gets the significant digits from theanl_list table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the significant digit</returns>
        public int GetSigFigValue(string anlCode)
        {
            try
            {
                strQuery = "SELECT SIGFIGS FROM ANL_LIST WHERE ACODE='" + EscapeSqlValue(anlCode.ToUpper()) + "'";
                Object theValue = db.ExecuteScalar(CommandType.Text, GetCommandString(strQuery));
                if (theValue != DBNull.Value)
                    return Convert.ToInt32(theValue, CultureInfo.InvariantCulture);
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetSigFigValue(string anlCode)");
                throw eX;
            }
            return 0;
        }

        /// <summary>
        /// This function gets the analyte MDL value from the analytes table
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <param name="strAnlName">The name of Analyte</param>
        /// <returns>Returns the MDL value of a particular analyte</returns>
        public string GetAnlMDLValue(string anlCode, string strAnlName)
        {
            string strAns = string.Empty;
            try
            {
                strQuery = "SELECT ANLMDL FROM ANALYTES WHERE ACODE='" + EscapeSqlValue(anlCode.ToUpper()) + "' AND  ANLNAME = '" + EscapeSqlValue(strAnlName) + "'";
                Object theValue = db.ExecuteScalar(CommandType.Text, GetCommandString(strQuery));
                if (theValue != DBNull.Value)
                    strAns = Convert.ToString(theValue);
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetAnlMDLValue(string anlCode, string strAnlName)");
                throw eX;
            }
            return strAns;
        }

        /// <summary>
        /// This function formats the result according to the format stored in the database
        /// </summary>
        /// <param name="inputDecimal">The result of the calculation</param>
        /// <param name="ftNumber">The format saved in the database</param>
        /// <returns>Returns the decimal value after formatting it</returns>
        public decimal GetFormattedResult(decimal inputDecimal, int ftNumber)
        {
            decimal result = new decimal(0);
            try
            {
                if (inputDecimal.ToString(CultureInfo.InvariantCulture).Contains("."))
                {
                    if (inputDecimal.ToString(CultureInfo.InvariantCulture).StartsWith("0."))
                    {
                        string fractionDigits = string.Empty;
                        int leadingZeroCount = 0;
                        fractionDigits = inputDecimal.ToString(CultureInfo.InvariantCulture).Substring(2);
                        for (int i = 0; i < fractionDigits.Length; i++)
                        {
                            if (fractionDigits[i].ToString() != "0")
                                break;
                            leadingZeroCount++;
                        }
                        result = Math.Round(inputDecimal, ftNumber + leadingZeroCount, MidpointRounding.ToEven);// DO NOT CHANGE MIDPOINT ROUNDING EVEN
                        //this part is done in order to maintain for e.g, 0.00e00 ,this value when data formatted after diluent/column conposition 
                        //if we do not do this the value was coming as 0E+7 after dealing with decimals and exponents, what we did was to increase the significant 
                        //digit so that it wont cross to 0 eventhough the value is zero, it will behave as e.g: 0.000000e00, helped us with the problem
                    }
                    else
                    {
                        if (ftNumber > 0)
                            result = Math.Round(inputDecimal, (ftNumber - 1), MidpointRounding.ToEven); // DO NOT CHANGE MIDPOINT ROUNDING EVEN
                        else
                            result = inputDecimal;
                    }
                }
                else
                {
                    if (ftNumber > 0)
                    {
                        if (ftNumber < inputDecimal.ToString().Length)
                        {
                            decimal part1 = decimal.Parse(inputDecimal.ToString().Substring(0, ftNumber), CultureInfo.InvariantCulture);
                            decimal part2 = decimal.Parse(inputDecimal.ToString().Substring(ftNumber), CultureInfo.InvariantCulture);
                            int decimalposition = inputDecimal.ToString().Length - 1 - ftNumber;

                            string midpointText = "5";
                            if (decimalposition != 0)
                            {
                                for (int i = 0; i < decimalposition; i++)
                                    midpointText += "0";
                            }
                            decimal midpointValue = decimal.Parse(midpointText, CultureInfo.InvariantCulture);

                            if (midpointValue == part2)
                            {
                                if (part1 % 2 != 0)
                                {
                                    part1 += 1;
                                }
                            }
                            else if (midpointValue < part2)
                                part1 += 1;

                            string strWhole = part1.ToString();

                            if (decimalposition >= 0)
                            {
                                for (int i = 0; i <= decimalposition; i++)
                                    strWhole += "0";
                            }

                            result = decimal.Parse(strWhole, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            result = inputDecimal;
                        }
                    }
                    else
                    {
                        result = inputDecimal;
                    }
                }
            }
            catch (Exception eX)
            {
                LogErrorToDB(eX, "CommonClass", "GetFormattedResult(decimal inputDecimal, int ftNumber)");
                throw eX;
            }
            return result;
        }

        /// <summary>
        /// This function gets the calculation to be deployed
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>Returns the calculation to be used</returns>
        public string GetCalcFunction(string anlCode)
        {
            string strAns = string.Empty;
            try
            {
                Object theValue = null;

                DataRow[] dr = null;

                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCDEFS"].Select("ACODE='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["CFUNCT"];
                    strAns = Convert.ToString(theValue);
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetCalcFunction(string anlCode)");
                throw eX;
            }
            return strAns;
        }

        /// <summary>
        /// This function gets the analytes which trigger the present analyte
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>The list of analytes</returns>
        public List<string> GetTriggerAnalysisList(string anlCode)
        {
            List<string> strList = new List<string>();
            try
            {
                DataSet ds = null;
                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCPARAMS_ALL"].Select("ACODE='" + anlCode.ToUpper() + "' AND INVAR IS NOT NULL", "INVAR_INDEX");
                if (dr != null && dr.Length > 0)
                {
                    DataTable dT = new DataTable();
                    dT = dr.CopyToDataTable();
                    ds = new DataSet();
                    ds.Tables.Add(dT.DefaultView.ToTable(true, "INVAR"));
                }

                if (ds != null)
                {
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        strList.Add(dr1["INVAR"].ToString());
                    }
                }
                
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTriggerAnalysisList(string anlCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the target for the analysis that was passed
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>The list of target analyzes</returns>
        public List<string> GetTargetAnalysis(string anlCode)
        {
            List<string> strList = new List<string>();
            try
            {
                DataSet ds = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["CALCPARAMS"].Select("INVAR ='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    DataTable dT = new DataTable();
                    dT = dr.CopyToDataTable();
                    ds = new DataSet();
                    ds.Tables.Add(dT.DefaultView.ToTable(true, "ACODE"));
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        strList.Add(dr1["ACODE"].ToString());
                    }
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTargetAnalysis(string anlCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the target for the analysis that was passed for Excel calculation
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>The list of target analyzes for Excel Calculation</returns>
        public List<string> GetTargetAnalysisForExcel(string anlCode)
        {
            List<string> strList = new List<string>();
            try
            {
                DataSet ds = null;

                DataRow[] dr = null;
                DataRow[] dr1 = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("(PARAMTYPE = 0 OR PARAMTYPE = -1) AND ACODE ='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    foreach (DataRow dr2 in dr)
                    {
                        string XL_CALC_CODE = Convert.ToString(dr2["XLCALCCODE"]);
                        dr1 = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("PARAMTYPE = 1 AND XLCALCCODE = '" + XL_CALC_CODE + "'");
                        if (dr1.Length > 0)
                        {
                            DataTable dT = new DataTable();
                            dT = dr1.CopyToDataTable();
                            ds = new DataSet();
                            ds.Tables.Add(dT.DefaultView.ToTable(true, "ACODE"));
                            foreach (DataRow dr3 in ds.Tables[0].Rows)
                            {
                                strList.Add(dr3["ACODE"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTargetAnalysisForExcel(string anlCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the trigger for the analysis that was passed
        /// </summary>
        /// <param name="xlCalcCode">The Excel Calculation code</param>
        /// <returns>The list of trigger analyzes</returns>
        public List<string> GetAnalysisListForExcelCalc(string xlCalcCode)
        {
            List<string> strList = new List<string>();
            try
            {
                strQuery = "SELECT DISTINCT(ACODE) FROM XLPARAMS WHERE (PARAMTYPE = 0 OR PARAMTYPE = -1) AND XLCALCCODE ='" + EscapeSqlValue(xlCalcCode) + "'";
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, GetCommandString(strQuery)))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            strList.Add(ds.Tables[0].Rows[j]["ACODE"].ToString());
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetAnalysisListForExcelCalc(string xlCalcCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the triggers which triggers the target for the analysis that was passed
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>The list of trigger analyzes</returns>
        public List<string> GetTriggerAnalysisListForExcel(string anlCode)
        {
            List<string> strList = new List<string>();
            string XL_CALC_CODE = string.Empty;
            try
            {
                XL_CALC_CODE = GetXLCalculationCode(anlCode.ToUpper());
                strQuery = "SELECT DISTINCT(ACODE) FROM XLPARAMS WHERE (PARAMTYPE = 0 OR PARAMTYPE = -1) AND XLCALCCODE ='" + EscapeSqlValue(XL_CALC_CODE) + "'";
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, GetCommandString(strQuery)))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            strList.Add(ds.Tables[0].Rows[j]["ACODE"].ToString());
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTriggerAnalysisListForExcel(string anlCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the trigger for the analysis that was passed for Excel calculation
        /// </summary>
        /// <param name="anlCode">The Analyte code of target analysis</param>
        /// <param name="strXlCalcCode">The Excel Calculation code</param>
        /// <returns>The list of trigger analyzes</returns>
        public List<string> GetTriggerAnalysisListForExcel(string anlCode, string strXlCalcCode)
        {
            List<string> strList = new List<string>();
            string XL_CALC_CODE = string.Empty;
            try
            {
                XL_CALC_CODE = strXlCalcCode;

                DataSet ds = null;
                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("(PARAMTYPE = 0 OR PARAMTYPE = -1) AND XLCALCCODE ='" + XL_CALC_CODE + "'");
                if (dr != null && dr.Length > 0)
                {
                    DataTable dT = new DataTable();
                    dT = dr.CopyToDataTable();
                    ds = new DataSet();
                    ds.Tables.Add(dT.DefaultView.ToTable(true, "ACODE"));
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        strList.Add(dr1["ACODE"].ToString());
                    }
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTriggerAnalysisListForExcel(string anlCode, string strXlCalcCode)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function gets the analysis of trigger for the analysis that was passed for Excel calculation
        /// </summary>
        /// <param name="XLCALCCODE">The Excel Calculation code</param>
        /// <returns>The list of trigger analyzes</returns>
        public List<string> GetTriggerAnalysisAnalyteListForExcel(string XLCALCCODE)
        {
            List<string> strList = new List<string>();
            DataSet ds =null ;
            try
            {
                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("(PARAMTYPE = 0 OR PARAMTYPE = -1) AND XLCALCCODE ='" + XLCALCCODE + "'");
                if (dr != null && dr.Length > 0)
                {
                    DataTable dT = new DataTable();
                    dT = dr.CopyToDataTable();
                    ds = new DataSet();
                    ds.Tables.Add(dT.DefaultView.ToTable(true, "ACODE"));
                }

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        strList.Add(ds.Tables[0].Rows[j]["ACODE"].ToString());
                    }
                }

            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTriggerAnalysisAnalyteListForExcel(string XLCALCCODE)");
                throw eX;
            }
            return strList;
        }

        /// <summary>
        /// This function changes the command string based on the database connection(SQLite or Oracle or SQL Server)
        /// </summary>
        /// <param name="str">The query string</param>
        /// <returns>The database specfic command string</returns>
        public string GetCommandString(string str)
        {
            if (DatabaseType!=null && DatabaseType.ToUpperInvariant() == "ORACLE")
            {
                string results = str;
               
                results = Replace(results, "[", "\"");
                results = Replace(results, "]", "\"");

                results = Replace(results, "+", "||");

                results = Replace(results, "ISNULL", "NVL");
                results = Replace(results, "STR(", "TO_CHAR(");
                results = Replace(results, "SUBSTRING", "SUBSTR");

                return results;
            }
            else { return str; }
        }

        /// <summary>
        /// This function handles the custom Replace function. This is specfic to SQLite or Oracle
        /// </summary>
        /// <param name="strText">The sql query</param>
        /// <param name="strFind">Find string</param>
        /// <param name="strReplace">Replace string</param>
        /// <returns>The string with all occurrences outside quoted literals replaced</returns>
        private string Replace(string strText, string strFind, string strReplace)
        {
            int i = IndexOfUnquoted(strText, strFind);
            String strResult = "";
            try
            {
                while (i != -1)
                {
                    strResult = strResult + strText.Substring(0, i) + strReplace;
                    strText = strText.Substring(i + strFind.Length);
                    i = IndexOfUnquoted(strText, strFind);
                }

                if (strText.Length > 0)
                {
                    strResult = strResult + strText;
                }
            }
            catch (Exception eX)
            {
                LogErrorToDB(eX, "CommonClass", "Replace(String strText, String strFind, String strReplace)");
                throw eX;
            }
            return strResult;
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal
        /// </summary>
        /// <param name="value">The value to be escaped</param>
        /// <returns>The escaped value</returns>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds the first occurrence of a string that lies outside single-quoted literals
        /// </summary>
        /// <param name="strText">The sql query</param>
        /// <param name="strFind">Find string</param>
        /// <returns>The index of the occurrence, or -1 if none</returns>
        private static int IndexOfUnquoted(string strText, string strFind)
        {
            bool inQuote = false;
            for (int i = 0; i < strText.Length; i++)
            {
                if (strText[i] == '\'')
                    inQuote = !inQuote;
                else if (!inQuote && string.CompareOrdinal(strText, i, strFind, 0, strFind.Length) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// This function checks whether or not the Recalc checkbox is checked
        /// </summary>
        /// <returns>TRUE if recalc checkbox is checked otherwise false</returns>
        public bool IsRecalc()
        {
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["SYSMGR"].Select("SYSMGROPT = 'RECALC'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["SYSMGRBVAL"];
                }
                if (!string.IsNullOrEmpty(Convert.ToString(theValue)))
                {
                    if (Convert.ToString(theValue).Equals("0"))
                        return false;
                    else
                        return true;
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "IsRecalc()");
                throw eX;
            }
            return false;
        }

        /// <summary>
        /// This function checks whether or not the passed string is numeric
        /// </summary>
        /// <param name="str">The string to be checked</param>
        /// <returns>TRUE if numeric otherwise false</returns>
        public bool IsDigit(string str)
        {
            bool isDigitFlag = true;
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!(Char.IsDigit(str, i) || (str[i].Equals('.') || str[i].Equals('-'))))
                    {
                        isDigitFlag = false;
                        break;
                    }
                }
                decimal decimalValue = 0;
                if (!isDigitFlag && decimal.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture, out decimalValue))
                    isDigitFlag = true;
            }
            catch (Exception eX)
            {
                LogErrorToDB(eX, "CommonClass", "IsDigit(string str)");
                throw eX;
            }
            return isDigitFlag;
        }

        /// <summary>
        /// This function gets the result item type from XLPARAMS
        /// </summary>
        /// <param name="xlCalcCode">The Excel Calculation Code</param>
        /// <param name="anlCode">The Analyte code</param>
        /// <param name="analyte">The analyte</param>
        /// <returns>Returns the result item type for Excel calculation</returns>
        public string GetResultItemType(string xlCalcCode, string anlCode, string analyte)
        {
            string strAns = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(analyte))
                    strQuery = "SELECT AITEM FROM XLPARAMS WHERE AITEM != 'RU' AND ACODe='" + EscapeSqlValue(anlCode.ToUpper()) + "' AND XLCALCCODE ='" + EscapeSqlValue(xlCalcCode) + "' AND ANALYTE = '" + EscapeSqlValue(analyte) + "'";
                else
                    strQuery = "SELECT AITEM FROM XLPARAMS WHERE AITEM != 'RU' AND ACODe='" + EscapeSqlValue(anlCode.ToUpper()) + "' AND XLCALCCODE ='" + EscapeSqlValue(xlCalcCode) + "'";
                Object theValue = db.ExecuteScalar(CommandType.Text, GetCommandString(strQuery));
                if (theValue != DBNull.Value && theValue != null)
                    strAns = theValue.ToString();
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetResultItemType(string xlCalcCode, string anlCode, string analyte)");
                throw eX;
            }
            return strAns;
        }

        /// <summary>
        /// This function gets the Excel Calculation Code for the analysis passed
        /// </summary>
        /// <param name="anlCode">The Analyte code</param>
        /// <returns>The Excel Calculation code</returns>
        public string GetXLCalculationCode(string anlCode)
        {
            string strAns = string.Empty;
            SortedList slXlCalcCode = new SortedList();
            List<int> countInt = new List<int>() { };
            int countVal = 0;
            try
            {
                DataSet ds = null;
                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("PARAMTYPE = 1 AND ACODE ='" + anlCode.ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    DataTable dT = new DataTable();
                    dT = dr.CopyToDataTable();
                    ds = new DataSet();
                    ds.Tables.Add(dT.DefaultView.ToTable(true, "XLCALCCODE"));
                }
                if (ds != null)
                {
                    foreach (DataRow drXlCalc in ds.Tables[0].Rows)
                    {
                        countVal = GetTriggerCount(drXlCalc["XLCALCCODE"].ToString());
                        slXlCalcCode.Add(drXlCalc["XLCALCCODE"].ToString(), countVal);
                        countInt.Add(countVal);
                    }
                    strAns = slXlCalcCode.GetKey(slXlCalcCode.IndexOfValue(countInt.Max())).ToString();
                }
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetXLCalculationCode(string anlCode)");
                throw eX;
            }
            return strAns;
        }

        /// <summary>
        /// This function gets the count of trigger for an Excel Calculation code
        /// </summary>
        /// <param name="xlCalcCode">The Excel Calculation Code</param>
        /// <returns>Returns the count of triggers</returns>
        private int GetTriggerCount(string xlCalcCode)
        {
            int count = 0;
            try
            {
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("ACODE <> '_SAMPLE_' AND XLCALCCODE ='" + xlCalcCode + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr.Length;
                }
                if (theValue != DBNull.Value && theValue != null)
                    count = Convert.ToInt32(theValue.ToString(), CultureInfo.InvariantCulture);
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetTriggerCount(string xlCalcCode)");
                throw eX;
            }
            return count;
        }

        /// <summary>
        /// This function checks whether or not the xl calculation is setup for the particular target and trigger for Excel Calculation
        /// </summary>
        /// <param name="strTargetAcode">The target Analyte code</param>
        /// <param name="strTriggerAnalyte">The Trigger Analyte code</param>
        /// <returns>Returns whether Excel calculation is setup for target and trigger passed</returns>
        public bool IsXLCalcSetForAnalyte(string strTargetAcode, string strTriggerAnalyte)
        {
            try
            {

                string XL_CALC_CODE = GetXLCalculationCode(strTargetAcode);
                Object theValue = null;

                DataRow[] dr = null;
                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("XLCALCCODE ='" + XL_CALC_CODE + "' AND ACODE ='" + strTargetAcode + "' AND ANALYTE = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(strTriggerAnalyte) + "'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["ANALYTE"];
                }

                if (!string.IsNullOrEmpty(Convert.ToString(theValue)))
                    return true;
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", GetCommandString(this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = GetCommandString(this.strQuery);
                LogErrorToDB(eX, "CommonClass", "IsXLCalcSetForAnalyte(string strTargetAcode, string strTriggerAnalyte)");
                throw eX;
            }
            return false;
        }

        /// <summary>
        /// This function gets the MCND specification
        /// </summary>
        /// <returns>MCND specification</returns>
        public string GetMCNDReplaceValue()
        {
            string result = string.Empty;
            try
            {
                Object theValue = null;

                DataRow[] dr = null;

                dr = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["SYSMGR"].Select("SYSMGROPT='MCND'");
                if (dr != null && dr.Length > 0)
                {
                    theValue = dr[0]["SYSMGRVAL"];
                }
                if (theValue != null)
                        result = theValue.ToString();
            }
            catch (Exception eX)
            {
                if (!eX.Data.Contains("LASTSQL"))
                    eX.Data.Add("LASTSQL", (this.strQuery));
                else if (eX.Data["LASTSQL"] == null)
                    eX.Data["LASTSQL"] = (this.strQuery);
                LogErrorToDB(eX, "CommonClass", "GetMCNDReplaceValue()");
                throw eX;
            }
            return result;
        }
    }
}
