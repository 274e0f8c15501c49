/*
 * Collects LWNextGenerationIISOException objects in one shared, process-wide instance, which every
 * data class fetches through GetLWNextGenerationIISOExceptions. Callers create each exception with
 * CurrentLWException, which also keeps it as the current one, and then pass it to AddException.
 * CreateXML later wraps the collected entries in an LW_INTF_EXCEPTIONS element.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System;

namespace LWNextGenerationIISO
{
    sealed class LWNextGenerationIISOExceptions
    {
        private List<LWNextGenerationIISOException> exceptionList;
        private LWNextGenerationIISOException objException;

        /// <summary>
        /// Created once, when the class is first used; the private constructor prevents any other
        /// instance.
        /// </summary>
        private static readonly LWNextGenerationIISOExceptions objExceptions =
                                              new LWNextGenerationIISOExceptions();

        private LWNextGenerationIISOExceptions()
        {
            exceptionList = new List<LWNextGenerationIISOException>();
        }

        public static LWNextGenerationIISOExceptions GetLWNextGenerationIISOExceptions()
        {
            return objExceptions;
        }

        internal void AddException(LWNextGenerationIISOException exception)
        {
            exceptionList.Add(objException);
        }

        internal XElement CreateXML()
        {
            return new XElement("LW_INTF_EXCEPTIONS",
                                  from ex in exceptionList select ex.CreateXML());
        }

        internal LWNextGenerationIISOException CurrentLWException(Exception exception, string securityLevel, string logType)
        {
            return objException = new LWNextGenerationIISOException(exception, securityLevel, logType);
        } 

    }
}
