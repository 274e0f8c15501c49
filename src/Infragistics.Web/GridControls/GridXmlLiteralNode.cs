/*
 * Presents a fixed piece of text as a "LiteralNode" element in the grid's XPath-navigable tree.
 * Its navigator is built lazily from the grid's own navigator and linked to the siblings the grid
 * reports for this node. Its single child is a text node that holds the text. Reset drops the
 * navigator so that the next read rebuilds it, and attributes placed in XmlAttributes are copied
 * onto the element through the GenerateAttributes callback.
 */
using System;
using Infragistics.Web.UI.Framework;
using System.Collections;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    public partial class GridXmlLiteralNode : IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild
    {
        private WebDataGrid _grid;
        private string _text;
        private Hashtable _xmlAttributes;
        private IXPathDataNavigable _xml;
        private XPathNavigableText _childTextNode;

        public GridXmlLiteralNode(WebDataGrid grid, string text)
        {
            _grid = grid;
            _text = text;
        }

        private WebDataGrid Grid
        {
            get
            {
                return _grid;
            }
        }

        private string Text
        {
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// The table is created on first read, so reading this property always allocates one.
        /// </summary>
        public Hashtable XmlAttributes
        {
            get
            {
                if (_xmlAttributes == null)
                {
                    _xmlAttributes = new Hashtable();
                }
                return _xmlAttributes;
            }
        }

        /// <summary>
        /// This is the navigator's attribute callback. It copies each stored attribute into the
        /// given table, overwriting entries with the same key. It reads the field rather than the
        /// property, so it adds nothing, and creates no table, when no attribute was ever set.
        /// </summary>
        protected virtual void GenerateAttributes(Hashtable attributes)
        {
            if (_xmlAttributes != null)
            {
                foreach (string key in XmlAttributes.Keys)
                {
                    attributes[key] = XmlAttributes[key];
                }
            }
        }

        IXPathDataNavigable IXPathDataNavigableObject.Xml 
        {
            get
            {
                if (_xml == null)
                {
                    _xml = new XPathDataNavigable(((IXPathDataNavigableObject)Grid).Xml);
                    // Asking for the first child creates the text node, which reads this Xml
                    // property again; because _xml is already assigned, that inner read returns
                    // the uninitialized navigator instead of recursing.
                    IXPathDataNavigableObject firstChild = ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject;
                    IXPathDataNavigableObject currentChild = ((IXPathDataNavigableParent)Grid).GetFirstChild() as IXPathDataNavigableObject;
                    IXPathDataNavigableObject nextSibling = ((IXPathDataNavigableParent)Grid).GetNextSibling(this) as IXPathDataNavigableObject;
                    IXPathDataNavigableObject prevSibling = ((IXPathDataNavigableParent)Grid).GetPrevSibling(this) as IXPathDataNavigableObject;

                    ((XPathDataNavigable)_xml).Initialize(this, "LiteralNode", firstChild, currentChild, nextSibling, prevSibling, new XpathGenerateAttributes(GenerateAttributes));
                }
                return _xml;
            }
        }

        void IXPathDataNavigableObject.Reset()
        {
            _xml = null;
        }

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get
            {
                return Grid;
            }
            set
            {
                // The parent is always the grid passed to the constructor, and reassigning it is
                // rejected.
                throw new NotSupportedException();
            }
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            if (_childTextNode == null)
            {
                _childTextNode = new XPathNavigableText(((IXPathDataNavigableObject)this).Xml, Text);
                // The text node is built once and cached; it is its own current node, with an
                // empty name and no children, siblings or attribute callback.
                _childTextNode.Initialize(_childTextNode, string.Empty, null, _childTextNode, null, null, null);
            }
            return _childTextNode;
        }
    }
}
