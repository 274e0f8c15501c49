using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;

namespace Infragistics.Web.UI
{
    ///<summary>Server control object for creating client-side templates that can then be associated with UI object tiles.</summary>
    [ToolboxItem(false), DefaultProperty("Template"), PersistChildren(false), ParseChildren(true)]
    public class ItemTemplate : Control
    {
        /// <summary>
        /// Set by the page parser, because ParseChildren(true) makes inner markup populate
        /// properties rather than child controls.
        /// </summary>
        private ITemplate _template;

        #region Hide Properties
        ///<exclude/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableViewState { get { return base.EnableViewState; } set { base.EnableViewState = value; } }
        ///<exclude/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Visible { get { return base.Visible; } set { base.Visible = value; } }
        ///<exclude/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer)), NotifyParentProperty(true)]
        public virtual ITemplate Template { get { return _template; } set { _template = value; } }
        ///<exclude/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string ID { get { return base.ID; } set { base.ID = value; } }
        #endregion

        #region TemplateID
        /// <summary>
        /// Gets or sets the ID of the ItemTemplate for later referencing.
        /// </summary>
        [DefaultValue((string)null), LocalizedDescription("LD_IT_TemplateID")]
        public string TemplateID
        {
            get
            {
                // Stored in view state under the short key "TID". Changing that key would stop the
                // value being restored from view state saved earlier.
                object o = ViewState["TID"];
                if (o != null)
                    return o as string;
                // Unset reads as null, which matches DefaultValue(null), so null is not persisted.
                return null;
            }
            set
            {
                ViewState["TID"] = value;
            }
        }
        #endregion //TemplateID
    }

    ///<summary>ItemTemplateCollection authors the ItemTemplate controls within an ItemTemplate control object.</summary>
    public class ItemTemplateCollection : ControlCollection
    {
        ///<summary>Constructor for ItemTemplateCollection object.</summary>
        ///<param name="control">Parent control.</param>
        public ItemTemplateCollection(Control control) : base(control) { }
        ///<summary>Item collection from passed-in control.</summary>
        public new ItemTemplate this[int index] { get { return (ItemTemplate)base[index]; } }
    }
}
