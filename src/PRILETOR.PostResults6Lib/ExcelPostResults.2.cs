#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LWPlatform;
using LWBusinessLayer;
using LWSIMCServer.Entities;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection.Emit;
using System.Windows.Forms;

using System.Text.RegularExpressions;


#endregion USING DIRECTIVES

namespace PRILETOR.PostResults6Lib
{
    internal class ExcelPostResults : PostResults
    {
        public ExcelPostResults()
        {
            BasePostResults();
        }

        // CParseDataFile derived custom Result Parsers need to use the processing funtation located in the base class-not the derived class.
        // All custom classes need only override the parseDataLine function which has the basic logic required to parse and format the data.
        override protected List<IComponentResult> parseFileData(string fileData)
        {
            List<IComponentResult> lstComponentResults;

            // Splits only on CRLF, so a file using bare LF endings arrives as one long line.
            string[] lines = Regex.Split(fileData, "\r\n");
            // Drops the empty entries the split produces, such as the last one after a trailing
            // CRLF or one between two consecutive CRLFs.
            lines = lines.Where(x => !string.IsNullOrEmpty(x) && x != "\r\n").ToArray();

            lstComponentResults = parseDataLines(lines);
            
            return lstComponentResults;
        }
    }
}
