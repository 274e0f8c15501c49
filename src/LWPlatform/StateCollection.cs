/************************************************************************
  * This is the class used to create the Collection of State
  * objects.
  ************************************************************************/

using System;
using System.Collections;
using System.Drawing;
namespace LWPlatform
{
    /// <summary>
    /// Untyped list of diagram entries; items are cast to StateCollectionItems when read back.
    /// </summary>
    internal class StateCollection : CollectionBase
    {
        internal void Add(StateCollectionItems Coll)
        {
            List.Add(Coll);
        }
        /// <summary>
        /// Reads the existing item at index rather than adding one; an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal StateCollectionItems AddItem(int index)
        {
            return ((StateCollectionItems)List[index]);
        }
    }
}
//  This is class to be used by StateCollection
namespace LWPlatform
{
    /// <summary>
    /// One diagram entry: a transition from StartState to EndState, with drawing positions for both
    /// states and for the transition.
    /// </summary>
    internal class StateCollectionItems
    {
        private string Startstate;
        /// <summary>
        /// Start State
        /// </summary>
        internal string StartState
        {
            get { return Startstate; }
            set { Startstate = value; }
        }
        /// <summary>
        /// Point is a value type, so any position never assigned stays at (0,0).
        /// </summary>
        private Point Statepoint;
        /// <summary>
        /// State Point
        /// </summary>
        internal Point StatePoint
        {
            get { return Statepoint; }
            set { Statepoint = value; }
        }
        private Point Transitionpoint;
        /// <summary>
        /// Transition Point
        /// </summary>
        internal Point TranisitonPoint
        {
            get { return Transitionpoint; }
            set { Transitionpoint = value; }
        }
        private string objName;
        /// <summary>
        /// Object Name
        /// </summary>
        internal string ObjectName
        {
            get { return objName; }
            set { objName = value; }
        }

        private string endState;
        /// <summary>
        /// End State
        /// </summary>
        internal string EndState
        {
            get { return endState; }
            set { endState = value; }
        }
        private Point Endpoint;
        /// <summary>
        /// End Point
        /// </summary>
        internal Point EndPoint
        {
            get { return Endpoint; }
            set { Endpoint = value; }
        }
        private string transition;
        /// <summary>
        /// Transition
        /// </summary>
        internal string Transition
        {
            get { return transition; }
            set { transition = value; }
        }
    }
}
