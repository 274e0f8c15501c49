/*
 * Turns a WebDataTree into nested HTML lists and holds the tree's drag-and-drop settings.
 * RenderContents drives each pass: Initialize binds the renderer to the control and builds an
 * ImageManager from one of two image-name tables, then an outer div is written holding a hidden
 * focus button, the node lists or a no-nodes template, and an optional hidden loading block.
 * RenderNodes and RenderNode call each other recursively, writing one ul per collection and one li
 * per node, with connector spacers, expand images, check boxes and CSS classes chosen from node
 * state and NodeSettings. DragDropSettings keeps each option in the control's RunBot store under a
 * fixed key.
 */
namespace Infragistics.Web.UI.NavigationControls {
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using Framework = Infragistics.Web.UI.Framework;

    /// <summary>
    /// Markup rendering class for the UltraWebTree.
    /// </summary>
    public partial class DataTreeRenderer : Framework.RendererBase {
        #region Consts
        #region Markers
        /// <summary>
        /// Written as the client marker attribute value on the ul that RenderDataLoadingMessage
        /// opens, tagging that block.
        /// </summary>
        internal const string DataLoadingMessageMarker = "DataLoadingMessage";
        #endregion
        #endregion 
        #region Members
        /// <summary>
        /// Set from Control in Initialize; every other render method reads the tree through this
        /// field, so Initialize has to run before any of them.
        /// </summary>
        protected WebDataTree            _dataTree;

        /// <summary>
        /// Rebuilt by Initialize on each render from _images1 or _images2 plus any check-box image
        /// names; RenderNodeSpace and RenderNodeExpandImage look images up in it by integer index.
        /// </summary>
        protected ImageManager           _imageManager;

        private string _baseImageDir      = null;
        /// <summary>
        /// Backing store for DisplayChain, a string of '0' and '1' characters that RenderNodeSpace
        /// reads during callbacks and RenderNode prepends '0' to when asked to indent subnodes.
        /// </summary>
        private string _displayChain      = null;

        /// <summary>
        /// Set by RenderNodes from CheckBoxMode; when true RenderNode draws a check box for each
        /// node and Initialize adds the three check-box images to the image list.
        /// </summary>
        private bool _renderCheckBoxes = false;
        /// <summary>
        /// Computed in Initialize; switches the group and holder classes to styling indexes 20 and
        /// 21 in RenderNodes and RenderNode instead of 5 and 6.
        /// </summary>
        private bool _applyDragDropCss = false;

        #endregion //Members

        #region Internal Properties

        /// <summary>
        /// Builds the outer div's class: the tree's own class attribute plus any explorer-bar
        /// classes it does not already contain. For example, if the class attribute is "a b" and
        /// the explorer-bar list is "b c d", the result is "a b d c".
        /// </summary>
        private string GetCss()
        {
            var cssClass = this.GetCssClassAttribute(this._dataTree.CssClass, 0);
            // With no explorer-bar classes the tree's class attribute is returned unchanged.
            if (string.IsNullOrEmpty(this._dataTree._explorerBarCss))
            {
                return cssClass;
            }

            var outsideCss = this._dataTree._explorerBarCss.Split(' ');
            var insideCss = cssClass.Split(' ');
            int j;
            int length1 = outsideCss.Length;
            int length2 = insideCss.Length;
            // Blanks every explorer-bar token that also appears in the tree's class list; the
            // inner loop stops as soon as the token has been blanked, and empty tokens from
            // repeated spaces are never compared.
            for (int i = length1; i-- > 0; )
            {
                for (j = length2; j-- > 0 && outsideCss[i].Length > 0; )
                {
                    if (insideCss[j].Equals(outsideCss[i]))
                    {
                        outsideCss[i] = string.Empty;
                    }
                }
            }

            // Appends the surviving tokens walking from the last to the first, which is why "c d"
            // ends up as " d c"; blanked tokens are skipped.
            while (length1-- > 0)
            {
                if (outsideCss[length1].Length > 0)
                {
                    cssClass += " " + outsideCss[length1];
                }
            }
            return cssClass;
        }

        #endregion //Internal Properties

        #region Render

        /// <summary>
        /// Writes the HTML for the contents of the UltraWebTree.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is only called internally during rendering.</para>
        /// </remarks>
        /// <param name="writer">The HtmlTextWriter object used to write out the HTML to the client.</param>
        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            (this.Control as WebDataTree).AllNodesSnapshot = null;

            // Runs before Initialize, so it cannot rely on the fields that Initialize sets.
            base.RenderContents(writer);
			
            // Must come before everything below: it sets _dataTree, which GetCss and all node
            // methods read, and builds the _imageManager used in the next step.
            this.Initialize(writer);
            
            // In design mode both this image output and the visibility:hidden style below are
            // skipped, so the designer's outer div carries no hidden style.
            if (DesignMode == false)
            {
				// this section is for prechecking images to avoid downgrading of rendering speed (html2gif conversion).
				this._imageManager.RenderImages(writer, ClientID);
                NewLine(writer);
            }

            // This class, the styles below and the attributes from AddAttributesToRender all
            // attach to the outer div, because HtmlTextWriter applies pending attributes to the
            // next RenderBeginTag only.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, GetCss());

            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");

            if (DesignMode == false)
            {
                // At run time the tree div starts hidden; nothing in this renderer removes that
                // style.
                writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
            }

            base.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            #region Server Rendered Area
            #region Holder for Initialization String and Functions
            // Zero-height, relatively positioned wrapper, so the absolutely positioned button
            // below sits inside the tree without taking up layout space.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // set the button that will get focus when web control gets focus
            if (_dataTree.TabIndex != 0) {
                // A TabIndex of 0 leaves the attribute off, so the button keeps the browser's
                // default tab order.
                writer.AddAttribute( HtmlTextWriterAttribute.Tabindex, _dataTree.TabIndex.ToString() );
            }
            // Add attributes specific to button render.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, string.Empty);
            
            // The input is a type=button element made invisible through zero opacity, a tiny size,
            // negative z-index and no border or outline, while still being an element that can
            // take focus.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "_tree_f_e_");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            writer.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, "10px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, "10px");
            writer.AddStyleAttribute("opacity", "0");                // Accessibility Req - Opacity
            writer.AddStyleAttribute("filter", "alpha(opacity=0)");  // Accessibility Req - Opacity
            // Safari, detected from the request's user agent, gets a 1px box instead of 0px for
            // both width and height.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, RunBot.UserAgent.IsSafari ? "1px" : "0px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, RunBot.UserAgent.IsSafari ? "1px" : "0px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "1px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "-1");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "0px");
            writer.AddStyleAttribute("outline", "0");
            writer.AddStyleAttribute("border", "0px");
            
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            // Closes the input first, then the zero-height wrapper div.
            writer.RenderEndTag();
            
            // Extension point for subclasses; the base implementation writes nothing.
            this.RenderClientSideTemplate(writer);

            #endregion // Holder for Initialization String and Functions

            #endregion //Server Rendered Area

            #region Holder for Nodes
            // With nodes, the top-level list is written with the no-walk attribute set; with none,
            // the NoNodesTemplate is rendered if one is set, otherwise nothing.
            if (this._dataTree.Nodes.Count > 0)
            {
                this.RenderNodes(this._dataTree.Nodes, writer, true);
            }
            else
            {
                this.RenderNoNodesTemplate(writer);
            }

            // The loading block is written when either a message text or a template is present;
            // inside RenderDataLoadingMessage the template takes precedence.
            if (!string.IsNullOrEmpty(_dataTree.DataLoadingMessage) || this._dataTree.DataLoadingTemplate != null)
            {
                this.RenderDataLoadingMessage(writer);
            }
            #endregion //Holder for Nodes

            // Closes the outer tree div opened before the focus-button wrapper.
            writer.RenderEndTag();
        }


        /// <summary>
        /// Responsible to render client-side template
        /// </summary>
        /// <param name="writer"></param>
        protected virtual void RenderClientSideTemplate(HtmlTextWriter writer)
        { }

        /// <summary>
        /// Renders standard properties to the specified <see cref="HtmlTextWriter"/>.
        /// </summary>
        /// <param name="writer">The <see cref="HtmlTextWriter"/> to render output to</param>
        protected override void AddStandardPropertiesToRender(HtmlTextWriter writer)
        {
            // render id only when it is set, not when the control does not have an id
            string id = Control.ID;
            // A null ID means no id attribute at all; when an ID is set, the ClientID rather than
            // the ID is written.
            if (id != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, Control.ClientID);
            }

            string accessKey = Control.AccessKey;
            if (accessKey.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, accessKey);
            }

            // A disabled control gets disabled="disabled" on the outer div.
            if (!Control.Enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }

            string toolTip = Control.ToolTip;
            if (toolTip.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
            }
        }

        /// <summary>
        /// Renders data loading message block
        /// </summary>
        /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected virtual void RenderDataLoadingMessage( HtmlTextWriter writer )
        {
            // Tags the ul with DataLoadingMessageMarker; like the class and styles that follow, it
            // attaches to the ul opened below.
            RunBot.AddXAttribute(writer, ClientAttributeMarker, DataLoadingMessageMarker);

            var cssClass = StyleBot.GetStyleClassString( 3 );
            writer.AddAttribute( HtmlTextWriterAttribute.Class, cssClass );

            writer.AddStyleAttribute( HtmlTextWriterStyle.Position, "absolute" );
            // Display none together with visibility hidden: the block is present in the markup but
            // not shown by it.
            writer.AddStyleAttribute( HtmlTextWriterStyle.Display, "none" );
            writer.AddStyleAttribute( HtmlTextWriterStyle.Visibility, "hidden" );
            writer.AddStyleAttribute( HtmlTextWriterStyle.ListStyleType, "none" );

            // Only without connector lines and with a positive NodeIndent; for example NodeIndent
            // 20 gives padding-left:20px, the same indent that RenderNodes puts on nested lists.
            if( !_dataTree.EnableConnectorLines && _dataTree.NodeIndent > 0 )
            {
                writer.AddStyleAttribute( HtmlTextWriterStyle.PaddingLeft, string.Format( "{0}px", _dataTree.NodeIndent ) );
            }

            writer.RenderBeginTag( HtmlTextWriterTag.Ul );
            writer.RenderBeginTag( HtmlTextWriterTag.Li );

            // A template takes precedence over DataLoadingMessage; when a template is set, the
            // message text is not written.
            if( _dataTree.DataLoadingTemplate != null )
            {
                // Clearing first keeps repeated renders from stacking a second copy of the
                // template's controls in the container.
                _dataTree.DataLoadingTemplateContainer.Controls.Clear();
                _dataTree.DataLoadingTemplate.InstantiateIn( _dataTree.DataLoadingTemplateContainer );

                // The container is added to the tree's controls before DataBind and RenderControl
                // run on it.
                _dataTree.Controls.Add( _dataTree.DataLoadingTemplateContainer );
                _dataTree.DataLoadingTemplateContainer.DataBind();
                _dataTree.DataLoadingTemplateContainer.RenderControl( writer );
            }
            else
            {
                // The message span's class is the styling-index 4 class, followed after a space by
                // DataLoadingMessageCssClass when that is set.
                cssClass = StyleBot.GetStyleClassString( 4 );
                if( !string.IsNullOrEmpty( _dataTree.DataLoadingMessageCssClass ) )
                {
                    cssClass = string.Format( "{0} {1}", cssClass, _dataTree.DataLoadingMessageCssClass );
                }

                writer.AddAttribute( HtmlTextWriterAttribute.Class, cssClass );

                writer.RenderBeginTag( HtmlTextWriterTag.Span );
                writer.Write( _dataTree.DataLoadingMessage );
                writer.RenderEndTag();
            }

            // Closes the li, then the ul.
            writer.RenderEndTag();
            writer.RenderEndTag();

        }

        /// <summary>
        /// Renders the template that is specified when no nodes are present in the WebDataTree
        /// </summary>
        /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected virtual void RenderNoNodesTemplate(HtmlTextWriter writer)
        {
            // With no template, an empty tree produces no markup here at all.
            if (this._dataTree.NoNodesTemplate == null)
            {
                return;
            }

            // Same sequence as the loading template: clear, instantiate, add to the tree's
            // controls, bind, then render.
            this._dataTree.NoNodesTemplateContainer.Controls.Clear();
            this._dataTree.NoNodesTemplate.InstantiateIn(this._dataTree.NoNodesTemplateContainer);

            this._dataTree.Controls.Add(this._dataTree.NoNodesTemplateContainer);
            this._dataTree.NoNodesTemplateContainer.DataBind();
            this._dataTree.NoNodesTemplateContainer.RenderControl(writer);
        }

        /// <summary>
        /// Initializes renderer and sets it fields
        /// </summary>
        /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected internal virtual void Initialize(HtmlTextWriter writer)
        {
            // The as cast yields null when Control is not a WebDataTree, and the drag-drop line
            // below then throws.
            _dataTree = Control as WebDataTree;
            _baseImageDir = StyleBot.ImageDirectoryResolved();
            // Drop-insertion styling applies only when the tree takes part in drag and drop
            // (either flag), shows drop insertion, and draws no connector lines.
            _applyDragDropCss = (_dataTree.DragDropSettings.EnableDragDrop || _dataTree.DragDropSettings.AllowDrop) && _dataTree.DragDropSettings.EnableDropInsertion && !_dataTree.EnableConnectorLines;

            // Connector lines use the 17-entry _images1 table, otherwise the three-entry _images2
            // table, so every image index used later depends on this choice.
            if (this._dataTree.EnableConnectorLines)
            {

                var list = new System.Collections.Generic.List<string>();

                // Check-box image names are passed as the extra list only when _renderCheckBoxes
                // is already true.
                if (_renderCheckBoxes)
                {
                    list.Add("ig_checkbox_off.gif");
                    list.Add("ig_checkbox_on.gif");
                    list.Add("ig_checkbox_partial.gif");
                }

                this._imageManager = new ImageManager(StyleBot.ImageDirectoryResolved(), DataTreeRenderer._images1, list);
            }
            else
            {
                var list = new System.Collections.Generic.List<string>();

                if (_renderCheckBoxes)
                {
                    list.Add("ig_checkbox_off.gif");
                    list.Add("ig_checkbox_on.gif");
                    list.Add("ig_checkbox_partial.gif");
                }

                this._imageManager = new ImageManager(StyleBot.ImageDirectoryResolved(), DataTreeRenderer._images2, list);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read by RenderNodeSpace while inside a callback and grown by RenderNode; the value
        /// persists across calls on the same renderer.
        /// </summary>
        protected internal string DisplayChain
        {
            get { return _displayChain; }
            set { _displayChain = value; }
        }

        /// <summary>
        /// Exposes the flag computed in Initialize; it stays false until Initialize has run.
        /// </summary>
        internal bool IsAppliedDragDropCss
        {
            get { return _applyDragDropCss; }
        }
        #endregion //Properties

        #region RenderItems

        /// <summary>
        /// Produces markup for a set of nodes.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is only called internally during rendering.</para>
        /// </remarks>
        /// <param name="nodes">The collection of nodes for which to produce markup.</param>
        /// <param name="writer">The HtmlTextWriter object used to write out the HTML to the client.</param>
        /// <param name="addNoWalkAttribute">Whether to add the ui-data-treenode attribute to indicate that this should not work as a data tree.</param>
        public virtual void RenderNodes(DataTreeNodeCollection nodes, HtmlTextWriter writer, bool addNoWalkAttribute)
        {
            // Recomputed for every collection, so all nested calls in one render see the same
            // value.
            _renderCheckBoxes = this._dataTree.CheckBoxMode != CheckBoxMode.None;

            // Don't render a data tree node collection which is the nested collection of a collapsed node.
            DataTreeNode loNode = nodes.Owner as DataTreeNode;
            // When the collection belongs to a collapsed node, design mode omits it entirely,
            // while at run time it is written with display:none so it is present but hidden.
            if (loNode != null && !loNode.Expanded)
            {
                if (_dataTree.RunBot.StyleBot.IsDesignMode)
                {
                    return;
                }

                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }

            // Only the top-level call from RenderContents passes true; the recursive calls from
            // RenderNode pass false.
            if (addNoWalkAttribute)
            {
                RunBot.AddXAttribute(writer, ClientAttributeNoWalk, "1");
            }

            // Group class styling index: 20 with drag-drop insertion styling, otherwise 5.
            string cssClass = this.GetCssClassAttribute(_dataTree.NodeSettings.GroupCssClass, _applyDragDropCss? 20 : 5);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);

            // Height is set only for lists owned by a root node, outside design mode: the node's
            // NodeContentsHeight first, then the tree's; the value is cast to int, so 150.7 writes
            // 150px.
            if (loNode != null && !DesignMode)
            {
                if (loNode.Level == 0)
                {
                    bool bRet = false;
                    if (!loNode.NodeContentsHeight.IsEmpty)
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Height, string.Format("{0}px", ((int)loNode.NodeContentsHeight.Value).ToString()));
                        bRet = true;
                    }
                    else if (!loNode.DataTree.NodeContentsHeight.IsEmpty)
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Height, string.Format("{0}px", ((int)loNode.DataTree.NodeContentsHeight.Value).ToString()));
                        bRet = true;
                    }

                    // A fixed height turns on vertical scrolling and hides horizontal overflow for
                    // that child list.
                    if (bRet)
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowY, "auto");
                        writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowX, "hidden");
                    }
                }
            }

            // Indent applies only to nested lists, never to the top level, and only without
            // connector lines, where RenderNodeSpace draws spacer images instead.
            if (loNode != null && !_dataTree.EnableConnectorLines && _dataTree.NodeIndent > 0)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, string.Format("{0}px", _dataTree.NodeIndent));
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Ul);

            // Each child goes through RenderNode, which calls back into this method for its own
            // children, so the recursion depth equals the tree depth.
            foreach (DataTreeNode loChildNode in nodes)
            {
                RenderNode(loChildNode, writer, false);
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders the markup for a single data tree node.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is only called internally during rendering.</para>
        /// </remarks>
        /// <param name="node">The node for which to produce markup.</param>
        /// <param name="writer">The HtmlTextWriter object used to write out the HTML to the client.</param>
        /// <param name="identSubnodes">Whether to identSubnodes</param>
        public virtual void RenderNode( DataTreeNode node, HtmlTextWriter writer, bool identSubnodes)
        {
            // add node attributes
            node.Attributes.AddAttributes( writer );
            
            // Together with the node's own attributes added just above, the client address taken
            // from FullAddress lands on the li.
            AddXAttribute( writer, ClientAttributeAddress, ((IObjectBase)node).FullAddress );
            
            // Holder class styling index: 21 with drag-drop insertion styling, otherwise 6.
            string cssClass = this.GetCssClassAttribute(_dataTree.NodeSettings.HolderCssClass, _applyDragDropCss? 21 : 6);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            
            // Hidden nodes are still rendered, along with their children, under display:none.
            if (node.Visible == false)
            {
                writer.AddStyleAttribute("display", "none");
            }

            writer.RenderBeginTag( HtmlTextWriterTag.Li );

            // Drawing order inside the li: connector spacers, expand image, check box, then the
            // node content.
            if (this._dataTree.EnableConnectorLines)
            {
                this.RenderNodeSpace(node, writer);
            }

            this.RenderNodeExpandImage(node, writer);
            if (_renderCheckBoxes)
            {
                RenderNodeCheckBox(node, writer);
            }

            // Three content layouts: a template inside a table, a template in a div or with no
            // wrapper, or the default icon plus anchor.
            ITemplatedObject templatedNode = node;

            // render the node itself
            if ( templatedNode.HasTemplate && this._dataTree.EnableRenderingTemplatesInTables)
            {
                // A template container with no Page is given the tree's Page before it is
                // rendered.
                if (templatedNode.TemplateContainer.Page == null)
                {
                    templatedNode.TemplateContainer.Page = this._dataTree.Page;
                }

                // These attributes and the style go on the table; the marker, class and tooltip
                // added after the Tr opens go on the td.
                writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0" );
                writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0" );
                writer.AddStyleAttribute( HtmlTextWriterStyle.Display, "inline-block" );
                writer.RenderBeginTag( HtmlTextWriterTag.Table );
                writer.RenderBeginTag( HtmlTextWriterTag.Tr );

                AddXAttribute(writer, ClientAttributeMarker, "dtnContent");
                // Render node class
                this.RenderNodeClass(node, writer); 

                if (!string.IsNullOrEmpty(node.ToolTip))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, node.ToolTip);
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                templatedNode.TemplateContainer.RenderControl(writer);
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderEndTag();

            }
            else if (templatedNode.HasTemplate && !this._dataTree.EnableRenderingTemplatesInTables)
            {

                if (templatedNode.TemplateContainer.Page == null)
                {
                  templatedNode.TemplateContainer.Page = this._dataTree.Page;
                }

                // node template check - check if there is at least one template defined.
                if ( !string.IsNullOrEmpty( node.TemplateId ) || _dataTree.ItemTemplate != null || node.IsUserDefinedTemplate )
                {
                    // A div wrapper carrying the node class is written only when some template is
                    // defined by id, by the tree's ItemTemplate, or by the user; otherwise the
                    // container is rendered with no wrapper and no class.
                    this.RenderNodeClass(node, writer);

                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    templatedNode.TemplateContainer.RenderControl(writer);
                    writer.RenderEndTag();
                }
                else
                {
                    templatedNode.TemplateContainer.RenderControl(writer);
                }

            }

            else
            {

                // Image lookup order: the node's ImageUrl, then the parent or leaf image from
                // NodeSettings, then NodeSettings.ImageUrl; the tooltip always comes from the same
                // level as the URL it goes with.
                string imageUrl = node.ImageUrl;
                string imageToolTip = node.ImageToolTip;

                // use defaults when nothing is set at all
                if (string.IsNullOrEmpty(imageUrl))
                {
                    // A node counts as a parent when flagged as an empty parent or when it has
                    // visible children; hidden children alone do not count.
                    if (node.IsEmptyParent || node.HasVisibleChildren)
                    {
                        imageUrl     = _dataTree.NodeSettings.ParentNodeImageUrl;
                        imageToolTip = _dataTree.NodeSettings.ParentNodeImageToolTip;
                    }
                    else
                    {
                        imageUrl = _dataTree.NodeSettings.LeafNodeImageUrl;
                        imageToolTip = _dataTree.NodeSettings.LeafNodeImageToolTip;
                    }
                }

                if (string.IsNullOrEmpty(imageUrl))
                {
                    imageUrl = _dataTree.NodeSettings.ImageUrl;
                    imageToolTip = _dataTree.NodeSettings.ImageToolTip;
                }
                
                // No img element is written when every level of the lookup gave an empty URL.
                if (imageUrl.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, this.StyleBot.ResolveImageUrl(imageUrl));
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, imageToolTip);
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, imageToolTip);

                    // The icon class uses styling index 7 and the dtnIcon marker.
                    cssClass = this.GetCssClassAttribute(_dataTree.NodeSettings.ImageCssClass, 7);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);

                    this.AddXAttribute(writer, ClientAttributeMarker, "dtnIcon");

                    writer.RenderBeginTag( HtmlTextWriterTag.Img );
                    writer.RenderEndTag();
                }

                // Render node class
                this.RenderNodeClass(node, writer);
                
                if (!string.IsNullOrEmpty(node.ToolTip))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, node.ToolTip);
                }

                // Link URL: the node's resolved URL, then the URL from NodeSettings, else "#".
                string navigateUrl = node.ResolvedNavigateUrl;
                if (string.IsNullOrEmpty(navigateUrl))
                {
                    navigateUrl = this._dataTree.NodeSettings.ResolvedNavigateUrl;
                }

                writer.AddAttribute( HtmlTextWriterAttribute.Href, (string.IsNullOrEmpty(navigateUrl)) ? "#" : navigateUrl );

                string target = node.Target;
                if (string.IsNullOrEmpty(target))
                {
                    target = this._dataTree.NodeSettings.Target;
                }
                
                // Target comes from the node, then from NodeSettings; string.Empty leaves the
                // attribute off.
                if (target != string.Empty)
                {
                    writer.AddAttribute( HtmlTextWriterAttribute.Target, target );
                }

                // Accessibility Req
                // Instead of anchor taking the focus, tree will take the focus and we shall
                // not have focus outline around the anchor text. 
                writer.AddAttribute( HtmlTextWriterAttribute.Tabindex, "-1" );
                // Marks the anchor as the node content, the same marker the table layout puts on
                // its td.
                this.AddXAttribute(writer, ClientAttributeMarker, "dtnContent");
                writer.RenderBeginTag( HtmlTextWriterTag.A );

                writer.Write(node.Text);

                writer.RenderEndTag();
            }

            // identSubnodes Chain
            if (identSubnodes)
            {
                // Prepends '0' each time a caller asks for indenting; the calls made from
                // RenderNodes pass false, so only outside callers grow the chain.
                DisplayChain = "0" + DisplayChain;
            }

            // recurse into children
            if (node.HasChildren)
            {
                // Children are rendered inside this node's li, before it is closed.
                RenderNodes(node.Nodes, writer, false);
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders node class
        /// </summary>
        /// <param name="node">Node for rendering</param>
        /// /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected virtual void RenderNodeClass(DataTreeNode node, HtmlTextWriter writer)
        {
           // Sets the class for the content element that the caller opens next.
           var cssClass = this.GetNodeClassForTemplates(node);
           writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
        }

        /// <summary>
        /// Gets CSS class for nodes regarding the node templates
        /// </summary>
        /// <param name="node">Tree data node</param>
        /// <returns>css class</returns>
        protected virtual string GetNodeClassForTemplates(DataTreeNode node)
        {
            string cssClass = null;

            string nodeCssClass = node.CssClass;
            string settingsCssClass = _dataTree.NodeSettings.CssClass;

            // Node and settings classes combine with the node's first, then the settings'; for
            // example "red" and "bold" give "red bold", and either one alone is used as is.
            if (string.IsNullOrEmpty(nodeCssClass))
            {
                nodeCssClass = settingsCssClass;
            }
            else if (!string.IsNullOrEmpty(settingsCssClass))
            {
                nodeCssClass = nodeCssClass + " " + settingsCssClass;
            }

            // The base node class goes through styling index 8; root nodes pass through a second
            // time with index 9.
            nodeCssClass = this.GetCssClassAttribute(nodeCssClass, 8);

            // If the node is root node
            if (node.Level == 0)
            {
                nodeCssClass = this.GetCssClassAttribute(nodeCssClass, 9);
            }

            // If the node has children or is empty
            if (node.HasChildren || node.IsEmptyParent)
            {
                // Parents and empty parents get NodeParentCssClass appended through index 10.
                nodeCssClass = nodeCssClass + " " + GetCssClassAttribute(_dataTree.NodeSettings.NodeParentCssClass, 10);
            }

            // If the node is selected
            if (node.Selected)
            {
                // Selected nodes append the node's and then the settings' SelectedCssClass through
                // index 11; disabled nodes below do the same with index 14, so a node can carry
                // both.
                cssClass = node.SelectedCssClass;
                settingsCssClass = _dataTree.NodeSettings.SelectedCssClass;

                if (string.IsNullOrEmpty(cssClass))
                {
                    cssClass = settingsCssClass;
                }
                else if (!string.IsNullOrEmpty(settingsCssClass))
                {
                    cssClass = cssClass + " " + settingsCssClass;
                }

                nodeCssClass = nodeCssClass + " " + GetCssClassAttribute(cssClass, 11);
            }

            // If the node is disabled
            if (!node.Enabled)
            {
                cssClass = node.DisabledCssClass;
                settingsCssClass = _dataTree.NodeSettings.DisabledCssClass;

                if (string.IsNullOrEmpty(cssClass))
                {
                    cssClass = settingsCssClass;
                }
                else if (!string.IsNullOrEmpty(settingsCssClass))
                {
                    cssClass = cssClass + " " + settingsCssClass;
                }

                nodeCssClass = nodeCssClass + " " + GetCssClassAttribute(cssClass, 14);
            }

            return nodeCssClass;
        }


        /// <summary>
        /// Responsible to render the space for node
        /// </summary>
        /// <param name="node">Rendered node</param>
        /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected virtual void RenderNodeSpace(DataTreeNode node, HtmlTextWriter writer)
        {
            // Root nodes get no spacers on a normal render; during a callback they use
            // DisplayChain like any other node.
            if (node.Level == 0)
            {
                if (!this._dataTree.IsInsideCallback)
                {
                    return;
                }
            }

            char[] chain;

            // In a callback the chain is taken from DisplayChain as it stands, with no walk of
            // ancestors.
            if (this._dataTree.IsInsideCallback)
            {
                chain = this.DisplayChain.ToCharArray();
            }
            else
            {
                // Walks up from the parent, adding one character per ancestor: '1' when that
                // ancestor has a later visible sibling, else '0'; a level-n node therefore gets n
                // spacers.
                string nodePath = "";
                DataTreeNode loNode = node.ParentNode;
                while (loNode != null)
                {
                    nodePath += (loNode.NextVisibleNode != null) ? "1" : "0";
                    loNode = loNode.ParentNode;
                }

                chain = nodePath.ToCharArray();
            }


            // The path was built from the nearest ancestor first, so the loop runs backward and
            // draws root-side spacers first; for example, a level-2 node whose root ancestor has a
            // next sibling and whose parent is last gives "01", drawn as a line and then a blank.
            for (int i = chain.Length - 1; i >= 0; i--)
            {
                bool vertical = chain[i] == '1';
                if (vertical)
                {
                    // Indexes 16 and 0 are the last and first entries of _images1, the table used
                    // whenever connector lines are on.
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, this.StyleBot.ResolveImageUrl(this._imageManager[16]));
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, this.StyleBot.ResolveImageUrl(this._imageManager[0]));
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                writer.AddAttribute(HtmlTextWriterAttribute.Title, string.Empty);

                // Outside design mode the image index is also written as the class.
                if (!DesignMode)
                {
                    if (vertical)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "16");
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "0");
                    }
                }

                writer.RenderBeginTag( HtmlTextWriterTag.Img );
                writer.RenderEndTag();
            }
        }


        /// <summary>
        /// Renders the picture before title of the Datatree Node
        /// </summary>
        /// <param name="node">Current node</param>
        /// <param name="writer">An HtmlTextWriter object that represents the output stream to render HTML content on the client.</param>
        protected virtual void RenderNodeExpandImage(DataTreeNode node, HtmlTextWriter writer)
        {
	        // The index is computed before the early return, so GetNodeImageIndex runs even when
	        // no image is drawn.
	        int imageIndex = this.GetNodeImageIndex(node);

            // No image at all when both expand images and connector lines are off.
            if (!this._dataTree.EnableExpandImages && !this._dataTree.EnableConnectorLines)
            {
                return;
            }

            string src = StyleBot.ResolveImageUrl(this._imageManager[imageIndex]);

            writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
            string toolTip = "";
            // Tooltips are given only to expandable nodes when expand images are on; the format
            // receives the node text as {0}, so "Collapse {0}" on an expanded node "Fruits" gives
            // "Collapse Fruits".
            if (node.HasVisibleChildren || node.IsEmptyParent)
            {
                if (_dataTree.EnableExpandImages)
                {
                    if (node.Expanded == true && !string.IsNullOrEmpty(_dataTree.CollapseImageToolTip))
                    {
                        toolTip = string.Format(_dataTree.CollapseImageToolTip, node.Text);
                    }
                    else if (node.Expanded == false && !string.IsNullOrEmpty(_dataTree.ExpandImageToolTip))
                    {
                        toolTip = string.Format(_dataTree.ExpandImageToolTip, node.Text);
                    }
                }
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Alt, toolTip);
            writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
            // The class carries the image index, as RenderNodeSpace does for its spacers.
            if (!DesignMode)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, imageIndex.ToString());
            }
            
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders check box in appropriate state.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="writer"></param>
        protected virtual void RenderNodeCheckBox(DataTreeNode node, HtmlTextWriter writer)
        {
            // Delegates entirely to the node's CheckBox object.
            node.CheckBox.Render(writer);
        }

        /// <summary>
        /// Retrieves the image for the current node.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The image for the current node.</returns>
        protected virtual int GetNodeImageIndex( DataTreeNode node )
        {
            int imageIndex = 0;
            if (this._dataTree.EnableConnectorLines)
            {
                // A lone root node uses the Single images: 13 plain, 14 collapsed, 15 expanded,
                // matching igdt_Single, igdt_SinglePlus and igdt_SingleMinus in _images1.
                if ((node.Level == 0) && (this._dataTree.Nodes.Count == 1))
                {
                    if (!this._dataTree.EnableExpandImages)
                    {
                        return 13;
                    }
                    if (node.HasVisibleChildren || node.IsEmptyParent)
                    {
                        if (node.Expanded)
                        {
                            return 15;
                        }
                        return 14;
                    }
                    return 13;
                }
                else
                {
                    // Otherwise the base index comes from the sibling position: -1 gives 2, 0
                    // gives 5, 1 gives 8, the First, Middle and Last entries of _images1.
                    switch (GetNodePosition(node))
                    {
                        case -1:
                            {
                                imageIndex = 2;
                                break;
                            }
                        case 0:
                            {
                                imageIndex = 5;
                                break;
                            }
                        case 1:
                            {
                                imageIndex = 8;
                                break;
                            }
                    }
                    // Expandable nodes with expand images on move to the Plus (+1) or Minus (+2)
                    // variant; for example an expanded last node gives 8 + 2 = 10, igdt_LastMinus.
                    if ((node.HasVisibleChildren || node.IsEmptyParent) && this._dataTree.EnableExpandImages)
                    {
                        if (node.Expanded)
                        {
                            imageIndex += 2;
                        }
                        else
                        {
                            imageIndex += 1;
                        }
                    }
                }
            }
            else
            {
                // Without connector lines the index selects from _images2: 0 leaf, 1 plus, 2
                // minus; checked in this order, an expanded empty parent with no visible children
                // gets 0.
                if (node.IsEmptyParent && !node.Expanded)
                {
                    imageIndex = 1;
                }
                else if (!node.HasVisibleChildren)
                {
                    imageIndex = 0;
                }
                else if (node.Expanded)
                {
                    imageIndex = 2;
                }
                else
                {
                    imageIndex = 1;
                }
            }

            return imageIndex;
        }

        /// <summary>
        /// Returns a number representing the position of the node in relation to its siblings.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        /// 1  - The last node within its siblings.
        /// 0  - A node in the middle of its siblings.
        /// -1 - The first node within its siblings.
        /// </returns>
        protected virtual int GetNodePosition(DataTreeNode node)
        {
            // A node with no later visible sibling counts as last (1), even if it is also first.
            if (node.NextVisibleNode == null)
            {
                return 1;
            }
            // Only a top-level first node returns -1; a first child under a parent is reported as
            // 0.
            if (node.PreviousVisibleNode == null)
            {
                if (node.ParentNode == null)
                {
                    return -1;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Constructs the css class attribute for the given class and app styling index.
        /// </summary>
        /// <param name="cssClass"></param>
        /// <param name="appStylingIndex"></param>
        /// <returns>The constructed css class</returns>
        private string GetCssClassAttribute(string cssClass, int appStylingIndex)
        {
            // Thin wrapper over StyleBot; the styling index is passed through unchanged.
            return StyleBot.GetCssClassAttribute(cssClass, appStylingIndex);
        }
        #endregion //RenderItems
        #region private data members
        /// <summary>
        /// Connector-line images, 17 entries; GetNodeImageIndex and RenderNodeSpace depend on this
        /// exact order.
        /// </summary>
        private static string[] _images1 = new string[]
                                                    {
                                                        "igdt_Blank.gif",
                                                        "igdt_Empty.gif",
                                                        "igdt_First.gif",
                                                        "igdt_FirstPlus.gif",
                                                        "igdt_FirstMinus.gif",
                                                        "igdt_Middle.gif",
                                                        "igdt_MiddlePlus.gif",
                                                        "igdt_MiddleMinus.gif",
                                                        "igdt_Last.gif",
                                                        "igdt_LastPlus.gif",
                                                        "igdt_LastMinus.gif",
                                                        "igdt_Plus.gif",
                                                        "igdt_Minus.gif",
                                                        "igdt_Single.gif",
                                                        "igdt_SinglePlus.gif",
                                                        "igdt_SingleMinus.gif",
                                                        "igdt_Line.gif"
                                                    };

        /// <summary>
        /// Plain expand images for trees without connector lines, indexed 0 to 2 by
        /// GetNodeImageIndex.
        /// </summary>
        private static string[] _images2 = new string[] 
                                                    {"igdt_Leaf.gif",
                                                     "igdt_Plus.gif",
                                                     "igdt_Minus.gif"};
        #endregion
    }
    
    /// <summary>
    /// A class containing settings for the drag and drop functionality for the data tree.
    /// </summary>
    public class DragDropSettings
    {
        #region Const
        /// <summary>
        /// Keys under which the values are kept in the control's RunBot store; EnableDropInsertion
        /// and DragDropMode use the integer keys 10 and 11 instead.
        /// </summary>
        private const string AllowDropID = "T14";
        private const string EnableDragDropID = "T13";
        private const string EnableExpandOnDropID = "D01";
        private const string ExpandDelayID = "D02";
        private const string DragMarkupCssClassID = "D03";
        private const string DropTargetCssClassID = "D04";
        #endregion //Consts
        #region Member Variables
        /// <summary>
        /// Created once in the constructor and never replaced; the getter below returns this same
        /// instance.
        /// </summary>
        private DropIndicator _dropIndicator;
        /// <summary>
        /// Owning tree; every property reads and writes through its RunBot.
        /// </summary>
        private WebDataTree _control;
        #endregion //Member Variables
        #region Constructor
        /// <summary>
        /// Initializes an instance of the <see cref="DragDropSettings"/> class with the given <see cref="WebDataTree"/>.
        /// </summary>
        /// <param name="control">The <see cref="WebDataTree"/> control.</param>
        public DragDropSettings(WebDataTree control)
        {
            _control = control;
            _dropIndicator = new DropIndicator(control);
        }
        #endregion //Constructor
        #region Properties
        #region Public Properties

        #region EnableDragDrop
        /// <summary>
        /// Indicates whether a user can drag and drop tree nodes to reorganize the structure of the WebDataTree.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_EnableDragDrop")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool EnableDragDrop
        {
            // Defaults to false when the key has never been set.
            get { return _control.RunBot.GetValue(EnableDragDropID, false); }
            set { _control.RunBot.SetValue(EnableDragDropID, value); }
        }
        #endregion //EnableDragDrop
        #region AllowDrop
        /// <summary>
        /// Indicates whether the client can drag external nodes and drop them in this tree.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_AllowDrop")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool AllowDrop
        {
            get { return _control.RunBot.GetValue(AllowDropID, false); }
            set { _control.RunBot.SetValue(AllowDropID, value); }
        }

        #endregion //AllowDrop
        #region EnableDropInsertion
        /// <summary>
        /// Indicates whether the drop indiector will be displayed during drag-and-drop operations.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_EnableDropInsertion")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool EnableDropInsertion
        {
            // Uses the integer key 10 rather than a string id; defaults to true.
            get { return _control.RunBot.GetValue(10, true); }
            set { _control.RunBot.SetValue(10, value); }
        }
        #endregion //EnableDropInsertion
        #region EnableExpandOnDrop
        /// <summary>
        /// Indicates whether the tree node will expand on the client based on EnableExpandOnDragOver.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_EnableExpandOnDrop")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool EnableExpandOnDrop
        {
            get { return _control.RunBot.GetValue(EnableExpandOnDropID, true); }
            set { _control.RunBot.SetValue(EnableExpandOnDropID, value); }
        }
        #endregion //EnableExpandOnDrop
        #region DragMode
        /// <summary>
        /// Indicates what the client drag markup will show
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_DragMode")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DefaultValue(DragDropMode.Default)]
        [NotifyParentProperty(true)]
        public DragDropMode DragDropMode
        {
            // Integer key 11; the stored value is cast back to DragDropMode.
            get { return (DragDropMode)_control.RunBot.GetValue(11, DragDropMode.Default); }
            set { _control.RunBot.SetValue(11, value); }
        }
        #endregion //DragMode
        #region DragMarkupCssClass
        /// <summary>
        /// DragMarkupCssClass
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("LD_DT_DDS_P_DragMarkupCssClass")]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        public string DragMarkupCssClass
        {
            get { return _control.RunBot.GetValue(DragMarkupCssClassID, ""); }
            set { _control.RunBot.SetValue(DragMarkupCssClassID, value); }
        }
        #endregion //DragMarkupCssClass
        #region DropTargetCssClass
        /// <summary>
        /// DropTargetCssClass
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("LD_DT_DDS_P_DropTargetCssClass")]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        public string DropTargetCssClass
        {
            get { return _control.RunBot.GetValue(DropTargetCssClassID, ""); }
            set { _control.RunBot.SetValue(DropTargetCssClassID, value); }
        }
        #endregion //DropTargetCssClass
        #region ExpandDelay
        /// <summary>
        /// ExpandDelay
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("LD_DT_DDS_P_ExpandDelay")]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [NotifyParentProperty(true)]
        [DefaultValue(1000)]
        public int ExpandDelay
        {
            // Defaults to 1000, which IsEmpty also treats as unset.
            get { return _control.RunBot.GetValue(ExpandDelayID, 1000); }
            set { _control.RunBot.SetValue(ExpandDelayID, value); }
        }
        #endregion //ExpandDelay
        #region DropIndicator
        /// <summary>
        /// Gets a reference to the <see cref="DropIndicator"/> property of the <see cref="WebDataTree"/>
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DT_P_DropIndicator")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [TypeConverter( typeof( ExpandableObjectConverter))]
        public DropIndicator DropIndicator
        {
            get
            {
                return _dropIndicator;
            }
        }


        #endregion //DropIndicator

        #region IsEmpty
        /// <summary>
        /// Indicates whether any of the members on this object have been set.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // True only when every value equals its default, drop indicator included; the
                // defaults here must stay in step with the getters and the DefaultValue
                // attributes.
                return  !EnableDragDrop &&
                        !AllowDrop &&
                        EnableDropInsertion &&
                        EnableExpandOnDrop &&
                        DragDropMode == DragDropMode.Default &&
                        DragMarkupCssClass == string.Empty &&
                        DropTargetCssClass == string.Empty &&
                        ExpandDelay == 1000 &&
                        DropIndicator.IsEmpty;
            }
        }
        #endregion //IsEmpty
        #endregion //Public Properties
        #endregion //Properties

        #region Base Class Overrides
        /// <summary>
        /// Returns a string representation of this <see cref="DragDropSettings"/> object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // Returns an empty string for default settings, otherwise a localized string looked up
            // by key.
            if (this.IsEmpty)
                return string.Empty;
            
            return SR.GetString("LD_HasData");
        }
        #endregion //Base Class Overrides
    }
}
