/*
 * Maps a format name, compared case-insensitively, to its PostResults subclass (POSTSCRO, POSTMCRO
 * or EXCEL); any other name returns null.
 */
#region USING DIRECTIVES
using System;
#endregion USING DIRECTIVES

namespace PRILETOR.PostResults6Lib
{
    internal sealed class PostResultsConcrete
    {
        /// <summary>
        /// Private constructor leaves the static factory method as the only entry point.
        /// </summary>
        private PostResultsConcrete()
        { }

        public static PostResults GetPostResults(string inFormat)
        {
            PostResults da = null;

            switch (inFormat.ToUpperInvariant())
            {
                case "POSTSCRO":
                    da = new POSTSCROResults();
                    break;
                case "POSTMCRO":
                    da = new POSTMCROPostResults();
                    break;
                case "EXCEL":
                    da = new ExcelPostResults();
                    break;
            }

            return da;
        }
    }

}
