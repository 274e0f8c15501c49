/*
 * Passes each replicate management request straight to the data-access object supplied at
 * construction and keeps no state besides that reference. GetDefaultMDL is the only method that
 * adds logic: it turns the numeric MDL into display text.
 */
using System;
using System.Collections.Generic;

namespace LWReplicateMgmtLibrary
{
    public class ReplicateManagementBAL : IReplicateManagementBAL
    {
        private IReplicateManagementDAL theReplicateManagementDAL;

        /// <summary>
        /// The data-access object is stored without a null check, so a null one fails with a
        /// NullReferenceException on the first call.
        /// </summary>
        public ReplicateManagementBAL(IReplicateManagementDAL replicateManagementDAL)
        {
            theReplicateManagementDAL = replicateManagementDAL;
        }

        public Replicates LoadReplicates(string SampNo, string Acode, string AnlName, int nextReplicateID = 1, bool isLoadDefaultReplicates = false)
        {
            return theReplicateManagementDAL.LoadReplicates(SampNo, Acode, AnlName, nextReplicateID, isLoadDefaultReplicates);
        }

        public string LoadGraphProcessingConfiguration(string SampNo, string Acode, string AnlName)
        {
            return theReplicateManagementDAL.LoadGraphProcessingConfiguration(SampNo, Acode, AnlName);
        }

        public ReplicateConfiguration GetAnalysisReplicateConfiguration(string SampNo, string Acode)
        {
            return theReplicateManagementDAL.GetAnalysisReplicateConfiguration(SampNo, Acode);
        }

        public List<string> LoadAnalysts()
        {
            return theReplicateManagementDAL.LoadAnalysts();
        }

        public Replicates LoadReplicatesFromDB(string SampNo, string Acode, string AnlName)
        {
            return theReplicateManagementDAL.LoadReplicatesFromDB(SampNo, Acode, AnlName);
        }

        public List<AuditInformation> GetAuditInformation(string SampNo, string Acode, string AnlName)
        {
            return theReplicateManagementDAL.GetAuditInformation(SampNo, Acode, AnlName);
        }

        public void SaveApplicationContext(ApplicationContext applicationContext)
        {
            theReplicateManagementDAL.SaveApplicationContext(applicationContext);
        }

        public ApplicationContext LoadApplicationContext()
        {
            return theReplicateManagementDAL.LoadApplicationContext();
        }

        public string GetDefaultMDL(string Acode, string AnlName)
        {
            double defaultMDL = theReplicateManagementDAL.GetDefaultMDL(Acode, AnlName);
            // Zero is the data layer's value for no MDL (nothing found, an unparsable value or an
            // error), so it becomes an empty string, and a stored MDL of exactly 0 shows as empty
            // as well. Any other value is formatted with the current culture, so 0.5 gives "0.5".
            if(defaultMDL != 0d)
                return defaultMDL.ToString();
            return System.String.Empty;
        }

        public bool IsSpecValidationRequire(string sampNo)
        {
            return theReplicateManagementDAL.IsSpecValidationRequire(sampNo);
        }
    }
}
