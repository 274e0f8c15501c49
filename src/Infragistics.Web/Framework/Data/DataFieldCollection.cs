using System.Collections.ObjectModel;
using System.Web.UI;
using System.Collections;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Collection of DataFields - the result of reflecting on a datasource.
    /// </summary>
    /// <seealso cref="Infragistics.Web.UI.Framework.Data.DataField"/>
    public class DataFieldCollection : Collection<DataField>, IStateManager
    {
        /// <summary>
        /// Not saved in view state; after a postback it must be set again through Init or
        /// OriginalSchema.
        /// </summary>
        private object originalSchema;
        private bool _isTrackingViewState = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DataFieldCollection()
        {
        }

        /// <summary>
        /// Constructor with original schema
        /// </summary>
        public DataFieldCollection (object originalSchema)
        {
            this.originalSchema = originalSchema;
        }
        /// <summary>
        /// contains the original object we reflected on to generate the DataFields.   This may be a DataSet,
        /// a Collection of objects of some type, a single object etc.
        /// </summary>
        public object OriginalSchema
        {
            get { return originalSchema; }
            set { originalSchema = value; }
        }

        /// <summary>
        /// Searches for a DataField of the given name
        /// </summary>
        public DataField Find(string name, bool ignoreCase)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The first match wins when names repeat; a null name matches only a field whose
                // Name is null.
                if (string.Compare(this[i].Name, name, ignoreCase) == 0)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Convenience indexer that searches for a DataField of the given name, using a case sensitive search.
        /// </summary>
        public DataField this[string name] { get { return Find(name, false); } }


        /// <summary>
        /// Initializes the instance
        /// </summary>
        public void Init(object originalSchema)
        {
            this.OriginalSchema = originalSchema;
        }

        #region IStateManager
        bool IStateManager.IsTrackingViewState
        {
            get { return _isTrackingViewState; }
        }

        void IStateManager.LoadViewState(object state)
        {

            // Loading replaces the whole list, in the saved order.
            Clear();

            ArrayList nodesData = state as ArrayList;
            if (nodesData != null)
            {
                foreach (object nodeData in nodesData)
                {
                    ArrayList nodeList = nodeData as ArrayList;

                    DataField field;
                    // Each entry is [isUnboundCheckbox, fieldState]; the flag decides which class
                    // is created, so the order written in SaveViewState must match.
                    if (nodeList[0] != null &&
                        (bool)nodeList[0] == true)
                        field = new UnboundCheckboxDataField();
                    else
                        field = new DataField();

                    // Tracking starts before loading so changes made later are saved.
                    if (_isTrackingViewState)
                        ((IStateManager)field).TrackViewState();

                    if (nodeList[1] != null)
                        ((IStateManager)field).LoadViewState(nodeList[1]);
                    Add(field);
                }
            }
        }

        object IStateManager.SaveViewState()
        {
            // Nothing is saved until tracking starts, so a list built before that is not kept
            // across postbacks.
            if (_isTrackingViewState == false)
                return null;

            ArrayList savedNodesData = new ArrayList(Count);

            foreach (DataField field in this)
            {
                ArrayList nodeSaveList = new ArrayList();
                nodeSaveList.Add(field is UnboundCheckboxDataField);
                nodeSaveList.Add(((IStateManager)field).SaveViewState());
                savedNodesData.Add(nodeSaveList);
            }

            return savedNodesData;
        }

        void IStateManager.TrackViewState()
        {
            // Fields added later are not tracked by this call; only LoadViewState tracks new
            // fields itself.
            _isTrackingViewState = true;
            foreach (DataField field in this)
            {
                ((IStateManager)field).TrackViewState();
            }

        }

        #endregion

    }
}
