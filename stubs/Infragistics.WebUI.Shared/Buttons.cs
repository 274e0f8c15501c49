// Stand-in for the button base of the absent Infragistics.WebUI.Shared assembly: WebButtonBase (a
// button control that posts its click back), ButtonAppearance, ButtonAlignments and ButtonRenderUp,
// a plain renderer that writes the button as a table with the rounded-corner hooks the derived
// button fills in.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebControls.Buttons
{
    /// <summary>
    /// How far the content moves in a state.
    /// </summary>
    public enum ButtonContentShiftType
    {
        NotSet,
        Low,
        High,
        Raised
    }

    /// <summary>
    /// Where the image stands beside the text.
    /// </summary>
    public enum ButtonTextImageAlign
    {
        ImageLeft,
        ImageRight,
        ImageAbove,
        ImageBelow
    }

    /// <summary>
    /// The look of a button in one state.
    /// </summary>
    public class ButtonAppearance
    {
        private StateBag bag = new StateBag();
        private Style style;
        private BorderDetails innerBorder;

        public Style Style
        {
            get { return style ?? (style = new Style()); }
        }

        public BorderDetails InnerBorder
        {
            get { return innerBorder ?? (innerBorder = new BorderDetails(bag, "InnerBorder.")); }
        }

        public ButtonContentShiftType ContentShift
        {
            get { object value = bag["ContentShift"]; return value is ButtonContentShiftType ? (ButtonContentShiftType)value : ButtonContentShiftType.NotSet; }
            set { bag["ContentShift"] = value; }
        }

        public bool IsEmpty()
        {
            return (style == null || style.IsEmpty()) && bag.Count == 0;
        }

        public void Reset()
        {
            if (style != null)
                style.Reset();
            bag.Clear();
        }
    }

    /// <summary>
    /// Alignment of a button's content.
    /// </summary>
    public class ButtonAlignments
    {
        public ButtonTextImageAlign TextImage { get; set; }
    }

    /// <summary>
    /// A button control: appearances per state, and a click that posts back and calls OnClick with
    /// the posted action.
    /// </summary>
    public abstract class WebButtonBase : WebControl, IPostBackEventHandler
    {
        /// <summary>
        /// States of a button, as the renderer numbers them.
        /// </summary>
        public const int NormalState = 0, HoverState = 1, FocusState = 2, PressedState = 3, DisabledState = 4;

        private ButtonAppearance[] appearances = new ButtonAppearance[5];
        private ButtonAlignments alignments;

        private ButtonAppearance GetAppearance(int state)
        {
            return appearances[state] ?? (appearances[state] = new ButtonAppearance());
        }

        /// <summary>
        /// Gets the appearance of a state if one was set, else null.
        /// </summary>
        public ButtonAppearance AppearanceAt(int state)
        {
            ButtonAppearance appearance = appearances[state];
            return appearance != null && !appearance.IsEmpty() ? appearance : null;
        }

        public ButtonAppearance Appearance { get { return GetAppearance(NormalState); } }
        public ButtonAppearance HoverAppearance { get { return GetAppearance(HoverState); } }
        public ButtonAppearance FocusAppearance { get { return GetAppearance(FocusState); } }
        public ButtonAppearance PressedAppearance { get { return GetAppearance(PressedState); } }
        public ButtonAppearance DisabledAppearance { get { return GetAppearance(DisabledState); } }

        public bool ShouldSerializeDisabledAppearance()
        {
            return AppearanceAt(DisabledState) != null;
        }

        public ButtonAlignments Alignments
        {
            get { return alignments ?? (alignments = new ButtonAlignments()); }
        }

        public string Text
        {
            get { return ViewState["Text"] as string ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        public bool UseBrowserDefaults
        {
            get { object value = ViewState["UseBrowserDefaults"]; return value is bool && (bool)value; }
            set { ViewState["UseBrowserDefaults"] = value; }
        }

        /// <summary>
        /// Gets whether the button and its parents are enabled.
        /// </summary>
        public bool Enabled0
        {
            get { return IsEnabled; }
        }

        public bool IsDesignMode
        {
            get { return Site != null && Site.DesignMode; }
        }

        /// <summary>
        /// Gets the id of the button's HTML element.
        /// </summary>
        public string htmlID
        {
            get { return ClientID; }
        }

        public WebClient Client
        {
            get { return WebClient.Current; }
        }

        /// <summary>
        /// Gets the state bag that sub-objects keep their values in.
        /// </summary>
        public StateBag GetBag()
        {
            return ViewState;
        }

        /// <summary>
        /// Gets the url of an image: an embedded one, or the url resolved against the application.
        /// </summary>
        public string ImagePath(string url)
        {
            StringBuilder str = new StringBuilder(url);
            return GetEmbeddedImage(str) ?? ResolveClientUrl(str.ToString());
        }

        /// <summary>
        /// Design time: tells the designer that a property changed.
        /// </summary>
        public void UpdateDesigner(string propertyName)
        {
            if (Site == null)
                return;
            IComponentChangeService changeService = Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
                changeService.OnComponentChanged(this, TypeDescriptor.GetProperties(this)[propertyName], null, null);
        }

        public virtual void ResetAppearances()
        {
            foreach (ButtonAppearance appearance in appearances)
                if (appearance != null)
                    appearance.Reset();
        }

        protected override System.Web.UI.WebControls.Style CreateControlStyle()
        {
            return new Style(IsTrackingViewState);
        }

        protected virtual RendererBase CreateRenderer(bool renderUp)
        {
            return new ButtonRenderUp(this);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            CreateRenderer(!UseBrowserDefaults).VisitObjects(writer);
        }

        /// <summary>
        /// Gets the script that posts a click back.
        /// </summary>
        public string GetClickScript()
        {
            return Page != null ? Page.ClientScript.GetPostBackEventReference(this, "0") : string.Empty;
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int action;
            OnClick(int.TryParse(eventArgument, out action) ? action : 0);
        }

        protected virtual void OnClick(int action)
        {
        }

        public virtual bool IsValidationEnabled() { return false; }
        public virtual string GetValidationGroup() { return string.Empty; }
        public virtual string GetPostBackUrl() { return string.Empty; }
        public virtual bool GetCausesValidation() { return false; }

        /// <summary>
        /// Sets the appearances of a style preset.
        /// </summary>
        public virtual void DoPreset(Style s) { }

        public virtual string GetRoundedImage() { return null; }
        public virtual string GetRoundedImageAt(int state) { return null; }
        public virtual int GetRoundedWidthHeight(bool width, bool max) { return 0; }
        public virtual bool IsRoundedTable() { return false; }

        /// <summary>
        /// Gets the url of an image embedded in the control's assembly, or null.
        /// </summary>
        protected virtual string GetEmbeddedImage(StringBuilder str) { return null; }
    }

    /// <summary>
    /// Writes a button as a one-row table: the content cell, framed by the rounded-corner cells when
    /// the button draws its corners with table cells.
    /// </summary>
    public class ButtonRenderUp : RendererBase
    {
        protected WebButtonBase owner;
        protected HtmlTextWriter o;
        protected int state;
        protected ButtonAppearance appearance;
        protected Style controlStyle;
        protected string cssClass;

        public ButtonRenderUp(WebButtonBase owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Gets whether the appearance of a state was set.
        /// </summary>
        protected bool HasAttribute(int state)
        {
            return owner.AppearanceAt(state) != null;
        }

        public override void VisitObjects(HtmlTextWriter o)
        {
            this.o = o;
            state = owner.Enabled0 ? WebButtonBase.NormalState : WebButtonBase.DisabledState;
            appearance = owner.AppearanceAt(state) ?? owner.Appearance;
            controlStyle = (Style)owner.ControlStyle;
            cssClass = controlStyle.CssClass;
            bool roundedTable = owner.IsRoundedTable();

            StringBuilder str = new StringBuilder();
            str.Append("<table id=\"").Append(owner.htmlID).Append("\" cellspacing=\"0\" cellpadding=\"0\"");
            if (cssClass.Length > 0)
                str.Append(" class=\"").Append(HttpUtility.HtmlAttributeEncode(cssClass)).Append('"');
            str.Append(" style=\"").Append(HttpUtility.HtmlAttributeEncode(writeStyles(controlStyle, string.Empty, owner) + writeStyles(appearance.Style, string.Empty, owner)));
            string image = owner.GetRoundedImage();
            if (!string.IsNullOrEmpty(image))
                str.Append("background-image:url(").Append(image).Append(");");
            str.Append('"');
            if (owner.Enabled0)
                str.Append(" onclick=\"").Append(HttpUtility.HtmlAttributeEncode(owner.GetClickScript())).Append('"');
            if (roundedTable)
            {
                StringBuilder states = new StringBuilder();
                for (int i = WebButtonBase.NormalState; i <= WebButtonBase.DisabledState; i++)
                {
                    ButtonAppearance app = owner.AppearanceAt(i);
                    WriteScriptRoundedTable(states, app, app != null ? app.Style : null, i);
                }
                str.Append(" states=\"").Append(HttpUtility.HtmlAttributeEncode(states.ToString())).Append('"');
            }
            str.Append("><tr>");
            if (roundedTable)
                WriteRoundedTableStart(str);
            str.Append("<td");
            if (roundedTable)
            {
                str.Append(" style=\"");
                WriteRoundedInnerBorder(str);
                str.Append('"');
            }
            str.Append('>');
            if (roundedTable)
                str.Append(HttpUtility.HtmlEncode(owner.Text));
            else
                DrawInput(str, true);
            str.Append("</td>");
            if (roundedTable)
                WriteRoundedTableEnd(str);
            str.Append("</tr></table>");
            o.Write(str.ToString());
        }

        /// <summary>
        /// Writes the input that takes the focus: a button showing the text, or an empty one.
        /// </summary>
        protected void DrawInput(StringBuilder str, bool withText)
        {
            str.Append("<input type=\"button\" id=\"").Append(owner.htmlID).Append("__input\" value=\"");
            if (withText)
                str.Append(HttpUtility.HtmlAttributeEncode(owner.Text));
            str.Append('"');
            if (!withText)
                str.Append(" style=\"width:1px;border:0;padding:0;background:transparent\"");
            if (!owner.Enabled0)
                str.Append(" disabled=\"disabled\"");
            str.Append(" />");
        }

        protected virtual void WriteScriptRoundedTable(StringBuilder str, ButtonAppearance app, Style style, int i) { }
        protected virtual void WriteRoundedInnerBorder(StringBuilder str) { }
        protected virtual void WriteRoundedTableStart(StringBuilder str) { }
        protected virtual void WriteRoundedTableEnd(StringBuilder str) { }
    }
}
