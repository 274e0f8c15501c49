using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using System.Dynamic;


namespace LWPlatform
{
    /// <summary>
    /// A collection class for a list of GARRETEC States
    /// </summary>
    public class LWStates
    {
        #region Attributes
        /// <summary>
        /// Order of this list is the order in which the bulk manual transitions are applied.
        /// </summary>
        private List<LWState> theLWStates;
        /// <summary>
        /// Static, so one value is shared by every LWStates instance; the bulk transition methods
        /// reset it to false at the end of every pass, whether or not a state failed.
        /// </summary>
        internal static bool isESignApplyToAll = false;
        internal static string ESignComments = String.Empty;
        #endregion Attributes

        #region Constructor
        /// <summary>
        /// Create an instance
        /// </summary>
        public LWStates()
        {
            theLWStates = new List<LWState>();
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Return a requested LWState object based on the index
        /// position of this object within the list.
        /// </summary>
        /// <returns>
        /// The requested object.
        /// </returns>
        public LWState GetItem(int index)
        {
            return theLWStates[index];
        }
        /// <summary>
        /// Return the total number of LWStates within the current collection
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return theLWStates.Count;
        }

        /// <summary>
        /// Add an LWState object to this collection
        /// </summary>
        /// <param name="theLWState"></param>
        public void Add(LWState theLWState)
        {
            theLWStates.Add(theLWState);
        }

        /// <summary>
        /// Remove an item from this collection
        /// </summary>
        /// <param name="theLWState">Object to be removed</param>
        /// <returns></returns>
        public Boolean Remove(LWState theLWState)
        {
            return theLWStates.Remove(theLWState);
        }

        /// <summary>
        /// Remove the object at the index position from this collection.
        /// </summary>
        /// <param name="index">As an integer index</param>
        public void RemoveAt(int index)
        {
            theLWStates.RemoveAt(index);
        }
        /// <summary>
        /// Iterates through all states and validates the transition
        /// request based on action.
        /// </summary>
        /// <param name="actionCode">Action Code</param>
        public Boolean PerformManualTransitionByActionCode(string actionCode, Dictionary<LWState, List<ExpandoObject>> details = null)
        {
            Boolean blnChanges = false;
            List<ExpandoObject> inDetails;
            try
            {
                // Every state is asked in turn, even after one has already reported a change.
                foreach (LWState state in theLWStates)
                {
                    inDetails = null;
                    // States without an entry in details receive null details.
                    if ((details != null) && (details.ContainsKey(state)))
                    {
                        inDetails = details[state];
                    }
                    Boolean b = state.PerformManualTransitionByActionCode(actionCode,inDetails);
                    // Once any state reports a change the result stays true. For example, results
                    // false, true, false give true.
                    blnChanges = (blnChanges == false) ? b : true;
                    
                }
               
            }
            catch (Exception ex)
            {
                // A failure ends the loop, so states after the failing one are not processed.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.EMERGENCY.ToString(), Error.LOG_TYPE.SYS.ToString());
                // The failure is passed on to the caller.
                throw;
            }
            finally
            {
                // Reset after every pass, so the shared flag does not carry over, also after a
                // failed one.
                isESignApplyToAll = false;
            }
            return blnChanges;
        }

        /// <summary>
        /// Iterates through all states and validates the transition
        /// request based on end state.
        /// </summary>
        /// <param name="strEndState">End State</param>
        public Boolean PerformManualTransitionByEndState(string strEndState, Dictionary<LWState, List<ExpandoObject>> details = null)
        {
            Boolean blnChanges = false;
            List<ExpandoObject> inDetails;
            try
            {
                // Same pass as the action code version, but each state is given the target state
                // instead of an action.
                foreach (LWState state in theLWStates)
                {
                    inDetails = null;
                    if ((details != null) && (details.ContainsKey(state)))
                    {
                        inDetails = details[state];
                    }
                    Boolean b = state.PerformManualTransitionByEndState(strEndState, inDetails);
                    // Once any state reports a change the result stays true.
                    blnChanges = (blnChanges == false) ? b : true;

                }
            }
            catch (Exception ex)
            {
                // A failure ends the loop and is passed on to the caller.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.EMERGENCY.ToString(), Error.LOG_TYPE.SYS.ToString());
                throw;
            }
            finally
            {
                isESignApplyToAll = false;
            }
            return blnChanges;
        }
         
        /// <summary>
        /// Method to get the enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator<LWState> GetEnumerator()
        {
            return theLWStates.GetEnumerator();
        }
        #endregion Methods
    }
   
}
