/*
 * Builds the XPath navigation node for a WebDataGrid. It keeps a typed reference to the grid
 * alongside the base class so it can choose which of the grid's parts comes first as a child.
 */
using System.Collections;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    public class XPathGrid : XPathGridData
    {
        private WebDataGrid grid;

        public XPathGrid(WebDataGrid grid, XPathDataNavigable parent)
            : base(grid, parent)
        {
            this.grid = grid;
        }

        public XPathGrid(WebDataGrid grid, XPathDataNavigable parent, Hashtable xmlAttributes)
            : base(grid, parent, xmlAttributes)
        {
            this.grid = grid;
        }

        public XPathGrid(WebDataGrid grid, IXPathDataNavigable parent)
            : base(grid, parent)
        {
            this.grid = grid;
        }

        public XPathGrid(WebDataGrid grid, IXPathDataNavigable parent, Hashtable xmlAttributes)
            : base(grid, parent, xmlAttributes)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Returns the first child in a fixed order: header XML if present, then fields when at
        /// least one exists, then footer XML, and otherwise the rows. For example, a grid with no
        /// header, an empty field collection and a footer returns the footer node.
        /// </summary>
        public override IXPathDataNavigable GetFirstChild()
        {
            if (grid.HasHeaderXml)
                return ((IXPathDataNavigableObject)grid.HeaderXml).Xml;

            if (grid.HasFields && grid.Fields.Count > 0)
                return ((IXPathDataNavigableObject)grid.Fields).Xml;

            if (grid.HasFooterXml)
                return ((IXPathDataNavigableObject)grid.FooterXml).Xml;

            return ((IXPathDataNavigableObject)grid.Rows).Xml;
        }
    }

    
}
