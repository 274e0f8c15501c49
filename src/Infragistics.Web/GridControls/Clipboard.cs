/*
 * Configures copy, cut and paste for the grid, and holds no server-side copy logic of its own: it
 * only stores options and passes them to a client script. Each boolean option sits in the base
 * class's value store under a short key. The read supplies a default, so an option that was never
 * set reads as that default. SaveClientProperties writes the options under separate client names,
 * together with two localized error messages. RegisterScripts appends the clipboard script to the
 * list that the grid's behavior collection hands to each behavior it contains.
 */
namespace Infragistics.Web.UI.GridControls
{
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Collections.Generic;
    using Infragistics.Web.UI;
    using Infragistics.Web.UI.Framework;
    using Infragistics.Web.UI.GridControls.DataSelectionStrategy;
    

    /// <summary>
    /// Controls the copy/paste operation for grid.
    /// </summary>
    [LocalizedDisplayName("BHVR_Clipboard")]
    [LocalizedDescription("BHVRD_Clipboard")]
    [BandLevelSupport(false)]
    public class Clipboard : GridBehavior, IHierarchicalBehavior
    {
        #region Members

        /// <summary>
        /// The Name property returns this constant, so it is the string that identifies this
        /// behavior among the others in the collection.
        /// </summary>
        internal const string BehaviorName = "Clipboard";

        /// <summary>
        /// Keys into the base value store shared by GetValue and SetValue; renaming one means state
        /// saved under the old key is no longer read back.
        /// </summary>
        private const string COPYMODE = "P0";
        private const string CUTMODE = "P1";
        private const string PASTEMODE = "P2";
        private const string COPYFORMATTED = "P3";
        private const string IGNOREHIDDEN = "P4";
        private const string ADDNEWROWPASTING = "P5";
        private const string COPYSELECTEDCOLUMNHEADER = "P6";
        #endregion //Members

        #region Base class overrides

        /// <summary>
        /// Both lifecycle hooks are empty on purpose, so loading or unloading this behavior does no
        /// server-side setup or cleanup.
        /// </summary>
        protected override void OnLoad() { }

        protected override void OnUnload() { }

        /// <summary>
        /// Gets the name of the behavior.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                return BehaviorName;
            }
        }

        /// <summary>
        /// Gets the prop count.
        /// </summary>
        /// <value>The prop count.</value>
        protected override int PropCount
        {
            get
            {
                return 1;
            }
        }

        #endregion //Base class overrides

        #region Public Properties

        /// <summary>Indicates whether the copy mode is enabled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_C_CopyMode")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool EnableCopy
        {
            get
            {
                // The true passed here is the value returned when nothing is stored. It should
                // match the DefaultValue attribute, which the designer compares against when
                // deciding whether to persist the property.
                return this.GetValue<bool>(COPYMODE, true);
            }
            set
            {
                this.SetValue(COPYMODE, value);
            }
        }

        /// <summary>Indicates whether the cut mode is enabled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_C_CutMode")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool EnableCut
        {
            get
            {
                // Like EnableCopy, an unset value reads as true.
                return this.GetValue<bool>(CUTMODE, true);
            }
            set
            {
                this.SetValue(CUTMODE, value);
            }
        }

        /// <summary>Indicates whether the paste mode is enabled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_C_PasteMode")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool EnablePaste
        {
            get
            {
                return this.GetValue<bool>(PASTEMODE, true);
            }
            set
            {
                this.SetValue(PASTEMODE, value);
            }
        }

        /// <summary>Indicates whether the copy formatted is enabled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_C_CopyFormatted")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool CopyFormatted
        {
            get
            {
                return this.GetValue<bool>(COPYFORMATTED, true);
            }
            set
            {
                this.SetValue(COPYFORMATTED, value);
            }
        }

        /// <summary>Indicates whether hidden column or row need to be ignored.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_C_IgnoreHidden")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool IgnoreHidden
        {
            get
            {
                // Defaults to true, so hidden rows and columns are skipped unless this is turned
                // off.
                return this.GetValue<bool>(IGNOREHIDDEN, true);
            }
            set
            {
                this.SetValue(IGNOREHIDDEN, value);
            }
        }

        /// <summary>
        /// Indicates whether column header caption should be copied during the copy operation.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_P_CopySelectedColumnHeader")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool CopyColumnHeader
        {
            get
            {
                // CopyColumnHeader is the only option here whose stored default and DefaultValue
                // attribute are false, so headers are left out of a copy unless it is enabled.
                return this.GetValue<bool>(COPYSELECTEDCOLUMNHEADER, false);
            }
            set
            {
                this.SetValue(COPYSELECTEDCOLUMNHEADER, value);
            }
        }
        #endregion

        #region Base Members

        /// <summary>
        /// Saves client-only properties.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // The client names (cm, ctm, pm, cf, ih, csh) are separate from the P-keys used on the
            // server; these short names are the ones written out as client-only values.
            WriteClientOnlyProperty("cm", this.EnableCopy);
            WriteClientOnlyProperty("ctm", this.EnableCut);
            WriteClientOnlyProperty("pm", this.EnablePaste);

            WriteClientOnlyProperty("cf", this.CopyFormatted);
            WriteClientOnlyProperty("ih", this.IgnoreHidden);

            WriteClientOnlyProperty("csh", this.CopyColumnHeader);

            // Error messages
            // Paste with shape mismatch.
            WriteClientOnlyProperty("err1", SR.GetString("BHVR_Clippboard_ErrorMessage1"));
            // Basic paste with more data
            WriteClientOnlyProperty("err2", SR.GetString("BHVR_Clippboard_ErrorMessage2"));

            // The base call comes after the clipboard values, so whatever the base writes follows
            // them.
            base.SaveClientProperties();
        }

        /// <summary>
        /// Registers scripts for the behavior.
        /// </summary>
        /// <param name="scriptReferences"></param>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            // The base scripts go into the list first, so the clipboard script is added after
            // anything the base registers.
            base.RegisterScripts(scriptReferences);
            // One resolved reference is appended on each call, and nothing here checks whether the
            // list already holds it.
            scriptReferences.Add
                (
                    ControlRunBot.ResolveScriptReference
                    (
                        "Infragistics.Web.UI.GridControls.WebDataGrid.js",
                        "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf",
                        "igWebDataGridClipboard.js"
                    )
                );
        }

        #endregion //Base Members

        #region Client Events

        /// <summary>
        /// Gets client events.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
        [NotifyParentProperty(true)]
        public ClipboardClientEvents ClipboardClientEvents
        {
            get
            {
                // The as cast yields null rather than throwing when the base ClientEvents object
                // is some other type. CreateClientEvents below builds a ClipboardClientEvents so
                // the cast can succeed.
                return base.ClientEvents as ClipboardClientEvents;
            }
        }

        /// <summary>
        /// Creates the client events.
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            // Builds the client events object, passing the owning grid and true.
            return new ClipboardClientEvents(this.Grid, true);
        }

        #endregion //Client Events

        #region Copy and Clone

        /// <summary>
        /// Copies the current properties to the specified object
        /// </summary>
        /// <param name="obj">The target object.</param>
        public override void CopyTo(Infragistics.Web.UI.Framework.ObjectBase obj)
        {
            base.CopyTo(obj);
            // The explicit cast throws InvalidCastException when obj is not a Clipboard or a
            // subclass of it, so callers must pass a matching target.
            Clipboard target = (Clipboard)obj;
        }

        #endregion //Copy and Clone
    }
}
