using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a bookmark that can be set for a certain time during the media playback.
	/// </summary>
	public class VideoPlayerBookmark : ClientObjectBase
	{
        #region Member Variables
			
		/// <summary>
		/// These keys overlap those of the banner class, so they are only meaningful within a
		/// bookmark.
		/// </summary>
		private const string Time_PROP = "vb0";
		private const string Title_PROP = "vb1";
		private const string Description_PROP = "vb2";
        private const string Disabled_PROP = "vb3";

        #endregion //Member Variables

        #region Properties

        #region Public

        #region General

        /// <summary>
        /// Gets/sets the time in seconds.
        /// </summary>
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VBa_Value")]
        public int Time
        {
            get
            {
                return this.GetValue(Time_PROP, 0);
            }
            set
            {
                this.SetValue(Time_PROP, value);

            }
        }

        /// <summary>
        /// Gets/sets the title of the bookmark.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VBa_Title")]
        public string Title
        {
            get
            {
                return this.GetValue(Title_PROP, "");
            }
            set
            {
                this.SetValue(Title_PROP, value);
            }
        }

        /// <summary>
        /// Sets/gets the disabled state of the bookmark; true for disabled, false otherwise.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VBa_Disabled")]
        public bool Disabled
        {
            get
            {
                return this.GetValue(Disabled_PROP, false);
            }
            set
            {
                this.SetValue(Disabled_PROP, value);
            }
        }

        #endregion //General

        #endregion //Public

        #endregion //Properties

        /// <summary>
        /// Builds {time:N,title:'...',disabled:bool} for the player script. A bookmark left at all
        /// defaults (time 0, no title, enabled) produces no text at all.
        /// </summary>
        protected override string ToOption()
        {
            if (this.ToString() == String.Empty)
            {
                return String.Empty;
            }
            // Title is encoded as script text and placed between single quotes. Time is a whole number of
            // seconds, for example {time:90,title:'Intro',disabled:false}.
            return "{" + "time:" + this.Time + ",title:'" + HttpUtility.JavaScriptStringEncode(this.Title) + "'," + "disabled:" + this.Disabled.ToString().ToLower() + "}";
        }

        /// <summary>
        /// Reports a marker when any setting differs from its default. A bookmark at time 0 with no
        /// title and not disabled counts as empty and is left out of the output.
        /// </summary>
        public override string ToString()
        {
            if (this.Disabled
                || !String.IsNullOrEmpty(this.Title)
                || this.Time != 0)
            {
                string hasData = SR.GetString("LD_HasData");
                if (!String.IsNullOrEmpty(hasData))
                {
                    return hasData;
                }
                return "(Has Data)";
            }

            return String.Empty;
        }
    }
}
