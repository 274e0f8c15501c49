/*
 * Answers whether a report template is auto-approved; it always returns false.
 */
namespace LWPlatform
{
    public class ReportTemplateRules
    {
        public bool ReportTemplateAutoApproved()
        {
            return false;
        }
    }
}
