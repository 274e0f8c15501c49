// Stand-in (stubs/Infragistics.Web): what WebDataMenu, DataMenuItem and DataMenuBot use and 063 does
// not hold: the item event, the positional slots, the group and item settings sent to the client,
// the style roles and the renderer, written from their callers. Client scripts are not in the
// tree, so the renderer writes the menu as nested lists of links: an item with a NavigateUrl links
// to it, any other enabled item posts the page back with "ItemClick:<item address>", which
// WebDataMenu raises as ItemClick.
using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
    public delegate void DataMenuItemEventHandler(object sender, DataMenuItemEventArgs e);

    public class DataMenuItemEventArgs : EventArgs
    {
        private readonly DataMenuItem _item;

        public DataMenuItemEventArgs(DataMenuItem item)
        {
            _item = item;
        }

        public DataMenuItem Item
        {
            get { return _item; }
        }
    }

    /// <summary>
    /// Positional slots: the item's flags (slot 0, where Selected lives) and its click, and the
    /// menu's own settings in its RunBot (slot 0 there is RunBot's).
    /// </summary>
    internal enum DataMenuItemProps
    {
        SelectedItem = 0,
        IsContextMenu = 1,
        EnableExpandOnClick = 2,
        ScrollingSpeed = 3,
        Clicked = 11
    }

    public enum ScrollingSpeed
    {
        Normal
    }

    /// <summary>
    /// The settings of the group of items under one item (or of the root items), sent to the
    /// client with the address of the item that owns the group ("-1" for the root).
    /// </summary>
    public class DataMenuGroupSettings : ObjectBase
    {
        private const string OwnerItemFullAddressID = "OA";

        public DataMenuGroupSettings(string ownerItemFullAddress)
            : base(true)
        {
            this.OwnerItemFullAddress = ownerItemFullAddress;
        }

        protected override int PropCount
        {
            get { return 1; }
        }

        [Browsable(false)]
        public string OwnerItemFullAddress
        {
            get { return this.GetValue(OwnerItemFullAddressID, string.Empty); }
            set { this.SetValue(OwnerItemFullAddressID, value); }
        }

        protected override void SaveClientProperties()
        {
            this.SetValue(0, this.OwnerItemFullAddress);
        }

        /// <summary>A copy of these settings for the group of another item.</summary>
        public DataMenuGroupSettings Clone(string ownerItemFullAddress)
        {
            DataMenuGroupSettings copy = new DataMenuGroupSettings(ownerItemFullAddress);
            this.CopyTo(copy);
            copy.OwnerItemFullAddress = ownerItemFullAddress;
            return copy;
        }
    }

    /// <summary>The settings shared by all items, sent to the client with the menu.</summary>
    public class DataMenuItemSettings : ObjectBase
    {
        public DataMenuItemSettings()
            : base(true)
        {
        }
    }

    /// <summary>The style roles of the menu, by their index in the roles DataMenuBot describes.</summary>
    internal static class StyleClassType
    {
        internal const int VerticalActive = 1;
        internal const int VerticalDisabled = 2;
        internal const int VerticalGroupRoot = 3;
        internal const int VerticalItemRoot = 4;
        internal const int VerticalItemRootIcon = 5;
        internal const int VerticalItemRootLink = 6;
        internal const int VerticalItemRootSelected = 7;
        internal const int VerticalItemRootActive = 8;
        internal const int VerticalItemRootHover = 9;
        internal const int VerticalItemRootDisabled = 10;
        internal const int VerticalGroup = 11;
        internal const int VerticalItem = 12;
        internal const int VerticalItemLink = 13;
        internal const int VerticalItemParent = 14;
        internal const int VerticalItemParentLink = 15;
        internal const int VerticalItemSelected = 16;
        internal const int VerticalItemActive = 17;
        internal const int VerticalItemHover = 18;
        internal const int VerticalItemDisabled = 19;
        internal const int VerticalItemSeparator = 20;
        internal const int HorizontalActive = 27;
        internal const int HorizontalDisabled = 28;
        internal const int HorizontalGroupRoot = 29;
        internal const int HorizontalItemRoot = 30;
        internal const int HorizontalItemRootIcon = 31;
        internal const int HorizontalItemRootLink = 32;
        internal const int HorizontalItemRootSelected = 33;
        internal const int HorizontalItemRootActive = 34;
        internal const int HorizontalItemRootHover = 35;
        internal const int HorizontalItemRootDisabled = 36;
        internal const int HorizontalGroup = 37;
        internal const int HorizontalItem = 38;
        internal const int HorizontalItemLink = 39;
        internal const int HorizontalItemParent = 40;
        internal const int HorizontalItemParentLink = 41;
        internal const int HorizontalItemSelected = 42;
        internal const int HorizontalItemActive = 43;
        internal const int HorizontalItemHover = 44;
        internal const int HorizontalItemDisabled = 45;
    }

    /// <summary>
    /// Writes a WebDataMenu as nested lists: one list per group, one list item per menu item. A
    /// context menu stays hidden until the page's handlers show it (showAt of the menu's client object).
    /// </summary>
    public class DataMenuRenderer : RendererBase
    {
        private HtmlTextWriter _writer;

        protected WebDataMenu Menu
        {
            get { return (WebDataMenu)this.Control; }
        }

        /// <summary>Sets the writer items are rendered to during a callback.</summary>
        public void Initialize(HtmlTextWriter writer)
        {
            _writer = writer;
        }

        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            _writer = writer;
            WebDataMenu menu = this.Menu;
            this.AddAttributesToRender(writer);
            if (menu.IsContextMenu)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            string css = this.StyleBot.GetStyleClassString(menu.Enabled ? 0 : StyleClassType.VerticalDisabled, menu.CssClass).Trim();
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            this.RenderContainer(menu.Items, writer);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }

        /// <summary>Writes the list of a group of items.</summary>
        public void RenderContainer(DataMenuItemCollection items, HtmlTextWriter writer)
        {
            bool root = items.Count > 0 && items[0].ParentItem == null;
            string css = this.StyleBot.GetStyleClassString(root ? StyleClassType.VerticalGroupRoot : StyleClassType.VerticalGroup).Trim();
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (DataMenuItem item in items)
                this.RenderItem(item, null, writer, false);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Writes one item (its template, or a link with its text) and the group of its children.
        /// </summary>
        public void RenderItem(DataMenuItem item, string cssClass, HtmlTextWriter writer, bool childrenOnly)
        {
            if (!item.Visible)
                return;
            bool root = item.ParentItem == null;
            int role = item.IsSeparator ? StyleClassType.VerticalItemSeparator
                : !item.Enabled ? (root ? StyleClassType.VerticalItemRootDisabled : StyleClassType.VerticalItemDisabled)
                : item.Selected ? (root ? StyleClassType.VerticalItemRootSelected : StyleClassType.VerticalItemSelected)
                : item.HasChildren && !root ? StyleClassType.VerticalItemParent
                : root ? StyleClassType.VerticalItemRoot : StyleClassType.VerticalItem;
            string css = this.StyleBot.GetStyleClassString(role, string.IsNullOrEmpty(cssClass) ? item.CssClass : cssClass).Trim();
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            this.AddXAttribute(writer, ClientAttributeAddress, item.FullAddress);
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            if (!childrenOnly && !item.IsSeparator)
            {
                if (item.HasTemplate)
                    item.TemplateContainer.RenderControl(writer);
                else
                    this.RenderLink(item, writer);
            }
            if (item.HasChildren)
                this.RenderContainer(item.Items, writer);
            writer.RenderEndTag();
        }

        private void RenderLink(DataMenuItem item, HtmlTextWriter writer)
        {
            WebDataMenu menu = this.Menu;
            if (item.Enabled && menu.Enabled)
            {
                if (item.NavigateUrl.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, menu.ResolveClientUrl(item.NavigateUrl));
                    if (item.Target.Length > 0)
                        writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
                }
                else if (menu.Page != null)
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, menu.Page.ClientScript.GetPostBackClientHyperlink(menu, "ItemClick:" + item.FullAddress));
            }
            if (item.ToolTip.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (item.ImageUrl.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, menu.ResolveClientUrl(item.ImageUrl));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, item.ImageToolTip);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(item.Text);
            writer.RenderEndTag();
        }
    }
}

namespace Infragistics.Web.UI
{
    /// <summary>Marks a type as used by the web controls only (a designer hint).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebOnlyAttribute : Attribute
    {
        public WebOnlyAttribute(string description)
        {
            this.Description = description;
        }

        public string Description { get; private set; }
    }

    /// <summary>Marks an item type that holds data and draws nothing itself (a designer hint).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NonVisualDataAttribute : Attribute
    {
    }

    /// <summary>Names the binding type the designer offers for an item type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DesignTimeReferencedDataTypeAttribute : Attribute
    {
        public DesignTimeReferencedDataTypeAttribute(Type dataType, string name, string category)
        {
            this.DataType = dataType;
            this.Name = name;
            this.Category = category;
        }

        public Type DataType { get; private set; }

        public string Name { get; private set; }

        public string Category { get; private set; }
    }
}

namespace Infragistics.Web.UI.Design
{
    /// <summary>Shows a menu item's properties in the designer's property grid.</summary>
    public class MenuItemHierarchicalObjectConverter : ExpandableObjectConverter
    {
    }
}
