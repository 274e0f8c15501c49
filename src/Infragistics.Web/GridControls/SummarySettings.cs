/*
 * Keeps SummarySetting objects in a collection. The two Add overloads that take a SummaryType
 * build the SummarySetting themselves, and the third adds an instance the caller built. Nothing
 * stops two settings of the same type from being added. The type and name lookups walk the list in
 * order and return the first match or null. Each SummarySetting keeps a reference to this
 * collection as its owner and reads its own Index through IndexOf on it.
 */
using System.Web.UI;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Collection of <see cref="SummarySetting"/>.
    /// </summary>
    public class SummarySettings : Framework.ObjectCollection
    {
        #region [PUBLIC]
        /// <summary>
        /// Adds the specified <see cref="SummaryType"/>
        /// </summary>
        /// <param name="summaryType"></param>
        public void Add(SummaryType summaryType)
        {
            this.InternalAdd(new SummarySetting(summaryType));
        }

        /// <summary>
        /// The name only has effect when summaryType is Custom; it is the key CustomSummaryByName
        /// matches on later.
        /// </summary>
        public void Add(SummaryType summaryType, string customSummaryByName)
        {
            this.InternalAdd(new SummarySetting(summaryType,customSummaryByName));
        }

        public void Add( SummarySetting summarySetting )
        {
            this.InternalAdd( summarySetting );
        }

        /// <summary>
        /// Ignores objectType and always returns a setting with the defaults: type Count and format
        /// "{0} = {1}".
        /// </summary>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return new SummarySetting( );
        }

        public SummarySetting this[int index]
        {
            get 
            { 
                return (SummarySetting)this.InnerList[ index ]; 
            }
            // Writes straight to the inner list instead of going through InternalAdd.
            set
            { 
                this.InnerList[ index ] = value;
            }
        }

        
        /// <summary>
        /// Get the related <see cref="SummarySetting"/> for a <see cref="SummaryType"/>
        /// </summary>
        /// <param name="summaryType"></param>
        /// <returns></returns>
        public SummarySetting this[ SummaryType summaryType ]
        {
            get 
            { 
                foreach( SummarySetting s  in this.InnerList)
                {
                    if ( s.SummaryType == summaryType )
                        return s;
                }

                return null;
            }
        }

        /// <summary>
        /// Settings whose type is not Custom never match, even when they carry a name; the
        /// comparison is case-sensitive.
        /// </summary>
        public SummarySetting CustomSummaryByName(string name)
        {
            foreach( SummarySetting s  in this.InnerList)
            {
                if (s.SummaryType == SummaryType.Custom && s.CustomSummaryName == name)
                    return s;
            }

            return null;
        }
        #endregion //PUBLIC
    }
}
