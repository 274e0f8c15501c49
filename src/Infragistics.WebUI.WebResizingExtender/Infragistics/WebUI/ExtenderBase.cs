using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections;
using System.Reflection;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI
{
    /// <summary>
    /// Base extender class.
    /// </summary>
    public abstract class ExtenderBase : ExtenderControl
    {
        /// <summary>
        /// These keys are both view state keys and the property names sent to the client behavior,
        /// so renaming one breaks the client side as well.
        /// </summary>
        private const string TargetHtmlElementIDID = "targetHtmlElementID";
        private const string EnabledID = "enabled";
        private const string StateIDID = "stateID";
        private const string StateValueID = "stateValue";

        /// <summary>
        /// Holds the resolved target element ID computed in OnPreRender; it stays empty until then,
        /// so descriptors built earlier carry no target element.
        /// </summary>
        private string targetID = string.Empty;

        /// <summary>
        /// Specifies whether the extender requires client state.
        /// </summary>
        protected bool RequireClientState;

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ExtenderBase_P_TargetHtmlElementID")]
        [DefaultValue("")]
        /// <summary>
        /// Gets/sets the ID of the hidden element where the result of the extender would be serilized.
        /// </summary>
        public string TargetHtmlElementID
        {
            get
            {
                // Any value of a type other than string, including a missing entry, reads as
                // empty.
                object stored = this.ViewState[TargetHtmlElementIDID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[TargetHtmlElementIDID] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ExtenderBase_P_Enabled")]
        [DefaultValue(true)]
        /// <summary>
        /// Gets/sets a value indicating whether the extender is to be applied.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                object stored = this.ViewState[EnabledID];
                return stored is bool ? (bool)stored : true;
            }
            set
            {
                this.ViewState[EnabledID] = value;
            }
        }

        /// <summary>
        /// Falls back to the generated field ID until OnPreRender records a different ID actually
        /// assigned to the hidden field.
        /// </summary>
        private string StateID
        {
            get
            {
                object stored = this.ViewState[StateIDID];
                return stored is string ? ((string)stored) : GetStateFieldID();
            }
            set
            {
                this.ViewState[StateIDID] = value;
            }
        }

        private string GetStateFieldID()
        {
            return this.ClientID + "_state";
        }

        /// <summary>
        /// Gets an enumeration of script descriptor objects. Each descriptor specifies a behavior to create on the client.
        /// </summary>
        /// <param name="targetControl">The control that the behavior is being applied to</param>
        /// <returns>An enumeration of zero or more script behavior descriptors. These descriptors will be used to generate initialization script that is emitted to the client.</returns>
        protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors(Control targetControl)
        {
            // When disabled, a single null is yielded instead of an empty sequence, so callers see
            // one null descriptor.
            if (this.Enabled)
            {

                ScriptBehaviorDescriptor descriptor = this.GetExtenderScriptDescriptor(targetControl);
                if (descriptor != null)
                {
                    yield return descriptor;
                }
            }
            else
            {
                yield return null;
            }

            yield break;
        }

        /// <summary>
        /// Gets the list of static script references for this control.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<ScriptReference> GetScriptReferences()
        {
            // The base script is always yielded first when enabled, so the extender script that
            // depends on it loads after it.
            if (this.Enabled)
            {
                yield return new ScriptReference() 
                { 
                    Assembly = this.GetType().Assembly.FullName, 
                    Name = AssemblyRef.BaseJS 
                };

                ScriptReference sRef = this.GetExtenderScriptReference();
                if (sRef != null)
                {
                    yield return sRef;
                }
            }
            else
            {
                // As with descriptors, a disabled extender yields one null reference rather than
                // nothing.
                yield return null;
            }
            yield break;
        }

        /// <summary>
        /// Gets teh serverside behavior for this extender.
        /// </summary>
        /// <param name="targetControl">The target control</param>
        /// <returns>The behavior script descriptor</returns>
        protected virtual ScriptBehaviorDescriptor GetExtenderScriptDescriptor(Control targetControl)
        {
            return null;
        }

        /// <summary>
        /// Empty or null strings are left out of the descriptor, so the client keeps its own
        /// default for them.
        /// </summary>
        internal void AddProperty(ScriptBehaviorDescriptor descriptor, string propID, string val)
        {
            if (val != null && val.Length > 0)
            {
                descriptor.AddProperty(propID, val);
            }
        }

        /// <summary>
        /// Values equal to the default are omitted; for example MaximumWidth 10000 sends nothing,
        /// while 9999 sends maximumWidth 9999.
        /// </summary>
        internal void AddProperty(ScriptBehaviorDescriptor descriptor, string propID, int val, int def)
        {
            if (val != def)
            {
                descriptor.AddProperty(propID, val);
            }
        }

        internal void AddBaseProperties(ScriptBehaviorDescriptor descriptor)
        {
            AddProperty(descriptor, TargetHtmlElementIDID, this.targetID);
            // State ID and value go to the client only for extenders that keep client state, such
            // as the resizing extender.
            if (RequireClientState)
            {
                AddProperty(descriptor, StateIDID, this.StateID);
                AddProperty(descriptor, StateValueID, this.StateValue);
            }
        }

        /// <summary>
        /// Gets the static script reference for the client side part of the extender.
        /// </summary>
        /// <returns></returns>
        protected virtual ScriptReference GetExtenderScriptReference()
        {
            return null;
        }

        /// <summary>
        /// Gets/Sets the client state string.
        /// </summary>
        protected string StateValue
        {
            get
            {
                object stored = this.ViewState[StateValueID];
                return stored is string ? ((string)stored) : string.Empty;
            }
            set
            {
                this.ViewState[StateValueID] = value;
            }
        }

        /// <summary>
        /// Reads the posted hidden state field; returns null on a first request, without a page, or
        /// when reading the form throws.
        /// </summary>
        internal string GetStateValueFromForm()
        {
            Page page = this.Page;
            if (page != null)
            {
                try
                {
                    // Request is only touched on postback, so a first request never reads the
                    // form.
                    HttpRequest request = page.IsPostBack ? page.Request : null;
                    if (request != null)
                    {
                        // The hidden field is posted under its unique name, which carries the same
                        // naming container prefix as this extender.
                        string uniqueID = this.UniqueID;
                        return request.Form[uniqueID.Substring(0, uniqueID.LastIndexOf(this.IdSeparator) + 1) + this.StateID];
                    }
                }
                catch (Exception)
                {
                    // Most likely, the form could not be parsed.
                }
            }
            return null;
        }

        /// <summary>
        /// OnInit override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            string state = this.GetStateValueFromForm();
            // Posted values of two characters or fewer are ignored and the view state value is
            // kept; for example "5,6" is taken but ",5" is not.
            if (state != null && state.Length > 2)
            {
                this.StateValue = state;
            }
            // State is taken before base initialization so properties read during init already see
            // the posted size.
            base.OnInit(e);
        }

        /// <summary>
        /// OnPreRender override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            string targetID = this.TargetHtmlElementID;

            // A target ID containing "{0}" is a format pattern filled with the client ID of the
            // target control, e.g. "{0}_size" becomes "Panel1_size".
            if (targetID.Length > 0 &&
                targetID.IndexOf("{0}") >= 0)
            {
                string tc = this.TargetControlID;
                Control targetControl = FindControl(tc);
                if (targetControl != null)
                {
                    tc = targetControl.ClientID;
                }
                else
                {
#pragma warning disable 0618
                    // When the target control cannot be found, its ID is turned into a
                    // client-style ID by replacing '$' and ':' with '_'.
                    tc = tc.Replace('$', '_').Replace(':', '_');
#pragma warning restore 0618
                }
                targetID = string.Format(targetID, tc);
            }
            // Stored before base.OnPreRender so the descriptor built during registration uses the
            // resolved ID.
            this.targetID = targetID;

            base.OnPreRender(e);

            if (!this.Enabled || !RequireClientState)
            {
                return;
            }

            // The hidden field is created on every render so the client can write the current
            // state back on the next postback.
            HiddenField stateField = new HiddenField();
            string stateFieldID = this.GetStateFieldID();

            stateField.ID = stateFieldID;
            this.Controls.Add(stateField);

            // If naming changed the assigned ID, it is remembered so the next postback reads the
            // form under the right key.
            if (!stateFieldID.Equals(stateField.ID))
            {
                this.StateID = stateField.ID;
            }

            stateField.Value = this.StateValue;
        }
    }
}
