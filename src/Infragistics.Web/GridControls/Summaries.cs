/*
 * Holds Summary objects and lets callers find them by position, by SummaryType or by custom
 * summary name. Both Add overloads append without checking for duplicates, while Insert skips a
 * summary the list already contains, so two Summary objects of the same type can still sit side by
 * side. The type and name lookups scan the inner list in order and return the first match, or null
 * when none fits.
 */
using System;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.Web.UI.GridControls
{
    public class Summaries : ObjectCollection
    {
        public void Add( SummaryType type )
        {
            Summary sum = new Summary( );
            sum.SummaryType = type;

            this.InternalAdd( sum );
        }

        public void Add( Summary summary )
        {
            this.InternalAdd( summary );
        }

        public void Insert( int index, Summary summary )
        {
            // A summary already in the list is silently not inserted again; nothing tells the
            // caller the insert was skipped.
            if ( this.Contains( summary ) == false )
                this.InternalInsert( index, summary );
        }

        public bool Contains( Summary summary )
        {
            return this.InnerList.Contains( summary );
        }

        public bool Contains( SummaryType sumType )
        {
            for ( int i = 0; i < this.InnerList.Count; i++ )
            {
                // Matches on type alone, so any Custom summary satisfies a check for
                // SummaryType.Custom whatever its name.
                if ( ((Summary)this.InnerList[ i] ).SummaryType == sumType )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Ignores objectType and always returns a new Summary with its default settings.
        /// </summary>
        protected internal override ICollectionObject CreateCollectionObject( string objectType )
        {
            return new Summary( );
        }

        public override string ToString()
        {
            return string.Empty;
        }

        public Summary this[ int index ]
        {
            get 
            { 
                return (Summary)this.InnerList[ index ]; 
            }
            set
            { 
                this.InnerList[ index ] = value;
            }
        }

        /// <summary>
        /// For SummaryType.Custom this returns the first custom summary in the list whatever its
        /// name; use CustomSummaryByName to pick one by name.
        /// </summary>
        public Summary this[ SummaryType summaryType ]
        {
            get 
            { 
                foreach ( Summary s in this.InnerList )
                {
                    if ( s.SummaryType == summaryType )
                        return s;
                }

                return null;
            }
        }

        public Summary CustomSummaryByName( string name )
        {
            foreach ( Summary s in this.InnerList )
            {
                // The name test is an ordinal, case-sensitive string comparison, unlike the
                // case-insensitive column key lookup in SummaryRowSettings.
                if ( s.SummaryType == SummaryType.Custom && s.CustomSummaryName == name )
                    return s;
            }

            return null;
        }

    }
}
