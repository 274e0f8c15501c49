/*
 * Plain settings for one scanned folder in a ScanGroup, which ScanGroup loads from XML, writes to
 * XML and copies property by property.
 */
using System;

namespace LWScanDaemonDataModel
{
    [Serializable]
    public class ScanTarget
    {
        public string Process { get; set; }
        public string ScannedFolder { get; set; }
        public string FilePattern { get; set; }
        public string InstrumentType { get; set; }
        /// <summary>
        /// Read and written as True or False text, as are ChangeResults and Enabled.
        /// </summary>
        public bool AddTests { get; set; }
        public bool ChangeResults { get; set; }
        public string RenameRule { get; set; }
        public string FileDisposition { get; set; }
        public string MoveOrCopyFolder { get; set; }
        public string PostProcessingProgram { get; set; }
        public string PostProcessingProgramParameters { get; set; }
        public bool Enabled { get; set; }
    }
}
