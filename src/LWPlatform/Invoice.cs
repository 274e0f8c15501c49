/*
 * Holds an invoice description as an int whose setter records each change through the audit
 * factory before storing the new value.
 */
using System.Collections.Generic;
using System.Collections;
namespace LWPlatform
{
    public class Invoice
    {
        private List<LWAudit> oInvoiceAudit = new List<LWAudit>();
        private LWAuditFactory oAuditFactory = new LWAuditFactory();

        /// <summary>
        /// Starts at int.MaxValue, so the first assignment audits "2147483647" as the original
        /// value.
        /// </summary>
        private int m_sInvoiceDescription = int.MaxValue;
        public int InvoiceDescription
        {
            get
            {
                return m_sInvoiceDescription;
            }
            set
            {
                Hashtable oAuditValue = new Hashtable();
                oAuditValue.Add("InvoiceDescription", value);

                List<AuditProperty> lstProperty = new List<AuditProperty>();

                AuditProperty EntityProperty = new AuditProperty();
                EntityProperty.PropertyName = "InvoiceDescription";
                EntityProperty.DataType = LWAuditFactory.PropertyDataTypeEnum.INT32;
                EntityProperty.OriginalValue = m_sInvoiceDescription.ToString();
                EntityProperty.NewValue = value.ToString();
                lstProperty.Add(EntityProperty);

                // The entry is added before the field changes, so OriginalValue still holds the
                // old value; if Add throws, the new value is not stored.
                oAuditFactory.Add(lstProperty, true, "Sample", false, "IDABC", LogonInfo.UserInitials);


                m_sInvoiceDescription = value;
            }
        }
    }
}
