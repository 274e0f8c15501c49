/*
 * Resolves resource keys to localized text so that the designer attributes on the extender's
 * properties can show translated categories and descriptions. One SR instance, wrapping a
 * ResourceManager for the assembly's string resources, is created on first use, and every
 * GetString overload ends in the culture-and-arguments form.
 */
using System;

using System.ComponentModel;
using System.Globalization;

using System.Resources;


namespace Infragistics.WebUI
{
	internal sealed class SR
	{
		// Fields
		private static SR loader;
		private ResourceManager resources;

        private SR()
		{
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, base.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			// Double-checked locking on the type object: the unlocked test skips the lock once the
			// loader exists, and the locked test keeps two racing threads from each building a
			// loader.
			if (loader == null)
			{
				Type type = typeof(SR);
				System.Threading.Monitor.Enter(type); 
                try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return GetString((CultureInfo)null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[])null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR loader = GetLoader();
			if (loader == null)
			{
				return null;
			}
			string format = loader.resources.GetString(name, culture);
			// Formatting happens only when arguments are given, so text containing literal braces
			// comes back unchanged when none are passed.
			if ((args != null) && (args.Length > 0))
			{
				return string.Format(format, args);
			}
			return format;
		}
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute :CategoryAttribute
	{
		// Methods
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute :DescriptionAttribute
	{
		// Fields
		private bool loaded;

		// Methods
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		// Properties
		public override string Description
		{
			get
			{
				// The resource key is resolved on the first read, and the result is cached in
				// DescriptionValue.
				if (!this.loaded)
				{
					this.loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}


}
