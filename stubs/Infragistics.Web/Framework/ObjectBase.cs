// Stand-in (stubs/Infragistics.Web): the property and state base of 063's objects, written from
// what 063's subclasses call and override.
//
// Properties live in one StateBag: named ones under their name, positional ("boosted") ones under
// "#<index>". Both are saved in view state. The positional ones, slots 0 to PropCount - 1, are
// also written to the browser in the control's client state field and read back from it on a
// postback. The client state of one object is a JSON array:
//   [ [[positional values], {client-only properties}], [states of child objects],
//     [collections: {item address: [[positional values], {client-only properties}]}], additional,
//     {changes: positional index or property name: new value},
//     [per collection: {transaction id: [item address, property index or name, new value]}] ]
// The values come back as they were written; the changes are what the browser did, applied
// through LoadPositionalProperty / LoadOccasionalProperty (where objects raise their events), and
// the collection transactions through LoadClientCollectionsTransactionList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework
{
    public abstract class ObjectBase : IStateManager, IClientState, ICloneable
    {
        private StateBag _viewState;
        private bool _tracking;
        private Dictionary<string, object> _clientOnlyProperties;
        private object[] _clientCollections;
        private object _additionalClientState;
        private Dictionary<string, object> _clientChanges;
        private object[] _collectionTransactions;

        protected ObjectBase()
        {
        }

        protected ObjectBase(bool trackViewState)
        {
            if (trackViewState)
                this.TrackViewState();
        }

        protected ObjectBase(int propCount, bool trackViewState)
            : this(trackViewState)
        {
        }

        /// <summary>
        /// Number of positional properties sent to the browser.
        /// </summary>
        protected virtual int PropCount
        {
            get { return 0; }
        }

        #region Property storage

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
                if (_viewState == null)
                {
                    _viewState = new StateBag();
                    if (_tracking)
                        ((IStateManager)_viewState).TrackViewState();
                }
                return _viewState;
            }
        }

        internal static string PositionalKey(int index)
        {
            return "#" + index.ToString(CultureInfo.InvariantCulture);
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            if (_viewState == null)
                return defaultValue;
            return ConvertValue<T>(_viewState[key], defaultValue);
        }

        public T GetValue<T>(int index, T defaultValue)
        {
            return GetValue<T>(PositionalKey(index), defaultValue);
        }

        /// <summary>The raw stored value (as posted or set), or the default.</summary>
        public object GetValue(string key, object defaultValue)
        {
            return GetValue<object>(key, defaultValue);
        }

        public object GetValue(int index, object defaultValue)
        {
            return GetValue<object>(PositionalKey(index), defaultValue);
        }

        /// <summary>A size kept as a unit or as its text ("12.5px"); see ControlObject.ConvertToUnit.</summary>
        public Unit GetValue(int index, Unit defaultValue, bool allowEmpty)
        {
            object value = this.GetValue<object>(index, null);
            if (value is Unit)
                return (Unit)value;
            string text = value as string;
            return text == null ? defaultValue : ControlObject.ConvertToUnit(text, defaultValue, allowEmpty);
        }

        public void SetValue(string key, object value)
        {
            // A null value removes the entry, so the default applies again; the removal is saved
            // too, through a dirty null entry when tracking.
            if (value == null)
            {
                if (_viewState != null && _viewState[key] != null)
                {
                    if (_tracking)
                        ViewState[key] = null;
                    else
                        ViewState.Remove(key);
                }
                return;
            }
            ViewState[key] = value;
            this.OnPropertyChange(key, value);
        }

        public void SetValue(int index, object value)
        {
            SetValue(PositionalKey(index), value);
        }

        public void SetValue<T>(string key, T value)
        {
            SetValue(key, (object)value);
        }

        public void SetValue<T>(int index, T value)
        {
            SetValue(PositionalKey(index), (object)value);
        }

        /// <summary>
        /// Sets the value; the default value is not stored, so the property reads as unset.
        /// </summary>
        public void SetValue(string key, object value, object defaultValue)
        {
            SetValue(key, object.Equals(value, defaultValue) ? null : value);
        }

        public void SetValue(int index, object value, object defaultValue)
        {
            SetValue(PositionalKey(index), value, defaultValue);
        }

        public bool HasValue(string key)
        {
            return _viewState != null && _viewState[key] != null;
        }

        public bool HasValue(int index)
        {
            return HasValue(PositionalKey(index));
        }

        /// <summary>
        /// Values posted by the browser come back as JSON types (int, string, dictionaries); they
        /// are turned into the type the caller asks for. A value that cannot be turned gives the
        /// default.
        /// </summary>
        internal static T ConvertValue<T>(object value, T defaultValue)
        {
            if (value == null)
                return defaultValue;
            if (value is T)
                return (T)value;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (target.IsEnum)
                {
                    if (value is string)
                        return (T)Enum.Parse(target, (string)value, true);
                    return (T)Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }
                if (target == typeof(Unit))
                    return (T)(object)Unit.Parse(value.ToString(), CultureInfo.InvariantCulture);
                if (target == typeof(object[]) && value is ArrayList)
                    return (T)(object)((ArrayList)value).ToArray();
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                    return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentException)
            {
            }
            return defaultValue;
        }

        #endregion

        #region Object members

        /// <summary>
        /// Called after a property is set.
        /// </summary>
        protected virtual void OnPropertyChange(string id, object value)
        {
        }

        protected internal virtual string FullAddress
        {
            get { return string.Empty; }
        }

        [Browsable(false)]
        public virtual bool IsEmpty
        {
            get { return _viewState == null || _viewState.Count == 0; }
        }

        public virtual bool IsDirty()
        {
            if (_viewState == null)
                return false;
            foreach (string key in _viewState.Keys)
            {
                if (_viewState.IsItemDirty(key))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Marks every stored value dirty, so the whole object is saved and not only its changes.
        /// </summary>
        public void SetDirty()
        {
            if (_viewState != null)
                _viewState.SetDirty(true);
        }

        internal virtual void Reset()
        {
            if (_viewState != null)
                _viewState.Clear();
        }

        /// <summary>
        /// Copies every stored value onto the other object.
        /// </summary>
        public virtual void CopyTo(ObjectBase obj)
        {
            if (obj == null || _viewState == null)
                return;
            foreach (string key in _viewState.Keys)
            {
                obj.SetValue(key, _viewState[key]);
            }
        }

        public virtual object Clone()
        {
            ObjectBase copy = (ObjectBase)Activator.CreateInstance(this.GetType(), true);
            this.CopyTo(copy);
            return copy;
        }

        #endregion

        #region View state

        /// <summary>
        /// Whether the object holds any stored value; an object that holds none is empty
        /// whatever its defaults say.
        /// </summary>
        protected bool IsDataPossible
        {
            get { return _viewState != null && _viewState.Count > 0; }
        }

        protected bool IsTrackingViewState
        {
            get { return _tracking; }
        }

        protected virtual object SaveViewState()
        {
            if (_viewState == null)
                return null;
            return ((IStateManager)_viewState).SaveViewState();
        }

        protected virtual void LoadViewState(object savedState)
        {
            if (savedState != null)
                ((IStateManager)ViewState).LoadViewState(savedState);
        }

        protected virtual void TrackViewState()
        {
            _tracking = true;
            if (_viewState != null)
                ((IStateManager)_viewState).TrackViewState();
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }

        object IStateManager.SaveViewState()
        {
            return SaveViewState();
        }

        void IStateManager.LoadViewState(object state)
        {
            LoadViewState(state);
        }

        void IStateManager.TrackViewState()
        {
            TrackViewState();
        }

        #endregion

        #region Client state: writing

        /// <summary>
        /// Called before the client state is written: derived objects set their positional
        /// values here and add client-only ones through WriteClientOnlyProperty.
        /// </summary>
        protected virtual void SaveClientProperties()
        {
        }

        protected void WriteClientOnlyProperty(string name, object value)
        {
            if (_clientOnlyProperties == null)
                _clientOnlyProperties = new Dictionary<string, object>();
            _clientOnlyProperties[name] = value;
        }

        /// <summary>
        /// Adds the child objects (IClientState) whose states follow this object's own.
        /// </summary>
        protected virtual void SaveClientObjects(ArrayList propertyObjectList)
        {
        }

        /// <summary>
        /// Adds the collections (enumerations of IClientState items) sent with this object.
        /// </summary>
        protected virtual void SaveClientCollections(ArrayList collectionList)
        {
        }

        protected virtual void WriteClientState(StringBuilder builder)
        {
            _clientOnlyProperties = null;
            this.SaveClientProperties();
            builder.Append('[');
            this.WriteClientProperties(builder);
            builder.Append(',');
            ArrayList objects = new ArrayList();
            this.SaveClientObjects(objects);
            this.WriteClientObjects(builder, objects);
            builder.Append(',');
            ArrayList collections = new ArrayList();
            this.SaveClientCollections(collections);
            this.WriteClientCollections(builder, collections);
            builder.Append(",null,{},[");
            for (int i = 0; i < collections.Count; i++)
                builder.Append(i == 0 ? "{}" : ",{}");
            builder.Append("]]");
        }

        /// <summary>
        /// Writes the states of the objects as a JSON array.
        /// </summary>
        protected void WriteClientObjects(StringBuilder builder, ArrayList objects)
        {
            builder.Append('[');
            for (int i = 0; i < objects.Count; i++)
            {
                if (i > 0)
                    builder.Append(',');
                IClientState child = objects[i] as IClientState;
                if (child == null)
                    builder.Append("null");
                else
                    child.WriteClientState(builder);
            }
            builder.Append(']');
        }

        /// <summary>
        /// Writes [positional values, {client-only properties}].
        /// </summary>
        protected virtual void WriteClientProperties(StringBuilder builder)
        {
            builder.Append("[[");
            int count = this.PropCount;
            for (int i = 0; i < count; i++)
            {
                StateBot.RenderProperty(this.GetValue<object>(i, null), builder, true);
            }
            if (count > 0)
                builder.Length--;
            builder.Append("],");
            builder.Append(Serializer.Serialize(_clientOnlyProperties ?? new Dictionary<string, object>()));
            this.WriteAdditionalClientProperties(builder);
            builder.Append(']');
        }

        /// <summary>
        /// Appends further elements (",...") after the positional and client-only values.
        /// </summary>
        protected virtual void WriteAdditionalClientProperties(StringBuilder builder)
        {
        }

        protected virtual void WriteClientCollections(StringBuilder builder, ArrayList collections)
        {
            builder.Append('[');
            for (int i = 0; i < collections.Count; i++)
            {
                if (i > 0)
                    builder.Append(',');
                builder.Append('{');
                int index = 0;
                bool first = true;
                IEnumerable items = collections[i] as IEnumerable;
                if (items != null)
                {
                    foreach (object item in items)
                    {
                        ObjectBase objectItem = item as ObjectBase;
                        string address = objectItem != null && objectItem.FullAddress.Length > 0 ? objectItem.FullAddress : index.ToString(CultureInfo.InvariantCulture);
                        index++;
                        if (!first)
                            builder.Append(',');
                        first = false;
                        builder.Append(Serializer.Serialize(address)).Append(':');
                        if (objectItem != null)
                        {
                            objectItem._clientOnlyProperties = null;
                            objectItem.SaveClientProperties();
                            objectItem.WriteClientProperties(builder);
                        }
                        else
                            builder.Append("null");
                    }
                }
                builder.Append('}');
            }
            builder.Append(']');
        }

        internal static JavaScriptSerializer Serializer
        {
            get
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = int.MaxValue;
                return serializer;
            }
        }

        #endregion

        #region Client state: reading

        protected object[] CollectionData
        {
            get { return _clientCollections; }
        }

        protected object AdditionalClientState
        {
            get { return _additionalClientState; }
        }

        /// <summary>
        /// Loads a posted state written by WriteClientState. The changes are applied to the
        /// object's own properties at once; LoadTransationList then lets the object act on them.
        /// </summary>
        protected virtual void LoadClientState(object[] state)
        {
            if (state == null)
                return;
            if (state.Length > 0)
                this.LoadClientProperties(state[0] as object[]);
            if (state.Length > 1 && state[1] is object[])
                this.LoadClientObjects((object[])state[1]);
            if (state.Length > 2 && state[2] is object[])
            {
                _clientCollections = (object[])state[2];
                if (!this.DelayLoadingClientCollections)
                    this.LoadClientCollections(_clientCollections);
            }
            if (state.Length > 3 && state[3] != null)
            {
                _additionalClientState = state[3];
                this.LoadAdditionalClientState(state[3]);
            }
            if (state.Length > 4)
                _clientChanges = state[4] as Dictionary<string, object>;
            if (state.Length > 5)
                _collectionTransactions = state[5] as object[];
        }

        /// <summary>
        /// The posted changes: [property changes, collection transactions], or null when none came.
        /// </summary>
        protected object[] TransactionLists
        {
            get { return _clientChanges == null && _collectionTransactions == null ? null : new object[] { _clientChanges, _collectionTransactions }; }
        }

        /// <summary>
        /// Takes back the values written with the state: positional values are stored as they
        /// are, client-only ones go to LoadOccasionalProperties.
        /// </summary>
        protected virtual void LoadClientProperties(object[] values)
        {
            if (values == null)
                return;
            object[] positional = values.Length > 0 ? values[0] as object[] : null;
            if (positional != null)
            {
                int count = Math.Min(positional.Length, this.PropCount);
                for (int i = 0; i < count; i++)
                    this.SetValue(i, positional[i]);
            }
            if (values.Length > 1)
                this.LoadOccasionalProperties(values[1] as Dictionary<string, object>);
        }

        protected virtual void LoadPositionalProperties(object[] values)
        {
            if (values == null)
                return;
            int count = Math.Min(values.Length, this.PropCount);
            for (int i = 0; i < count; i++)
            {
                this.LoadPositionalProperty(i, values[i]);
            }
        }

        protected virtual void LoadPositionalProperty(int index, object value)
        {
            this.SetValue(index, value);
        }

        protected virtual void LoadOccasionalProperties(Dictionary<string, object> props)
        {
            if (props == null)
                return;
            foreach (KeyValuePair<string, object> prop in props)
            {
                this.LoadOccasionalProperty(prop.Key, prop.Value);
            }
        }

        protected virtual void LoadOccasionalProperty(string propName, object value)
        {
        }

        /// <summary>
        /// Hands the child objects their states, in the order SaveClientObjects lists them, and
        /// returns the number of states used. Each class loads the children it added itself, after
        /// its base class: this class adds none.
        /// </summary>
        protected virtual int LoadClientObjects(object[] objects)
        {
            return 0;
        }

        protected virtual void LoadClientCollections(object[] collections)
        {
        }

        /// <summary>
        /// When true, the posted collections are loaded with the changes instead of with the state.
        /// </summary>
        protected virtual bool DelayLoadingClientCollections
        {
            get { return false; }
        }

        protected virtual void LoadAdditionalClientState(object state)
        {
        }

        /// <summary>
        /// Applies the changes the browser made: a numeric key names a positional property, any
        /// other key a client-only one.
        /// </summary>
        protected virtual void LoadClientPropsTransactionList(Dictionary<string, object> list)
        {
            if (list == null)
                return;
            foreach (KeyValuePair<string, object> change in list)
            {
                int index;
                if (int.TryParse(change.Key, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                    this.LoadPositionalProperty(index, change.Value);
                else
                    this.LoadOccasionalProperty(change.Key, change.Value);
            }
        }

        /// <summary>
        /// Lets the child objects act on their posted changes; classes that add children do it.
        /// </summary>
        protected virtual void LoadClientObjectsTransactionList()
        {
        }

        protected virtual void LoadClientCollectionsTransactionList(object[] collections)
        {
        }

        protected virtual void LoadTransactionList(bool defer)
        {
            this.LoadClientPropsTransactionList(_clientChanges ?? new Dictionary<string, object>());
            this.LoadClientObjectsTransactionList();
            if (_clientCollections != null)
            {
                if (this.DelayLoadingClientCollections)
                    this.LoadClientCollections(_clientCollections);
                this.LoadClientCollectionsTransactionList(_collectionTransactions ?? new object[_clientCollections.Length]);
            }
        }

        #endregion

        #region IClientState

        void IClientState.LoadClientState(object[] state)
        {
            LoadClientState(state);
        }

        void IClientState.LoadTransationList(bool defer)
        {
            LoadTransactionList(defer);
        }

        void IClientState.LoadClientProperties(object[] values)
        {
            LoadClientProperties(values);
        }

        void IClientState.LoadPositionalProperty(int index, object value)
        {
            LoadPositionalProperty(index, value);
        }

        void IClientState.LoadPositionalProperties(object[] values)
        {
            LoadPositionalProperties(values);
        }

        void IClientState.LoadOccasionalProperty(string propName, object value)
        {
            LoadOccasionalProperty(propName, value);
        }

        void IClientState.LoadOccasionalProperties(Dictionary<string, object> props)
        {
            LoadOccasionalProperties(props);
        }

        void IClientState.WriteClientState(StringBuilder builder)
        {
            WriteClientState(builder);
        }

        void IClientState.SaveClientObjects(ArrayList propertyObjectList)
        {
            SaveClientObjects(propertyObjectList);
        }

        void IClientState.SaveClientCollections(ArrayList collectionList)
        {
            SaveClientCollections(collectionList);
        }

        int IClientState.LoadClientObjects(object[] objects)
        {
            return LoadClientObjects(objects);
        }

        void IClientState.LoadClientCollections(object[] collections)
        {
            LoadClientCollections(collections);
        }

        #endregion
    }
}
