// Stand-in (stubs/Infragistics.Web): the remaining framework types 063 uses: the view state journal
// of object collections, the control-based collection object, the CSS builder behind the StyleBot,
// settings persistence, and small attributes, written from 063's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Records the structural changes of an ObjectCollection (clear, insert, remove, move) so that
    /// view state can rebuild the collection on the next request. Records are separated by '_',
    /// their parts by '.': "t.2.Type" inserts an object of that type at 2, "r.1" removes at 1,
    /// "m.1.3" moves 1 to 3, "c" and "pc" clear.
    /// </summary>
    public class ViewStateJournal
    {
        private readonly StringBuilder _actions = new StringBuilder();

        protected StringBuilder Actions
        {
            get { return _actions; }
        }

        private void BeginRecord()
        {
            if (_actions.Length > 0)
                _actions.Append('_');
        }

        public virtual void AddRecord(int index, string Flag, ICollectionObject collectionObject)
        {
            this.BeginRecord();
            _actions.Append(Flag);
            if (Flag == "t" || Flag == "r")
                _actions.Append('.').Append(index.ToString(CultureInfo.InvariantCulture));
            if (Flag == "t")
                _actions.Append('.').Append(collectionObject.GetObjectType());
        }

        public void AddMoveRecord(int index, int newIndex)
        {
            this.BeginRecord();
            _actions.Append("m.").Append(index.ToString(CultureInfo.InvariantCulture))
                .Append('.').Append(newIndex.ToString(CultureInfo.InvariantCulture));
        }

        public bool IsEmpty()
        {
            return _actions.Length == 0;
        }

        public void Reset()
        {
            _actions.Length = 0;
        }

        public object SaveJournalState()
        {
            return _actions.Length == 0 ? null : _actions.ToString();
        }

        /// <summary>
        /// Replays the saved records on the collection. The journal then holds the loaded records
        /// again, so they are saved once more with any new ones.
        /// </summary>
        public void LoadJournalState(ObjectCollection objectCollection, string state)
        {
            if (string.IsNullOrEmpty(state))
                return;
            IList list = objectCollection;
            foreach (string record in state.Split('_'))
            {
                string[] units = record.Split('.');
                switch (units[0])
                {
                    case "c":
                    case "pc":
                        list.Clear();
                        break;
                    case "t":
                        int index = int.Parse(units[1], CultureInfo.InvariantCulture);
                        ICollectionObject item = this.CreateCollectionObject(objectCollection, units, units[2]);
                        if (item != null)
                            objectCollection.InternalInsert(index, item);
                        break;
                    case "r":
                        int removed = int.Parse(units[1], CultureInfo.InvariantCulture);
                        if (removed >= 0 && removed < list.Count)
                            objectCollection.RemoveAt(removed);
                        break;
                    case "m":
                        int from = int.Parse(units[1], CultureInfo.InvariantCulture);
                        int to = int.Parse(units[2], CultureInfo.InvariantCulture);
                        object moved = list[from];
                        list.RemoveAt(from);
                        list.Insert(to, moved);
                        break;
                }
            }
            _actions.Length = 0;
            _actions.Append(state);
        }

        protected virtual ICollectionObject CreateCollectionObject(ObjectCollection objectCollection, string[] units, string objectType)
        {
            return objectCollection.CreateCollectionObject(objectType);
        }
    }

    /// <summary>
    /// A collection of hierarchical objects (items with child items).
    /// </summary>
    public abstract class HierarchicalObjectCollection : ObjectCollection
    {
        /// <summary>The item whose child items these are (none for the top level).</summary>
        protected internal new HierarchicalUIObject Owner
        {
            get { return base.Owner as HierarchicalUIObject; }
            set { base.Owner = value; }
        }

        public HierarchicalUIObject this[int index]
        {
            get { return (HierarchicalUIObject)this.InnerList[index]; }
            set
            {
                this.RemoveAt(index);
                this.InternalInsert(index, value);
            }
        }

        /// <summary>Items recreated from view state are made by the owning control.</summary>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return this.CreateItem();
        }

        /// <summary>A new item, made by the owning control (none without one).</summary>
        protected internal virtual HierarchicalUIObject CreateItem()
        {
            Infragistics.Web.UI.Framework.Data.HierarchicalDataBoundControlMain control = this.ControlMain as Infragistics.Web.UI.Framework.Data.HierarchicalDataBoundControlMain;
            return control == null ? null : control.CreateItem();
        }
    }

    /// <summary>
    /// A collection object that is a control, so it keeps its state and templates in the control
    /// tree. Its properties live in the control's view state like ObjectBase's.
    /// </summary>
    public abstract class ControlObject : WebControl, IClientState, IObjectBase, ITemplatedObject, IStateManager
    {
        private WebControl _controlMain;
        private TemplateContainer _templateContainer;
        private ITemplate _template;
        private Dictionary<string, object> _clientOnlyProperties;

        protected ControlObject()
        {
        }

        protected ControlObject(bool trackViewState)
        {
            if (trackViewState)
                this.TrackViewState();
        }

        protected internal WebControl ControlMain
        {
            get { return _controlMain; }
            set { _controlMain = value; }
        }

        protected virtual int PropCount
        {
            get { return 0; }
        }

        protected internal virtual string FullAddress
        {
            get { return string.Empty; }
        }

        string IObjectBase.FullAddress
        {
            get { return this.FullAddress; }
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            return ObjectBase.ConvertValue<T>(this.ViewState[key], defaultValue);
        }

        public T GetValue<T>(int index, T defaultValue)
        {
            return this.GetValue<T>(ObjectBase.PositionalKey(index), defaultValue);
        }

        /// <summary>A size kept as its text ("12.5px"); see ConvertToUnit.</summary>
        public Unit GetValue(int index, Unit defaultValue, bool allowEmpty)
        {
            object value = this.ViewState[ObjectBase.PositionalKey(index)];
            if (value is Unit)
                return (Unit)value;
            string text = value as string;
            return text == null ? defaultValue : ConvertToUnit(text, defaultValue, allowEmpty);
        }

        /// <summary>
        /// A size written as text ("200px", "15%"). An empty text is an empty unit when allowEmpty,
        /// else the default; a text that is no size gives the default.
        /// </summary>
        public static Unit ConvertToUnit(string value, Unit defaultValue, bool allowEmpty)
        {
            if (string.IsNullOrEmpty(value))
                return allowEmpty ? Unit.Empty : defaultValue;
            try
            {
                return Unit.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        public void SetValue(string key, object value)
        {
            this.ViewState[key] = value;
        }

        public void SetValue(int index, object value)
        {
            this.SetValue(ObjectBase.PositionalKey(index), value);
        }

        #region View state

        // The owning ObjectCollection saves, loads and tracks its objects' view state.

        bool IStateManager.IsTrackingViewState
        {
            get { return this.IsTrackingViewState; }
        }

        void IStateManager.TrackViewState()
        {
            this.TrackViewState();
        }

        object IStateManager.SaveViewState()
        {
            return this.SaveViewState();
        }

        void IStateManager.LoadViewState(object state)
        {
            this.LoadViewState(state);
        }

        #endregion

        #region Templates

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ITemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }

        protected internal bool HasTemplate
        {
            get { return _templateContainer != null; }
        }

        protected internal TemplateContainer TemplateContainer
        {
            get
            {
                if (_templateContainer == null)
                {
                    _templateContainer = new TemplateContainer(this);
                    this.Controls.Add(_templateContainer);
                }
                return _templateContainer;
            }
        }

        TemplateContainer ITemplatedObject.TemplateContainer
        {
            get { return this.TemplateContainer; }
        }

        bool ITemplatedObject.HasTemplate
        {
            get { return this.HasTemplate; }
        }

        protected internal virtual void ClearTemplate()
        {
            if (_templateContainer != null && _templateContainer.Parent != null)
                _templateContainer.Parent.Controls.Remove(_templateContainer);
            _templateContainer = null;
        }

        #endregion

        #region Client state

        protected virtual void SaveClientProperties()
        {
        }

        /// <summary>A value written with the object's client state under its name.</summary>
        protected void WriteClientOnlyProperty(string name, object value)
        {
            if (_clientOnlyProperties == null)
                _clientOnlyProperties = new Dictionary<string, object>();
            _clientOnlyProperties[name] = value;
        }

        protected virtual void LoadPositionalProperty(int index, object value)
        {
            this.SetValue(index, value);
        }

        protected virtual void LoadOccasionalProperty(string propName, object value)
        {
        }

        void IClientState.LoadClientState(object[] state)
        {
            if (state != null && state.Length > 0)
                ((IClientState)this).LoadClientProperties(state[0] as object[]);
        }

        void IClientState.LoadTransationList(bool defer)
        {
        }

        void IClientState.LoadClientProperties(object[] values)
        {
            if (values == null)
                return;
            if (values.Length > 0)
                ((IClientState)this).LoadPositionalProperties(values[0] as object[]);
            if (values.Length > 1)
                ((IClientState)this).LoadOccasionalProperties(values[1] as Dictionary<string, object>);
        }

        void IClientState.LoadPositionalProperty(int index, object value)
        {
            this.LoadPositionalProperty(index, value);
        }

        void IClientState.LoadPositionalProperties(object[] values)
        {
            if (values == null)
                return;
            for (int i = 0; i < Math.Min(values.Length, this.PropCount); i++)
                this.LoadPositionalProperty(i, values[i]);
        }

        void IClientState.LoadOccasionalProperty(string propName, object value)
        {
            this.LoadOccasionalProperty(propName, value);
        }

        void IClientState.LoadOccasionalProperties(Dictionary<string, object> props)
        {
            if (props == null)
                return;
            foreach (KeyValuePair<string, object> prop in props)
                this.LoadOccasionalProperty(prop.Key, prop.Value);
        }

        void IClientState.WriteClientState(StringBuilder builder)
        {
            _clientOnlyProperties = null;
            this.SaveClientProperties();
            builder.Append("[[[");
            for (int i = 0; i < this.PropCount; i++)
                StateBot.RenderProperty(this.GetValue<object>(i, null), builder, true);
            if (this.PropCount > 0)
                builder.Length--;
            builder.Append("],");
            builder.Append(ObjectBase.Serializer.Serialize(_clientOnlyProperties ?? new Dictionary<string, object>()));
            builder.Append("],[],[],null]");
        }

        void IClientState.SaveClientObjects(ArrayList propertyObjectList)
        {
        }

        void IClientState.SaveClientCollections(ArrayList collectionList)
        {
        }

        int IClientState.LoadClientObjects(object[] objects)
        {
            return 0;
        }

        void IClientState.LoadClientCollections(object[] collections)
        {
        }

        #endregion
    }

    /// <summary>
    /// Display name of a property or behavior, read from the assembly's string table.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private bool _replaced;

        public LocalizedDisplayNameAttribute(string name)
            : base(name)
        {
        }

        public override string DisplayName
        {
            get
            {
                if (!_replaced)
                {
                    _replaced = true;
                    string text = SR.GetString(base.DisplayNameValue);
                    if (!string.IsNullOrEmpty(text))
                        this.DisplayNameValue = text;
                }
                return base.DisplayName;
            }
        }
    }
}

namespace Infragistics.Web.UI
{
    /// <summary>
    /// Names of the design-time assembly, used in designer and editor attributes (the same name
    /// FrameworkAssemblyRef uses).
    /// </summary>
    internal static class AssemblyRef
    {
        internal const string InfragisticsDesign = "Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        internal const string DesignAssemblyRef = InfragisticsDesign;
        internal const string WebDesign = InfragisticsDesign;
    }
}

namespace Infragistics.Web.UI
{
    /// <summary>
    /// Version parts of the design-time assembly's name.
    /// </summary>
    internal static class AssemblyVersion
    {
        internal const string AssemblyPostfix = ".v16.1";
        internal const string Version = "16.1.20161.1000";
        internal const string PublicKey = "7dd5c3163f2cd0cb";
    }
}

namespace Infragistics.Shared
{
    internal static class AssemblyRef
    {
        internal const string Instance = Infragistics.Web.UI.AssemblyRef.InfragisticsDesign;
    }
}

namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>
    /// Per-page collector of the styles 063's controls register: the style sheet links and the
    /// generated CSS rules (the AppStylingManager's CssRegistry). One builder serves a page; it is
    /// kept in the request items. The rules and links are written into the page head, or inline
    /// before the first control that renders when the page has no head.
    /// </summary>
    public class CssBuilder
    {
        private const string ContextKey = "IG_APP_CSS_OUT_AIKIDO";

        private readonly AppStylingManager _asm = new AppStylingManager(null);
        private readonly List<string> _cssLinks = new List<string>();
        private readonly List<string> _autoLinks = new List<string>();
        private Page _page;
        private bool _forceIgStyles;
        private bool _rendered;

        public CssBuilder()
        {
            _asm.EnsureInitialized(null);
        }

        internal AppStylingManager Asm
        {
            get { return _asm; }
        }

        public IEnumerable<string> CssLinks
        {
            get { return _cssLinks; }
        }

        public static CssBuilder GetRuntimeCssBuilder()
        {
            if (HttpContext.Current == null)
                return null;
            CssBuilder[] builders = HttpContext.Current.Items[ContextKey] as CssBuilder[];
            return builders == null || builders.Length == 0 ? null : builders[0];
        }

        public static CssBuilder GetCssBuilder(Control control, bool designMode)
        {
            CssBuilder builder = GetRuntimeCssBuilder();
            if (builder == null)
            {
                builder = new CssBuilder();
                if (HttpContext.Current != null && !designMode)
                    HttpContext.Current.Items[ContextKey] = new CssBuilder[] { builder };
            }
            return builder;
        }

        public bool IsPageCorrect(Page page)
        {
            return _page == null || _page == page;
        }

        public void OnInit(Control control)
        {
            if (control != null && control.Page != null)
                _page = control.Page;
        }

        public void ForceIgStyleCreation(bool force)
        {
            _forceIgStyles |= force;
        }

        public void AddCssLink(string path, bool autoCreate)
        {
            if (string.IsNullOrEmpty(path) || _cssLinks.Contains(path))
                return;
            _cssLinks.Add(path);
            if (autoCreate)
                _autoLinks.Add(path);
        }

        /// <summary>
        /// Puts the links and the generated rules into the page head when the page has one.
        /// </summary>
        public void OnPreRender(Control control)
        {
            Page page = control == null ? null : control.Page;
            if (_rendered || page == null || page.Header == null)
                return;
            _rendered = true;
            page.PreRenderComplete += delegate
            {
                page.Header.Controls.Add(new LiteralControl(this.GetStyleMarkup(page)));
            };
        }

        public void OnRender(Control control, HtmlTextWriter writer)
        {
            Page page = control == null ? null : control.Page;
            if (_rendered)
                return;
            _rendered = true;
            writer.Write(this.GetStyleMarkup(page));
        }

        private string GetStyleMarkup(Page page)
        {
            StringBuilder markup = new StringBuilder();
            foreach (string link in _autoLinks)
            {
                string url = page == null ? link : page.ResolveClientUrl(link);
                markup.Append("<link href=\"").Append(HttpUtility.HtmlAttributeEncode(url)).Append("\" type=\"text/css\" rel=\"stylesheet\" />");
            }
            if (_asm.HasCssRegistry)
                markup.Append(_asm.CssRegistry.GetStyleBlock(page, true));
            return markup.ToString();
        }
    }
}

namespace Infragistics.Web.UI.Framework.Persistence
{
    /// <summary>
    /// Base of the saved settings (ControlData, PropertyData ...): written and read as XML or JSON.
    /// </summary>
    public abstract class PersistenceObject
    {
        public virtual void RegisterTypes(Dictionary<int, Type> typesDictionary)
        {
        }

        private static Type[] ExtraTypes(PersistenceObject data)
        {
            Dictionary<int, Type> types = new Dictionary<int, Type>();
            if (data != null)
                data.RegisterTypes(types);
            return new List<Type>(types.Values).ToArray();
        }

        public string ToXml()
        {
            StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);
            new XmlSerializer(this.GetType(), ExtraTypes(this)).Serialize(writer, this);
            return writer.ToString();
        }

        public string ToJson()
        {
            return new JavaScriptSerializer().Serialize(this);
        }

        public static T FromStream<T>(Stream stream) where T : PersistenceObject
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static T FromXml<T>(string xml) where T : PersistenceObject
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        public static T FromJson<T>(string json) where T : PersistenceObject
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }
    }

    /// <summary>
    /// Saves an object's settings (its public read/write properties of simple types) as
    /// ControlData and loads them back.
    /// </summary>
    public class PersistenceManager
    {
        private static readonly PersistenceManager _instance = new PersistenceManager();

        public static PersistenceManager GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// When true, child objects with no saved settings are left out.
        /// </summary>
        public bool SkipEmptyChild { get; set; } = true;

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Unit);
        }

        public ControlData SaveControlByDefault(object control, string name)
        {
            ControlData data = new ControlData();
            data.ControlId = name;
            data.ControlTypeName = control.GetType().AssemblyQualifiedName;
            foreach (PropertyInfo property in control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0 || !IsSimple(property.PropertyType))
                    continue;
                if (property.IsDefined(typeof(PersistenceIgnoreAttribute), true))
                    continue;
                PropertyData propertyData = new PropertyData();
                propertyData.Name = property.Name;
                object value = property.GetValue(control, null);
                propertyData.Value = value is Unit ? value.ToString() : value;
                data.Properties.Add(propertyData);
            }
            return data;
        }

        /// <summary>The property's value when it is a saved setting (a simple read/write value), else null.</summary>
        public PropertyData SaveProperty(object owner, PropertyDescriptor property)
        {
            if (property.IsReadOnly || !IsSimple(property.PropertyType) || property.Attributes[typeof(PersistenceIgnoreAttribute)] != null)
                return null;
            PropertyData propertyData = new PropertyData();
            propertyData.Name = property.Name;
            object value = property.GetValue(owner);
            propertyData.Value = value is Unit ? value.ToString() : value;
            return propertyData;
        }

        /// <summary>A child object's settings, or null when it has none and SkipEmptyChild is on.</summary>
        public ControlData SaveControl(object control, string id)
        {
            ControlData data = this.SaveControlByDefault(control, id);
            return this.SkipEmptyChild && data.Properties.Count == 0 ? null : data;
        }

        /// <summary>The settings of each item of a collection, as children of one entry.</summary>
        public ControlData SaveCollectionProperty(IEnumerable collection, string name)
        {
            ControlData data = new ControlData();
            data.ControlId = name;
            data.ControlTypeName = collection.GetType().AssemblyQualifiedName;
            int index = 0;
            foreach (object item in collection)
            {
                if (item != null)
                    data.ChildControls.Add(this.SaveControlByDefault(item, index.ToString(CultureInfo.InvariantCulture)));
                index++;
            }
            return data;
        }

        public void LoadControl(object control, ControlData data)
        {
            if (control == null || data == null)
                return;
            foreach (PropertyData propertyData in data.Properties)
            {
                PropertyInfo property = control.GetType().GetProperty(propertyData.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                    continue;
                object value = propertyData.Value;
                if (property.PropertyType == typeof(Unit) && value is string)
                    value = Unit.Parse((string)value, CultureInfo.InvariantCulture);
                else if (property.PropertyType.IsEnum && value != null && !(value is Enum))
                    value = Enum.ToObject(property.PropertyType, value);
                else if (value != null && !property.PropertyType.IsInstanceOfType(value) && value is IConvertible)
                    value = Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);
                property.SetValue(control, value, null);
            }
        }
    }

    /// <summary>
    /// Application level persistence (AppSettings.PersistenceManager), used only when the
    /// "infragistics.web" configuration section turns persistence on.
    /// </summary>
    public class AppPersistenceManager
    {
        private const string SessionKey = "IG_PERSISTENCE_";
        private static readonly AppPersistenceManager _instance = new AppPersistenceManager();

        public static AppPersistenceManager GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Loads the settings saved for the page's persistable controls, and saves them again as the
        /// page unloads. Settings are kept in the session under the page's path.
        /// </summary>
        public void HandlePage(Page page)
        {
            HttpContext context = HttpContext.Current;
            if (page == null || context == null || context.Session == null)
                return;
            string key = SessionKey + page.AppRelativeVirtualPath;
            page.Load += delegate
            {
                PersistenceData saved = context.Session[key] as PersistenceData;
                if (saved == null)
                    return;
                foreach (ControlData controlData in saved.Controls)
                {
                    ISupportPersistence control = page.FindControl(controlData.ControlId) as ISupportPersistence;
                    if (control != null)
                        control.LoadSettings(controlData);
                }
            };
            page.PreRenderComplete += delegate
            {
                PersistenceData data = new PersistenceData();
                this.CollectSettings(page, data);
                context.Session[key] = data;
            };
        }

        private void CollectSettings(Control parent, PersistenceData data)
        {
            foreach (Control control in parent.Controls)
            {
                ISupportPersistence persistable = control as ISupportPersistence;
                if (persistable != null)
                {
                    ControlData controlData = persistable.SaveSettings();
                    controlData.ControlId = control.UniqueID;
                    data.Controls.Add(controlData);
                }
                if (control.HasControls())
                    this.CollectSettings(control, data);
            }
        }
    }
}

namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>
    /// The writer StyleBot renders to at design time (a Visual Studio designer surface, not used by
    /// a running site): a plain HtmlTextWriter.
    /// </summary>
    internal class DesignTimeHtmlTextWriter : HtmlTextWriter
    {
        public DesignTimeHtmlTextWriter(TextWriter writer)
            : base(writer)
        {
        }
    }
}
