// Stand-in for an outside date-and-time calendar extender in the AjaxControlToolkit namespace (no registry
// serves it), written from the pages that use it (011, 056). It is not the product's own: 011 reaches it
// only through its using of AjaxControlToolkit, and no part holds it. Like the CalendarExtender stand-in,
// it asks for the value in a plain prompt; the prompt shows the date and time formats, and a date entered
// without a time gets DefaultTime.
namespace AjaxControlToolkit
{
    public enum DateTimeCalendarPosition
    {
        Right
    }

    public class DateTimeCalendarExtender : CalendarExtenderBase
    {
        public string Timeformat { get; set; }

        public string DefaultTime { get; set; }

        public DateTimeCalendarPosition PopupPosition { get; set; }

        protected override string PromptFormat
        {
            get { return base.PromptFormat + " " + Timeformat; }
        }

        protected override string CompleteValueScript
        {
            get { return string.IsNullOrEmpty(DefaultTime) ? string.Empty : "if(v!==''&&v.indexOf(':')<0){v+=' '+" + JavaScriptString(DefaultTime) + ";}"; }
        }
    }
}
