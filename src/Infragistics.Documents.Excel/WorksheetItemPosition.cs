/*
 * An immutable value pairing an item's index with a 64-bit offset and an int extent, from which
 * End is derived as offset plus extent. Equality compares all three fields, and the == and !=
 * operators and the hash code follow that same comparison, so the struct works as a dictionary
 * key.
 */
using System;
namespace Infragistics.Documents.Excel
{
	internal struct WorksheetItemPosition : IEquatable<WorksheetItemPosition>
	{
        #region Member Variables

        private readonly int    _extent;
        private readonly int    _index;
		private readonly long	_offset;

        #endregion Member Variables

        #region Constructor

        public WorksheetItemPosition( int index, long offset, int extent )
        {
            _index = index;
			_extent = extent;
            _offset = offset;
        }
        #endregion Constructor

		#region Object Overrides

			#region Equals



		public override bool Equals( object obj )
		{
			// A null or a boxed value of any other type fails the type test and returns false
			// before the unboxing cast is reached.
			return obj is WorksheetItemPosition &&
				this.Equals( (WorksheetItemPosition)obj );
		}

			#endregion Equals

			#region GetHashCode



		public override int GetHashCode()
		{
			// Because + binds tighter than ^, this computes (index + extent hash) XOR offset hash;
			// with index 1, extent 2 and offset 4 that is (1 + 2) ^ 4 = 7.
			return _index + _extent.GetHashCode() ^ _offset.GetHashCode();
		}

			#endregion GetHashCode

			#region ToString



        public override string ToString()
        {
            return string.Format( "Index {0}: Offset {1}, Extent {2}", Index, Offset, Extent );
        }

			#endregion ToString

		#endregion Object Overrides

		#region Operators

			#region Equality

		public static bool operator ==( WorksheetItemPosition d1, WorksheetItemPosition d2 )
		{
			return d1.Equals(d2);
		}

			#endregion Equality

			#region Inequality

		public static bool operator !=( WorksheetItemPosition d1, WorksheetItemPosition d2 )
		{
			// Defined through == so that the two operators can never disagree.
			return !(d1 == d2);
		}

			#endregion Inequality

		#endregion Operators

		#region Properites
		#region Internal/Private

		internal long End
		{
			// The int extent is widened to long before the addition, so offset 100 with extent 20
			// gives 120 with no int overflow.
			get { return _offset + _extent; }
		}

		#endregion Internal/Private
		#region Public

        public int Extent
        {
            get { return _extent; }
        }

        public int Index
        {
            get { return _index; }
        }

        public long Offset
        {
            get { return _offset; }
        }

		#endregion // Public
		#endregion // Properites

		#region Methods
		#region IEquatable<WorksheetItemPosition> Members

        /// <summary>
        /// Two positions with the same index but a different offset or extent compare unequal.
        /// </summary>
        public bool Equals( WorksheetItemPosition other )
        {
            return other._index == _index &&
                other._offset == _offset &&
                other._extent == _extent;
        }
		#endregion // IEquatable<WorksheetItemPosition> Members
		#endregion Methods
    }


}
