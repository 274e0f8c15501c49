/*
 * Treats two values as one group when DataBot.Compare ranks them equal, hashes with the value's
 * own GetHashCode (a null value throws), and gives no group name.
 */
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
	public class DefaultGroupComparer : IGroupEqualityComparer
	{
		public virtual string GroupName( object value )
		{
			return null;
		}

		public virtual bool Equals( object x, object y )
		{
			return DataBot.Compare( x, y ) == 0;
		}

		public virtual int GetHashCode( object obj )
		{
			return obj.GetHashCode();
		}
	}
}
