using System;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace Infragistics.WebUI.WebDataInput
{
	/// <summary>
	/// Localization helper to use resource strings in term strings
	/// </summary>
	sealed class SR 
	{ 
		private   static    SR      loader;
		private   ResourceManager   resources;

		SR()
		{
			resources = new ResourceManager(AssemblyRef.BaseResourceName, GetType().Assembly);
		}

		private static SR GetLoader() 
		{ 
			if (loader == null) 
			{ 
				SR sr = new SR(); 
				// Two threads may each build a loader; CompareExchange keeps only the first, so
				// every caller ends up with the same instance.
				Interlocked.CompareExchange(ref loader, sr, null);
			}
			return loader;
		}
		
		public static string GetString(string name) 
		{
			return GetString(null, name);
		}

		public static string GetString(string name, params object[] args) 
		{
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			SR sys = GetLoader();
			// A null check kept for safety; after GetLoader the loader is always set.
			if (sys == null) 
				return null;
			// A null culture means the current UI culture; an unknown key returns null.
			string res = sys.resources.GetString(name, culture);
			// Args are formatted only when present, so resource text with literal braces is safe
			// to read without args.
			if (args != null && args.Length > 0) 
				return String.Format(res, args);
			else 
				return res;
		}
	}
	
	/// <summary>
	/// A localized variant of the <see cref="CategoryAttribute"/>
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="category">The category name</param>
		public LocalizedCategoryAttribute(string category)
			:
			base(category)
		{
		}

		/// <summary>
		/// Implements the GetLocalizedString method to get the localized string for the category
		/// </summary>
		/// <param name="value">Resource key</param>
		/// <returns>Localized string</returns>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// A localized variant of the DescriptionAttribute
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool loaded = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="description">The description</param>
		public LocalizedDescriptionAttribute(string description)
			:
			base(description)
		{
		}

		/// <summary>
		/// Implements a getter for Description to get the localized description. 
		/// </summary>
		public override string Description
		{
			get 
			{ 
				// Looks the key up once and then caches the text; a missing resource makes the
				// description null.
				if (!loaded)
				{
					base.DescriptionValue = SR.GetString(base.Description);
					loaded = true;
				}
				return base.Description; 
			}
		}
	}
}
