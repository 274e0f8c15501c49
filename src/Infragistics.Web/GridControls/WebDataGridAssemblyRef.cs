/*
 * Holds string constants that name the grid's client-side type and its script resources. Two
 * constants name resource folders, and the rest each name one script file per grid feature, such
 * as activation, editing, filtering, paging and sorting. Keeping them in one place means each name
 * is spelled the same wherever it is referenced.
 */
#region Using directives


#endregion

namespace Infragistics.Web.UI.GridControls
{
    internal class WebDataGridAssemblyRef 
    {
        /// <summary>
        /// Matches the sender type declared for client event handlers in ActivationClientEvents.
        /// </summary>
        internal const string WebDataGridTypeName = "Infragistics.Web.UI.WebDataGrid";

        /// <summary>
        /// The two folder names differ only in their trailing suffix.
        /// </summary>
        internal const string WebDataGridScriptFolder = @"Infragistics.Web.UI.GridControls.WebDataGrid.js";
        internal const string WebDataGridScriptFolder_release = @"Infragistics.Web.UI.GridControls.WebDataGrid.js_obf";

        /// <summary>
        /// Main grid script and a separate base script.
        /// </summary>
        internal const string WebDataGridScript = @"igWebDataGrid.js";
        internal const string WebDataGridBaseScript = @"igWebDataGridBase.js";
        internal const string WebDataGridEditorProvidersScript = @"igWebDataGridEditorProviders.js";
        internal const string WebDataGridClientBindingScript = @"igWebDataGridClientBinding.js";
        /// <summary>
        /// Script file for the activation feature.
        /// </summary>
        internal const string WebDataGridActivationScript = @"igWebDataGridActivation.js";
        internal const string WebDataGridClipboardScript = @"igWebDataGridClipboard.js";

        internal const string WebDataColumnFixingScript = @"igWebDataGridColumnFixing.js";
        internal const string WebDataGridColumnMovingScript = @"igWebDataGridColumnMoving.js";
        internal const string WebDataGridColumnResizingScript = @"igWebDataGridColumnResizing.js";

        /// <summary>
        /// Common editing base script, followed by scripts for individual editing features.
        /// </summary>
        internal const string WebDataGridEditBaseScript = @"igWebDataGridEditBase.js";
        internal const string WebDataRowEditingScript = @"igWebDataGridRowEditing.js";
        
        internal const string WebDataGridRowAddingScript = @"igWebDataGridRowAdding.js";
        internal const string WebDataGridDeletingScript = @"igWebDataGridDeleting.js";
        internal const string WebDataGridRowEditingTemplateScript = @"igWebDataGridRowEditingTemplate.js";
        
        internal const string WebDataGridEditingScript = @"igWebDataGridEditing.js";

        /// <summary>
        /// Summary row and virtual scrolling feature scripts.
        /// </summary>
        internal const string WebDataGridSummaryRowScript = @"igWebDataGridSummaryRow.js";
        internal const string WebDataGridVirtualScrollingScript = @"igWebDataGridVirtualScrolling.js";

        /// <summary>
        /// Remaining feature scripts, one file per grid behavior.
        /// </summary>
        internal const string WebDataCellEditingScript = @"igWebDataGridCellEditing.js";
        internal const string WebDataGridFilteringScript = @"igWebDataGridFiltering.js";
        internal const string WebDataGridPagingScript = @"igWebDataGridPaging.js";
        internal const string WebDataGridRowSelectorsScript = @"igWebDataGridRowSelectors.js";
        internal const string WebDataGridSelectionScript = @"igWebDataGridSelection.js";
        internal const string WebDataGridSortingScript = @"igWebDataGridSorting.js";
    }
}
