using System;
using System.Windows.Media;
using PRILETOR.LWCommonLibrary;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class represents the Replicate of the analysis which will hold the result along with other information.
    /// </summary>
    /// <remarks>
    /// LWViewModelBase - Notify the UI changes.
    /// </remarks>
    public class Replicate : LWViewModelBase
    {
        #region members

        /// <summary>
        /// Represents the Id of the replicate of the analysis.
        /// </summary>
        private string id;

        /// <summary>
        /// Represents the result of the replicate of the analysis.
        /// </summary>
        private string result;

        /// <summary>
        /// Represents the MDL of the replicate of the analysis.
        /// </summary>
        private string mdl;

        /// <summary>
        /// Represents the DilutionFactor of the replicate of the analysis.
        /// </summary>
        private string dilutionFactor;

        /// <summary>
        /// Represents the Comment of the replicate of the analysis.
        /// </summary>
        private string comment;

        /// <summary>
        /// Represents the Analyst of the replicate of the analysis.
        /// </summary>
        private string analyst;

        /// <summary>
        /// Represents the ViolType of the replicate of the analysis.
        /// </summary>
        private string voilType;        
        
        /// <summary>
        /// Represents the ReplicateDate.
        /// </summary>
        private DateTime replicateDate;

        /// <summary>
        /// Represents the IsChecked flag.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Represents the IsCheckBoxEnabled flag.
        /// </summary>
        private bool isCheckBoxEnabled;

        /// <summary>
        /// Represents the ViolationColor.
        /// </summary>
        private Brush violationColor;
        #endregion

        #region properties

        /// <summary>
        /// Gets and Sets the Id.
        /// </summary>
        public string ID
        {                     
            get
            {
                return id;
            }
            
            set
            {                
                SetPropertyValue(ref id, value, () => ID);
            }
        }

        /// <summary>
        /// Gets and Sets the Result.
        /// </summary>
        public string Result
        {                      
            get
            {
                return result;
            }
            
            set
            {                
                SetPropertyValue(ref result, value, () => Result);
            }
        }

        /// <summary>
        /// Gets and Sets the MDL.
        /// </summary>
        public string MDL
        {                     
            get
            {
                return mdl;
            }
            
            set
            {                
                SetPropertyValue(ref mdl, value, () => MDL);
            }
        }

        /// <summary>
        /// Gets and Sets the DilutionFactor.
        /// </summary>
        public string DilutionFactor
        {                      
            get
            {
                return dilutionFactor;
            }
            
            set
            {
                // Change tracking starts only once id is set, so the constructor's first
                // DilutionFactor assignment is not recorded as an edit.
                if (!string.IsNullOrEmpty(id))
                {
                    // This is computed before SetPropertyValue, so it compares the incoming value
                    // with the old value and is overwritten on every set.
                    IsDilutionFactorChanged = value != dilutionFactor;
                }               
                SetPropertyValue(ref dilutionFactor, value, () => DilutionFactor);
            }
        }

        /// <summary>
        /// Determines whether dilution factor change.
        /// </summary>
        public bool IsDilutionFactorChanged { get; set; }
        
        /// <summary>
        /// Gets and Sets the Comment.
        /// </summary>
        public string Comment
        {                       
            get
            {
                return comment;
            }
            
            set
            {                
                SetPropertyValue(ref comment, value, () => Comment);
            }
        }

        /// <summary>
        /// Gets and Sets the Analyst.
        /// </summary>
        public string Analyst
        {                      
            get
            {
                return analyst;
            }
            
            set
            {                
                SetPropertyValue(ref analyst, value, () => Analyst);
            }
        }
        
        /// <summary>
        /// Gets and Sets the ReplicateDate.
        /// </summary>
        public DateTime ReplicateDate
        {                     
            get
            {
                return replicateDate;
            }
            
            set
            {                
                SetPropertyValue(ref replicateDate, value, () => ReplicateDate);
            }
        }
        
        /// <summary>
        ///   Gets or Sets ViolType.
        /// </summary>
        public string ViolType
        {                      
            get
            {
                return voilType;
            }
            
            set
            {                
                SetPropertyValue(ref voilType, value, () => ViolType);
            }
        }

        /// <summary>
        /// Gets or Sets ViolValue.
        /// </summary>
        public string ViolValue { get; set; }

        /// <summary>
        /// Gets or Sets IsChecked.
        /// </summary>
        public bool IsChecked
        {                    
            get
            {
                return isChecked;
            }
            
            set
            {                
                SetPropertyValue(ref isChecked, value, () => IsChecked);
            }
        }

        /// <summary>
        /// Gets and Sets ViolationColor.
        /// </summary>
        public Brush ViolationColor
        {                     
            get
            {
                return violationColor;
            }
            
            set
            {                
                SetPropertyValue(ref violationColor, value, () => ViolationColor);
            }
        }
       
        /// <summary>
        /// Gets and Sets IsCheckBoxEnabled.
        /// </summary>
        public bool IsCheckBoxEnabled
        {                     
            get
            {
                return isCheckBoxEnabled;
            }
            
            set
            {                
                SetPropertyValue(ref isCheckBoxEnabled, value, () => IsCheckBoxEnabled);
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Represents the constructor for the Replicate class.
        /// </summary>
        public Replicate()
        {
            // ID is set first so that the DilutionFactor setter sees a non-empty id; the flag it
            // computes then compares "1" with null and starts out true.
            ID = "0";
            Result = string.Empty;
            MDL = string.Empty;
            // The dilution factor defaults to "1", not empty, while MDL defaults to empty.
            DilutionFactor = "1";
            Comment = string.Empty;
            Analyst = string.Empty;
            // A new replicate is stamped with the local time when it is created.
            ReplicateDate = DateTime.Now;            
            ViolType = "0";
            ViolValue = string.Empty;
            IsChecked = false;
            // The field is set directly, which skips the change notification for the starting
            // colour.
            violationColor = Brushes.White;
            IsCheckBoxEnabled = true;
        }
        #endregion
    }
}
