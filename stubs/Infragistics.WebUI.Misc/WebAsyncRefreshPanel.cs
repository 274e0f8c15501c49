// Stand-in for the absent WebAsyncRefreshPanel control of part 066 (a panel refreshed by client
// script, whose scripts are not in the tree): a plain panel holding the names of its client-side
// event handlers, which WebAsyncRefreshPanelClientSideEvents reads and sets.
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Misc
{
    public class WebAsyncRefreshPanel : Panel
    {
        private string GetEvent(string name)
        {
            return ViewState[name] as string ?? string.Empty;
        }

        public string InitializePanel { get { return GetEvent("InitializePanel"); } set { ViewState["InitializePanel"] = value; } }
        public string RefreshComplete { get { return GetEvent("RefreshComplete"); } set { ViewState["RefreshComplete"] = value; } }
        public string ClientError { get { return GetEvent("ClientError"); } set { ViewState["ClientError"] = value; } }
        public string RefreshRequest { get { return GetEvent("RefreshRequest"); } set { ViewState["RefreshRequest"] = value; } }
        public string RefreshResponse { get { return GetEvent("RefreshResponse"); } set { ViewState["RefreshResponse"] = value; } }

        private static readonly string[] Events = { "InitializePanel", "RefreshComplete", "ClientError", "RefreshRequest", "RefreshResponse" };

        public bool ShouldSerializeClientSideEvents()
        {
            foreach (string name in Events)
                if (GetEvent(name).Length > 0)
                    return true;
            return false;
        }

        public void ResetClientSideEvents()
        {
            foreach (string name in Events)
                ViewState.Remove(name);
        }
    }
}
