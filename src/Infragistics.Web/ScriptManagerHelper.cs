/*
 * Holds one process-wide list of embedded script resource names and a design-mode test used by
 * WebScriptManager. The first read of ReferencesList, and any later read that finds the list
 * empty, fills the static list under a lock. It does so by calling the Register methods in a fixed
 * order: core and shared scripts first, then the scripts of each control. Each Register method
 * appends straight to referencesList. Each assumes the list exists and the lock is held, which
 * holds only because ReferencesList is their sole caller. Every entry is a folder namespace and a
 * file name joined by a dot, which is how manifest resource names are formed.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Infragistics.Web.UI
{
    /// <summary>
    /// Helper class that collects the script references used by the script manager.
    /// </summary>
    internal static class ScriptManagerHelper
    {
		#region Members

        /// <summary>
        /// Stays null until the first read of ReferencesList. After that, the same instance is
        /// returned to every caller.
        /// </summary>
        private static List<string> referencesList;

        /// <summary>
        /// A private object, so no code outside this class can take the same lock.
        /// </summary>
        private static readonly object referencesListLock = new object();

        #endregion Members

        #region Methods

        /// <summary>
        /// Performs the check if the script manager is running in design mode.
        /// </summary>
        /// <param name="c">The control instance.</param>
        /// <returns>A value indicating whether the script manager is running in design mode.</returns>
        internal static bool IsInDesignMode( System.Web.UI.Control c )
        {
            // This check comes before c is used. So when there is no HttpContext, even a null c
            // returns true, while a null c with a live request throws on c.Site.
            if ( HttpContext.Current == null )
            {
                return true;
            }

            // Within a request, only a sited control whose site reports DesignMode counts. A
            // control with no Site gives false.
            return ( c.Site != null && c.Site.DesignMode );
        } 

        #endregion //Methods

        #region Properties

        internal static List<string> ReferencesList
        {
            get 
            {
                // The lock covers both creating and filling the list, so a concurrent reader waits
                // rather than seeing it half filled. Callers use the returned list after the lock
                // is released.
                lock (ScriptManagerHelper.referencesListLock)
                {
                // Created lazily. The lock ensures that only one thread creates and fills the list
                // at a time.
                if (ScriptManagerHelper.referencesList == null)
                {
                    ScriptManagerHelper.referencesList = new List<string>();
                }

                // The refill is keyed on Count == 0, not on null. A list that something later
                // empties is filled again on the next read.
                if (ScriptManagerHelper.referencesList.Count == 0)
                {
                    // The call order sets the entry order. A first fill gives 55 entries: 15 core
                    // and shared at indices 0 to 14, 22 grid entries at 15 to 36, then the other
                    // controls.
                    RegisterCoreScripts();
                    RegisterWebDataGridScripts();
                    RegisterWebDataTreeScripts();
                    RegisterWebDataMenuScripts();
                    RegisterWebProgressBarScripts();
                    RegisterWebMonthCalendarScripts();
                    RegisterWebSliderBarScripts();
                    RegisterTextEditorScripts();
                    RegisterWebHierarchicalDataGridScripts();
                    RegisterWebDialogWindowScripts();
                    RegisterWebSplitterScripts();
                    RegisterWebTabScripts();
                    RegisterDropDownScripts();
                    RegisterImageViewerScripts();
                    RegisterExplorerBarScripts();
                    RegisterRatingScripts();
                    RegisterCaptchaScripts();
                }
                
                return ScriptManagerHelper.referencesList;
                }
            }
        }

        #endregion //Properties

        #region Core Control Registration

        #region RegisterCoreScripts
        /// <summary>
        /// Adds 15 names. They are the CoreScriptFolder and SharedScriptFolder files written as
        /// literals, not built from the FrameworkAssemblyRef constants.
        /// </summary>
        private static void RegisterCoreScripts()
        {                        
            #region List of Scripts
            // Like every Register method, this appends without checking for duplicates, so calling
            // it a second time would list each name twice.
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.0_igControlMain.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.2_igCollections.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.3_igUIBehaviors.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.4_igEnums.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.5_igObjects.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.7_igClientStateManager.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.8_igCallback.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.9_igPropertyManagers.js");
            // The five shared scripts sit between the numbered core files and the two
            // client-binding files.
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.SharedScripts.igAnimation.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.SharedScripts.igDragDrop.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.SharedScripts.igDropDown.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.SharedScripts.igLayoutPane.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.SharedScripts.igResizeBehavior.js");
            // Added after the shared scripts, so 1_ lands at index 13 and 6_ at index 14.
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.1_igControlMainClientBinding.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.Scripts.6_igObjectsClientBinding.js");
            #endregion //List of Scripts
        }
        #endregion //RegisterCoreScripts
		
        #endregion //Core Control Registration

        #region Infragistics controls registrations
		
		#region WebDataGrid registration
        /// <summary>
        /// Adds the 22 grid names, the largest group. Control script names follow the pattern
        /// area.control.js.file.js.
        /// </summary>
        private static void RegisterWebDataGridScripts()
        {                
            #region List of Scripts
            // The base and editor-provider files come before igWebDataGrid.js in the list, and the
            // behavior files come after it.
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridBase.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridEditorProviders.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGrid.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridActivation.js");
            // The edit base file comes before the editing, deleting, cell-editing and row-adding
            // files that follow it.
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridEditBase.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridEditing.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridDeleting.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridCellEditing.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridRowAdding.js");                
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridRowEditingTemplate.js");                
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridColumnFixing.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridColumnMoving.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridColumnResizing.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridFiltering.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridPaging.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridRowSelectors.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridSelection.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridSorting.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridVirtualScrolling.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridSummaryRow.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridClientBinding.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebDataGrid.js.igWebDataGridClipboard.js");
            #endregion //List of Scripts
        }
        #endregion //WebDataGrid registration
		
		#region WebDataTree registration
        /// <summary>
        /// Adds 2 names, the tree and its node file, in that order.
        /// </summary>
        private static void RegisterWebDataTreeScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.NavigationControls.WebDataTree.js.igWebDataTree.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.NavigationControls.WebDataTree.js.igWebDataTreeNode.js");
            #endregion //List of Scripts
        }
        #endregion //WebDataTree registration
		
		#region WebDataMenu registration
        /// <summary>
        /// Adds 2 names, the menu and then its item file.
        /// </summary>
        private static void RegisterWebDataMenuScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.NavigationControls.WebDataMenu.js.igWebDataMenu.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.NavigationControls.WebDataMenu.js.igDataMenuItem.js");
            #endregion //List of Scripts
        }
        #endregion //WebDataMenu registration
		
		#region WebProgressBar registration
        /// <summary>
        /// Each method from here through the captcha adds one name, except rating, which adds two.
        /// </summary>
        private static void RegisterWebProgressBarScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.DisplayControls.WebProgressBar.js.igProgressBar.js");
            #endregion //List of Scripts
        }
        #endregion //WebProgressBar registration
		
		#region WebMonthCalendar registration
        /// <summary>
        /// Adds the single calendar script.
        /// </summary>
        private static void RegisterWebMonthCalendarScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebMonthCalendar.js.igCalendar.js");
            #endregion //List of Scripts
        }
        #endregion //WebMonthCalendar registration
		
		#region WebSliderBar registration
        /// <summary>
        /// Adds the single slider script.
        /// </summary>
        private static void RegisterWebSliderBarScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebSlider.js.igSlider.js");
            #endregion //List of Scripts
        }
        #endregion //WebSliderBar registration

        #region TextEditor registration
        /// <summary>
        /// Adds the single text editor script.
        /// </summary>
        private static void RegisterTextEditorScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebTextEditor.js.igTextEditor.js");
            #endregion //List of Scripts
        }
        #endregion //TextEditor registration

        #region WebHierarchicalDataGrid registration
        /// <summary>
        /// Adds only the hierarchical grid file. The 22 grid names added earlier in the list are
        /// not repeated here.
        /// </summary>
        private static void RegisterWebHierarchicalDataGridScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid.js.igWebHierarchicalDataGrid.js");
            #endregion //List of Scripts
        }
        #endregion //WebHierarchicalDataGrid registration
        
		#region WebDialogWindow registration
        /// <summary>
        /// Adds the single dialog window script.
        /// </summary>
        private static void RegisterWebDialogWindowScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.LayoutControls.WebDialogWindow.js.igDialogWindow.js");
            #endregion //List of Scripts
        }
        #endregion //WebDialogWindow registration
		
		#region WebSplitter registration
        /// <summary>
        /// Adds the single splitter script.
        /// </summary>
        private static void RegisterWebSplitterScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.LayoutControls.WebSplitter.js.igSplitter.js");
            #endregion //List of Scripts
        }
        #endregion //WebSplitter registration
		
		#region WebTab registration
        /// <summary>
        /// Adds the single tab script.
        /// </summary>
        private static void RegisterWebTabScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.LayoutControls.WebTab.js.igTab.js");
            #endregion //List of Scripts
        }
        #endregion //WebTab registration
		
		#region WebDropDown registration
        /// <summary>
        /// Adds the single drop-down script.
        /// </summary>
        private static void RegisterDropDownScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.ListControls.WebDropDown.js.igWebDropDown.js");
            #endregion //List of Scripts
        }
        #endregion //WebDropDown registration
		
		#region WebImageViewer registration
        /// <summary>
        /// Adds the single image viewer script.
        /// </summary>
        private static void RegisterImageViewerScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.ListControls.WebImageViewer.js.igImageViewer.js");
            #endregion //List of Scripts
        }
        #endregion //WebImageViewer registration
		
		#region ExplorerBar Scripts
        /// <summary>
        /// Adds the single explorer bar script.
        /// </summary>
        private static void RegisterExplorerBarScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.NavigationControls.WebExplorerBar.js.igExplorerBar.js");
            #endregion //List of Scripts
        }
        #endregion //ExplorerBar Scripts
		
		#region WebRating registration
        /// <summary>
        /// Adds 2 names, the base rating file first and then its companion.
        /// </summary>
        private static void RegisterRatingScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebRating.js.igWebRating.js");
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebRating.js.igWebRatingEx.js");
            #endregion //List of Scripts
        }
        #endregion //WebRating registration
		
		#region WebCaptcha registration
        /// <summary>
        /// This is the last call in the fill sequence, so this name is entry 54, the final one.
        /// </summary>
        private static void RegisterCaptchaScripts()
        {                
            #region List of Scripts
            ScriptManagerHelper.referencesList.Add("Infragistics.Web.UI.EditorControls.WebCaptcha.js.igCaptcha.js");
            #endregion //List of Scripts
        }
        #endregion //WebCaptcha registration

        #endregion //Infragistics controls registrations
    }
}
