/*
 * Declares the shared enumerations for explorer object types and sample statuses.
 */
namespace ExplorerBusiness
{    
    public enum LWObjectType{
        ANALYSIS, LOCATIONCODE
    }

    public enum LWSampleStatus
    {
        PENDING, VALIDATION_QUEUE, REPORT_QUEUE, INVOICE_QUEUE, INACTIVE
    }
}
