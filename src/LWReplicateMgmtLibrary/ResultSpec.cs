/*
 * Plain holders for result specifications: every ResultSpec property is a string that starts empty
 * rather than null, and ResultSpecs starts with an empty list.
 */
using System.Collections.Generic;

namespace LWReplicateMgmtLibrary
{
    public class ResultSpec
    {
        public string SpecName { get; set; }
        public string SpecType { get; set; }
        public string ResultPart { get; set; }
        public string NumValue1 { get; set; }
        public string NumValue2 { get; set; }
        public string TextValue { get; set; }

        /// <summary>
        /// Empty-string defaults let callers read or concatenate any property without a null check.
        /// </summary>
        public ResultSpec()
        {
            this.SpecName = string.Empty;
            this.SpecType = string.Empty;
            this.ResultPart = string.Empty;
            this.NumValue1 = string.Empty;
            this.NumValue2 = string.Empty;
            this.TextValue = string.Empty;
        }
    }

    public class ResultSpecs
    {
        public List<ResultSpecs> TheResultSpecs { get; set; }
        public ResultSpecs()
        {
            this.TheResultSpecs = new List<ResultSpecs>();
        }
        public void LoadFromXml(string xmlString)
        {

        }
        public string SaveAsXml()
        {
            return string.Empty;
        }
    }
}
