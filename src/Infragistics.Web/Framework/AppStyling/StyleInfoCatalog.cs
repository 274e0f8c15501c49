using System;

namespace Infragistics.Web.UI.Framework.AppStyling {
    /// <summary>
    /// Static-only catalog of style sets, with one slot per StyleInfoNames value. Only the Shared
    /// slot is ever filled here, and it is built lazily on first request.
    /// </summary>
    public sealed class StyleInfoCatalog {

        /// <summary>
        /// An EmbeddedResource that contains the common styles for all Infragistics controls.
        /// It is reccommended that the Base property be set from all other Roles to help keep the size down.
        /// </summary>
        public const string Shared_Control = "Control";

        public const string Shared_Button = "Button";
        public const string Shared_ButtonHover = "ButtonHover";
        public const string Shared_ButtonPressed = "ButtonPressed";
        public const string Shared_ButtonDisabled = "ButtonDisabled";
        public const string Shared_Hover = "Hover";
        public const string Shared_Selected = "Selected";
        public const string Shared_Disabled = "Disabled";
        public const string Shared_Header = "Header";
        public const string Shared_Footer = "Footer";
        public const string Shared_Item = "Item";
        public const string Shared_Alt = "Alt";
        public const string Shared_DropDown = "DropDown";
        public const string Shared_EditWithButtons = "EditWithButtons";
        public const string Shared_Edit = "Edit";
        public const string Shared_EditInContainer = "EditInContainer";
        public const string Shared_EditSelected = "EditSelected"; 

        /// <summary>
        /// An EmbeddedResource that puts up in the upper space of the page a glowing bar with the "Loading" word inside it.
        /// Used by Grid and GridView.
        /// </summary>
        public const string Shared_AjaxIndicator = "AjaxIndicator";

        /// <summary>
        /// Area that is being updated with AJAX will be dimmed and blocked by a shield, dissabling user interaction.
        /// </summary>
        public const string Shared_AjaxIndicatorBlock = "AjaxIndicatorBlock";

        /// <summary>
        /// Each value is an index into the role array that CreateSharedStyleInfo builds, so both
        /// must keep the same order. For example, HoverState = 6 selects Shared_Hover, the seventh
        /// entry. This order differs from the order of the string constants above.
        /// </summary>
        public enum SharedRoles {
            // NOTE: don't change without changing catalog.
            Control = 0,
            Item = 1,
            ButtonNormal = 2,
            ButtonHover = 3,
            ButtonPressed = 4,
            ButtonDisabled = 5,
            HoverState = 6, 
            SelectedState = 7, 
            DisabledState = 8,
            Header = 9,
            Footer = 10,
            // The role that is used when the control is in edit mode and has buttons.
            EditWithButtons = 11,
            // The rule that is (also) used when the control is in edit mode. In some cases the
            // same class is used both with the EditWithButtons role and the EditField role.
            // Currently this is the case when the control does not have buttons, like ig:WebNumericEditor.
            // But, this is also possible when the control does have buttons that are part of
            // the edit field - generally to distinguish between when the button is clicked,
            // which should put the focus back in the edit field, and the button is not clicked.
            // Generally the style is a little bit different to indicate that the user can
            // type in the field.
            EditField = 12,
            // This is similar to the EditField role above but this is used when the entire control
            // is not a part of the edit field. For example, this used in the text box part of a drop down.
            EditInContainer = 13, 
            
            AlternateItem = 14, 
            DropDown = 15, 
            EditSelected = 16
        }

        
        /// <summary>
        /// Array of styles that are common for all Infragistics web controls.
        /// </summary>
        private static AppStyleInfo CreateSharedStyleInfo() {

            // Position n must hold the role for SharedRoles value n (Item second, Alt fifteenth).
            // Every shared role has no base (-1), no selector and priority 0.
            RoleInfo[] roleInfo = new RoleInfo[] {
               new RoleInfo(Shared_Control,       -1,                  null,                                           0 ),
               new RoleInfo(Shared_Item,          -1,                  null,                                           0 ),
               new RoleInfo(Shared_Button,        -1,                  null,                                           0 ),
               new RoleInfo(Shared_ButtonHover,   -1,                  null,                                           0 ),
               new RoleInfo(Shared_ButtonPressed, -1,                  null,                                           0 ),
               new RoleInfo(Shared_ButtonDisabled,-1,                  null,                                           0 ),
               new RoleInfo(Shared_Hover,         -1,                  null,                                           0 ),
               new RoleInfo(Shared_Selected,      -1,                  null,                                           0 ),
               new RoleInfo(Shared_Disabled,      -1,                  null,                                           0 ),
               new RoleInfo(Shared_Header,        -1,                  null,                                           0 ),
               new RoleInfo(Shared_Footer,        -1,                  null,                                           0 ),
               new RoleInfo(Shared_EditWithButtons,-1,                  null,                                           0 ),
               new RoleInfo(Shared_Edit,          -1,                  null,                                           0 ),
               new RoleInfo(Shared_EditInContainer, -1,                  null,                                           0 ),
               new RoleInfo(Shared_Alt,           -1,                  null,                                           0 ),
               new RoleInfo(Shared_DropDown,      -1,                  null,                                           0 ), 
               new RoleInfo(Shared_EditSelected,  -1,                  null,                                           0 )
            };
            // Shared roles map into ig_shared.css, and their CSS classes must carry the "ig_"
            // prefix.
            return new AppStyleInfo("Shared", "ig_shared.css", "ig_", roleInfo);
        }

        /// <summary>
        /// This class is not meant to be instantiated, but rather accessed
        /// </summary>
        private StyleInfoCatalog() { }

        /// <summary>
        /// Gets a basename Name from a RoleInfo's BaseRoleIndex
        /// Handles cases when this index is -1
        /// </summary>
        public static string GetBaseRoleName( int baseRoleIndex ) {
            // Build the Shared entry before indexing it. Otherwise the slot is null and the lookup
            // below would throw.
            if (catalog[(int)StyleInfoNames.Shared] == null) {
                // Ensure that the root style info object is created first (so that the baseRoleIndex returned isn't
                // something that applies to the grid StyleInfo, for example.
                GetAppStyleInfo(0);
            }
            // -1 means "no base" and returns null without indexing. Any other value must be in
            // 0..16, the length of the shared role array, or the array access throws.
            return (baseRoleIndex == -1) ? null : catalog[(int)StyleInfoNames.Shared].RoleInfo()[baseRoleIndex].RoleName;
        }

        /// <summary>
        /// Marker in role selectors after which the style set prefix is inserted.
        /// </summary>
        public static string SelectorStyleSetNamePlaceHolder = "xxx";

        public static AppStyleInfo GetAppStyleInfo(StyleInfoNames styleInfoIndex) {
            return GetAppStyleInfo((int)styleInfoIndex);
        }

        public static AppStyleInfo GetAppStyleInfo(int styleInfoIndex) {

            // An out-of-range index yields null rather than an exception.
            if (styleInfoIndex >= (int)StyleInfoNames.Count || styleInfoIndex < 0) {
                return null;
            }
            AppStyleInfo asi = catalog[(int)styleInfoIndex];
            if (asi != null) {
                return asi;
            }

            // Only the Shared slot can be created. Every other index returns null, because nothing
            // in this class assigns its slot.
            if( styleInfoIndex == (int)StyleInfoNames.Shared ) {
                return (catalog[styleInfoIndex] = CreateSharedStyleInfo());
            }

            return null;
        }

        static AppStyleInfo[] catalog = new AppStyleInfo[(int)StyleInfoNames.Count];

        public static AppStyleInfo GetAppStyleInfo( string styleInfoName ) {
            // Compares names with ordinal, case-sensitive equality, and creates entries on demand
            // while scanning.
            for (int i = 0; i < catalog.Length; i++) {
                AppStyleInfo asi = catalog[i];
                if (asi == null) {
                    asi = GetAppStyleInfo(i);
                }
                if (asi != null && asi.StyleInfoName == styleInfoName) {
                    return asi;
                }
            }
            return null;
        }

        public static AppStyleInfo GetAppStyleInfoFromFileName( string fileName ) {
            // Unlike the name lookup, this scan stops at the first slot that yields null. Entries
            // after that slot are never compared.
            for (int i = 0; i < catalog.Length; i++) {
                AppStyleInfo asi = catalog[i];
                if (asi == null) {
                    asi = GetAppStyleInfo(i);
                }
                if (asi == null) {
                    return null;
                }
                if (asi.CssFileName == fileName) {
                    return asi;
                }
            }
            return null;
        }

    }
}
