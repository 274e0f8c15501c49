/*
 * Describes one embedded commercial, with a start time, end time, title and link kept through the
 * base class's GetValue and SetValue, and writes it as a JavaScript object literal. ToString
 * returns an empty string when all four values are at their defaults, and ToOption then writes
 * nothing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using ComponentModel = System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;
using Infragistics.Shared;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Encapsulates settings for an item in <see cref="WebVideoPlayer.EmbeddedCommercials" />
	/// </summary>
	public class VideoPlayerEmbeddedCommercial : ClientObjectBase
	{
		private string StartTime_PROP = "vec0";
		/// <summary>
		/// Gets/sets the time to start the video
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(20)]
		[LocalizedDescription("LD_P_VP_VEC_Value")]
		public int StartTime
		{
			get
			{
				// The defaults 20 here and 30 in EndTime must match the values ToString compares
				// against.
				return base.GetValue(StartTime_PROP, 20);
			}
			set
			{
				base.SetValue(StartTime_PROP, value);
			}
		}

		private string EndTime_PROP = "vec1";
		/// <summary>
		/// Gets/sets the end time of the commercial
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(30)]
		[LocalizedDescription("LD_P_VP_VEC_EndValue")]
		public int EndTime
		{
			get
			{
				return base.GetValue(EndTime_PROP, 30);
			}
			set
			{
				base.SetValue(EndTime_PROP, value);
			}
		}

		private string Title_PROP = "vec2";
		/// <summary>
		/// Gets/sets the title of the commercial
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[LocalizedDescription("LD_P_VP_VEC_Title")]
		public string Title
		{
			get
			{
				return base.GetValue(Title_PROP, "");
			}
			set
			{
				base.SetValue(Title_PROP, value);
			}
		}

		private string Link_PROP = "vec3";

		/// <summary>
		/// Gets/sets the link URL of the commercial
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.LinkUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_P_VP_VEC_Link")]
		public string Link
		{
			get
			{
				return base.GetValue(Link_PROP, "");
			}
			set
			{
				base.SetValue(Link_PROP, value);
			}
		}
		#region ToString

		#region IWriteOptionsAndInitScript Members

		/// <summary>
		/// Numbers are written bare, and the two strings are JavaScript-encoded inside single
		/// quotes. Example: StartTime 5, EndTime 15, Title Ad and an empty Link give
		/// {startTime:5,endTime:15,link:'',title:'Ad'}.
		/// </summary>
		protected override string ToOption()
		{
			if (this.ToString() == string.Empty)
			{
				return string.Empty;
			}
			string result = "{" +
				"startTime:" + this.StartTime +
				",endTime:" + this.EndTime +
				",link:'" + HttpUtility.JavaScriptStringEncode(this.Link) + @"'" +
				",title:'" + HttpUtility.JavaScriptStringEncode(this.Title) + @"'" +
				"}";
			return result;
		}
		#endregion // IWriteOptionsAndInitScript Members

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		public override string ToString()
		{
			// Only all four values at their declared defaults count as empty; changing any one of
			// them, such as EndTime to 31, makes ToOption write the object.
			if (this.Link == string.Empty && this.Title == string.Empty && this.StartTime == 20 && this.EndTime == 30)
			{
				return string.Empty;
			}

			// Falls back to the literal (Has Data) when the localized LD_HasData lookup gives null
			// or empty.
			string hasData = SR.GetString("LD_HasData");
			if (!string.IsNullOrEmpty(hasData))
			{
				return hasData;
			}

			return "(Has Data)";
		}
		#endregion // ToString

	}
}
