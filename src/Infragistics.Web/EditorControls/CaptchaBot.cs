/*
 * Supplies the client side of the WebCaptcha control. It names the client script type, writes
 * captcha settings as client-only properties under short keys, registers the control's script
 * file, and declares the style roles and stylesheet used for app styling. The control passed in is
 * kept as a WebCaptcha so that its settings can be read when the client properties are saved.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Analytics;
using Infragistics.Web.UI.Framework.AppStyling;
namespace Infragistics.Web.UI.EditorControls
{
	/// <exclude /> 
	public class CaptchaBot : RunBot
	{
		#region Members

		private WebCaptcha _webCaptcha;

		#endregion //Members

		public CaptchaBot( IControlMain controlMain )
			: base( controlMain )
		{
			// Null when the control is not a WebCaptcha; SaveClientProperties reads it without a
			// check, so this bot expects a WebCaptcha.
			this._webCaptcha = controlMain as WebCaptcha;
		}

		#region Base Class Overrides
		#region PopulateScriptDescriptor

		/// <summary>
		/// Popluates the script descirption for the client control.
		/// </summary>
		protected internal override void PopulateScriptDescriptor( ScriptBehaviorDescriptor descriptor )
		{
			base.PopulateScriptDescriptor( descriptor );

			// The client instance takes its name from the server control ID.
			descriptor.Name = this.Control.ID;
			descriptor.Type = "Infragistics.Web.UI.WebCaptcha";
		}

		#endregion //PopulateScriptDescriptor

		#region SaveClientProperties

		/// <summary>
		/// Writes the properties only needed and supported by the client control.
		/// </summary>
		protected override void SaveClientProperties()
		{
			// Each value is written under the short key given here; changing a key changes the
			// property name the client receives.
			this.WriteClientOnlyProperty( "fstsec", this._webCaptcha.FormSubmissionTimeoutSeconds );
			this.WriteClientOnlyProperty( "pmd", this._webCaptcha.ProtectionMode );
			this.WriteClientOnlyProperty( "cir", this._webCaptcha.EnableCaptchaImageRegeneration );
			this.WriteClientOnlyProperty( "cirt", this._webCaptcha.CaptchaImageRegenerationTimeout );
			// Inverted, so the client gets true when server validation has failed.
			this.WriteClientOnlyProperty( "cvf", !this._webCaptcha.IsValid );

			// The base properties are written after these captcha-specific ones.
			base.SaveClientProperties();
		}

		#endregion SaveClientProperties

		#region PropCount

		/// <summary>
		/// The number of properties that the serializer should be responsible for.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 2;
			}
		}

		#endregion //PropCount
		#endregion //Base Class Overrides

		#region Register Scripts

		/// <summary>
		/// Called to populate the script source collection for this control.
		/// </summary>
		protected override void RegisterScripts( List<ScriptReference> scriptReferences )
		{
			scriptReferences.Add( this.ResolveScriptReference(
				"Infragistics.Web.UI.EditorControls.WebCaptcha.js",
				"Infragistics.Web.UI.EditorControls.WebCaptcha.js_obf",
				"igCaptcha.js" ) );
		}
		#endregion Register Scripts

		#region AppStyling

		/// <summary>
		/// Returns the application styling info for this control.
		/// </summary>
		protected override AppStyleInfo AppStyleInfo()
		{
			// Only the "Control" role passes 0 as its second argument; every other role passes -1.
			RoleInfo[] roleNames = new RoleInfo[]
			{
				new RoleInfo( "Control", 0, null, RuleFlags.None ),
				new RoleInfo( "ControlActive", -1, null, RuleFlags.None ),
				new RoleInfo( "CaptchaImage", -1, null, RuleFlags.None ),
				new RoleInfo( "CaptchaInput", -1, null, RuleFlags.None ),
				new RoleInfo( "RefreshAndAudioButtonsArea", -1, null, RuleFlags.None ),
				new RoleInfo( "SubmitButton", -1, null, RuleFlags.None ),
				new RoleInfo( "ErrorLabel", -1, null, RuleFlags.None ),
				new RoleInfo( "CaptchaInfoTextLabel", -1, null, RuleFlags.None ),
				new RoleInfo( "CaptchaText", -1, null, RuleFlags.None ),
				new RoleInfo( "CaptchaImageArea", -1, null, RuleFlags.None )
			};

			return new AppStyleInfo( "WebCaptcha", "ig_captcha.css", "igc_", roleNames );
		}
		#endregion //AppStyling
	}
}
