// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// CollapsiblePanelExtender: 015 declares one and sets nothing on it (its markup is not in the tree), so the
// target panel simply stays open.
namespace AjaxControlToolkit
{
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
    }
}
