using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace LWPlatform
{
    internal class ChecksumGeneratorHelper
    {
        private ChecksumGeneratorHelper()
        {
        }

        /// <summary>
        /// Create an md5 sum string of this string         
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetMd5Hash(string input)
        {
            StringBuilder sb = new StringBuilder();

            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
                //Hex values are formatted with the invariant culture, so the output is the same in any locale
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2",CultureInfo.InvariantCulture));
                }
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Public GARRETEC Checksum Generator class
    /// </summary>
    public sealed class LWChecksumGenerator
    {
        /// <summary>
        /// Current version number
        /// </summary>
        private const int currentChecksumVersionNumber = 1;
                
        #region Constructor
        /// <summary>
        /// Summary:
        ///     Private constructor, the class only exposes static members
        /// </summary>
        private LWChecksumGenerator()
        {
                      
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Get columns required to compute checksum
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="checksumVersion">Checksum version. If 0 is passed current version will be chosen</param>
        /// <returns>Column Names that are part of the table</returns>
        public static string[] GetColumnsRequiredToComputeChecksum(string tableName,int checksumVersion)
        {
            int checksumVersionToCompute = (checksumVersion <=0) ? currentChecksumVersionNumber : checksumVersion;
            LWChecksumVersionFactory checksumVersionFactory = LWChecksumVersionFactory.CreateInstance();
            LWChecksumVersion lwChecksumVersion = checksumVersionFactory.GetChecksumVersion(checksumVersionToCompute);            
            string[] tableColumns = lwChecksumVersion.GetTableColumnsForChecksum(tableName, checksumVersionToCompute);

            return tableColumns;
        }
                
        /// <summary>
        /// Generates checksum (md5 hash key) from input values
        /// </summary>
        /// <param name="inValues">Input values used to generate values for the table to create checksum. Data type 2-dimensional array has columns, 
        /// the first column is column name, second column is type of data (number,string,datetime), the third column is the value.
        ///    EACH ROW GIVES COLUMN NAME, DATA TYPE, AND VALUE FOR A COLUMN REQUIRED TO COMPUTE THE MD5.
        ///    VALUES ARE TAKEN IN THE ORDER OF THE COLUMN LIST OF THE TABLE. IF A COLUMN IS NOT IN THE
        ///    COLUMN LIST, IT IS IGNORED. COLUMNS OF THE LIST MISSING IN THE ARRAY ARE SKIPPED.
        /// </param>
        /// <param name="tableName">REQUIRED-TABLE NAME FOR WHICH THE CHECKSUM HAS TO BE COMPUTED</param>
        /// <param name="checksumVersion">Checksum version to generate</param>
        /// <returns>MD5 Hash, Empty if unable to generate checksum</returns>
        public static string GenerateChecksum(object[,] inValues, string tableName,int checksumVersion)
        {
            string Hash = string.Empty;
            int checksumVersionToCompute = (checksumVersion <= 0) ? currentChecksumVersionNumber : checksumVersion;
            StringBuilder sbToken = new StringBuilder();

            try
            {
                LWChecksumVersionFactory checksumVersionFactory = LWChecksumVersionFactory.CreateInstance();
                LWChecksumVersion lwChecksumVersion = checksumVersionFactory.GetChecksumVersion(checksumVersionToCompute);                
                string[] tableColumns = lwChecksumVersion.GetTableColumnsForChecksum(tableName, checksumVersionToCompute);
                                
                if (tableColumns != null && inValues != null)
                {
                    int valuesCount = inValues.GetLength(0);
                    int valueIndex;
                    decimal numberToken;
                    DateTime datetimeToken;

                    foreach (string column in tableColumns)
                    {
                        for (valueIndex = 0; valueIndex < valuesCount; valueIndex++)
                        {
                            if (inValues[valueIndex, 0] != null && column.ToUpperInvariant().Equals(inValues[valueIndex, 0].ToString().ToUpperInvariant()))
                            {
                                switch (inValues[valueIndex, 1].ToString().ToUpperInvariant())
                                {
                                    case "NUMBER":
                                        if (decimal.TryParse(Convert.ToString(inValues[valueIndex, 2], CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out numberToken))
                                        {
                                            sbToken.Append(numberToken.ToString(CultureInfo.InvariantCulture));
                                        }
                                        break;

                                    case "DATETIME":
                                        if (DateTime.TryParse(Convert.ToString(inValues[valueIndex, 2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out datetimeToken))
                                        {
                                            sbToken.Append(datetimeToken.ToString(CultureInfo.InvariantCulture));
                                        }
                                        break;

                                    default:
                                        sbToken.Append(Convert.ToString(inValues[valueIndex, 2], CultureInfo.InvariantCulture));
                                        break;
                                }

                                break;
                            }
                        }
                    }

                    if (sbToken.Length > 0)
                    {
                        Hash = ChecksumGeneratorHelper.GetMd5Hash(sbToken.ToString());
                    }
                }
            }catch
            {
                throw;
            }

            return Hash;
        }

        /// <summary>
        /// Gets the current checksum version number
        /// </summary>
        /// <returns>Current checksum version number</returns>
        public static int GetCurrentChecksumVersion()
        {
            return currentChecksumVersionNumber;
        }

        #endregion

        #region Sub Class

        private class LWChecksumVersionFactory
        {
            private static LWChecksumVersionFactory instance = null;
            private static object syncLock = new object();

            private LWChecksumVersionFactory()
            {
            }

            public static LWChecksumVersionFactory CreateInstance()
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new LWChecksumVersionFactory();
                    }

                    return instance;
                }
            }

            public LWChecksumVersion GetChecksumVersion(int checksumVersion)
            {
                checksumVersion = (checksumVersion == 0) ? currentChecksumVersionNumber : checksumVersion;
                int checksumVersionToGenerate = checksumVersion;

                switch (checksumVersionToGenerate)
                {
                    case 1:
                        return new LWChecksumVersion1();

                    default:
                        return new LWChecksumVersion1();
                }
            }
        }

        private abstract class LWChecksumVersion
        {
            private Dictionary<int, Dictionary<string, string[]>> checksumVersionDetails;
            private int currentChecksumVersionNumber;

            protected Dictionary<int, Dictionary<string, string[]>> ChecksumVersionDetails
            {
                get { return checksumVersionDetails; }
                set { checksumVersionDetails = value; }
            }

            protected int CurrentChecksumVersionNumber
            {
                set { currentChecksumVersionNumber = value; }
            }
                        
            protected LWChecksumVersion()
            {
                ChecksumVersionDetails = new Dictionary<int, Dictionary<string, string[]>>();
            }       
            
            public string[] GetTableColumnsForChecksum(string tableName,int checksumVersion)
            {
                string[] checksumColumns = null;
                if (!string.IsNullOrEmpty(tableName.Trim()))
                {
                    tableName = tableName.ToUpperInvariant().Trim();

                    Dictionary<string, string[]> checksumVersionTableColumns = ChecksumVersionDetails[checksumVersion];

                    if (checksumVersionTableColumns.ContainsKey(tableName))
                    {
                        checksumColumns = checksumVersionTableColumns[tableName];
                    }
                }

                return checksumColumns;
            }            
        }

        private class LWChecksumVersion1 : LWChecksumVersion
        {
            private const int checksumVersionNumber = 1;

            public LWChecksumVersion1()
            {
                if (ChecksumVersionDetails != null)
                {
                    CurrentChecksumVersionNumber = checksumVersionNumber;

                    Dictionary<string, string[]> analysisTableColumns = new Dictionary<string, string[]>();
                    analysisTableColumns.Add("RESULT", new string[12] {"SAMPNO", "ACODE", "ANALYTE", "RESULT", "RESULT2", "QUALIFY",
                                                                        "MDL", "VIOLTYPE", "VIOLVALUE", "RMODDATE", "RMODUSER", "PQL"});
                    analysisTableColumns.Add("NTRLTS", new string[3] { "SAMPNO", "ACODE", "NTRESULT" });

                    analysisTableColumns.Add("AUDITTRAIL", new string[15] { "OBJECTTYPE","OBJECTID","PROPERTYNAME","PROPERTYDATATYPE","OLDVALUETEXT","NEWVALUETEXT","OLDVALUENUMBER","NEWVALUENUMBER" ,"OLDVALUEDATE","NEWVALUEDATE","REASON","ADDITIONALINFORMATION","AUDITTYPE","OLDLONGTEXT","NEWLONGTEXT"});                    
                    ChecksumVersionDetails.Add(checksumVersionNumber, analysisTableColumns);
                }
            }
        }
        #endregion
    }
}
