using System;
using System.Reflection;
using System.Resources;
using System.Globalization;


namespace Infragistics.WebUI.Shared 
{
	/// <summary>
	/// Loads the localized strings held in the resources of this assembly.
	/// </summary>	
	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager[] resources;

        /// <summary>
        /// Initializes a new instance of <see cref="SR"/>.
        /// </summary>
        private SR()
		{
            // A semicolon-separated list of base names; one name here gives one ResourceManager.
            string resourceNames = "Infragistics.WebUI.Misc.Strings";
            string[] resourceNameList = resourceNames.Split(';');
			// The first pass counts non-empty names so the array is sized exactly, since empty
			// entries from stray semicolons are skipped.
			int resourceCount = 0;
			foreach (string s in resourceNameList)
			{
				if (null != s && s.Length > 0)
				{
					resourceCount++;
				}
			}
			resources = new ResourceManager[resourceCount];
			Assembly a = GetType().Assembly;
			int resourceIndex = 0;
			foreach (string s in resourceNameList)
			{
				if (null != s && s.Length > 0)
				{
					resources[resourceIndex++] = new ResourceManager(s, a);
				}
			}
		}

        /// <summary>
        /// Returns the shared loader, creating it on first use.
        /// </summary>
        /// <returns></returns>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				Type loaderType = typeof(SR);

				// The second null check inside the lock keeps two threads that passed the first
				// check from each creating a loader.
				lock (loaderType)
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
			}

			return loader;
		}

        /// <summary>
        /// Gets the localized string denoted by the name parameter using
        /// the current UI culture.
        /// </summary> 
		public static string GetString( string name )
		{
			// A null culture makes ResourceManager use the current UI culture.
			return GetString((CultureInfo)null, name);
		}

        /// <summary>
        /// Gets the localized string denoted by the name parameter using
        /// the current UI culture, formatted with the given arguments.
        /// </summary> 
		public static string GetString( string name, params object[] args)
		{
			return GetString((CultureInfo)null, name, args);
		}

        /// <summary>
        /// Gets the localized string denoted by the name parameter using
        /// the given culture.
        /// </summary> 
		public static string GetString(CultureInfo culture, string name )
		{
			// Passing null arguments skips formatting, so braces in the resource text are returned
			// as they are.
			return GetString(culture, name, null);
		}

        /// <summary>
        /// Gets the localized string denoted by the name parameter using
        /// the given culture, formatted with the given arguments.
        /// </summary> 
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sys = GetLoader();
			if (sys == null)
				return String.Empty;
			string res = sys.GetString(name, culture);
			// A missing key becomes an empty string, so callers never receive null.
			if (res == null)
			{
				res = String.Empty;
			}

            // The shortest placeholder, "{0}", is three characters, so shorter strings are never
            // formatted.
            if (args != null && args.Length > 0 && res.Length > 2)
            {
                try
                {
                    // A null provider formats with the current culture. A malformed placeholder or
                    // too few arguments leaves the text unformatted instead of throwing.
                    res = string.Format(null, res, args);
                }
                catch
                {
                    // ignore formatting exceptions and just return the unformatted result.
                }
            }

			return res;
		}

		private string GetString(string name, System.Globalization.CultureInfo culture)
		{
			// Managers are searched in list order, and the first one holding the key wins.
			foreach (ResourceManager manager in resources)
			{
				string temp = manager.GetString(name, culture);
				if (temp != null)
				{
					return temp;
				}
			}
			return null;
		}
	}
}
