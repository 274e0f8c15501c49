namespace LWPlatform
{
    /// <summary>
    /// One changed property handed to LWAuditFactory.Add: the object it belongs to (ObjectType may
    /// name a path such as SAMPLE|ANALYSIS|REPLICATE), the property and its old and new values.
    /// </summary>
    public class AuditProperty
    {
        public string ObjectType { get; set; }

        public string ObjectId { get; set; }

        public string PropertyName { get; set; }

        public LWAuditFactory.PropertyDataTypeEnum DataType { get; set; }

        public string OriginalValue { get; set; }

        public string NewValue { get; set; }
    }
}
