// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// ValidatorCalloutExtender: the pages hide their validators' messages (Display="None") and let the callout
// show them; here the validator shows its own message beside the field instead.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ValidatorCalloutExtender : ExtenderControlBase
    {
        protected override void PrepareTarget(Control targetControl)
        {
            BaseValidator validator = targetControl as BaseValidator;
            if (validator != null && validator.Display == ValidatorDisplay.None)
            {
                validator.Display = ValidatorDisplay.Dynamic;
            }
        }
    }
}
