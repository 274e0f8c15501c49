using System.Collections.Generic;
using System.Data;
using System.IO;
using LWBusinessLayer;
using PRILETOR.PostResults6Lib;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Finds the samples of a posted result file and starts the program a scan target or group
    /// names after posting. In its parameters [SL] stands for a file listing the samples and [STL]
    /// for one listing the samples with their tests, as the result posting's post program gets them.
    /// </summary>
    public class PostProcessingProgramLauncher
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public PostProcessingProgramLauncher(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;
        }

        /// <summary>
        /// The distinct sample and test pairs (SIDN, ACODE) of a result file; empty when the file is
        /// gone or has no SIDN column.
        /// </summary>
        public IList<SampleData> GetSamplesData(string filePath)
        {
            List<SampleData> samplesData = new List<SampleData>();
            DataTable results = new CSVReader().LoadCSV(filePath);
            if (results.Columns.Contains("SIDN") && results.Columns.Contains("ACODE"))
            {
                foreach (DataRow row in results.Rows)
                {
                    string sampleNo = System.Convert.ToString(row["SIDN"]).ToUpperInvariant();
                    string aCode = System.Convert.ToString(row["ACODE"]).ToUpperInvariant();
                    if (!samplesData.Exists(p => p.SampleNo.Equals(sampleNo) && p.ACode.Equals(aCode)))
                    {
                        samplesData.Add(new SampleData { SampleNo = sampleNo, ACode = aCode });
                    }
                }
            }

            return samplesData;
        }

        /// <summary>
        /// Starts the program and waits until it ends; the sample list files are deleted after.
        /// </summary>
        public void LaunchPostProcessingProgram(string filePath, string program, string programParameters, IList<SampleData> samplesData)
        {
            PostProgramLauncher postProgram = new PostProgramLauncher();
            string arguments = programParameters ?? string.Empty;
            List<string> listFiles = new List<string>();
            try
            {
                foreach (string variable in new[] { "SL", "STL" })
                {
                    if (arguments.Contains("[" + variable + "]"))
                    {
                        string listFile = postProgram.GetEnvironmentalVariableReplacementValue(variable, samplesData);
                        listFiles.Add(listFile);
                        arguments = arguments.Replace("[" + variable + "]", listFile);
                    }
                }

                postProgram.LaunchPostProcessingProgram(program, arguments);
            }
            finally
            {
                listFiles.ForEach(File.Delete);
            }
        }
    }
}
