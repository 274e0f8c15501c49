// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// AutoCompleteExtender: a plain HTML data list under the target text box. After each keystroke (and the
// completion interval), the current word - the text after the last delimiter - is sent to the page method
// ServiceMethod as {prefixText, count}, and the strings it returns fill the list. An entry picked from the
// list (the box then holds it whole) is handed to the page's OnClientItemSelected function as
// (sender: get_element(), eventArgs: get_text(), get_value()). Animations, the list's CSS classes and
// OnClientPopulated are kept but not used: the browser draws the list.
using System.Globalization;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class AnimationExtenderControlBase : ExtenderControlBase
    {
        public string Animations { get; set; }
    }

    public class AutoCompleteExtender : AnimationExtenderControlBase
    {
        public string ServiceMethod { get; set; }

        public int MinimumPrefixLength { get; set; }

        public int CompletionInterval { get; set; }

        public bool EnableCaching { get; set; }

        public int CompletionSetCount { get; set; }

        public string CompletionListCssClass { get; set; }

        public string CompletionListItemCssClass { get; set; }

        public string CompletionListHighlightedItemCssClass { get; set; }

        public string DelimiterCharacters { get; set; }

        public bool FirstRowSelected { get; set; }

        public bool UseContextKey { get; set; }

        public bool ShowOnlyCurrentWordInCompletionListItem { get; set; }

        public string OnClientPopulated { get; set; }

        public string OnClientItemSelected { get; set; }

        private string ListClientID
        {
            get { return ClientID + "_list"; }
        }

        protected override void PrepareTarget(Control targetControl)
        {
            IAttributeAccessor target = targetControl as IAttributeAccessor;
            if (target == null)
            {
                return;
            }
            target.SetAttribute("list", ListClientID);
            target.SetAttribute("autocomplete", "off");
            // f fills the list from the strings d; each entry keeps the text before the current word.
            string fill = "var f=function(d){var l=document.getElementById(" + JavaScriptString(ListClientID) + ");l.innerHTML='';" +
                "for(var i=0;i<d.length;i++){var o=document.createElement('option');o.value=h+d[i];" +
                (ShowOnlyCurrentWordInCompletionListItem ? "o.label=d[i];" : string.Empty) + "l.appendChild(o);}};";
            string cache = EnableCaching ? "t._c=t._c||{};if(t._c[w]){f(t._c[w]);return;}" : string.Empty;
            string keep = EnableCaching ? "t._c[w]=d;" : string.Empty;
            string selected = string.IsNullOrEmpty(OnClientItemSelected) ? string.Empty :
                "var o=document.getElementById(" + JavaScriptString(ListClientID) + ").options;for(var k=0;k<o.length;k++){if(o[k].value===this.value){" +
                "var e=this,v=e.value;" + OnClientItemSelected + "({get_element:function(){return e;}},{get_text:function(){return v;},get_value:function(){return v;}});return;}}";
            AddClientHandler(targetControl, "oninput", selected + "var t=this,p=t.value,s=0;" +
                "for(var j=0;j<p.length;j++){if(" + JavaScriptString(DelimiterCharacters) + ".indexOf(p.charAt(j))>=0)s=j+1;}" +
                "var h=p.substring(0,s),w=p.substring(s);" + fill +
                "if(w.length<" + MinimumPrefixLength.ToString(CultureInfo.InvariantCulture) + ")return;" + cache +
                "clearTimeout(t._a);t._a=setTimeout(function(){var x=new XMLHttpRequest();" +
                "x.open('POST',location.pathname+'/'+" + JavaScriptString(ServiceMethod) + ",true);" +
                "x.setRequestHeader('Content-Type','application/json; charset=utf-8');" +
                "x.onload=function(){if(x.status==200){var d=JSON.parse(x.responseText).d||[];" + keep + "f(d);}};" +
                "x.send(JSON.stringify({prefixText:w,count:" + CompletionSetCount.ToString(CultureInfo.InvariantCulture) + "}));}," +
                CompletionInterval.ToString(CultureInfo.InvariantCulture) + ");");
        }

        protected override void RenderMarkup(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ListClientID);
            writer.RenderBeginTag("datalist");
            writer.RenderEndTag();
        }
    }
}
