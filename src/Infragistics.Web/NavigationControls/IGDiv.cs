/*
 * Renders a div whose inner content is excluded from persistence and whose tag carries at most
 * class and style attributes.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Infragistics.Web.UI.Framework.Persistence;


namespace Infragistics.Web.UI.NavigationControls {
    internal class IGDiv : HtmlGenericControl {

        public IGDiv() : base("div") { }

        /// <summary>
        /// Same behaviour as the base; the override exists to carry PersistenceIgnore, as does
        /// InnerText.
        /// </summary>
        [PersistenceIgnore]
        public override string InnerHtml {
            get {
                return base.InnerHtml;
            }
            set {
                base.InnerHtml = value;
            }
        }

        [PersistenceIgnore]
        public override string InnerText {
            get {
                return base.InnerText;
            }
            set {
                base.InnerText = value;
            }
        }

        /// <summary>
        /// Id and all other attributes are left out; class and style are written only when
        /// non-empty.
        /// </summary>
        protected override void RenderAttributes(HtmlTextWriter writer) {

            if (!string.IsNullOrEmpty(Attributes["class"])) {
                writer.WriteAttribute("class", Attributes["class"]);
            }
            if (!string.IsNullOrEmpty(Attributes["style"])) {
                writer.WriteAttribute("style", Attributes["style"]);
            }
        }
    }
}
