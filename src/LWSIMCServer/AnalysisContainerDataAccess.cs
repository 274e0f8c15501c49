using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LWBusinessLayer;
using LWBusinessLayer.Extensions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer {
    public class AnalysisContainerDataAccess {
        /// <summary>
        /// Enterprise Library Database whose DbProviderFactory creates every command here; most
        /// methods return without running any SQL when it is null.
        /// </summary>
        private readonly Database db;
        /// <summary>
        /// Null when the two-argument constructor is used. Every insert, update and delete here
        /// passes it to the *WithOptionalTransaction helpers, while GetContainers and
        /// GetContainerDetails pass null instead.
        /// </summary>
        private readonly DbTransaction transaction;
        private readonly UserInfo uInfo;
        /// <summary>
        /// Set from CONTAINER_@_ONLY. When true, SaveContainerBySample never builds the fallback
        /// container from the first analysis, and it links only the non-container analyses that
        /// carry a TempContainer.
        /// </summary>
        private bool isContainer_Only=false;
        /// <summary>
        /// Set from CONTAINER_NO_RES and false until SetContainerSettings runs. When true,
        /// container analyses are marked done in ANALYSIS and RESULT through
        /// UpdateAnalysisAndResult.
        /// </summary>
        private bool isForceContainerToComplete=false;
        /// <summary>
        /// CONT_NO for the next new header, loaded from the CONTAINERID row. It is passed by ref to
        /// CreateContainerInformation, which increments it after each insert, so successive new
        /// containers get consecutive numbers, for example 57, 58, 59.
        /// </summary>
        private int nextContainerNumber = 1;
        /// <summary>
        /// Taken from CONTAINER_FORMAT and handed to GenerateContainerNumber. It is empty when the
        /// row is absent or NULL, and an empty format selects the letter style.
        /// </summary>
        private string containerBatchFormat = string.Empty;
        /// <summary>
        /// Location written to new headers and to their CREATED history rows; only a non-empty
        /// CONTAINER_INITIAL_LOCATION value replaces it.
        /// </summary>
        private string containerInitialLocation = "Created";

        public AnalysisContainerDataAccess(Database db, UserInfo uInfo) {
            this.db = db;
            this.uInfo = uInfo;
        }

        /// <summary>
        /// Chains to the two-argument constructor, then keeps the transaction that later commands
        /// join; this class never commits it or rolls it back.
        /// </summary>
        public AnalysisContainerDataAccess(Database db, UserInfo uInfo, DbTransaction transaction)
            : this(db, uInfo) {
            this.transaction = transaction;
        }

        /// <summary>
        /// Loads the five container options from SYSMGR into the instance fields. Because
        /// SaveContainerBySample calls it at the start of each save, every save starts from the
        /// stored CONTAINERID rather than from a count left over on this instance.
        /// </summary>
        private void SetContainerSettings() {
            string sqlOptions = "'CONTAINER_@_ONLY', 'CONTAINER_NO_RES', 'CONTAINER_FORMAT', 'CONTAINERID', 'CONTAINER_INITIAL_LOCATION'";
            string sqlComm = "SELECT * FROM SYSMGR WHERE SYSMGROPT IN (" + sqlOptions + ")";
            if (db == null)
                return;
            try {
                using (DbCommand cmdCont = db.DbProviderFactory.CreateCommand()) {
                    cmdCont.CommandText = sqlComm;

                    using (var readerCont = db.ExecuteReaderWithOptionalTransaction(cmdCont, transaction)) {
                        // Fields are not reset before the loop, so an option with no SYSMGR row
                        // keeps its initializer or the value from an earlier load. Option names
                        // are upper-cased before the switch, so the stored case does not matter.
                        while (readerCont.Read()) {
                            switch (readerCont["SYSMGROPT"].ToString().ToUpperInvariant()) {
                                case "CONTAINER_@_ONLY":
                                    // True whenever SIMC.SkipContainerOnlySetting is set, whatever
                                    // the row holds; otherwise only a SYSMGRBVAL of "-1" turns it
                                    // on.
                                    isContainer_Only = (SIMC.SkipContainerOnlySetting || Convert.ToString(readerCont["SYSMGRBVAL"]).Equals("-1")) ? true : false;
                                    break;
                                case "CONTAINER_NO_RES":
                                    // The flag is the opposite of the stored value: "-1" turns
                                    // forcing off, and any other value turns it on. That includes
                                    // NULL, which Convert.ToString turns into an empty string.
                                    isForceContainerToComplete = Convert.ToString(readerCont["SYSMGRBVAL"]).Equals("-1") ? false : true;
                                    break;
                                case "CONTAINERID":
                                    // SYSMGRLVAL holds the counter as text, the same quoted form
                                    // that SaveContainerNextId writes, so it is read through a
                                    // string before it is converted.
                                    nextContainerNumber =
                                        Convert.ToInt32(Convert.ToString(readerCont["SYSMGRLVAL"]));
                                    break;
                                case "CONTAINER_FORMAT":
                                    containerBatchFormat = Convert.ToString(readerCont["SYSMGRVAL"]);
                                    break;
                                case "CONTAINER_INITIAL_LOCATION":
                                    if (readerCont["SYSMGRVAL"] != DBNull.Value &&
                                        !string.IsNullOrEmpty(readerCont["SYSMGRVAL"].ToString()))
                                        containerInitialLocation = readerCont["SYSMGRVAL"].ToString();
                                    break;
                            }
                        }
                        readerCont.Close();
                    }
                }
            }
            catch (Exception exc) {
                // Hands the SQL text, formatted for the user's database type, to
                // SetLastSQLCauseException and then rethrows with throw;, so the caller gets the
                // original exception and stack trace. The other methods in this class catch
                // exceptions the same way.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlComm.GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// This Method Saves the containers of a sample and links the analyses to them
        /// </summary>
        /// <param name="sampNo"></param>
        /// <param name="analyses"></param>
        public void SaveContainerBySample(string sampNo, AssignedAnalyses analyses) {
            // A null or empty list deletes and creates nothing, so the sample's existing
            // containers stay as they are.
            if (analyses == null || analyses.Count == 0)
                return;
            try {
                // Must run first, because the deletion rule, the fallback container, the counter
                // and the ID format below all read the fields it fills.
                SetContainerSettings();
                int containerCount = 0;

                string containerNumber = string.Empty;
                var containerNosByCode = new Dictionary<string, int>();
                // Existing headers of the sample, read before any change. The later steps keep
                // using this list even after some of its rows have been deleted.
                var previousContainers = GetContainers(sampNo);
                // 0-based counter for the next CONT_ID, taken from the suffix of the newest
                // existing ID. It rises by one for each container created below.
                int currentContainerCount = GetContainerLastCounterNumber(previousContainers);
                // These are deferred LINQ queries over analyses, so Count() and each Except run
                // them again rather than reading a stored result.
                var currentContainers = analyses.Where(a => a.IsContainer);
                var analysisNonContainers = analyses.Where(a => !a.IsContainer);
                var codes = currentContainers.Select(c => c.AnalysisCode);
                // Both branches run the same steps: one keys containers on ContCode, the other on
                // ContType. GetContainers fills both properties from the same column, so for the
                // headers it returns the two keys hold the same text.
                if (SIMC.IsObjIDColExists) {
                    // A previous container is removed when its code is not among the submitted
                    // container codes. When container-only mode is off and no container analysis
                    // is submitted, codes of non-container analyses are kept too, which preserves
                    // a fallback container named after an analysis. Example: with previous {BOT1,
                    // TSS} and only a non-container TSS submitted, BOT1 is deleted and TSS is
                    // kept.
                    var deleteAnalysesCodes = ((isContainer_Only || currentContainers.Count() > 0)

                        ? previousContainers.Select(c => c.ContCode).Except(codes)
                        : previousContainers.Select(c => c.ContCode).Except(codes).Except(analysisNonContainers.Select(a => a.AnalysisCode))
                        );
                    // Except yields distinct codes, so if two previous headers share a code, only
                    // the first one found is picked here. First cannot fail, because each code
                    // came from previousContainers.
                    var deleteContainers = deleteAnalysesCodes.Select(aCode => previousContainers.First(c => c.ContCode == aCode)).ToList();
                    var deleteContNos = deleteContainers.Select(c => c.ContNo).ToList();
                    if (deleteAnalysesCodes.Any()) {
                        // The links are cleared before their headers are deleted. A history row
                        // with location "Deleted" and reason DELETED is then written for each
                        // removed container.
                        DeleteContainerAnalyses(deleteContNos);
                        DeleteContainerHeaders(sampNo, deleteContNos);
                        deleteContainers.ForEach(c => SaveContainerHistory(c.ContNo, sampNo, c.ContCode, c.ContDesc, "Deleted", "DELETED"));

                    }
                    containerCount = 0;
                    // containerNosByCode maps a container code to the CONT_NO that non-container
                    // analyses will be linked to. Dictionary.Add throws if two submitted container
                    // analyses share a code.
                    foreach (AssignedAnalysis theAssignedAnalysis in analyses.Where(a => a.IsContainer)) {
                        // An existing header with the same code is reused with its CONT_NO; no new
                        // header, history row or counter change happens for it.
                        if (previousContainers.Any(c => c.ContCode == theAssignedAnalysis.AnalysisCode)) {
                            containerNosByCode.Add(theAssignedAnalysis.AnalysisCode, previousContainers.First(c => c.ContCode == theAssignedAnalysis.AnalysisCode).ContNo);
                            containerCount++;
                        }
                        else {
                            // Recorded before CreateContainerInformation advances
                            // nextContainerNumber through ref; after that call the field already
                            // holds the number for the next container.
                            containerNosByCode.Add(theAssignedAnalysis.AnalysisCode, nextContainerNumber);
                            // Only new containers are completed here;
                            // UpdateContainerAnalysisAndResults applies the same update to every
                            // container analysis in a list.
                            if (isForceContainerToComplete) {
                                UpdateAnalysisAndResult(sampNo, theAssignedAnalysis.AnalysisCode,
                                                       theAssignedAnalysis.AnalysisName, theAssignedAnalysis);
                            }
                            // Example: with format "ABC" and a newest existing ID of "S1-B",
                            // currentContainerCount starts at 2. The first new container then gets
                            // "S1-C" and the next one "S1-D".
                            containerNumber = GenerateContainerNumber(containerBatchFormat, sampNo,
                                                                      currentContainerCount);
                            CreateContainerInformation(sampNo, theAssignedAnalysis.AnalysisCode,
                                                       theAssignedAnalysis.AnalysisName, ref nextContainerNumber,
                                                       containerNumber, theAssignedAnalysis);
                            //Increase container counter if need to
                            currentContainerCount++;
                            // Counts containers in use, whether reused or new; zero after the loop
                            // means no container analysis was submitted.
                            containerCount++;
                        }
                    }
                    // Starts as every non-container analysis; when the fallback below does not
                    // apply, it is narrowed to those that carry a TempContainer.
                    var analysesNonContainer = analyses.Where(a => !a.IsContainer);
                            // Fallback when container-only mode is off and no container analysis
                            // was submitted: one container, coded after the first analysis, holds
                            // the non-container analyses through the "null" key.
                            if (!isContainer_Only && containerCount == 0) {
                                // A null or empty first code becomes the literal "NONE". That text
                                // is both the lookup code and the code of any header created
                                // below.
                                string firstAnalysisCode = "NONE";
                                if (!string.IsNullOrEmpty(analyses[0].AnalysisCode)) {
                                    firstAnalysisCode = analyses[0].AnalysisCode;
                                }
                                // Compared ignoring case; the first previous header that matches
                                // is reused.
                                var theContainer = previousContainers.FirstOrDefault(pc => pc.ContCode.Equals(firstAnalysisCode, StringComparison.InvariantCultureIgnoreCase));
                                if (theContainer != null) {
                                    // use previous container
                                    containerNosByCode.Add("null", theContainer.ContNo);
                                    containerNosByCode.Add(theContainer.ContCode, theContainer.ContNo);
                                } else {
                                    // delete previous container if any and create new one
                                    if (previousContainers.Count > 0) {
                                        // Both lists hold the same ContainerHeader instances read
                                        // by GetContainers, so the objects removed above are found
                                        // again and left out here.
                                        var deleteContainersPC = previousContainers.Except(deleteContainers);
                                        var deleteAnalysesCodesPC = deleteContainersPC.Select(c => c.ContCode).ToList();
                                        var deleteContainerNosPc = deleteContainersPC.Select(c => c.ContNo).ToList();
                                        if (deleteAnalysesCodesPC.Any()) {
                                            DeleteContainerAnalyses(deleteContainerNosPc);
                                            DeleteContainerHeaders(sampNo, deleteContainerNosPc);
                                            deleteContainersPC.ToList().ForEach(c => SaveContainerHistory(c.ContNo, sampNo, c.ContCode, c.ContDesc, "Deleted", "DELETED"));
                                        }
                                    }
                                    // Creation is skipped when a container with this exact code
                                    // was deleted in the first pass. Otherwise the new container
                                    // takes nextContainerNumber under the "null" key.
                                    if (!deleteContainers.Any(c => c.ContCode == firstAnalysisCode)) {
                                        containerNosByCode.Add("null", nextContainerNumber);
                                        containerNumber = GenerateContainerNumber(containerBatchFormat, sampNo, currentContainerCount);
                                        // The header and its CREATED history row get the literal
                                        // description "Desc". The header takes the first
                                        // analysis's preservative and, in the OBJID layout, its
                                        // size and type.
                                        CreateContainerInformation(sampNo, firstAnalysisCode, "Desc",
                                            ref nextContainerNumber, containerNumber, analyses[0]);
                                        //Increase container counter if need to
                                        currentContainerCount++;
                                        containerCount++;
                                    }
                                }
                            }
                            else {
                                // don't save non-containers without templates
                                analysesNonContainer = analysesNonContainer.Where(a => a.TempContainer != null);
                            }
                    //Clear analyses of all used containers
                    DeleteContainerAnalyses(containerNosByCode.Values.ToList());
                    //Save preparation processes for all non container analyses
                    foreach (AssignedAnalysis theAssignedAnalysis in analysesNonContainer) {
                        // An analysis is linked to its template container's code when that code is
                        // mapped, and otherwise to the "null" fallback; when neither key exists it
                        // is not linked. Example: with map {BOT1: 101}, TSS with TempContainer
                        // BOT1 links to 101, while PH with TempContainer BOT9 is skipped.
                        var containerCode = theAssignedAnalysis.TempContainer == null ? "null" : theAssignedAnalysis.TempContainer.AnalysisCode;
                        if (!containerNosByCode.ContainsKey(containerCode)) containerCode = "null";
                        if (containerNosByCode.ContainsKey(containerCode)) {
                            // Each call adds one CONTAINER_ANALYSIS row. Clearing all mapped
                            // containers just before this loop keeps a repeated save from
                            // duplicating links, because SaveContainerAnalysis does no check of
                            // its own.
                            SaveContainerAnalysis(theAssignedAnalysis.AnalysisCode, containerNosByCode[containerCode]);
                        }
                    }
                } else {
                    // Same steps as the branch above, with ContType as the container key in place
                    // of ContCode.
                    var deleteAnalysesCodes = ((isContainer_Only || currentContainers.Count() > 0)

                        ? previousContainers.Select(c => c.ContType).Except(codes)
                        : previousContainers.Select(c => c.ContType).Except(codes).Except(analysisNonContainers.Select(a => a.AnalysisCode))
                        );
                    var deleteContainers = deleteAnalysesCodes.Select(aCode => previousContainers.First(c => c.ContType == aCode)).ToList();
                    var deleteContNos = deleteContainers.Select(c => c.ContNo).ToList();
                    if (deleteAnalysesCodes.Any()) {
                        DeleteContainerAnalyses(deleteContNos);
                        DeleteContainerHeaders(sampNo, deleteContNos);
                        deleteContainers.ForEach(c => SaveContainerHistory(c.ContNo, sampNo, c.ContType, c.ContDesc, "Deleted", "DELETED"));

                    }
                    containerCount = 0;
                    foreach (AssignedAnalysis theAssignedAnalysis in analyses.Where(a => a.IsContainer)) {
                        if (previousContainers.Any(c => c.ContType == theAssignedAnalysis.AnalysisCode)) {
                            containerNosByCode.Add(theAssignedAnalysis.AnalysisCode, previousContainers.First(c => c.ContType == theAssignedAnalysis.AnalysisCode).ContNo);
                            containerCount++;
                        }
                        else {
                            containerNosByCode.Add(theAssignedAnalysis.AnalysisCode, nextContainerNumber);
                            if (isForceContainerToComplete) {
                                UpdateAnalysisAndResult(sampNo, theAssignedAnalysis.AnalysisCode,
                                                       theAssignedAnalysis.AnalysisName, theAssignedAnalysis);
                            }
                            containerNumber = GenerateContainerNumber(containerBatchFormat, sampNo,
                                                                      currentContainerCount);
                            CreateContainerInformation(sampNo, theAssignedAnalysis.AnalysisCode,
                                                       theAssignedAnalysis.AnalysisName, ref nextContainerNumber,
                                                       containerNumber, theAssignedAnalysis);
                            //Increase container counter if need to
                            currentContainerCount++;
                            containerCount++;
                        }
                    }
                    var analysesNonContainer = analyses.Where(a => !a.IsContainer);
                    if (!isContainer_Only && containerCount == 0) {
                        string firstAnalysisCode = "NONE";
                        if (!string.IsNullOrEmpty(analyses[0].AnalysisCode)) {
                            firstAnalysisCode = analyses[0].AnalysisCode;
                        }
                        var theContainer = previousContainers.FirstOrDefault(pc => pc.ContType.Equals(firstAnalysisCode, StringComparison.InvariantCultureIgnoreCase));
                        if (theContainer != null) {
                            // use previous container
                            containerNosByCode.Add("null", theContainer.ContNo);
                            containerNosByCode.Add(theContainer.ContType, theContainer.ContNo);
                        } else {
                            // delete previous container if any and create new one
                            if (previousContainers.Count > 0) {
                                var deleteContainersPC = previousContainers.Except(deleteContainers);
                                var deleteAnalysesCodesPC = deleteContainersPC.Select(c => c.ContType).ToList();
                                var deleteContainerNosPc = deleteContainersPC.Select(c => c.ContNo).ToList();
                                if (deleteAnalysesCodesPC.Any()) {
                                    DeleteContainerAnalyses(deleteContainerNosPc);
                                    DeleteContainerHeaders(sampNo, deleteContainerNosPc);
                                    deleteContainersPC.ToList().ForEach(c => SaveContainerHistory(c.ContNo, sampNo, c.ContType, c.ContDesc, "Deleted", "DELETED"));
                                }
                            }
                            if (!deleteContainers.Any(c => c.ContType == firstAnalysisCode)) {
                                containerNosByCode.Add("null", nextContainerNumber);
                                containerNumber = GenerateContainerNumber(containerBatchFormat, sampNo, currentContainerCount);
                                CreateContainerInformation(sampNo, firstAnalysisCode, "Desc",
                                                           ref nextContainerNumber, containerNumber, analyses[0]);
                                //Increase container counter if need to
                                currentContainerCount++;
                                containerCount++;
                            }
                        }
                    } else {
                        // In container-only mode, or once any container analysis exists, only
                        // non-container analyses with a TempContainer are linked; the same holds
                        // in the branch above.
                        analysesNonContainer = analysesNonContainer.Where(a => a.TempContainer != null);
                    }
                    //Clear analyses of all used containers
                    DeleteContainerAnalyses(containerNosByCode.Values.ToList());
                    //Save preparation processes for all non container analyses
                    foreach (AssignedAnalysis theAssignedAnalysis in analysesNonContainer) {
                        var containerCode = theAssignedAnalysis.TempContainer == null ? "null" : theAssignedAnalysis.TempContainer.AnalysisCode;
                        if (!containerNosByCode.ContainsKey(containerCode)) containerCode = "null";
                        if (containerNosByCode.ContainsKey(containerCode)) {
                            SaveContainerAnalysis(theAssignedAnalysis.AnalysisCode, containerNosByCode[containerCode]);
                        }
                    }
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Created Container Information
        /// </summary>
        /// <param name="sampleNumber"></param>
        /// <param name="analysisCode"></param>
        /// <param name="analysisName"></param>
        /// <param name="nextContainerID"></param>
        /// <param name="sampleAnalysisCounter"></param>
        public void CreateContainerInformation(string sampleNumber, string analysisCode, string analysisName,
                                               ref int nextContainerID, string sampleAnalysisCounter, AssignedAnalysis theAssignedAnalysis) {
            // Header, history and counter are written in that order. The header and history both
            // use the number before it is incremented, so the header and its CREATED row share one
            // CONT_NO.
            SaveContainerHeader(sampleNumber, analysisCode, analysisName, ref nextContainerID, sampleAnalysisCounter, theAssignedAnalysis);
            SaveContainerHistory(nextContainerID, sampleNumber, analysisCode, analysisName, containerInitialLocation, "CREATED");
            //Update next Container without commit
            nextContainerID++;
            // Persists the already incremented value, so SYSMGR holds the number after the one
            // just used, and a later SetContainerSettings reads that number back.
            SaveContainerNextId(nextContainerID);

        }

        /// <summary>
        /// Save Container Header
        /// </summary>
        /// <param name="sampleNumber"></param>
        /// <param name="analysisCode"></param>
        /// <param name="analysisName"></param>
        /// <param name="nextContainerID"></param>
        /// <param name="sampleAnalysisCounter"></param>
        public void SaveContainerHeader(string sampleNumber, string analysisCode, string analysisName,
                                        ref int nextContainerID, string sampleAnalysisCounter, AssignedAnalysis theAssignedAnalysis) {
            StringBuilder sqlSaveContUsed = new StringBuilder();
            if (db == null)
                return;
            try {
                using (DbCommand cmdUpdateContHeaderSave = db.DbProviderFactory.CreateCommand()) {
                    sqlSaveContUsed.Length = 0;
                    // Builds one INSERT whose value list is positional: the OBJID layout names 19
                    // columns and the other layout 17. Each Append below must stay in the same
                    // order as its column.
                    sqlSaveContUsed.Append("INSERT INTO CONTAINER_HEADER (");
                    if (SIMC.IsObjIDColExists) {
                        sqlSaveContUsed.Append("CONT_NO, OBJID, PSSAMPLEID, CONT_CODE, CONT_DESC, CONT_PRESERVE, CONT_ID, CONT_KIT, CONT_VOLUME,");
                    } else {
                        sqlSaveContUsed.Append("CONT_NO, SAMPNO, PSSAMPLEID, CONT_TYPE, CONT_DESC, CONT_PRESERVE, CONT_ID, CONT_KIT, CONT_VOLUME,");
                    }
                    sqlSaveContUsed.Append("CONT_LOCATION, CONT_DISPOSAL, CONT_DISPOSAL_DATE, CONT_DISPOSED, CONT_LOCKED, CONT_LOCKED_USER, CONT_LOT_NUM,");
                    if (SIMC.IsObjIDColExists) sqlSaveContUsed.Append("CONT_MFG_SEQNUM, CONT_SIZE, CONTTYPE) VALUES (");
                    else sqlSaveContUsed.Append("CONT_MFG_SEQNUM) VALUES (");
                    // The ref argument is only read here, as CONT_NO; the increment happens in
                    // CreateContainerInformation.
                    sqlSaveContUsed.Append(nextContainerID.ToString() + ", ");
                    // The sample number fills OBJID or SAMPNO, depending on the layout, and
                    // PSSAMPLEID is 0. The analysis code that follows fills CONT_CODE or
                    // CONT_TYPE.
                    sqlSaveContUsed.Append("'" + sampleNumber.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContUsed.Append("0, ");
                    sqlSaveContUsed.Append("'" + analysisCode.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContUsed.Append("'" + analysisName.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContUsed.Append("'" + theAssignedAnalysis.Preservative.FixSingleQuotes4SQL() + "', ");
                    // The generated ID, such as "S1-C", goes into CONT_ID, which
                    // GetContainerLastCounterNumber later parses to continue the sequence.
                    sqlSaveContUsed.Append("'" + sampleAnalysisCounter.FixSingleQuotes4SQL() + "', ");
                    // CONT_KIT and CONT_VOLUME are NULL. After the location, the disposal fields
                    // are NULL, CONT_DISPOSED and CONT_LOCKED are 0, and the locked user and lot
                    // number are NULL.
                    sqlSaveContUsed.Append("NULL, ");
                    sqlSaveContUsed.Append("NULL, ");
                    sqlSaveContUsed.Append("'" + containerInitialLocation.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContUsed.Append("NULL, ");
                    sqlSaveContUsed.Append("NULL, ");
                    sqlSaveContUsed.Append("0, ");
                    sqlSaveContUsed.Append("0, ");
                    sqlSaveContUsed.Append("NULL, ");
                    sqlSaveContUsed.Append("NULL, ");
                    // CONT_MFG_SEQNUM is NULL in both layouts; only the OBJID layout adds the
                    // analysis's container size and type.
                    if (SIMC.IsObjIDColExists) {
                        sqlSaveContUsed.Append("NULL, ");
                        sqlSaveContUsed.Append("'" + theAssignedAnalysis.ContainerSize.FixSingleQuotes4SQL() + "', ");
                        sqlSaveContUsed.Append("'" + theAssignedAnalysis.ContainerType.FixSingleQuotes4SQL() + "')");
                    } else sqlSaveContUsed.Append("NULL )");
                    cmdUpdateContHeaderSave.CommandText = sqlSaveContUsed.ToString();
                    db.ExecuteNonQueryWithOptionalTransaction(cmdUpdateContHeaderSave, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlSaveContUsed.ToString().GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Save Next Container Id
        /// </summary>
        /// <param name="nextId"></param>
        public void SaveContainerNextId(int nextId) {
            // Writes the counter as quoted text into SYSMGRLVAL of the CONTAINERID row, matching
            // the string form SetContainerSettings reads.
            string sqlSaveNextContainer = "UPDATE SYSMGR SET SYSMGRLVAL = '" + nextId.ToString() + "' WHERE SYSMGROPT = 'CONTAINERID'";
            try {
                using (DbCommand cmdSaveNextId = db.DbProviderFactory.CreateCommand()) {
                    cmdSaveNextId.CommandText = sqlSaveNextContainer;
                    db.ExecuteNonQueryWithOptionalTransaction(cmdSaveNextId, transaction);
                }
            }
            catch (Exception exc) {
                // Passes the SQL as built, without the GetCommandString formatting the other
                // methods apply.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlSaveNextContainer);
                throw;
            }
        }

        /// <summary>
        /// Save Container History
        /// </summary>
        /// <param name="nextContainerId"></param>
        /// <param name="sampleNumber"></param>
        /// <param name="analysisCode"></param>
        /// <param name="analysisName"></param>
        public void SaveContainerHistory(int nextContainerId, string sampleNumber, string analysisCode, string analysisName, string containerLocation, string containerTransferReason) {
            // Appends one history row per call. The callers here pass either location "Deleted"
            // with reason DELETED, or the initial location with reason CREATED.
            StringBuilder sqlSaveContHistory = new StringBuilder();
            if (db == null)
                return;
            try {
                using (DbCommand cmdSaveContHistory = db.DbProviderFactory.CreateCommand()) {
                    sqlSaveContHistory.Append("INSERT INTO CONTAINER_HISTORY (");
                    sqlSaveContHistory.Append("SAMPNO, PSSAMPLEID, CONT_NO, CONT_LOCATION, CONT_RELEASED_BY, CONT_RECEIVED_BY, CONT_TRANSFER_DATE, ");
                    sqlSaveContHistory.Append("CONT_TRANSFER_REASON, CONT_MOVE_SIGNATURE, CONT_MOD_DATE, CONT_MOD_USER ) VALUES (");
                    sqlSaveContHistory.Append("'" + sampleNumber.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContHistory.Append("0, ");
                    sqlSaveContHistory.Append(nextContainerId.ToString() + ", ");
                    sqlSaveContHistory.Append("'" + containerLocation.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContHistory.Append("NULL, ");
                    // CONT_RECEIVED_BY takes the user's full name, while CONT_MOD_USER takes the
                    // login name; CONT_RELEASED_BY is NULL.
                    sqlSaveContHistory.Append("'" + uInfo.FullUserName.FixSingleQuotes4SQL() + "', ");
                    // The transfer date and the modification date each take DateTime.Now, rendered
                    // by QueryDateTime as a literal for the user's database type.
                    sqlSaveContHistory.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ", ");
                    sqlSaveContHistory.Append("'" + containerTransferReason.FixSingleQuotes4SQL() + "', ");
                    sqlSaveContHistory.Append("0, ");
                    sqlSaveContHistory.Append(CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ", ");
                    sqlSaveContHistory.Append("'" + uInfo.UserName.FixSingleQuotes4SQL() + "' )");
                    cmdSaveContHistory.CommandText = sqlSaveContHistory.ToString();
                    db.ExecuteNonQueryWithOptionalTransaction(cmdSaveContHistory, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlSaveContHistory.ToString().GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Save Container Analysis 
        /// </summary>
        /// <param name="analysisCode"></param>
        /// <param name="nextContainerNumber"></param>
        public void SaveContainerAnalysis(string analysisCode, int nextContainerNumber) {
            // Inserts one link row with no duplicate check; SaveContainerBySample clears a
            // container's links before calling it.
            StringBuilder sqlSaveAnalysis = new StringBuilder();
            if (db == null)
                return;
            try {
                using (DbCommand cmdSaveAnalysis = db.DbProviderFactory.CreateCommand()) {
                    sqlSaveAnalysis.Length = 0;
                    sqlSaveAnalysis.Append("INSERT INTO CONTAINER_ANALYSIS (");
                    sqlSaveAnalysis.Append("CONT_NO, ACODE) VALUES (");
                    sqlSaveAnalysis.Append(nextContainerNumber.ToString() + ", ");
                    sqlSaveAnalysis.Append("'" + analysisCode.FixSingleQuotes4SQL() + "' )");
                    cmdSaveAnalysis.CommandText = sqlSaveAnalysis.ToString();
                    db.ExecuteNonQueryWithOptionalTransaction(cmdSaveAnalysis, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlSaveAnalysis.ToString().GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Marks one analysis of a sample as done: it updates the ANALYSIS row, then inserts or
        /// updates the MEAN_AVG RESULT row with result DONE and a checksum.
        /// </summary>
        internal void UpdateAnalysisAndResult(string sampleNumber, string analysisCode, string analysisName, AssignedAnalysis theContainerAnalysis) {
            // Returns silently unless the analysis has at least one analyte with a Results list;
            // only the first analyte is used.
            if (theContainerAnalysis.Analytes == null || theContainerAnalysis.Analytes.Count == 0 || theContainerAnalysis.Analytes[0].Results == null)
                return;
            // An empty Results list gets a result seeded from the analysis and its first analyte,
            // so Results[0] exists for the checksum fields below. This adds to the caller's
            // object.
            if (theContainerAnalysis.Analytes[0].Results.Count == 0) {
                theContainerAnalysis.Analytes[0].Results.Add(new ComponentResult(uInfo, db) {
                    ACode = analysisCode,
                    AnlName = analysisName,
                    MDL = theContainerAnalysis.Analytes[0].AnlMDL,
                    PQL = theContainerAnalysis.Analytes[0].AnlPQL,
                    StartDate = theContainerAnalysis.ASDate,
                    EndDate = theContainerAnalysis.AEDate,
                    Analyst = theContainerAnalysis.Analyst
                });
            }
            DbConnection connection = null;
            StringBuilder sqlComm = new StringBuilder();
            Database tempdb = this.db;
            try {
                // The body runs only when a Database is set; otherwise the method does nothing
                // more.
                if (tempdb != null) {
                    using (DbCommand cmdUpdate = db.DbProviderFactory.CreateCommand()) {
                        sqlComm.Length = 0;
                        sqlComm.Append("UPDATE ANALYSIS SET ");
                        // Sets AStatus to 1 and sets the start, modification and validation dates
                        // to now, for the row matching the sample number and analysis code.
                        sqlComm.Append("AStatus = 1, ");
                        sqlComm.Append("AModDate = " + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ", ");
                        sqlComm.Append("AModUser = '" + uInfo.UserName.FixSingleQuotes4SQL() + "', ");
                        sqlComm.Append("ASDATE = " + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ", ");
                        sqlComm.Append("AValDate = " + CommonFunctions.QueryDateTime(DateTime.Now, uInfo.DatabaseType) + ", ");
                        sqlComm.Append("AValUser = '" + uInfo.UserName.FixSingleQuotes4SQL() + "' ");
                        sqlComm.Append("WHERE SAMPNO = '" + sampleNumber.FixSingleQuotes4SQL() + "' AND ACODE = '" + analysisCode.FixSingleQuotes4SQL() + "'");
                        cmdUpdate.CommandText = sqlComm.ToString();
                        db.ExecuteNonQueryWithOptionalTransaction(cmdUpdate, transaction);
                    }
                    // One timestamp serves both the checksum and the stored RMODDATE, so the two
                    // agree.
                    DateTime modDate = DateTime.Now;
                    // These are the field values fed to GenerateChecksum. Sample, code and user
                    // are upper-cased here and in the INSERT below, so the stored text matches
                    // what was hashed.
                    object[,] parameterCS ={
                                  {"SAMPNO", "STRING", sampleNumber.ToUpper(CultureInfo.InvariantCulture)},
                                  {"ACODE", "STRING", analysisCode.ToUpper(CultureInfo.InvariantCulture)},
                                  {"ANALYTE", "STRING", analysisName},
                                  {"RESULT", "STRING", "DONE"},
                                  {"RESULT2", "STRING", string.Empty},
                                  {"QUALIFY", "STRING", theContainerAnalysis.Analytes[0].Results[0].Qualify},
                                  {"MDL", "STRING", theContainerAnalysis.Analytes[0].Results[0].MDL},
                                  {"VIOLTYPE", "NUMBER", theContainerAnalysis.Analytes[0].Results[0].VIOLType},
                                  {"VIOLVALUE", "STRING", theContainerAnalysis.Analytes[0].Results[0].VIOLValue},
                                  {"RMODDATE", "DATETIME", modDate.ToString("MMM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)},
                                  {"RMODUSER", "STRING", uInfo.UserName.ToUpper(CultureInfo.InvariantCulture)},
                                  {"PQL", "STRING", theContainerAnalysis.Analytes[0].Results[0].PQL}
                                  };
                    // get current result checksum version
                    int checksumVersion = CommonFunctions.GetCurrentChecksumVersion();
                    // The checksum and its version number are both written into the row, on insert
                    // and on update.
                    string resultchecksum = CommonFunctions.GenerateChecksum(parameterCS, "RESULT", checksumVersion);
                    using (DbCommand cmdResult = db.DbProviderFactory.CreateCommand()) {
                        sqlComm.Length = 0;
                        // Checks for an existing MEAN_AVG row for this sample and analysis; the
                        // same command object is then reused for the insert or the update.
                        sqlComm.Append("SELECT SAMPNO FROM RESULT WHERE SAMPNO = '" + sampleNumber.FixSingleQuotes4SQL() + "' AND ACODE = '" + analysisCode.FixSingleQuotes4SQL() + "' AND RESULTPART = 'MEAN_AVG'");
                        cmdResult.CommandText = sqlComm.ToString();
                        object aObj = db.ExecuteScalarWithOptionalTransaction(cmdResult, transaction);
                        // Convert.ToString turns a null or DBNull scalar into an empty string, so
                        // when no row is found the INSERT path runs.
                        if (string.IsNullOrEmpty(Convert.ToString(aObj))) {
                            sqlComm.Length = 0;
                            sqlComm.Append("INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, RESULT2, QUALIFY, MDL, VIOLTYPE, VIOLVALUE, VIOLDATE, ");
                            sqlComm.Append("RMODDATE, RMODUSER, DILFACTOR, STARTDATE, ENDDATE, PQL, RESULTPART, RESULTCHECKSUM, CHECKSUMVERSION) ");
                            sqlComm.Append("VALUES ( ");
                            sqlComm.Append("'" + sampleNumber.ToUpper(CultureInfo.InvariantCulture).FixSingleQuotes4SQL() + "', ");
                            sqlComm.Append("'" + analysisCode.ToUpper(CultureInfo.InvariantCulture).FixSingleQuotes4SQL() + "', ");
                            sqlComm.Append("'" + analysisName.FixSingleQuotes4SQL() + "', ");
                            sqlComm.Append("'DONE', ");
                            sqlComm.Append("'', ");
                            sqlComm.Append("'', ");
                            // MDL and PQL use positional ? placeholders, so the parameters must be
                            // added in the order they appear in the text: MDL first, then PQL.
                            sqlComm.Append("?, ");
                            cmdResult.AddDbParameter("@MDL", Convert.ToString(theContainerAnalysis.Analytes[0].AnlMDL) ?? string.Empty);
                            sqlComm.Append("0, ");
                            sqlComm.Append("'', ");
                            // VIOLDATE, STARTDATE and ENDDATE take SIMC.minDate, and DILFACTOR is
                            // 1.
                            sqlComm.Append(CommonFunctions.QueryDateTime(SIMC.minDate, uInfo.DatabaseType) + ", ");
                            // modDate is formatted to whole seconds and parsed back, which drops
                            // the fraction. For example, 14:03:27.845 is stored as 14:03:27, the
                            // same precision as the RMODDATE string in the checksum.
                            sqlComm.Append(CommonFunctions.QueryDateTime(DateTime.Parse(modDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), uInfo.DatabaseType) + ", ");
                            sqlComm.Append("'" + uInfo.UserName.ToUpper(CultureInfo.InvariantCulture).FixSingleQuotes4SQL() + "', ");
                            sqlComm.Append("1, ");
                            sqlComm.Append(CommonFunctions.QueryDateTime(SIMC.minDate, uInfo.DatabaseType) + ", ");
                            sqlComm.Append(CommonFunctions.QueryDateTime(SIMC.minDate, uInfo.DatabaseType) + ", ");
                            sqlComm.Append("?, ");
                            cmdResult.AddDbParameter("@PQL", Convert.ToString(theContainerAnalysis.Analytes[0].AnlPQL) ?? string.Empty);
                            sqlComm.Append("'MEAN_AVG', ");
                            sqlComm.Append("'" + resultchecksum + "', ");
                            sqlComm.Append(checksumVersion);
                            sqlComm.Append(")");
                        }
                        else {
                            sqlComm.Length = 0;
                            // For an existing row, only RESULT, the checksum, the version and the
                            // modification fields change; the command carries no parameters on
                            // this path.
                            sqlComm.Append("UPDATE RESULT SET ");
                            sqlComm.Append("RESULT = 'DONE', ");
                            sqlComm.Append("RESULTCHECKSUM = '" + resultchecksum + "', ");
                            sqlComm.Append("CHECKSUMVERSION = " + checksumVersion + ", ");
                            sqlComm.Append("RModDate = " + CommonFunctions.QueryDateTime(DateTime.Parse(modDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), uInfo.DatabaseType) + ", ");
                            sqlComm.Append("RModUser = '" + uInfo.UserName.ToUpper(CultureInfo.InvariantCulture).FixSingleQuotes4SQL() + "' ");
                            sqlComm.Append("WHERE SAMPNO = '" + sampleNumber.FixSingleQuotes4SQL() + "' AND ACODE = '" + analysisCode.FixSingleQuotes4SQL() + "' AND RESULTPART = 'MEAN_AVG'");
                        }

                        cmdResult.CommandText = sqlComm.ToString();
                        db.ExecuteNonQueryWithOptionalTransaction(cmdResult, transaction);
                    }
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlComm.ToString().GetCommandString(uInfo.DatabaseType));
                throw;
            }
            finally {
                if (connection != null) connection.Close();
            }
        }

        /// <summary>
        /// Runs UpdateAnalysisAndResult for each container analysis in the list, reused or new,
        /// provided SIMC.UseContainers is set.
        /// </summary>
        public void UpdateContainerAnalysisAndResults(string sampleNumber, AssignedAnalyses analyses) {
            if (!SIMC.UseContainers) { return; }
            foreach (AssignedAnalysis theContainerAnalysis in analyses.Where(a => a.IsContainer)) {
                // Only SetContainerSettings sets this flag, and this method does not call it. On
                // an instance where SaveContainerBySample has not run, the flag is false and
                // nothing is updated.
                if (isForceContainerToComplete) {
                    UpdateAnalysisAndResult(sampleNumber, theContainerAnalysis.AnalysisCode, theContainerAnalysis.AnalysisName, theContainerAnalysis);
                }
            }
        }

        /// <summary>
        /// Generate Container Number
        /// </summary>
        /// <param name="containerFormat"></param>
        /// <param name="sampleNumber"></param>
        /// <param name="containerCounter"></param>
        /// <returns></returns>
        private string GenerateContainerNumber(string containerFormat, string sampleNumber, int containerCounter) {
            string containerNumber = string.Empty;
            const string abc = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            try {
                // "123" gives a 1-based number, for example counter 2 gives "S1-3". Any other
                // format uses letters, for example counter 2 gives "S1-C". Past "Z" (a counter of
                // 26 or more) the letters run out and the 1-based number follows, for example
                // counter 26 gives "S1-27", which GetContainerLastCounterNumber reads back as 27.
                switch (containerFormat) {
                    // The match is exact and case-sensitive: only "123" selects numbers, while
                    // "ABC", an empty format or any other text falls to the letter style.
                    case "123":
                        containerNumber = string.Format("{0}-{1}", sampleNumber, (containerCounter + 1));
                        break;
                    case "ABC":
                        containerNumber = string.Format("{0}-{1}", sampleNumber, containerCounter < abc.Length ? abc.Substring(containerCounter, 1) : (containerCounter + 1).ToString());
                        break;
                    default:
                        containerNumber = string.Format("{0}-{1}", sampleNumber, containerCounter < abc.Length ? abc.Substring(containerCounter, 1) : (containerCounter + 1).ToString());
                        break;
                }
            }
            catch {
                throw;
            }
            return containerNumber;
        }

        private int GetContainerLastCounterNumber(List<ContainerHeader> containers) {
            // The header with the highest CONT_NO is taken as the newest. The suffix of its
            // CONT_ID after the last '-' tells how many IDs have been used.
            string lastContainerId = containers.OrderByDescending(c => c.ContNo).Select(c => c.ContId).FirstOrDefault();
            if (string.IsNullOrEmpty(lastContainerId))
                return 0;
            // Without a '-', LastIndexOf gives -1 and the whole ID becomes the suffix.
            string lastCounter = lastContainerId.Substring(lastContainerId.LastIndexOf("-") + 1);
            if (string.IsNullOrEmpty(lastCounter))
                return 0;
            int value = 0;
            // Numeric suffixes come from the 1-based number style, so "S1-3" returns 3, which is
            // the next 0-based counter, and GenerateContainerNumber then builds "S1-4".
            if (int.TryParse(lastCounter, out value))
                return value;

            const string abc = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            // A letter suffix maps to its position plus one, so "S1-C" returns 3 and the next ID
            // is "S1-D". A first character outside A-Z, such as a lowercase letter, gives IndexOf
            // -1 and so returns 0.
            return abc.IndexOf(lastCounter.First()) + 1;
        }

        public List<ContainerHeader> GetContainers(string sampNo) {
            string sqlComm;
            // The sample key is bound as a parameter. The layout decides whether it matches OBJID
            // or SAMPNO, and whether the code column is CONT_CODE or CONT_TYPE.
            if (SIMC.IsObjIDColExists) sqlComm = "SELECT CONT_NO, CONT_CODE, CONT_DESC, CONT_ID FROM CONTAINER_HEADER WHERE OBJID = ?";
            else sqlComm = "SELECT CONT_NO, CONT_TYPE, CONT_DESC, CONT_ID FROM CONTAINER_HEADER WHERE SAMPNO = ?";
            try {
                List<ContainerHeader> containers = new List<ContainerHeader>();
                if (db != null) {
                    using (DbCommand cmdGetDCVal = db.DbProviderFactory.CreateCommand()) {
                        cmdGetDCVal.CommandText = sqlComm;
                        if (SIMC.IsObjIDColExists) cmdGetDCVal.AddDbParameter("@OBJID", sampNo);
                        else cmdGetDCVal.AddDbParameter("@SAMPNO", sampNo);
                        // Passes null instead of the stored transaction.
                        using (var readerGetDCVal = db.ExecuteReaderWithOptionalTransaction(cmdGetDCVal, null)) {
                            while (readerGetDCVal.Read()) {
                                int contNo = Convert.ToInt32(readerGetDCVal["CONT_NO"].ToString());
                                string type;
                                if (SIMC.IsObjIDColExists)
                                    type = readerGetDCVal["CONT_CODE"] != DBNull.Value
                                                        ? readerGetDCVal["CONT_CODE"].ToString()
                                                        : null;
                                else
                                    type = readerGetDCVal["CONT_TYPE"] != DBNull.Value
                                                        ? readerGetDCVal["CONT_TYPE"].ToString()
                                                        : null;
                                string desc = readerGetDCVal["CONT_DESC"] != DBNull.Value
                                                  ? readerGetDCVal["CONT_DESC"].ToString()
                                                  : null;
                                string containerId = readerGetDCVal["CONT_ID"] != DBNull.Value
                                                  ? readerGetDCVal["CONT_ID"].ToString()
                                                  : null;
                                // ContType and ContCode receive the same column value, so either
                                // branch of SaveContainerBySample can compare on its own property;
                                // NULL columns stay null.
                                containers.Add(new ContainerHeader() { ContNo = contNo, ContType = type, ContCode = type, ContDesc = desc, ContId = containerId });
                            }
                            readerGetDCVal.Close();
                        }
                    }
                }
                return containers;
            }
            catch (Exception exc) {
                // The logged text puts the quoted sample key in place of the ? placeholder, so the
                // statement reads complete.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlComm.Replace("?", "'" + sampNo + "'").GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        private void DeleteContainerAnalyses(List<int> contNos) {
            // Returns before building any SQL for an empty list, since "IN ()" is not a valid SQL
            // list.
            if (!contNos.Any())
                return;
            // The numbers are integers joined with commas; for example, [101, 102] gives "CONT_NO
            // in (101,102)".
            string contNoStr = string.Join(",", contNos);
            string sqlDeleteCont = "DELETE FROM CONTAINER_ANALYSIS WHERE CONT_NO in (" + contNoStr + ")";
            if (db == null)
                return;
            try {
                using (DbCommand cmdDeleteCont = db.DbProviderFactory.CreateCommand()) {
                    cmdDeleteCont.CommandText = sqlDeleteCont;
                    db.ExecuteNonQueryWithOptionalTransaction(cmdDeleteCont, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlDeleteCont.GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Deletes every header of the sample in one statement, with the key bound as a parameter.
        /// </summary>
        private void DeleteContainerHeaders(string sampNo) {
            string sqlDeleteCont;
            if (SIMC.IsObjIDColExists) sqlDeleteCont = "DELETE FROM CONTAINER_HEADER WHERE OBJID = ?";
            else sqlDeleteCont = "DELETE FROM CONTAINER_HEADER WHERE SAMPNO = ?";
            if (db == null)
                return;
            try {
                using (DbCommand cmdDeleteCont = db.DbProviderFactory.CreateCommand()) {
                    cmdDeleteCont.CommandText = sqlDeleteCont;
                    if (SIMC.IsObjIDColExists) cmdDeleteCont.AddDbParameter("@OBJID", sampNo);
                    else cmdDeleteCont.AddDbParameter("@SAMPNO", sampNo);
                    db.ExecuteNonQueryWithOptionalTransaction(cmdDeleteCont, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlDeleteCont.Replace("?", "'" + sampNo + "'").GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Deletes only the listed headers of this sample. It needs a non-empty list because it has
        /// no empty check of its own; both calls in SaveContainerBySample sit behind an Any() test.
        /// </summary>
        private void DeleteContainerHeaders(string sampNo, List<int> contNo) {
            string contNoStr = string.Join(",", contNo);
            string sqlDeleteCont;
            if (SIMC.IsObjIDColExists) sqlDeleteCont = "DELETE FROM CONTAINER_HEADER WHERE CONT_NO in (" + contNoStr + ") and OBJID = '" + sampNo.FixSingleQuotes4SQL() + "'";
            else sqlDeleteCont = "DELETE FROM CONTAINER_HEADER WHERE CONT_NO in (" + contNoStr + ") and SAMPNO = '" + sampNo.FixSingleQuotes4SQL() + "'";
            if (db == null)
                return;
            try {
                using (DbCommand cmdDeleteCont = db.DbProviderFactory.CreateCommand()) {
                    cmdDeleteCont.CommandText = sqlDeleteCont;
                    db.ExecuteNonQueryWithOptionalTransaction(cmdDeleteCont, transaction);
                }
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlDeleteCont.GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Reads the header linked to an analysis object, matched by OBJID with OBJTYPE 'ANALYSIS'.
        /// </summary>
        public ContainerHeader GetContainerDetails(string objId) {
            string sqlComm = "SELECT CONT_NO, OBJID, CONT_CODE, CONT_DESC, CONT_PRESERVE, CONT_ID, CONT_SIZE, CONTTYPE FROM CONTAINER_HEADER WHERE OBJID = ? AND OBJTYPE = 'ANALYSIS'";
            try {
                // A new object is returned even when no row matches, with its fields left at their
                // defaults. When several rows match, each overwrites the previous one, so the last
                // row read wins.
                ContainerHeader theContainer = new ContainerHeader();
                if (db != null) {
                    using (DbCommand cmdGetDCVal = db.DbProviderFactory.CreateCommand()) {
                        cmdGetDCVal.CommandText = sqlComm;
                        cmdGetDCVal.AddDbParameter("@OBJID", objId);
                        using (var readerGetDCVal = db.ExecuteReaderWithOptionalTransaction(cmdGetDCVal, null)) {
                            while (readerGetDCVal.Read()) {
                                theContainer.ContNo = Convert.ToInt32(readerGetDCVal["CONT_NO"].ToString());
                                // NULL columns become empty strings here, whereas GetContainers
                                // keeps them as null.
                                theContainer.ContCode = readerGetDCVal["CONT_CODE"] != DBNull.Value
                                                    ? readerGetDCVal["CONT_CODE"].ToString()
                                                    : string.Empty;
                                theContainer.ContDesc = readerGetDCVal["CONT_DESC"] != DBNull.Value
                                                    ? readerGetDCVal["CONT_DESC"].ToString()
                                                    : string.Empty;
                                theContainer.ContId = readerGetDCVal["CONT_ID"] != DBNull.Value
                                                    ? readerGetDCVal["CONT_ID"].ToString()
                                                    : string.Empty;
                                theContainer.ObjID = readerGetDCVal["OBJID"] != DBNull.Value
                                                    ? readerGetDCVal["OBJID"].ToString()
                                                    : string.Empty;
                                theContainer.ContPreserve = readerGetDCVal["CONT_PRESERVE"] != DBNull.Value
                                                    ? readerGetDCVal["CONT_PRESERVE"].ToString()
                                                    : string.Empty;
                                theContainer.ContSize = readerGetDCVal["CONT_SIZE"] != DBNull.Value
                                                    ? readerGetDCVal["CONT_SIZE"].ToString()
                                                    : string.Empty;
                                theContainer.ContType = readerGetDCVal["CONTTYPE"] != DBNull.Value
                                                    ? readerGetDCVal["CONTTYPE"].ToString()
                                                    : string.Empty;
                            }
                            readerGetDCVal.Close();
                        }
                    }
                }
                return theContainer;
            }
            catch (Exception exc) {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, sqlComm.Replace("?", "'" + objId + "'").GetCommandString(uInfo.DatabaseType));
                throw;
            }
        }
    }
}
