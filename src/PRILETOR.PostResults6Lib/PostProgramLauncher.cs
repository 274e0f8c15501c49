using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using LWBusinessLayer;

namespace PRILETOR.PostResults6Lib
{
    /// <summary>
    /// Starts the program that runs after posting. Its samples are handed over in files: SL lists
    /// the samples (SAMPNO), STL the samples with their tests (SAMPNO,ACODE), one CSV line each
    /// under a header line.
    /// </summary>
    public class PostProgramLauncher
    {
        /// <summary>
        /// Writes the list the variable ("SL" or "STL") stands for into a new temporary file and
        /// returns its path; the caller deletes it.
        /// </summary>
        public string GetEnvironmentalVariableReplacementValue(string variable, IList<SampleData> sampleDataList)
        {
            IEnumerable<string> lines;
            switch (variable.ToUpperInvariant())
            {
                case "SL":
                    lines = new[] { "SAMPNO" }.Concat(sampleDataList.Select(p => p.SampleNo).Distinct());
                    break;
                case "STL":
                    lines = new[] { "SAMPNO,ACODE" }.Concat(sampleDataList.Select(p => p.SampleNo + "," + p.ACode).Distinct());
                    break;
                default:
                    throw new ArgumentException("Unknown list variable: " + variable, "variable");
            }

            string fileName = Path.Combine(Path.GetTempPath(), variable.ToUpperInvariant() + "_" + Guid.NewGuid().ToString("N") + ".CSV");
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
            return fileName;
        }

        /// <summary>
        /// Starts the program with the arguments and waits until it ends.
        /// </summary>
        public void LaunchPostProcessingProgram(string programFileName, string arguments)
        {
            using (Process program = Process.Start(new ProcessStartInfo(programFileName, arguments) { UseShellExecute = false }))
            {
                program.WaitForExit();
            }
        }
    }
}
