/*
 * Gives a framework object a lazily created template container, an attribute collection backed by
 * its own state bag, and one packed integer of client flags. View state is saved as a two-slot
 * array holding the base state and the attribute bag's state, and LoadViewState accepts only that
 * shape. Client flags are packed on first use from defaults that subclasses supply in EnsureFlags,
 * changed one flag at a time through SetValue, and dropped before saving while they still equal
 * those defaults. Templates are instantiated through the control in ControlMain, so it must be
 * assigned before EnsureTemplate does anything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Base class for objects that carry a template, attributes and client side state flags.
    /// </summary>
    public class UIObject : ObjectBase, IUIObject, IObjectBase, IStateManager, IClientState, ITemplatedObject
    {
        #region Member Variables
        /// <summary>
        /// Property slot zero holds the packed flags, which is why PropCount is 1 here and
        /// subclasses number their own property IDs from 1 upward.
        /// </summary>
        private const int FlagsPropID = 0;

        private System.Web.UI.AttributeCollection _attributes;
        private StateBag _attributeState;
        private WebControl _controlMain;
        private TemplateContainer _templateContainer;
        private ITemplate _template;
        /// <summary>
        /// Default flag values supplied by EnsureFlag, keyed by ClientUIFlags; a flag with no entry
        /// packs as false or NotSet.
        /// </summary>
        private Hashtable _flagsHT = new Hashtable();
        /// <summary>
        /// Packed value built from the defaults in _flagsHT, kept so SaveClientProperties can tell
        /// whether Flags still holds only defaults; -1 until the first packing.
        /// </summary>
        private int _defaultFlags = -1;
        #endregion

        #region Constructors
        protected UIObject()
        {
        }

        protected UIObject(bool trackViewState)
            : base(trackViewState)
        {
        }

        protected UIObject(int propCount, bool trackViewState)
            : base(propCount, trackViewState)
        {
        }
        #endregion

        /// <summary>
        /// The control which owns this object.
        /// </summary>
        protected internal WebControl ControlMain
        {
            get
            {
                // Assigned by a collection when the object is added to it, and needed by
                // EnsureTemplate to reach the owning control.
                return _controlMain;
            }
            set
            {
                _controlMain = value;
            }
        }

        #region Templates
        /// <summary>
        /// Returns true if a template container has been created.
        /// </summary>
        protected internal bool HasTemplate
        {
            get
            {
                // Reflects only whether the container exists, and reading TemplateContainer
                // creates it, so that getter turns this true.
                return _templateContainer != null;
            }
        }

        bool ITemplatedObject.HasTemplate
        {
            get
            {
                return HasTemplate;
            }
        }

        /// <summary>
        /// The container that holds the instantiated template.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [System.Web.UI.TemplateContainer(typeof(TemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        protected internal TemplateContainer TemplateContainer
        {
            get
            {
                // Created on first read, so a caller that only wants to look must check
                // HasTemplate first, as FindControl does.
                if (_templateContainer == null)
                {
                    _templateContainer = new TemplateContainer(this);
                }
                return _templateContainer;
            }
            set
            {
                _templateContainer = value;
            }
        }

        TemplateContainer ITemplatedObject.TemplateContainer
        {
            get
            {
                return TemplateContainer;
            }
        }

        /// <summary>
        /// Gets or sets the template of this object.
        /// </summary>
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;
            }
        }

        /// <summary>
        /// Searches the template container for a control with the given id.
        /// </summary>
        public Control FindControl(string id)
        {
            // The HasTemplate check keeps a lookup from creating an empty container as a side
            // effect.
            if (HasTemplate)
            {
                return TemplateContainer.FindControl(id);
            }
            return null;
        }

        /// <summary>
        /// Instantiates the given control as the template of this object.
        /// </summary>
        public void EnsureTemplate(Control control)
        {
            // Does nothing unless ControlMain implements IControlMain; the actual work is
            // delegated to that control's RunBot.
            if (ControlMain is IControlMain)
            {
                ((IControlMain)ControlMain).RunBot.InstantiateTemplate((ITemplatedObject)this, control);
            }
        }

        /// <summary>
        /// Instantiates the template of this object.
        /// </summary>
        public void EnsureTemplate()
        {
            // Nothing happens while Template is null or ControlMain does not implement
            // IControlMain.
            if (ControlMain is IControlMain && _template != null)
            {
                ((IControlMain)ControlMain).RunBot.InstantiateTemplate((IUIObject)this, _template);
            }
        }

        protected internal virtual void ClearTemplate()
        {
            // Detaches the container from its parent's Controls before dropping the reference, so
            // the old container stops being part of that tree; afterwards HasTemplate is false.
            if (HasTemplate && TemplateContainer.Parent != null)
            {
                TemplateContainer.Parent.Controls.Remove(TemplateContainer);
            }
            _templateContainer = null;
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Gets the collection of arbitrary attributes of this object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Web.UI.AttributeCollection Attributes
        {
            get
            {
                if (_attributes == null)
                {
                    if (_attributeState == null)
                    {
                        // The bag is created once and is tracked at once if this object is already
                        // tracking. If it is created before tracking starts, TrackViewState picks
                        // it up later.
                        _attributeState = new StateBag(true);
                        if (IsTrackingViewState)
                        {
                            ((IStateManager)_attributeState).TrackViewState();
                        }
                    }
                    _attributes = new System.Web.UI.AttributeCollection(_attributeState);
                }
                return _attributes;
            }
        }

        /// <summary>
        /// Returns true if the attributes collection has been created.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAttributes
        {
            get
            {
                return _attributes != null;
            }
        }
        #endregion

        #region ViewState
        public override bool IsDirty()
        {
            // Any attribute at all marks the object dirty, even when no base property changed.
            if (HasAttributes && Attributes.Count > 0)
            {
                return true;
            }
            return base.IsDirty();
        }

        protected override object SaveViewState()
        {
            object[] state = null;
            object baseState = base.SaveViewState();
            // Returns null when there is no base state and no attribute bag. Otherwise the result
            // always has two slots, and slot 1 stays null until Attributes has been read.
            if (baseState != null || HasAttributes)
            {
                state = new object[2];
                state[0] = baseState;
                if (HasAttributes)
                {
                    state[1] = ((IStateManager)_attributeState).SaveViewState();
                }
            }
            return state;
        }

        void IStateManager.TrackViewState()
        {
            TrackViewState();
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = null;
            if (savedState != null)
            {
                state = (object[])savedState;
                // Any other shape is rejected, because SaveViewState always writes exactly two
                // slots.
                if (state.Length != 2)
                {
                    throw new ArgumentException(SR.GetString("InvalidViewState"));
                }
                base.LoadViewState(state[0]);
                // Reading Attributes creates _attributeState when it is missing, so the bag exists
                // before the cast below loads into it.
                if (state[1] != null && Attributes != null)
                {
                    ((IStateManager)_attributeState).LoadViewState(state[1]);
                }
            }
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            // Only an already created bag is tracked here; a bag created later is tracked by the
            // Attributes getter instead.
            if (HasAttributes)
            {
                ((IStateManager)_attributeState).TrackViewState();
            }
        }
        #endregion

        #region Client Flags
        protected override void SaveClientProperties()
        {
            PrivateEnsureFlags();
            // Example: the defaults pack to some value D, so Flags and _defaultFlags both equal D.
            // If no SetValue changed anything, or a flag was set back to its default, Flags is
            // reset to -1 and nothing is saved. Any real change makes Flags differ from D, so it
            // is kept.
            if (_defaultFlags == Flags)
            {
                Flags = -1;
            }
            base.SaveClientProperties();
        }

        /// <summary>
        /// The packed client side state flags, -1 when not set.
        /// </summary>
        protected int Flags
        {
            get
            {
                return GetValue(FlagsPropID, -1);
            }
            set
            {
                // -1 means unset, so it clears the slot instead of storing -1.
                if (value == -1)
                {
                    SetValue(FlagsPropID, null);
                    return;
                }
                SetValue(FlagsPropID, value);
            }
        }

        private bool GetBoolFlag(ClientUIFlags flag)
        {
            // The stored default must be a bool for the flags read here, or the cast fails.
            object value = _flagsHT[flag];
            if (value == null)
            {
                return false;
            }
            return (bool)value;
        }

        private DefaultableBoolean GetDBFlag(ClientUIFlags flag)
        {
            // The stored default must be a DefaultableBoolean for the flags read here, or the cast
            // fails.
            object value = _flagsHT[flag];
            if (value == null)
            {
                return DefaultableBoolean.NotSet;
            }
            return (DefaultableBoolean)value;
        }

        private void PrivateEnsureFlags()
        {
            // Packing happens only while Flags is unset, so values that are already set or loaded
            // are never overwritten by defaults.
            if (Flags == -1)
            {
                // Subclasses fill _flagsHT here through EnsureFlag before the twelve flags are
                // packed into one integer, which becomes both the current and the default value.
                EnsureFlags();
                _defaultFlags = Flags = StateBot.CalculateFlags(
                    GetDBFlag(ClientUIFlags.Visible),
                    GetDBFlag(ClientUIFlags.Enabled),
                    GetDBFlag(ClientUIFlags.Selectable),
                    GetBoolFlag(ClientUIFlags.Selected),
                    GetDBFlag(ClientUIFlags.Hoverable),
                    GetBoolFlag(ClientUIFlags.Hovered),
                    GetDBFlag(ClientUIFlags.Editable),
                    GetDBFlag(ClientUIFlags.Focusable),
                    GetBoolFlag(ClientUIFlags.Focused),
                    GetDBFlag(ClientUIFlags.Draggable),
                    GetDBFlag(ClientUIFlags.Droppable),
                    GetDBFlag(ClientUIFlags.KBNavigable));
            }
        }

        /// <summary>
        /// Override to supply the default values of the client flags through EnsureFlag.
        /// </summary>
        protected virtual void EnsureFlags()
        {
        }

        protected void EnsureFlag(ClientUIFlags flag, object val)
        {
            _flagsHT[flag] = val;
        }

        protected bool GetValue(ClientUIFlags flag, bool defaultVal, ClientUIFlagType flagType)
        {
            // An unpacked Flags means no flag has been set or computed yet, so the caller's
            // default is returned without packing anything.
            if (Flags == -1)
            {
                return defaultVal;
            }
            if (flagType == ClientUIFlagType.Bool)
            {
                return StateBot.CheckBoolFlag(Flags, flag);
            }
            // A tri-state flag left NotSet also falls back to the caller's default; True and False
            // are returned as they are.
            DefaultableBoolean value = StateBot.CheckFlag(Flags, flag);
            if (value == DefaultableBoolean.NotSet)
            {
                return defaultVal;
            }
            return value == DefaultableBoolean.True;
        }

        protected void SetValue(ClientUIFlags flag, DefaultableBoolean value)
        {
            // The flags must be packed first so the subtraction below works on real defaults and
            // not on -1.
            PrivateEnsureFlags();
            // The flag's current contribution is removed before the new value's contribution is
            // added, leaving every other flag in the packed value unchanged. Reversing the order
            // would read the flag's new value and not its old one.
            Flags -= StateBot.CheckFlagValueDB(Flags, flag);
            Flags += StateBot.CalculateFlag(flag, value);
        }

        protected void SetValue(ClientUIFlags flag, bool value)
        {
            PrivateEnsureFlags();
            // Same subtract-then-add update as above, for two-state flags.
            Flags -= StateBot.CheckFlagValueBool(Flags, flag);
            Flags += StateBot.CalculateFlag(flag, value);
        }
        #endregion

        string IObjectBase.FullAddress
        {
            get
            {
                // Exposes the protected FullAddress through the interface; subclasses override it,
                // for example with a collection index or a dotted path of indexes.
                return FullAddress;
            }
        }

        protected override int PropCount
        {
            get { return 1; }
        }
    }
}
