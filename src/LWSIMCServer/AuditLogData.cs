/*
 * Two audit record types extend AuditLogData. One carries whole old and new objects, with the key
 * property name and property names to exclude. The other carries one property's old and new
 * values, with the key value and object type.
 */
using System.Collections.Generic;
using PRILETOR.LWServiceDataContracts;
namespace LWSIMCServer
{
    public class ObjectAuditLogData:AuditLogData
    {
        public object OldValue { set; get; }
        public object NewValue { set; get; }   
        public string KeyPropertyName { set; get; }
        public List<string> ExceptPropertyNames { set; get; }
        public string Reason { set; get; }
    }
    public class PropertyAuditLogData : AuditLogData
    {
        public object OldValue { set; get; }
        public object NewValue { set; get; }        
        public string PropertyName { set; get; }        
        public string KeyPropertyValue { set; get; }
        public LWAuditObjectType ObjectType { set; get; }
        public string Reason { set; get; }
    }
}
