// Stand-in (stubs/Infragistics.Web): the XML view 063's grid objects give of themselves. Each
// object (field, record, item, caption ...) describes its node: name, attributes, first child and
// siblings; these classes hold that description and walk it, and XPathDataNavigator reads the tree
// as XML (BaseGrid.CreateNavigator).
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace Infragistics.Web.UI
{
    public delegate void XpathGenerateAttributes(Hashtable attributes);

    /// <summary>
    /// A node of the XML view.
    /// </summary>
    public interface IXPathDataNavigable
    {
        string LocalName { get; }
        string Value { get; }
        bool IsText { get; }
        Hashtable GetAttributes();
        IXPathDataNavigable GetParent();
        IXPathDataNavigable GetFirstChild();
        IXPathDataNavigable GetNextSibling();
        IXPathDataNavigable GetPrevSibling();
    }

    /// <summary>
    /// An object that has a node in the XML view.
    /// </summary>
    public interface IXPathDataNavigableObject
    {
        IXPathDataNavigable Xml { get; }
        void Reset();
    }

    public interface IXPathDataNavigableChild
    {
        IXPathDataNavigableParent Parent { get; set; }
        int ChildIndex { get; }
    }

    /// <summary>An object whose node has child nodes (every parent has a node of its own).</summary>
    public interface IXPathDataNavigableParent : IXPathDataNavigableObject
    {
        IXPathDataNavigableChild GetFirstChild();
        IXPathDataNavigableChild GetNextSibling(IXPathDataNavigableChild item);
        IXPathDataNavigableChild GetPrevSibling(IXPathDataNavigableChild item);
    }

    /// <summary>
    /// An element node. Its relatives are held as objects and their nodes are taken when asked
    /// for, so building one node never builds the whole tree.
    /// </summary>
    public class XPathDataNavigable : IXPathDataNavigable, IXPathDataNavigableObject, IXPathDataNavigableChild
    {
        private IXPathDataNavigable _parent;
        private IXPathDataNavigableObject _parentObject;
        private IXPathDataNavigableObject _owner;
        private string _name;
        private IXPathDataNavigableObject _firstChild;
        private IXPathDataNavigableObject _firstSibling;
        private IXPathDataNavigableObject _nextSibling;
        private IXPathDataNavigableObject _prevSibling;
        private XpathGenerateAttributes _generateAttributes;
        private IXPathDataNavigableParent _childParent;

        public XPathDataNavigable(IXPathDataNavigable parent)
        {
            _parent = parent;
        }

        public XPathDataNavigable(IXPathDataNavigableObject owner, string name, IXPathDataNavigableObject parent,
            IXPathDataNavigableObject firstChild, IXPathDataNavigableObject firstSibling,
            IXPathDataNavigableObject nextSibling, IXPathDataNavigableObject prevSibling)
            : this(owner, name, parent, firstChild, firstSibling, nextSibling, prevSibling, null)
        {
        }

        public XPathDataNavigable(IXPathDataNavigableObject owner, string name, IXPathDataNavigableObject parent,
            IXPathDataNavigableObject firstChild, IXPathDataNavigableObject firstSibling,
            IXPathDataNavigableObject nextSibling, IXPathDataNavigableObject prevSibling,
            XpathGenerateAttributes generateAttributes)
        {
            _parentObject = parent;
            this.Initialize(owner, name, firstChild, firstSibling, nextSibling, prevSibling, generateAttributes);
        }

        public virtual void Initialize(IXPathDataNavigableObject owner, string name,
            IXPathDataNavigableObject firstChild, IXPathDataNavigableObject firstSibling,
            IXPathDataNavigableObject nextSibling, IXPathDataNavigableObject prevSibling,
            XpathGenerateAttributes generateAttributes)
        {
            _owner = owner;
            _name = name;
            _firstChild = firstChild;
            _firstSibling = firstSibling;
            _nextSibling = nextSibling;
            _prevSibling = prevSibling;
            _generateAttributes = generateAttributes;
        }

        public IXPathDataNavigableObject Owner
        {
            get { return _owner; }
        }

        public virtual string LocalName
        {
            get { return _name ?? string.Empty; }
        }

        public virtual bool IsText
        {
            get { return false; }
        }

        /// <summary>
        /// The text of all text nodes below this one, as XPath reads an element.
        /// </summary>
        public virtual string Value
        {
            get
            {
                StringBuilder text = new StringBuilder();
                for (IXPathDataNavigable child = this.GetFirstChild(); child != null; child = child.GetNextSibling())
                    text.Append(child.Value);
                return text.ToString();
            }
        }

        public Hashtable GetAttributes()
        {
            Hashtable attributes = new Hashtable();
            if (_generateAttributes != null)
                _generateAttributes(attributes);
            return attributes;
        }

        public IXPathDataNavigable GetParent()
        {
            if (_parent == null && _parentObject != null && _parentObject != _owner)
                _parent = _parentObject.Xml;
            return _parent;
        }

        private static IXPathDataNavigable NodeOf(IXPathDataNavigableObject item)
        {
            return item == null ? null : item.Xml;
        }

        public virtual IXPathDataNavigable GetFirstChild()
        {
            return NodeOf(_firstChild);
        }

        public virtual IXPathDataNavigable GetNextSibling()
        {
            return NodeOf(_nextSibling);
        }

        public virtual IXPathDataNavigable GetPrevSibling()
        {
            return NodeOf(_prevSibling);
        }

        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get { return this; }
        }

        void IXPathDataNavigableObject.Reset()
        {
        }

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _childParent; }
            set { _childParent = value; }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// A text node: literal text such as a cell's content.
    /// </summary>
    public class XPathNavigableText : XPathDataNavigable
    {
        private readonly string _text;

        public XPathNavigableText(IXPathDataNavigable parent, string text)
            : base(parent)
        {
            _text = text ?? string.Empty;
        }

        public override string LocalName
        {
            get { return "#text"; }
        }

        public override bool IsText
        {
            get { return true; }
        }

        public override string Value
        {
            get { return _text; }
        }

        public override IXPathDataNavigable GetFirstChild()
        {
            return null;
        }
    }

    /// <summary>
    /// Reads an XML view as XML.
    /// </summary>
    public class XPathDataNavigator : XPathNavigator
    {
        private readonly IXPathDataNavigable _root;
        private IXPathDataNavigable _current;
        private ArrayList _attributeNames;
        private Hashtable _attributes;
        private int _attributeIndex = -1;
        private readonly XmlNameTable _nameTable;

        public XPathDataNavigator(IXPathDataNavigable root)
            : this(root, root, new NameTable())
        {
        }

        private XPathDataNavigator(IXPathDataNavigable root, IXPathDataNavigable current, XmlNameTable nameTable)
        {
            _root = root;
            _current = current;
            _nameTable = nameTable;
        }

        public override XPathNavigator Clone()
        {
            XPathDataNavigator copy = new XPathDataNavigator(_root, _current, _nameTable);
            copy._attributeNames = _attributeNames;
            copy._attributes = _attributes;
            copy._attributeIndex = _attributeIndex;
            return copy;
        }

        public override bool IsSamePosition(XPathNavigator other)
        {
            XPathDataNavigator navigator = other as XPathDataNavigator;
            return navigator != null && navigator._current == _current && navigator._attributeIndex == _attributeIndex;
        }

        public override bool MoveTo(XPathNavigator other)
        {
            XPathDataNavigator navigator = other as XPathDataNavigator;
            if (navigator == null || navigator._root != _root)
                return false;
            _current = navigator._current;
            _attributeNames = navigator._attributeNames;
            _attributes = navigator._attributes;
            _attributeIndex = navigator._attributeIndex;
            return true;
        }

        private bool InAttribute
        {
            get { return _attributeIndex >= 0; }
        }

        public override bool MoveToFirstAttribute()
        {
            if (InAttribute || _current == _root || _current.IsText)
                return false;
            _attributes = _current.GetAttributes();
            _attributeNames = new ArrayList(_attributes.Keys);
            _attributeNames.Sort(StringComparer.Ordinal);
            if (_attributeNames.Count == 0)
                return false;
            _attributeIndex = 0;
            return true;
        }

        public override bool MoveToNextAttribute()
        {
            if (!InAttribute || _attributeIndex + 1 >= _attributeNames.Count)
                return false;
            _attributeIndex++;
            return true;
        }

        public override bool MoveToFirstNamespace(XPathNamespaceScope namespaceScope)
        {
            return false;
        }

        public override bool MoveToNextNamespace(XPathNamespaceScope namespaceScope)
        {
            return false;
        }

        public override bool MoveToNext()
        {
            if (InAttribute || _current == _root)
                return false;
            IXPathDataNavigable next = _current.GetNextSibling();
            if (next == null)
                return false;
            _current = next;
            return true;
        }

        public override bool MoveToPrevious()
        {
            if (InAttribute || _current == _root)
                return false;
            IXPathDataNavigable previous = _current.GetPrevSibling();
            if (previous == null)
                return false;
            _current = previous;
            return true;
        }

        public override bool MoveToFirstChild()
        {
            if (InAttribute)
                return false;
            IXPathDataNavigable child = _current.GetFirstChild();
            if (child == null)
                return false;
            _current = child;
            return true;
        }

        public override bool MoveToParent()
        {
            if (InAttribute)
            {
                _attributeIndex = -1;
                return true;
            }
            if (_current == _root)
                return false;
            IXPathDataNavigable parent = _current.GetParent();
            _current = parent ?? _root;
            return true;
        }

        public override bool MoveToId(string id)
        {
            return false;
        }

        public override XmlNameTable NameTable
        {
            get { return _nameTable; }
        }

        public override XPathNodeType NodeType
        {
            get
            {
                if (InAttribute)
                    return XPathNodeType.Attribute;
                if (_current == _root)
                    return XPathNodeType.Root;
                return _current.IsText ? XPathNodeType.Text : XPathNodeType.Element;
            }
        }

        public override string LocalName
        {
            get
            {
                if (InAttribute)
                    return (string)_attributeNames[_attributeIndex];
                if (_current == _root || _current.IsText)
                    return string.Empty;
                return _current.LocalName;
            }
        }

        public override string Name
        {
            get { return this.LocalName; }
        }

        public override string NamespaceURI
        {
            get { return string.Empty; }
        }

        public override string Prefix
        {
            get { return string.Empty; }
        }

        public override string BaseURI
        {
            get { return string.Empty; }
        }

        public override bool IsEmptyElement
        {
            get { return !InAttribute && _current.GetFirstChild() == null; }
        }

        public override string Value
        {
            get
            {
                if (InAttribute)
                {
                    object value = _attributes[_attributeNames[_attributeIndex]];
                    return value == null ? string.Empty : value.ToString();
                }
                return _current.Value;
            }
        }
    }
}
