using System;

namespace Infragistics.Web.UI.Framework.AppStyling {
    /// <summary>
    /// Describes one style set: its name, its CSS file, the class prefix, and the roles it defines.
    /// </summary>
    public sealed class AppStyleInfo {

        string _styleInfoName;
        string _cssFileName;
        string _cssPrefix;
        RoleInfo[] _roleInfo;

        /// <summary>
        /// The role array reference is kept as passed. Later changes to that array show through
        /// RoleInfo().
        /// </summary>
        public AppStyleInfo( string styleInfoName, string cssFileName, string cssPrefix, RoleInfo[] roleInfo ) {
            this.StyleInfoName = styleInfoName;
            this.CssFileName = cssFileName;
            this.CssPrefix = cssPrefix;
            this._roleInfo = roleInfo;
        }
        

        /// <summary>
        /// Should be set on construction to something like "igGrid" or "igDialog" or "shared"
        /// </summary>
        public string StyleInfoName {
            get { return _styleInfoName; }
            set { _styleInfoName = value; }
        }
        
        /// <summary>
        /// Gets/sets the name of the style file (that is referenced by StyleInfoName) that roles will be mapped into.
        /// </summary>
        public string CssFileName {
            get { return _cssFileName; }
            set { _cssFileName = value; }
        }

        /// <summary>
        /// Gets/sets the prefix that roles must have in the loaded CSS file
        /// </summary>
        public string CssPrefix {
            get { return _cssPrefix; }
            set { _cssPrefix = value;  }
        }

        /// <summary>
        /// The current loaded RoleInfos for each role that the typed AppStyleInfo defines
        /// </summary>
        public RoleInfo[] RoleInfo() {
            // Returns the stored array itself, not a copy. For the shared set, it is indexed by
            // StyleInfoCatalog.SharedRoles.
            return _roleInfo;
        }

        public RoleInfo this[string roleName] {
            get {
                // With no roles every name yields null. Otherwise the first role whose name
                // matches exactly, case included, wins.
                if( this.RoleInfo() == null ) return null;
                foreach (RoleInfo ri in this.RoleInfo()) {
                    if (ri.RoleName == roleName) {
                        return ri;
                    }
                }
                return null;
            }
        }
    }

    
    /// <summary>
    /// This class provides a way that RoleInfos for specified controls (defined typically in their main package) can be shared with other controls.
    /// </summary>
    public sealed class RoleInfo {

        string roleName;
        /// <summary>
        /// Despite the name, this holds an index into the shared role array, with -1 for no base.
        /// StyleInfoCatalog.GetBaseRoleName turns it into a name.
        /// </summary>
        int baseRoleName;
        int priority;
        string selector;
        bool supported = true;
        /// <summary>
        /// Stays -1 until something assigns Index.
        /// </summary>
        int _index = -1;

        /// <summary>
        /// Creates a role that maps in to the CSS name of the same name, supported apropriately for the library, with and selector style.
        /// </summary>
        public RoleInfo(string roleName, int baseRoleName = -1, string selector = null, int priority = 0) {
            this.RoleName = roleName;
            this.BaseRoleName = baseRoleName;
            this.selector = selector;
            this.Priority = priority;
        }

        /// <summary>
        /// The name of this Role.  The will correspond to the selector without the prefix, base on CBL conventions.
        /// </summary>
        public string RoleName {
            get { return roleName; }
            set { roleName = value; }
        }

        /// <summary>
        /// Basename identifies the name that all elements of a control's CSS will root off of.  For example, many elements in the Grid might root off of igtbl-.
        /// </summary>
        public int BaseRoleName {
            get { return baseRoleName; }
            set { baseRoleName = value; }
        }

        public int Priority {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// This value will be typically an empty string ("").  However, you sometimes see the unquoted selectors be part of a larger expression, and this
        /// value will identify where to insert then non-prefixed portion of the selector.
        /// For example, "igo-menu-header li.igo-menu-parent-left" is the selector, but standard in code they would fix it up to insert the styleset prefix:
        /// "xxx igtbl-ico igtbl-header li.igtbl-ico-left" and since the prefix is actually stored in each control, there is an insertion point noted just 
        /// after the xxx mark showing where to place the prefix.
        /// </summary>
        public string Selector {
            get { return selector; }
            set { selector = value; }
        }

        /// <summary>
        /// Set to False if you created a StyleInfo that isn't actually used--just for testing, etc...
        /// </summary>
        public bool Supported {
            get { return supported; }
            set {
                supported = value;
            }
        }

        public int Index {
            get {
                return _index;
            }
            set {
                this._index = value;
            }
        }

        /// <summary>
        /// Copies name, base index, selector, priority and Supported, but not Index. A clone
        /// therefore starts with Index -1.
        /// </summary>
        public RoleInfo Clone() {
            RoleInfo ri = new RoleInfo( this.RoleName, this.BaseRoleName, this.Selector, this.Priority );
            ri.Supported = this.Supported;
            return ri;
        }

    }
}
