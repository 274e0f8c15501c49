using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.SessionState;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
#region ExplorerBarItemBinding
    //use the data binding for a tree node since this is what an ExplorerBarItem is.
    public class ExplorerBarItemBinding : DataBinding
    {
        /// <summary>
        /// Every property below reads and writes this wrapped binding, so this object keeps no
        /// field values of its own.
        /// </summary>
        private DataTreeNodeBinding _binding;

        public ExplorerBarItemBinding()
        {
            _binding = new DataTreeNodeBinding();
        }

        private DataTreeNodeBinding DataTreeNodeBinding
        {
            get 
            {
                // The field can be null after the explicit conversion is given a null binding. A
                // fresh binding is then created on first access, so the property getters and
                // setters never fail on it.
                if (_binding == null)
                {
                    _binding = new DataTreeNodeBinding();
                }

                return _binding; 
            }            
        }

        /// <summary>
        /// The field in the data source that is used as the NavigateUrl.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_NIB_P_NavigateUrlFields")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string NavigateUrlField
        {
            get { return this.DataTreeNodeBinding.NavigateUrlFields; }
            set { this.DataTreeNodeBinding.NavigateUrlFields = value; }
        }

        /// <summary>
        /// The field in the data source that is bound to the TextItem.Target property.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_NIB_P_TargetField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string TargetField
        {
            get { return this.DataTreeNodeBinding.TargetField; }
            set { this.DataTreeNodeBinding.TargetField = value; }
        }

        /// <summary>
        /// The field in the data source that is bound to the item Text.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_NIB_P_TextField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string TextField
        {
            get { return this.DataTreeNodeBinding.TextField; }
            set { this.DataTreeNodeBinding.TextField = value; }
        }

        /// <summary>
        /// The DataBinding format string used to bind the Text on the treeItem.
        /// </summary>
        [LocalizedDescription("LD_NIB_P_TextFormatString")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string TextFormatString
        {
            get { return this.DataTreeNodeBinding.TextFormatString; }
            set { this.DataTreeNodeBinding.TextFormatString = value; }
        }

        /// <summary>
        /// The field in the data source that is bound to the item Tooltip.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_NIB_P_ToolTipField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string ToolTipField
        {
            get { return this.DataTreeNodeBinding.ToolTipField; }
            set { this.DataTreeNodeBinding.ToolTipField = value; }
        }

        /// <summary>
        /// The name of the field in the DataSource that stores the unique id for the data item. The value in this field will be bound to the Key property of the treeNode.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("WebBinding_KeyField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public override string KeyField
        {
            get { return this.DataTreeNodeBinding.KeyField; }
            set { this.DataTreeNodeBinding.KeyField = value; }
        }

        /// <summary>
        /// The field in the DataSource used as the ImageUrl.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_WEB_NIB_ImageUrlField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string ImageUrlField
        {
            get { return this.DataTreeNodeBinding.ImageUrlField; }
            set { this.DataTreeNodeBinding.ImageUrlField = value; }
        }

        /// <summary>
        /// The name of the table within the binding DataSource that this object provides UI for. If the binding DataSource is not a DataSet, this property is not used.
        /// </summary>
        [LocalizedDescription("WebBinding_DataMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public override string DataMember
        {
            get { return this.DataTreeNodeBinding.DataMember; }
            set { this.DataTreeNodeBinding.DataMember = value; }
        }

        /// <summary>
        /// Gets ands sets the NavigateUrlFormatString that is bound at the next data-bind
        /// </summary>
        /// <value>The NavigateUrlFormatString that is bound at the next data-bind</value>
        [LocalizedDescription("LD_NIB_P_NavigateUrlFormatString")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string NavigateUrlFormatString
        {
            get { return this.DataTreeNodeBinding.NavigateUrlFormatString; }
            set { this.DataTreeNodeBinding.NavigateUrlFormatString = value; }
        }

        /// <summary>
        /// The field in the data source that is bound to the TreeItem.Value property.
        /// </summary>
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_NIB_P_ValueField")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string ValueField
        {
            get { return this.DataTreeNodeBinding.ValueField; }
            set { this.DataTreeNodeBinding.ValueField = value; }
        }

        /// <summary>
        /// The default value to use for the Text of the item when the item is first created.
        /// </summary>
        [LocalizedDescription("LD_NIB_P_DefaultText")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        public string DefaultText
        {
            get { return this.DataTreeNodeBinding.DefaultText; }
            set { this.DataTreeNodeBinding.DefaultText = value; }
        }

        public static explicit operator ExplorerBarItemBinding( DataTreeNodeBinding nodeBinding )
        {
            // The binding made by the constructor is dropped at once. The result shares
            // nodeBinding rather than copying it, so setting a field on the result changes the
            // given node binding too.
            return new ExplorerBarItemBinding() {_binding = nodeBinding};

        }
        public static explicit operator DataTreeNodeBinding( ExplorerBarItemBinding binding )
        {
            // This returns the wrapped instance itself, so changes made through either type show
            // up in both. A null argument throws when the property is read.
            return binding.DataTreeNodeBinding;
        }
    }
#endregion
#region Renderer
    internal class ExplorerBarRenderer : RendererBase
    {
        #region Private Data
        private WebExplorerBar _weBar;

        //stores the path to the image directory since we store this info as a ~/, /, or http:\\... Need to resolve it though to a proper http:\\ path
        private string _baseImageDir;
        #endregion
        #region Protected Methods
        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            
            base.RenderContents(writer);
            
            // This must run before anything below, because it sets _weBar for this render. If
            // Control is not a WebExplorerBar, _weBar is null and the code below fails.
            Initialize(writer);
            if (DesignMode)
            {
                //drawing and datasource stuff needs to be setup again here since we are at design time.
                this._weBar.SetupItemStyles();

                //another designtime thing. Have to manually insert the datasource values if they exist.
                if (this._weBar.Groups.Count > 0 && this._weBar.DataSource == null && this._weBar.DataSourceID == string.Empty)
                {
                    // Groups are filled only when there is nothing to bind from, meaning neither a
                    // DataSource object nor a DataSourceID is set. With no groups, the call is
                    // skipped.
                    this._weBar.InitializeGroups(this._weBar.Groups);
                }

                // Each node gets one template. A node with no TemplateId uses its own Template
                // when the bar has no ItemTemplate. A node with a TemplateId uses the matching
                // ItemTemplate. Any other node uses the bar's ItemTemplate.
                foreach (DataTreeNode node in this._weBar.InternalTree.AllNodes)
                {
                    //DesignTime:  The short coming of these loops is that it is very hard to tell which item template to initialize since the node has no storage mechanism.
                    // We attempted to get around it here but found that the templates were being disposed of before the tree control rendered.  The rendering
                    // code takes care of initializing them at this point.
                    if (node.TemplateId == string.Empty && this._weBar.ItemTemplate == null)
                    {
                        node.Template.InstantiateIn(node.TemplateContainer);
                    }
                    else if (node.TemplateId != string.Empty)
                    {
                        // The lookup may return null or a template with no content. In that case
                        // the node's container is left empty, but it is still data-bound below.
                        ItemTemplate templ = this._weBar.FindTemplateById(node.TemplateId);
                        if (templ != null && templ.Template != null)
                        {
                            templ.Template.InstantiateIn(node.TemplateContainer);
                            // The container is added only after the template has been instantiated
                            // into it, so it is attached with its content already built.
                            templ.Controls.Add(node.TemplateContainer);
                        } 
                    }
                    else
                    {
                        //if all else fails we can insert the default item template
                        this._weBar.ItemTemplate.InstantiateIn(node.TemplateContainer);
                    }

                    if (node != null && node.TemplateContainer != null)
                    {
                        // Binding here evaluates the data-binding expressions in the templates
                        // just instantiated, so the designer shows bound values rather than empty
                        // items.
                        node.TemplateContainer.DataBind();
                    }

                    
                }
                
                //we force the Expanded state to be handled.
                if (this._weBar.GroupExpandBehavior == ExplorerBarEmptyGroupsBehavior.AutoCollapse && this._weBar.Groups.IsExpandedGroupAdded == false)
                {
                    // In AutoCollapse mode, when no expanded group has been added yet, the first
                    // enabled group is opened so the designer shows an open group.
                    this._weBar.Groups.ExpandFirstEnabledGroup();
                }
            }
            // The outer div carries the control's ClientID and is always a block with overflow
            // hidden, so the content is clipped to the div.
            writer.AddAttribute( "id", this._weBar.ClientID );
            writer.AddStyleAttribute( "display", "block" );
            writer.AddStyleAttribute( "overflow", "hidden" );
            if (DesignMode)
            {
                // Width and height are written only in the designer. At run time this div gets no
                // size from this method. An empty Width or Height writes no style.
                if (!this._weBar.Width.IsEmpty)
                {
                    writer.AddStyleAttribute( HtmlTextWriterStyle.Width, this._weBar.Width.ToString() );
                }
                if ( !this._weBar.Height.IsEmpty )
                {
                    writer.AddStyleAttribute( HtmlTextWriterStyle.Height, this._weBar.Height.ToString() );
                }
            }
            writer.RenderBeginTag( HtmlTextWriterTag.Div );
            // The internal tree draws all of the bar's markup inside the outer div.
            _weBar.InternalTree.RenderControl(writer);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Set up initial data members for rendering the control.
        /// </summary>
        protected internal virtual void Initialize(HtmlTextWriter writer)
        {
            this._weBar = this.Control as WebExplorerBar;   
            this._baseImageDir = StyleBot.ImageDirectoryResolved();
        }
        #endregion
    }
#endregion
}
