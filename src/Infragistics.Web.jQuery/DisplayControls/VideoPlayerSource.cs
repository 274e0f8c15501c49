/*
 * Holds one video source file name and writes it for the client as a single-quoted JavaScript
 * string literal.
 */
using System.Drawing.Design;
using System.Web;
using ComponentModel = System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a source item in <see cref="WebVideoPlayer.Sources"/>
	/// </summary>
	public class VideoPlayerSource : ClientObjectBase
	{
		#region Constructor
		public VideoPlayerSource()
		{

		}
		#endregion // Constructor



		#region Properties

		#region Src

		private string SOURCE_PROP = "vs0";
		/// <summary>
		/// Gets/sets the file name of the source
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.SourceImageUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_P_VP_VS_Source")]
		public string Source
		{
			get
			{
				return GetValue(SOURCE_PROP, "");
			}
			set
			{
				SetValue(SOURCE_PROP, value);
			}
		}
		#endregion // Src
		#endregion // Properties

		#region Methods

		#region IWriteOptionsAndInitScript Members

		/// <summary>
		/// Unlike the commercial classes' ToOption, this has no empty check, so an empty Source is
		/// written as ''. JavaScriptStringEncode escapes quotes and backslashes so the value cannot
		/// end the literal early.
		/// </summary>
		protected override string ToOption()
		{
			return "'" + HttpUtility.JavaScriptStringEncode(this.Source) + @"'";
		}
		#endregion // IWriteOptionsAndInitScript Members

		#endregion // Methods
	}
}
