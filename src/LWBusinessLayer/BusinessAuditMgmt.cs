using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;

namespace LWBusinessLayer
{
    /// <summary>
    /// Audit trail of the web pages, which cannot show LWAuditFactory's reason dialog: changes are
    /// collected first and then written with the reason the page asked for. LWAuditFactory keeps
    /// the changes its LWOBJECTS settings ask for and LWAudit writes them to AUDITTRAIL.
    /// </summary>
    public class BusinessAuditMgmt
    {
        private readonly List<AuditProperty> auditPropertyList = new List<AuditProperty>();

        /// <summary>
        /// The changes collected so far.
        /// </summary>
        public List<AuditProperty> GetAuditPropertyList
        {
            get { return auditPropertyList; }
        }

        public void ClearAuditPropertyList()
        {
            auditPropertyList.Clear();
        }

        /// <summary>
        /// Collects one change of a property of the object objectId (for example "S1|ACODE") of
        /// type objectType (for example "SAMPLE|ANALYSIS"). With onlyChanged an unchanged value
        /// is not collected.
        /// </summary>
        public void AddToAuditPropertyList(string propertyName, LWAuditFactory.PropertyDataTypeEnum dataType, string originalValue, string newValue, string objectType, string objectId, bool onlyChanged = false)
        {
            if (onlyChanged && string.Equals(originalValue ?? string.Empty, newValue ?? string.Empty, StringComparison.Ordinal))
            {
                return;
            }

            auditPropertyList.Add(new AuditProperty
            {
                PropertyName = propertyName,
                DataType = GetAuditDataType(dataType),
                OriginalValue = originalValue ?? string.Empty,
                NewValue = newValue ?? string.Empty,
                ObjectType = objectType,
                ObjectId = objectId
            });
        }

        /// <summary>
        /// As AddToAuditPropertyList, but a change from no value is collected only when
        /// isAuditFromNull is set (LWOBJECTS.IS_AUDIT_FROM_NULL_TRANSACTION of the object).
        /// </summary>
        public void AddToAuditPropertyListNoFromNull(string propertyName, LWAuditFactory.PropertyDataTypeEnum dataType, string originalValue, string newValue, string objectType, string objectId, bool onlyChanged, bool isAuditFromNull)
        {
            if (string.IsNullOrEmpty(originalValue) && !isAuditFromNull)
            {
                return;
            }
            AddToAuditPropertyList(propertyName, dataType, originalValue, newValue, objectType, objectId, onlyChanged);
        }

        /// <summary>
        /// Writes the collected changes with one reason (LWAuditFactory's silent reason when it is
        /// empty). auditType is "Silent" or "Attended"; dtLWObjects, when given, holds the
        /// LWOBJECTS rows so they are not read again.
        /// </summary>
        public void PerformAuditForWeb(string reason, string auditType, DataTable dtLWObjects)
        {
            WriteAudit(objectId => reason ?? string.Empty, auditType, dtLWObjects);
        }

        /// <summary>
        /// Writes the collected changes, each with the reason stored under its object id; changes
        /// of an object without a reason are not written.
        /// </summary>
        public void PerformAuditForWeb(SortedList reasons, string auditType)
        {
            WriteAudit(objectId => reasons[objectId] as string, auditType, null);
        }

        private void WriteAudit(Func<string, string> reasonOf, string auditType, DataTable dtLWObjects)
        {
            if (auditPropertyList.Count == 0)
            {
                return;
            }

            DataTable changes = new LWAuditFactory().Add(auditPropertyList, LogonInfo.UserInitials, dtLWObjects);
            if (changes == null)
            {
                return;
            }

            for (int index = changes.Rows.Count - 1; index >= 0; index--)
            {
                string reason = reasonOf(Convert.ToString(changes.Rows[index]["ObjectId"], CultureInfo.InvariantCulture));
                if (reason == null)
                {
                    changes.Rows.RemoveAt(index);
                    continue;
                }
                if (reason.Length > 0)
                {
                    changes.Rows[index]["Reason"] = reason;
                }
                changes.Rows[index]["Audit Type"] = auditType;
            }

            if (changes.Rows.Count > 0)
            {
                new LWAudit(changes, LogonInfo.UserInitials);
            }
        }

        /// <summary>
        /// The audit type name LWAudit stores for the names its callers use: String and ADT_STRING
        /// are STRING, ADT_DATETIME is DATETIME, ADT_REAL and NUMBER are DECIMAL.
        /// </summary>
        private static LWAuditFactory.PropertyDataTypeEnum GetAuditDataType(LWAuditFactory.PropertyDataTypeEnum dataType)
        {
            switch (dataType)
            {
                case LWAuditFactory.PropertyDataTypeEnum.String:
                case LWAuditFactory.PropertyDataTypeEnum.ADT_STRING:
                    return LWAuditFactory.PropertyDataTypeEnum.STRING;
                case LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME:
                    return LWAuditFactory.PropertyDataTypeEnum.DATETIME;
                case LWAuditFactory.PropertyDataTypeEnum.ADT_REAL:
                case LWAuditFactory.PropertyDataTypeEnum.NUMBER:
                    return LWAuditFactory.PropertyDataTypeEnum.DECIMAL;
                default:
                    return dataType;
            }
        }

        /// <summary>
        /// The LWOBJECTS settings of an object type ("SAMPLE|ANALYSIS" reads SAMPLE's): whether its
        /// changes are audited, and whether a change from no value is audited too.
        /// </summary>
        public static void CheckConfig(string objectType, Database theConnection, out bool isAuditTrailRequired, out bool isAuditFromNullTransaction)
        {
            isAuditTrailRequired = false;
            isAuditFromNullTransaction = false;

            string objectName = (objectType ?? string.Empty).Split('|')[0].Trim();
            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT IS_AUDIT_TRAIL_REQUIRED, IS_AUDIT_FROM_NULL_TRANSACTION FROM LWOBJECTS WHERE OBJECT_NAME = ?"))
            {
                theConnection.AddInParameter(command, "OBJECT_NAME", DbType.String, objectName);
                using (DataSet settings = theConnection.ExecuteDataSet(command))
                {
                    if (settings.Tables[0].Rows.Count > 0)
                    {
                        DataRow setting = settings.Tables[0].Rows[0];
                        isAuditTrailRequired = Convert.ToInt32(setting["IS_AUDIT_TRAIL_REQUIRED"], CultureInfo.InvariantCulture) == 1;
                        isAuditFromNullTransaction = Convert.ToInt32(setting["IS_AUDIT_FROM_NULL_TRANSACTION"], CultureInfo.InvariantCulture) == 1;
                    }
                }
            }
        }
    }
}
