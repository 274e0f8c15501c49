/*
 * POSTMCRO result poster that adds nothing beyond running the shared BasePostResults setup.
 */
#region USING DIRECTIVES


#endregion USING DIRECTIVES

namespace PRILETOR.PostResults6Lib
{
    internal class POSTMCROPostResults : PostResults
    {
        public POSTMCROPostResults() 
        { 
             BasePostResults();
        }
    }
}
