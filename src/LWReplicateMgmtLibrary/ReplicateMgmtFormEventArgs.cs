/*
 * Routed event data that carries a replicate XML string and an OK-button flag, which stay null and
 * false until a sender sets them.
 */
using System.Windows;

namespace LWReplicateMgmtLibrary
{
    public class ReplicateMgmtFormEventArgs : RoutedEventArgs
    {
        #region Properties
        string replicateXmlString;

        public string ReplicateXmlString
        {
            get { return replicateXmlString; }
            set { replicateXmlString = value; }
        }

        public bool IsOkButtonClicked
        {
            get;
            set;
        }

        #endregion
    }
}
