// Stand-in for the component base types of the absent Infragistics.WebUI.Shared assembly:
// WebComponentBase (an object with its own view state), KeyedObjectBase/KeyedObjectCollectionBase,
// RendererBase, TwoStateImageButton, IProvideImageDirectoryResolution and Util.ClientScript.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// A sub-object of a control that keeps its values in its own view state.
    /// </summary>
    public abstract class WebComponentBase : IStateManager
    {
        private StateBag viewState;
        private bool isTrackingViewState;

        protected StateBag ViewState
        {
            get
            {
                if (viewState == null)
                {
                    viewState = new StateBag();
                    if (isTrackingViewState)
                        ((IStateManager)viewState).TrackViewState();
                }
                return viewState;
            }
        }

        public bool IsTrackingViewState
        {
            get { return isTrackingViewState; }
        }

        public virtual void TrackViewState()
        {
            isTrackingViewState = true;
            if (viewState != null)
                ((IStateManager)viewState).TrackViewState();
        }

        public virtual object SaveViewState()
        {
            return viewState == null ? null : ((IStateManager)viewState).SaveViewState();
        }

        public virtual void LoadViewState(object state)
        {
            if (state != null)
                ((IStateManager)ViewState).LoadViewState(state);
        }

        /// <summary>
        /// Clears every value set.
        /// </summary>
        public virtual void Reset()
        {
            if (viewState != null)
                viewState.Clear();
        }
    }

    /// <summary>
    /// An object known by a key in a KeyedObjectCollectionBase.
    /// </summary>
    public abstract class KeyedObjectBase
    {
        private string key;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }
    }

    /// <summary>
    /// A list of keyed objects, read by index or key.
    /// </summary>
    public abstract class KeyedObjectCollectionBase : IEnumerable
    {
        private List<KeyedObjectBase> items = new List<KeyedObjectBase>();

        public abstract bool IsReadOnly { get; }

        public int Count
        {
            get { return items.Count; }
        }

        protected object GetItem(int index)
        {
            return items[index];
        }

        protected object GetItem(string key)
        {
            return items.Find(item => item.Key == key);
        }

        public bool Exists(string key)
        {
            return GetItem(key) != null;
        }

        protected int InternalAdd(KeyedObjectBase item)
        {
            if (IsReadOnly)
                throw new NotSupportedException();
            items.Add(item);
            return items.Count - 1;
        }

        public bool Contains(KeyedObjectBase item)
        {
            return items.Contains(item);
        }

        public int IndexOf(KeyedObjectBase item)
        {
            return items.IndexOf(item);
        }

        public void RemoveAt(int index)
        {
            if (IsReadOnly)
                throw new NotSupportedException();
            items.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// Writes a control's HTML.
    /// </summary>
    public abstract class RendererBase
    {
        public abstract void VisitObjects(HtmlTextWriter writer);

        /// <summary>
        /// Writes the CSS declarations of a style, each followed by newLine.
        /// </summary>
        protected string writeStyles(System.Web.UI.WebControls.Style style, string newLine, WebControl control)
        {
            StringBuilder css = new StringBuilder();
            CssStyleCollection attributes = style.GetStyleAttributes(control);
            foreach (string name in attributes.Keys)
                css.Append(name).Append(':').Append(attributes[name]).Append(';').Append(newLine);
            return css.ToString();
        }
    }

    /// <summary>
    /// The image of a button with an expanded and a collapsed state.
    /// </summary>
    public class TwoStateImageButton : WebComponentBase
    {
        private Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution owner;

        public TwoStateImageButton(Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution owner, bool isTrackingViewState)
        {
            this.owner = owner;
            if (isTrackingViewState)
                TrackViewState();
        }

        public bool ShouldSerialize()
        {
            return ViewState.Count > 0;
        }
    }
}

namespace Infragistics.WebUI.WebControls
{
    /// <summary>
    /// A control that resolves image urls against its image directory.
    /// </summary>
    public interface IProvideImageDirectoryResolution
    {
        string ImageDirectory { get; }
        string ImageDirectoryResolved { get; }
        string ResolveImageUrl(string url);
    }
}

namespace Infragistics.WebUI.Shared.Util
{
    /// <summary>
    /// Url helpers for controls.
    /// </summary>
    public static class ClientScript
    {
        public static string ResolveUrl(string url, Control control)
        {
            return url == null || url.Length == 0 ? url : control.ResolveUrl(url);
        }

        /// <summary>
        /// Resolves a directory url and ends it with a slash.
        /// </summary>
        public static string ResolveImageDirectory(string directory, Control control)
        {
            string resolved = ResolveUrl(directory, control);
            return resolved.EndsWith("/") ? resolved : resolved + "/";
        }

        public static string GetWebResourceUrl(Page page, Type type, string resourceName)
        {
            return page.ClientScript.GetWebResourceUrl(type, resourceName);
        }

        public static bool IsInsideOfCallBack(Control control)
        {
            return control.Page != null && control.Page.IsCallback;
        }

        /// <summary>
        /// Registers a script to run when the page has loaded, once per type and key. Scripts run in the
        /// order they are registered; the order argument adds nothing to that.
        /// </summary>
        public static void RegisterScriptBlock(Control control, Type type, string key, StringBuilder script, bool addScriptTags, int order)
        {
            control.Page.ClientScript.RegisterStartupScript(type, key, script.ToString(), addScriptTags);
        }

        /// <summary>
        /// Registers a script file once per type and key: the file at scriptPath when one is given, else
        /// the script embedded in the type's assembly.
        /// </summary>
        public static void ResolveAndRegisterClientScriptInclude(string scriptDirectory, string resourceName, string scriptPath, string fileName, Control control, string key, Type type)
        {
            string url = scriptPath.Length > 0 ? ResolveUrl(scriptPath, control) : control.Page.ClientScript.GetWebResourceUrl(type, resourceName);
            control.Page.ClientScript.RegisterClientScriptInclude(type, key, url);
        }
    }
}
