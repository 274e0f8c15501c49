#pragma warning disable 1591

namespace System.Drawing {
	using System;

	/// <summary>
	/// Designates that images shipped with a component are discoverable by the VS.NET designer environment.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BitmapSuffixInSameAssemblyAttribute"/> class.
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute() {
		}
	}
}
namespace Infragistics.Web.UI {
	using System;
	using System.Resources;
	using System.ComponentModel;
	using System.Globalization;
	using System.Reflection;
	using System.Text;

	/// <summary>
	/// Shared string lookup for the library's attributes; one instance holds a ResourceManager per
	/// named table and searches them in listed order.
	/// </summary>
	internal sealed class SR {

		static SR loader;
		ResourceManager[] resources;

		private SR() {

			// The list ends with a semicolon, so Split yields a trailing empty entry; the counting
			// and filling loops below skip empty names, giving four managers here.
			string[] all = "Infragistics.Web.UI.Resources.FxStrings;Infragistics.Web.UI.Resources.FxStrings_runtime;Infragistics.Web.UI.Resources.FileUploadStrings;Infragistics.Web.UI.Resources.VideoPlayerStrings;".Split(';');
			
			// First pass counts non-empty names so the array is sized exactly; both loops must
			// apply the same filter or the fill would run past the end or leave null slots.
			int cnt = 0;
			foreach (string s in all) {
				if (s != null && s.Length > 0) {
					cnt++;
				}
			}

			resources = new ResourceManager[cnt];
			Assembly a = this.GetType().Assembly;

			int ix = 0;
			foreach (string s in all) {
				if (s != null && s.Length > 0)
					resources[ix++] = new ResourceManager(s, a);
			}
		}

		/// <summary>
		/// Creates the single loader on first use; the second null check inside the lock keeps two
		/// threads from both building it.
		/// </summary>
		private static SR GetLoader() {
			if (loader == null) {
				Type t = typeof(SR);
				lock (t) {
					if (loader == null) {
						loader = new SR();
					}
				}
			}
			return loader;
		}

		public static string GetString(string name) {
			return GetString(null, name);
		}
		
		public static string GetString(string name, params object[] args) {
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name) {
			return GetString(culture, name, (object[])null);
		}

		/// <summary>
		/// Never throws for a missing key: an unknown name yields an empty string rather than null.
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args) {
			SR sys = GetLoader();
			if (sys == null) {
				return String.Empty;
			}
			string res = sys.GetString(name, culture);
			if (res == null) {
				res = String.Empty;
			}
			// Formatting runs only when arguments are given and the text is longer than two
			// characters, the shortest that can hold a placeholder such as "{0}".
			if (args != null && args.Length > 0 && res.Length > 2) {
				try {
					res = String.Format(null, res, args);
				}
				// we never want to send up an error page
				catch {
				}
			}
			return res;
		}

		/// <summary>
		/// The first table holding the key wins, so a key defined in more than one table resolves
		/// to the earliest in the list.
		/// </summary>
		string GetString(string name, CultureInfo culture) {

			foreach (ResourceManager resMan in resources) {

				string s = resMan.GetString(name, culture);

				if(s != null)
					return s;
			}

			return null;
		}
	}

	/// <summary>
	/// Marks a TypeConverter description property as being available for localization.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedCategoryAttribute"/> class.
		/// </summary>
		/// <param name="category">Category text</param>
		public LocalizedCategoryAttribute(string category) : base(category) { }
		
		/// <summary>
		/// Localizes the category string.
		/// </summary>
		/// <param name="value">A build time generated category string</param>
		/// <returns>Localized category string</returns>
		protected override string GetLocalizedString(string value) { return SR.GetString(value); }
	}
	
	/// <summary>
	/// Marks a TypeConverter Description property as being available for localization.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
		/// <summary>
		/// Lookup happens once per attribute instance; after that the stored description is
		/// returned as is.
		/// </summary>
		bool loaded = false;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">Description text</param>
		public LocalizedDescriptionAttribute(string description) : base(description) { }
		
		/// <summary>
		/// Localizes the description property.
		/// </summary>
		public override string Description {
			get {
				// The flag is set before the lookup, so a failing lookup is never retried on this
				// instance.
				if (!loaded) {
					loaded = true;
					// load it with localized string
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
	
	/// <summary>
	/// Marks a TypeConverter DefaultValue property as being available for localization.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=true)]
	public sealed class LocalizedDefaultValueAttribute : DefaultValueAttribute {
		string _value;
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDefaultValueAttribute"/> class.
		/// </summary>
		/// <param name="resourceId">default resource id</param>
		public LocalizedDefaultValueAttribute(string resourceId) : base(resourceId) { }
		
		/// <summary>
		/// Localizes the defaul value property.
		/// </summary>
		public override object Value {

			get {

				// A resolved empty string is cached too, since only null triggers the lookup; the
				// key passed to the constructor is replaced by its localized text.
				if (_value == null)
				{
					_value = (string)SR.GetString((string)base.Value);
				}

				return _value;
			}
		}
	}
	#region FrameworkAssemblyRef
	/// <summary>
	/// Internal class for handling the NetAdvantage assembly reference
	/// </summary>
	internal class FrameworkAssemblyRef {
		/// <summary>
		/// Returns the base resource collection from which to pull actual string resources.
		/// </summary>
		public const string BaseResourceName = "Infragistics.Web.UI.Resources.FxStrings;Infragistics.Web.UI.Resources.FxStrings_runtime;Infragistics.Web.UI.Resources.FileUploadStrings;Infragistics.Web.UI.Resources.VideoPlayerStrings;";
		/// <summary>
		/// Returns the NetAdvantage key.
		/// </summary>
		public const string naKeyString = "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR4x";

		/// <summary>
		/// Returns the fully qualified name of Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor.
		/// </summary>
		public const string ClientSideEventEditor = "Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		/// Gets value indicating if the application is in debug or release mode.
		/// </summary>
		public static bool IsDebug {
			// Outside a request, such as at design time or on a background thread, there is no
			// current context, so this reports release mode.
			get {
				if (System.Web.HttpContext.Current == null)
					return false;
				return System.Web.HttpContext.Current.IsDebuggingEnabled;
			}
		}

	}

	#endregion FrameworkAssemblyRef
}

#pragma warning restore 1591
