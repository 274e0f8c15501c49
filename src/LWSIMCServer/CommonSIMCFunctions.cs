/*
 * Stores SQL text in an exception's Data under LASTSQL, keeping any value already recorded there.
 */
using System;
using LWBusinessLayer;

namespace LWSIMCServer
{
    public static class CommonSIMCFunctions
    {
        public static void SetLastSQLCauseException(ref Exception ex, string value)
        {
            // The first recorded SQL stays, so later calls for the same exception leave it
            // unchanged.
            if (ex.Data["LASTSQL"] == null)
                ex.Data.Add("LASTSQL", value);
        }
    }    
}
