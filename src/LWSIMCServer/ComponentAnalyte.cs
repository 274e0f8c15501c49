/*
 * Holds one analyte's catalogue values (test code, name, number, abbreviation, MDL, CAS number,
 * PQL, unit, location) together with its ComponentResults. The string properties store values
 * after CommonFunctions.FixSingleQuotes4SQL and return them through RemoveSingleQuotesReplace4SQL.
 * ACode and LocCode are also upper-cased with the invariant culture. Each property setter that
 * raises PropertyChanged also sets PropModifiedFlag, through a handler attached when the event is
 * declared. Results and IsReplicateAdded are plain properties and do not affect that flag.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWStateManagement;
using ElroVel;
using LWBusinessLayer;

namespace LWSIMCServer
{
    /// <summary>
    /// Instantiate/manage Component Analyte for SIMC interface
    /// </summary>
    public class ComponentAnalyte : INotifyPropertyChanged
    {
        /// <summary>
        /// Attached at construction, so PropertyChanged is never null, and every raised change
        /// marks the analyte as modified.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler
            (
                (sender, e) =>
                {
                    ComponentAnalyte obj = sender as ComponentAnalyte;
                    obj.PropModifiedFlag = true;
                }
            );
        #region Private Fields
        /// <summary>
        /// Stored upper-cased, so comparisons and keys built from it do not depend on the caller's
        /// casing.
        /// </summary>
        private string aCode;
        private string analyteName;
        private int anlNum;
        private string anlAbbr;
        private string anlMDL;
        private string casNumb;
        private string anlPQL;
        private string anlUnit;
        /// <summary>
        /// Replacing the results through the Results property raises no change and leaves
        /// PropModifiedFlag untouched.
        /// </summary>
        private ComponentResults componentResults;
        private string locCode;
        private bool propModifiedFlag;
        /// <summary>
        /// A plain flag with no change notification. Setting it does not mark the analyte as
        /// modified.
        /// </summary>
        private bool isReplicateAdded;
        #endregion

        #region Public Properties

        /// <summary>
        /// Lims Code or Abbr
        /// </summary>
        public string ACode
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(aCode); }
            set
            {
                if (aCode != value)
                {
                    // Escapes and then upper-cases. Example: "ph" is stored as "PH". Because the
                    // comparison above uses the stored field, setting "ph" again still differs
                    // from "PH" and raises a change.
                    aCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture); 
                    RaisePropertyChanged("ACode");
                }
            }
        }

        /// <summary>
        /// Lims Name
        /// </summary>
        public string AnalyteName
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(analyteName);}
            set
            {
                if (analyteName != value)
                {
                    analyteName = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnalyteName"); 
                }
            }
        }

        /// <summary>
        /// Lims AnlNum
        /// </summary>
        public int AnlNum
        {
            get { return anlNum; }
            set
            {
                if (anlNum != value)
                {
                    anlNum = value;
                    RaisePropertyChanged("AnlNum"); 
                }
            }
        }

        /// <summary>
        /// Lims Abbr
        /// </summary>
        public string AnlAbbr
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(anlAbbr); }
            set
            {
                if (anlAbbr != value)
                {
                    anlAbbr = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnlAbbr"); 
                }
            }
        }

        /// <summary>
        /// Lims MDL
        /// </summary>
        public string AnlMDL
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(anlMDL); }
            set
            {
                if (anlMDL != value)
                {
                    anlMDL = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnlMDL"); 
                }
            }
        }

        /// <summary>
        /// Cas#
        /// </summary>
        public string CasNumb
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(casNumb); }
            set
            {
                if (casNumb != value)
                {
                    casNumb = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("CasNumb"); 
                }
            }
        }

        /// <summary>
        /// Lims PQL
        /// </summary>
        public string AnlPQL
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(anlPQL); }
            set
            {
                if (anlPQL != value)
                {
                    anlPQL = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnlPQL"); 
                }
            }
        }

        /// <summary>
        /// Lims Unit
        /// </summary>
        public string AnlUnit
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(anlUnit); }
            set
            {
                if (anlUnit != value)
                {
                    anlUnit = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnlUnit"); 
                }
            }
        }

        public ComponentResults Results
        {
            get { return componentResults; }
            set { componentResults = value; }
        }
        public string LocCode
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(locCode); }
            set
            {
                if (locCode != value)
                {
                    // Upper-cased like ACode, so location codes are held in invariant upper case.
                    locCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("LocCode");
                }
            }
        }

        public bool IsReplicateAdded
        {
            get { return isReplicateAdded; }
            set { isReplicateAdded = value; }

        }
        /// <summary>
        /// Internal so that code elsewhere in the assembly can clear or force the modified state
        /// without raising PropertyChanged.
        /// </summary>
        internal bool PropModifiedFlag
        {
            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// default constructor, make a blank slate - nothing
        /// </summary>
        public ComponentAnalyte()
        {
            // Fields are assigned directly, so no change is raised and the new analyte starts
            // unmodified. LocCode stays null, and AnlNum stays 0.
            aCode = string.Empty;
            analyteName = string.Empty;
            anlAbbr = string.Empty;
            anlMDL = string.Empty;
            casNumb = string.Empty;
            anlPQL = string.Empty;
            anlUnit = string.Empty;
        }

        /// <summary>
        /// aCode must not be null, because ToUpper is called on it before the setter runs. Each
        /// setter that sees a new value raises PropertyChanged, so a populated analyte starts out
        /// modified.
        /// </summary>
        public ComponentAnalyte
            (
                string aCode, 
                string analyteName,
                int anlNum,
                string anlAbbr,
                string anlMDL,
                string casNumb,
                string anlPQL,
                string anlUnit,
                ComponentResults results
            )
        {
            this.ACode = aCode.ToUpper(CultureInfo.InvariantCulture);
            AnalyteName = analyteName;
            AnlNum = anlNum;
            AnlAbbr = anlAbbr;
            AnlMDL = anlMDL;
            CasNumb = casNumb;
            AnlPQL = anlPQL;
            AnlUnit = anlUnit;

            // Assigned to the field directly, so attaching results raises no change of its own.
            componentResults = results;
        }

        public ComponentAnalyte
            (
                string locCode,
                string aCode,
                string analyteName,
                int anlNum,
                string anlAbbr,
                string anlMDL,
                string casNumb,
                string anlPQL,
                string anlUnit,
                ComponentResults results
            )
        {
            // locCode must not be null, for the same reason as aCode. This overload differs from
            // the one above only by also setting the location code.
            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
            this.ACode = aCode.ToUpper(CultureInfo.InvariantCulture);
            AnalyteName = analyteName;
            AnlNum = anlNum;
            AnlAbbr = anlAbbr;
            AnlMDL = anlMDL;
            CasNumb = casNumb;
            AnlPQL = anlPQL;
            AnlUnit = anlUnit;

            componentResults = results;
        }
        #endregion

        #region Private Helpers
        
        /// <summary>
        /// Because the initializer's handler is always present, this always sets PropModifiedFlag
        /// as well as notifying any other subscribers.
        /// </summary>
        private void RaisePropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
        #endregion
    }
}
