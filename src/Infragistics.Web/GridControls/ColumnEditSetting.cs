/*
 * Holds the editing settings for one grid column: an editor ID, a validator ID and a read-only
 * flag, each stored through GetValue/SetValue under a short key. Editor turns the ID into a
 * control. It first looks for a page control implementing ISupportEmbeddableEditors and, failing
 * that, for a matching entry in the grid's EditorProviders. SaveClientProperties then sends "eid",
 * "vid" and "ro" to the client, adjusting the editor ID to match how it was resolved and swapping
 * the validator ID for a page validator's client ID when one matches.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework.Rendering;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls.ColumnTypes;
using Infragistics.Web.UI.Resources;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Represents settings shared between editable grid columns.
    /// </summary>
    public class ColumnEditSetting : ColumnSetting
    {
        /// <summary>
        /// Caches the result of Page.FindControl. A found control that is not an
        /// ISupportEmbeddableEditors stays cached, so the page lookup is not repeated on later
        /// reads.
        /// </summary>
        private System.Web.UI.Control _editor;
        /// <summary>
        /// Keys under which EditorID, ValidatorID and ReadOnly are kept in the setting's state.
        /// </summary>
        private const string EDITORID = "CE0", ValidatorIDID = "VID", READ_ONLY_ID = "CE2";

        /// <summary>
        /// Constructs a new ColumnEditSetting.
        /// </summary>
        /// <param name="grid"></param>
        public ColumnEditSetting(WebDataGrid grid) : base(grid) { }

        /// <summary />
        public ColumnEditSetting() : base() { }

        /// <summary>
        /// Gets or sets the ID of the column editor.  This can either be the ID of a SupportEmbeddableEditors editor control or an EditorProvider.
        /// </summary>
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.SupportEmbeddableEditorsIDEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_P_EditorID")]
        public string EditorID
        {
            get { return GetValue(EDITORID, String.Empty); }
            set { SetValue(EDITORID, value); }
        }

        /// <summary>
        /// Gets or sets the ID that identifies a validator.
        /// </summary>
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ColumnEditorValidatorID,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_ColumnEditor_P_ValidatorID")]
        public string ValidatorID
        {
            get { return GetValue(ValidatorIDID, String.Empty); }
            set { SetValue(ValidatorIDID, value); }
        }

        /// <summary>
        /// Gets the default editor for the column.
        /// </summary>
        [Browsable(false)]
        [LocalizedDescription("LD_P_Editor")]
        public System.Web.UI.Control Editor
        {
            get
            {
                string id = EditorID;
                // The page search runs only while nothing is cached. The grid and a non-empty ID
                // are required for it.
                if (_editor == null && Grid != null && id != null && id.Length > 0)
                {
                    _editor = Grid.Page.FindControl(id);
                }
                if ((_editor != null) && (_editor is ISupportEmbeddableEditors))
                {
                    return _editor;
                }

                if (Grid != null && id != null && id.Length > 0)
                {
                    // Providers are matched by exact, case-sensitive ID equality, and the first
                    // match's GetEditor result is returned. With an empty ID, no grid or no match,
                    // Editor is null.
                    foreach (EditorProviderBase editorControl in Grid.EditorProviders)
                    {
                        if (editorControl.ID.Equals(id))
                        {
                            return editorControl.GetEditor();
                        }
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary />
        [DefaultValue(false)]
        [LocalizedDescription("LD_P_ReadOnly")]
        public virtual bool ReadOnly
        {
            get { return GetValue(READ_ONLY_ID, false); }
            set { SetValue(READ_ONLY_ID, value); }
        }

        /// <summary />
        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
            string vid = ValidatorID;
            // Turns an empty validator ID into null, so the later code only needs to test for
            // null.
            if (vid != null && vid.Length == 0) vid = null;

            Page page = null;
            string containerGridId = null;

            // This branch handles an ID that resolves to nothing or to an embeddable page control,
            // and sends the ID unchanged.
            if (!String.IsNullOrEmpty(this.EditorID) && (this.Editor == null || _editor is ISupportEmbeddableEditors))
            {
                this.WriteClientOnlyProperty("eid", this.EditorID);

                if (vid != null)
                {
                    // A child ContainerGrid is replaced by its MainGrid. Validators are matched
                    // against the main grid's ID through ControlToValidate.
                    Control ownerGrid = (OwnerCollection == null) ? null : OwnerCollection.Grid;
                    ContainerGrid containerGrid = ownerGrid as ContainerGrid;
                    if (containerGrid != null)
                    {
                        ownerGrid = containerGrid.MainGrid;
                    }
                    if (ownerGrid != null)
                    {
                        if (page == null) page = ownerGrid.Page;
                        containerGridId = ownerGrid.ID;
                    }
                }
            }
            else if (!String.IsNullOrEmpty(this.EditorID) && OwnerCollection != null && OwnerCollection.Grid != null)
            {
                // Here the ID named a provider, so it is prefixed with the grid's client ID. For
                // example, a ClientID of "G1" and an EditorID of "Prov" give "G1_Prov".
                this.WriteClientOnlyProperty("eid", OwnerCollection.Grid.ClientID + "_" + EditorID);
                if (vid != null)
                {
                    // The page and the grid ID are set only when a validator ID exists, because
                    // they are used only to resolve it.
                    page = OwnerCollection.Grid.Page;
                    ContainerGrid containerGrid = OwnerCollection.Grid as ContainerGrid;
                    containerGridId = (containerGrid != null) ? containerGrid.MainGrid.ID : OwnerCollection.Grid.ID;
                }
            }
            ValidatorCollection vals = (page == null) ? null : (page.Validators);
            if (vid != null)
            {
                if (vals != null)
                {
                    // Validators are scanned from last to first, so the last match on the page
                    // wins. A match needs the same ID and, when a grid ID is known, a
                    // ControlToValidate equal to that ID.
                    int validatorIndex = vals.Count;
                    while (validatorIndex-- > 0)
                    {
                        BaseValidator val = vals[validatorIndex] as BaseValidator;
                        if (val != null && val.ID.Equals(vid))
                        {
                            if (containerGridId == null || val.ControlToValidate.Equals(containerGridId))
                            {
                                vid = val.ClientID;
                                break;
                            }
                        }
                    }
                }
                // If no validator matched, or no page was found, the raw validator ID is sent as
                // it is.
                this.WriteClientOnlyProperty("vid", vid);
            }
            // The read-only flag is written on every call, whether or not an editor is set.
            this.WriteClientOnlyProperty("ro", ReadOnly);
        }

        /// <summary />
        protected override int PropCount
        {
            get
            {
                return 1;
            }
        }

    }
}
