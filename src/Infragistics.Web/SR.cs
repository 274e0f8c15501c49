/*
 * Looks up localized strings through one lazily created shared loader. The loader holds a
 * ResourceManager for each name in FrameworkAssemblyRef.BaseResourceName, all bound to this
 * assembly. Every public overload ends in GetString(culture, name, args). That method asks the
 * managers in list order, turns a missing key into an empty string, and formats with args when it
 * can.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Web;
using System.Web.UI;

namespace Infragistics.Web.UI
{
	internal sealed class SR 
	{
		#region Members
		
		/// <summary>
		/// Created once by GetLoader and then shared by all callers.
		/// </summary>
		private static SR						loader;
		
		/// <summary>
		/// The array order is the lookup priority: the first manager that has a key wins.
		/// </summary>
		private ResourceManager[]				resources;
		#endregion Members
		
		#region Construction / Destruction
		
		private SR()
		{
			// Two passes, a count and then a fill, size the array exactly. For example "A;B;"
			// splits to "A", "B" and "", giving resCount 2, because the trailing semicolon yields
			// an empty entry that is skipped.
			string [] infragisticsResourceNames = FrameworkAssemblyRef.BaseResourceName.Split( new char[] { ';' } );
			int resCount = 0;
			foreach( string resStr in infragisticsResourceNames )
			{
				if( resStr != null && resStr.Length > 0 )
					resCount ++;
			}

			resources = new ResourceManager[ resCount ] ;

            System.Reflection.Assembly a = typeof(Infragistics.Web.UI.FrameworkAssemblyRef).Assembly;

            int resInd = 0;
			foreach (string resStr in infragisticsResourceNames)
			{
				if (resStr != null && resStr.Length > 0)
				{
					resources[resInd++] = new ResourceManager(resStr, a);
				}
            }


        }
		#endregion Construction / Destruction
		
		#region	Methods
		
		private static SR GetLoader()
		{
			// The check outside the lock avoids locking once the loader exists. The repeated check
			// inside stops two racing threads from each building an SR.
			if (loader == null) 
			{
				Type type = typeof(SR);
				lock(type)
					if (loader == null) 
						loader = new SR();
			}
			return loader;
		}

		public static string GetString(string name) 
		{
			return GetString((CultureInfo) null, name);
		}

		public static string GetString(string name, params object[] args) 
		{
            return GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString(culture, name, (object[]) null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
            SR sys = GetLoader();
            if (sys == null)
            {
                return string.Empty; 
            }

			// A null culture makes ResourceManager use the current UI culture.
			string res = sys.GetString(name, culture);
			if (res == null)
            {
                res = string.Empty;
            }

			// The shortest placeholder, "{0}", has 3 characters, so a string of 2 characters or
			// fewer cannot hold one and formatting is skipped.
			if (args != null && args.Length > 0 && res.Length > 2)
			{
				try 
				{
					// Any exception, such as "{1}" with only one arg, is swallowed, and res keeps
					// the unformatted text.
					res = string.Format(null , res, args);
				} 
				catch
				{
				}
			}
			return res;
		}

		/// <summary>
		/// Returns null only when no manager has the key. The public overload maps that null to an
		/// empty string.
		/// </summary>
		private string GetString(string name, CultureInfo culture) 
		{
			foreach( ResourceManager r in resources )
			{
				string value = r.GetString( name, culture ) ;
				if (value != null)
					return value;
			}
			return null;
		}
		#endregion Methods
	}
}
