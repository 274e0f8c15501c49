/*
 * Pairs an option name with its tooltip text; the constructor sets both to empty strings, so
 * neither is null unless null is assigned later.
 */
namespace LWReplicateMgmtLibrary
{
    public class ReplicateOption
    {
        #region Properties

        public string Name { get; set; }

        public string ToolTipText { get; set; }
        #endregion

        #region Constructor

        public ReplicateOption()
        {
            this.Name = string.Empty;
            this.ToolTipText = string.Empty;
        }
        #endregion
    }
}
