/*
 * Collects string constants for the text editor controls: the client-side type name of each editor
 * kind, including the date picker, and the script file and resource folder names their shared
 * client behavior comes from.
 */
namespace Infragistics.Web.UI.EditorControls
{
	internal class TextEditorAssemblyRef
	{
        #region CONSTANTS

        internal const string TextEditorTypeName        = "Infragistics.Web.UI.WebTextEditor";
        internal const string MaskEditorTypeName        = "Infragistics.Web.UI.WebMaskEditor";
        internal const string DateTimeEditorTypeName    = "Infragistics.Web.UI.WebDateTimeEditor";
        internal const string NumericEditorTypeName     = "Infragistics.Web.UI.WebNumericEditor";
        internal const string CurrencyEditorTypeName    = "Infragistics.Web.UI.WebCurrencyEditor";
        internal const string PercentEditorTypeName     = "Infragistics.Web.UI.WebPercentEditor";
        internal const string DatePickerTypeName        = "Infragistics.Web.UI.WebDatePicker";

        #endregion //CONSTANTS
        
        #region Pickers

            #region Base class references

        /// <summary>
        /// The script name and the two folder resource names are separate constants, so renaming
        /// the script or its folder means updating each matching constant here.
        /// </summary>
        internal const string TextEditorBehavior    = "igTextEditor.js";
        internal const string TextEditorFolder      = "Infragistics.Web.UI.EditorControls.WebTextEditor.js";
        internal const string TextEditorFolder_release = "Infragistics.Web.UI.EditorControls.WebTextEditor.js_obf";

            #endregion Base class references
        #endregion //Pickers

	}
}
