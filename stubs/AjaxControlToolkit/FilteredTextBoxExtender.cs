// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// FilteredTextBoxExtender: the target text box refuses, as they are typed, the characters that its filter
// does not allow.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    public enum FilterModes
    {
        ValidChars
    }

    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType { get; set; }

        public FilterModes FilterMode { get; set; }

        public string ValidChars { get; set; }

        private string AllowedCharacters
        {
            get
            {
                string allowed = string.Empty;
                if ((FilterType & FilterTypes.Numbers) != 0)
                {
                    allowed += "0123456789";
                }
                if ((FilterType & FilterTypes.UppercaseLetters) != 0)
                {
                    allowed += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                }
                if ((FilterType & FilterTypes.LowercaseLetters) != 0)
                {
                    allowed += "abcdefghijklmnopqrstuvwxyz";
                }
                if ((FilterType & FilterTypes.Custom) != 0)
                {
                    allowed += ValidChars;
                }
                return allowed;
            }
        }

        protected override void PrepareTarget(Control targetControl)
        {
            // Control keys (below 32) and shortcuts pass; any other key must be an allowed character.
            AddClientHandler(targetControl, "onkeypress", "var k=event.which||event.keyCode;" +
                "return k<32||event.ctrlKey||event.altKey||" + JavaScriptString(AllowedCharacters) + ".indexOf(String.fromCharCode(k))>=0;");
        }
    }
}
