namespace Infragistics.Documents.Excel
{
    #region Using directives
    #endregion

    /// <summary>
    ///     Encapsulates all the information that defines Workbook Protection
    /// </summary>
    public class WorkbookProtection
    {
        #region Member Variables

        private Workbook _workbook;            

        internal readonly WorkbookPasswordInfo PasswordInfo;

        private bool _allowEditStructure = true;
        private bool _allowEditWindows = true;

        #endregion // Member Variables

        #region Constructor
        internal WorkbookProtection(Workbook workbook)
        {
            this._workbook = workbook;
            // PasswordInfo calls OnIsProtectedChanged on protection changes, which keeps these
            // flags and the workbook in step.
            this.PasswordInfo =  new WorkbookPasswordInfo(this.OnIsProtectedChanged);
        }

        #endregion // Constructor

        #region Properties

        #region Public

        /// <summary>
        /// Returns or sets a value indicating if users can modify workbook structure.
        /// </summary>
        public bool AllowEditStructure
        {
            get { return _allowEditStructure; }
            internal set { _allowEditStructure = value; }
        }

        /// <summary>
        /// Returns or sets a value indicating if users can modify windows size and position.
        /// </summary>
        public bool AllowEditWindows
        {
            get { return _allowEditWindows; }
            internal set { _allowEditWindows = value; }
        }

        #endregion // Public

        #endregion // Properties

        #region Methods

        #region Internal
        
        #region Protect

        /// <param name="password">Null means protect the document, not null means protect it with the specified password</param>
        internal void Protect(object password, bool allowEditStructure = false, bool allowEditWindows = true)
        {
            // Does nothing when already protected, so the current permissions and password stay as
            // they are.
            if ( !this.PasswordInfo.IsProtected )
            {
                // Neither of these can be changed while the workbook is protected.
                this.AllowEditStructure = allowEditStructure;
                // Assigned before PasswordInfo changes state, so OnIsProtectedChanged sees the new
                // values.
                this.AllowEditWindows = allowEditWindows;

                // A password is applied only when at least one permission is restricted. Allowing
                // both counts as no protection, so the state is cleared instead.
                if ( !AllowEditStructure || !AllowEditWindows )
                {
                    this.PasswordInfo.Protect(password);
                }
                else
                {
                    this.PasswordInfo.Unprotect();
                }
            }
        }
        #endregion // Protect

        #endregion // Internal

        private void OnIsProtectedChanged()
        {
            // If the document is being unprotected, restore the internal defaults.
            if ( !this.PasswordInfo.IsProtected )
            {
                this.AllowEditStructure = true;
                this.AllowEditWindows = true;
            }

            // The workbook is notified whether protection was turned on or off.
            this._workbook.OnIsProtectedChanged( );
        }

        #endregion // Methods
    }   
}
