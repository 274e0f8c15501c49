/*
 * POSTSCRO result poster that runs the shared BasePostResults setup and holds public fields for a
 * file path and an error number, description and text, with the error number starting at 0.
 */
#region USING DIRECTIVES

using LWSIMCServer.Entities;
using LWPlatform;

#endregion USING DIRECTIVES

namespace PRILETOR.PostResults6Lib
{
    internal class POSTSCROResults : PostResults
    {
        #region "MEMBER PROPERTIES"

            public string sPostSCROFile;
        
            public int iErrorNum = 0;
            public string sErrorDescript;
            public string sErrorText;

        #endregion

        public POSTSCROResults()
        {
            BasePostResults();
        }
    }
}
