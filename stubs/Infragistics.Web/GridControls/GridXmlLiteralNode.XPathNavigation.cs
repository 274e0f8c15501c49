// Stand-in (stubs/Infragistics.Web): the part of the partial class GridXmlLiteralNode that 063
// lacks. A literal node has one child, the text node of its literal.
namespace Infragistics.Web.UI.GridControls
{
    public partial class GridXmlLiteralNode
    {
        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            return null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            return null;
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 0; }
        }
    }
}
