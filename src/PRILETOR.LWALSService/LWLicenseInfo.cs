/*
 * Holds one license result as plain fields behind get/set properties with no checks, so any value
 * a caller assigns, including null or a negative count, is stored and returned unchanged.
 */
using System;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// Maintain License Option Code and Expiry Date
    /// </summary>
    internal class LWLicenseInfo
    {
        #region Private members

        //set private members
        private string optionCode;
        /// <summary>
        /// The constructor never sets this, so it reads as DateTime.MinValue until ExpiryDate is
        /// assigned.
        /// </summary>
        private DateTime expiryDate;
        private bool hasLicense;
        private int licenseCount;

        #endregion

        #region Public Properties

        public string OptionCode
        {
            set
            {
                optionCode = value;
            }
            get
            {
                return optionCode;
            }
        }
        public DateTime ExpiryDate
        {
            set
            {
                expiryDate = value;
            }
            get
            {
                return expiryDate;
            }
        }
        /// <summary>
        /// Set true if valid license, Otherwise set false.
        /// </summary>
        public bool HasLicense
        {
            set
            {
                hasLicense = value;
            }
            get
            {
                return hasLicense;
            }
        }
        public int LicenseCount
        {
            set
            {
                licenseCount = value;
            }
            get
            {
                return licenseCount;
            }
        }

        #endregion

        /// <summary>
        /// A new instance starts as "no license": empty option code, HasLicense false and a count
        /// of zero, until a caller fills it in.
        /// </summary>
        public LWLicenseInfo()
        {
            //initialize value
            optionCode = string.Empty;
            hasLicense = false;
            licenseCount = 0;
        }
    }
}
