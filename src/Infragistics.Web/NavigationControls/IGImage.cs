/*
 * Renders a bare img tag for either an expand/collapse image or an ordinary one. The bool
 * constructor picks expand or collapse, and then ClientID and ID produce a generated id with an
 * "exp" or "clp" prefix. The parameterless constructor leaves the id empty, so Render writes no id
 * attribute.
 */
using System;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.NavigationControls {
    internal class IGImage : Image {

        private const string ExpandImagePrefix = "exp";
        private const string CollapseImagePrefix = "clp";
        /// <summary>
        /// Only read when isNormalImage is false.
        /// </summary>
        private bool isExpandImage = true;

        private bool isNormalImage = true;

        public IGImage(bool isExpandImage) {
            this.isExpandImage = isExpandImage;
            this.isNormalImage = false;
        }

        public IGImage() { }

        public override string ClientID {
            get {
                if (!isNormalImage)
                {
                    // Hex hash of a fresh Guid, so each read yields a new id; a hash of 255 gives
                    // "ff", making "expff".
                    string imagePrefix = Guid.NewGuid().ToString().GetHashCode().ToString("x");
                    if (!isExpandImage) {
                        return CollapseImagePrefix + imagePrefix;
                    }
                    return ExpandImagePrefix + imagePrefix;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The getter ignores the value stored by the setter and returns ClientID.
        /// </summary>
        public override string ID {
            get {
                return ClientID;
            }
            set {
                base.ID = value;
            }
        }
        protected override void Render(HtmlTextWriter writer) {

            if (!string.IsNullOrEmpty(ID))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            }
            // src is written even when empty; alt, class and title are written only when set.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
            if (!string.IsNullOrEmpty(AlternateText)) {
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, AlternateText);
            }
            if (!string.IsNullOrEmpty(this.CssClass)) {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
            }
            if(!string.IsNullOrEmpty(this.ToolTip)) {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, this.ToolTip);
            }

            // Style entries become one "key:value;" run, e.g. width 10px and height 5px give
            // "width:10px;height:5px;"; there is no attribute when it is empty.
            System.Text.StringBuilder style = new System.Text.StringBuilder();
            foreach (string item in this.Style.Keys)
            {
                style.Append(item + ":" + this.Style[item] + ";");
            }
            if (style.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, style.ToString());
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }
}
