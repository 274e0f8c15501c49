/*
 * Declares the data-access contract for replicate work keyed by sample number, analysis code and
 * analyst name. It covers loading replicates (with options or straight from the database),
 * configuration and audit lookups, the analyst list, saving and loading application context, the
 * default MDL and a per-sample check on whether spec validation is required.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using LWReplicateMgmtLibrary;
using System.Xml.XPath;

namespace LWReplicateMgmtLibrary
{
    public interface IReplicateManagementDAL
    {
        /// <summary>
        /// Callers that omit the optional arguments get nextReplicateID 1 and
        /// isLoadDefaultReplicates false.
        /// </summary>
        LWReplicateMgmtLibrary.Replicates LoadReplicates(string SampNo, string Acode, string AnlName, int nextReplicateID = 1, bool isLoadDefaultReplicates = false);

        string LoadGraphProcessingConfiguration(string SampNo, string Acode, string AnlName);

        LWReplicateMgmtLibrary.ReplicateConfiguration GetAnalysisReplicateConfiguration(string SampNo, string Acode);

        List<string> LoadAnalysts();

        LWReplicateMgmtLibrary.Replicates LoadReplicatesFromDB(string SampNo, string Acode, string AnlName);

        List<AuditInformation> GetAuditInformation(string SampNo, string Acode, string AnlName);

        void SaveApplicationContext(ApplicationContext applicationContext);

        ApplicationContext LoadApplicationContext();

        double GetDefaultMDL(string Acode, string AnlName);

        bool IsSpecValidationRequire(string sampNo);
    }
}
