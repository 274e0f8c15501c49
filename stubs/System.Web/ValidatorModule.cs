// Stand-in for what Mono's System.Web lacks of .NET's, for the pages' validators:
// - A hidden validator that has a width, height or border stays hidden. Mono writes the validator's
//   display:none before the display:inline-block its size adds, so the later one wins and the message
//   shows before anything is typed; .NET writes the validator's own style last. Here the validators
//   that render hidden get display:none in their own style too, which is written last, once the view
//   state is saved (so it is not kept across postbacks).
// - A button that validates posts back once, and only when the page's validators pass. Mono's
//   WebForm_DoPostBackWithOptions submits the form whatever the validation gave, where .NET's submits
//   only when it passes; and Mono's image buttons ask it to submit as well as submitting the form
//   themselves, so an image button in an update panel posted back twice (.NET's image buttons leave
//   the submitting to the image). Mono writes the page's script blocks into one script element, so
//   the script starts with a semicolon.
// Compiled into hosts/WebHost (WebHost.exe, in the site's bin/) and registered in the site's web.config.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class ValidatorModule : IHttpModule
{
    private const string PostBackOnlyWhenValid = ";(function (postBack) { window.WebForm_DoPostBackWithOptions = function (options) {"
        + " var button = document.getElementsByName(options.eventTarget)[0]; if (button && button.type == 'image') options.clientSubmit = false;"
        + " if (!options.validation || typeof (Page_ClientValidate) != 'function' || Page_ClientValidate(options.validationGroup)) postBack(options); };"
        + " })(window.WebForm_DoPostBackWithOptions);";

    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
            {
                page.SaveStateComplete += (saved, args) =>
                {
                    if (page.Validators.Count > 0)
                    {
                        page.ClientScript.RegisterClientScriptBlock(typeof(ValidatorModule), "PostBackOnlyWhenValid", PostBackOnlyWhenValid, true);
                    }
                    HideValidators(page.Validators);
                };
            }
        };
    }

    public void Dispose()
    {
    }

    private static void HideValidators(ValidatorCollection validators)
    {
        foreach (IValidator item in validators)
        {
            // Mono hides a valid validator with display:none unless it is Static (visibility:hidden).
            BaseValidator validator = item as BaseValidator;
            if (validator != null && validator.IsValid && validator.Display != ValidatorDisplay.Static)
            {
                validator.Style["display"] = "none";
            }
        }
    }
}
