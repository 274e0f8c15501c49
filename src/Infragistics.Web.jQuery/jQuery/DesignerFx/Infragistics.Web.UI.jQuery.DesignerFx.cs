using System;
using System.Data;
using Microsoft.Win32;

namespace Infragistics.Web.UI.jQuery.DesignerFx
{
	/// <summary>
	/// Stores desinger specific settings
	/// </summary>
	public class ConfigSettings
	{
		/// <summary>
		/// Defaults to true, and stays true when the registry has no stored value.
		/// </summary>
		private bool displayJQueryFilesImportMessage = true;

		const string settingsRegPath = @"Infragistics\ZenneNor\Net\Full\ASP.NET\CLR4x";

		public ConfigSettings()
		{ }

		/// <summary>
		/// loads specific designer settings from registry
		/// </summary>
		/// <returns></returns>
		public bool Load()
		{
			// Each of the three nested keys must exist; if any is missing, false is returned and
			// the current setting is left untouched.
			RegistryKey keyParent = Registry.ClassesRoot.OpenSubKey(settingsRegPath);
			if (keyParent == null) keyParent = Registry.CurrentUser.OpenSubKey(settingsRegPath);
			if (keyParent == null) return false;
			RegistryKey keyParent2 = keyParent.OpenSubKey("Version16.1");
			if (keyParent2 == null) return false;
			RegistryKey key = keyParent2.OpenSubKey("Settings");
			if (key == null) return false;

			object val = key.GetValue("DisplayImportJQueryFilesMessage");
			
			// Any stored value other than "true" (case-insensitive) turns the message off.
			if (val != null)
				if (val.ToString().ToLower() == "true")
					this.DisplayJQueryFilesImportMessage = true;
				else this.DisplayJQueryFilesImportMessage = false;

			return true;
		}

		/// <summary>
		/// saves specific designer settings to registry
		/// </summary>
		/// <returns></returns>
		public bool Save()
		{
			// Opens the key under ClassesRoot for writing. If that fails, it creates the key under
			// CurrentUser instead, which Load also reads when the ClassesRoot key is missing.
			RegistryKey keyParent1 = Registry.ClassesRoot.OpenSubKey(settingsRegPath, true);
			if (keyParent1 == null)
			{
				keyParent1 = Registry.CurrentUser.CreateSubKey(settingsRegPath);
				if (keyParent1 == null) return false;
			}
			RegistryKey keyParent2 = keyParent1.OpenSubKey("Version16.1", true);
			if (keyParent2 == null)
			{
				keyParent2 = keyParent1.CreateSubKey("Version16.1");
				if (keyParent2 == null) return false;
			}
			RegistryKey key = keyParent2.OpenSubKey("Settings", true);
			if (key == null)
			{
				key = keyParent2.CreateSubKey("Settings");
				if (key == null) return false;
			}

			// Stored as the bool's string form, "True" or "False", which Load compares
			// case-insensitively.
			key.SetValue("DisplayImportJQueryFilesMessage", this.DisplayJQueryFilesImportMessage);

			return true;
		}


        /// <summary>
		/// whether to display 'import jQuery files' message on importing
		/// </summary>
#pragma warning disable 1591
		public bool DisplayJQueryFilesImportMessage
		{
			get { return displayJQueryFilesImportMessage; }
			set { displayJQueryFilesImportMessage = value; }
		}
#pragma warning restore 1591
		
	}
}
