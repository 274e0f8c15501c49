/*
 * Holds one replicate's result strings and checksum, tracking whether they have been edited.
 * Setting ReplicateNumber, Repl_Result, Repl_Result2 or Repl_ResultPart to a different value
 * raises PropertyChanged, whose built-in handler sets PropModifiedFlag. ResultChecksum and
 * ChecksumVersionNumber change without notification, so they never set the flag.
 */
using System.ComponentModel;
using System.Data.Common;
using LWBusinessLayer;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public class ReplicateResult : INotifyPropertyChanged
    {
        #region "Private Fields"

        private int replicateNumber;
        private string repl_result, repl_result2, repl_resultPart;
        private readonly UserInfo uInfo;
        private readonly Database theConnection;
        private string resultChecksum;
        private int checksumVersionNumber;
        /// <summary>
        /// Starts false and becomes true on the first raised change; nothing in this class resets
        /// it.
        /// </summary>
        private bool propModifiedFlag = false;

        #endregion "Private Fields"

        internal bool PropModifiedFlag
        {
            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }

        public int ReplicateNumber
        {
            get { return replicateNumber; }
            internal set
            {
                // Assigning the current value again raises nothing, so the object is not marked as
                // modified.
                if (replicateNumber != value)
                {
                    replicateNumber = value;
                    RaisePropertyChanged("ReplicateNumber");
                }
            }
        }

        public string ResultChecksum
        {
            // The stored value is the setter's input passed through FixSingleQuotes4SQL, and the
            // getter returns it through RemoveSingleQuotesReplace4SQL, so the field and the
            // returned value can differ.
            get { return resultChecksum.RemoveSingleQuotesReplace4SQL(); }
            set { resultChecksum = value.FixSingleQuotes4SQL(); }
        }

        public int ChecksumVersionNumber
        {
            get { return checksumVersionNumber; }
            set { checksumVersionNumber = value; }
        }

        public string Repl_Result
        {
            get { return repl_result; }
            set
            {
                if (repl_result != value)
                {
                    repl_result = value;
                    RaisePropertyChanged("Repl_Result");
                }
            }
        }

        public string Repl_Result2
        {
            get { return repl_result2; }
            set
            {
                if (repl_result2 != value)
                {
                    repl_result2 = value;
                    RaisePropertyChanged("Repl_Result2");
                }
            }
        }

        public string Repl_ResultPart
        {
            get { return repl_resultPart; }
            set
            {
                if (repl_resultPart != value)
                {
                    repl_resultPart = value;
                    RaisePropertyChanged("Repl_ResultPart");
                }
            }
        }

        /// <summary>
        /// The inline default handler keeps the event non-null and sets PropModifiedFlag on the
        /// sender for every raised change, before or alongside any added subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate (object sender, PropertyChangedEventArgs e)
        {
            var sResult = sender as ReplicateResult;
            sResult.PropModifiedFlag = true;

        };

        private ReplicateResult() { }

        public ReplicateResult(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;

            /* Set Default Values */
            this.repl_result = string.Empty;
            this.repl_result2 = string.Empty;
            // Repl_ResultPart defaults to "REPL" while both result strings default to empty.
            this.repl_resultPart = "REPL";
        }

        public ReplicateResult(string result, string result2, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {

            // These go through the setters after the chained constructor has set defaults. For
            // example, passing ("A", "") changes only Repl_Result, which raises one event and sets
            // PropModifiedFlag, while passing two empty strings leaves the flag false.
            Repl_Result = result;
            Repl_Result2 = result2;
        }

        private void RaisePropertyChanged(string p)
        {
            // Copying the event to a local keeps it from becoming null between the check and the
            // call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(p));
            }
        }
    }

}
