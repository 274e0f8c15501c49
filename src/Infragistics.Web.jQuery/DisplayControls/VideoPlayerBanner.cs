using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a banner that can be shown on top of the media content.
	/// </summary>
	public class VideoPlayerBanner : ClientObjectBase{ 

    #region Member Variables
		
		/// <summary>
		/// Keys under which each banner setting is kept; they are unique only within this class,
		/// since the bookmark class reuses names such as "vb0" and "vb2" for other settings.
		/// </summary>
		private const string ImageUrl_PROP = "vb0";
        private const string Times_PROP = "vb2";
        private const string CloseBanner_PROP = "vb3";
        private const string Animate_PROP = "vb4";
        private const string Visible_PROP = "vb5";
        private const string Duration_PROP = "vb6";
        private const string Autohide_PROP = "vb7";
        private const string HideDelay_PROP = "vb8";
        private const string Link_PROP = "vb9";
        private const string Width_PROP = "vba";
        private const string Height_PROP = "vbb";
        private const string Css_PROP = "vbc";

        #endregion //Member Variables

        #region Properties

        #region Public

        #region General
        
        /// <summary>
        /// Sets the url of the image to show.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_ImageUrl")]
        [Editor("Infragistics.Web.UI.jQuery.Design.VideoPlayerImageUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageUrl
        {
            get
            {
                return this.GetValue(ImageUrl_PROP, "");
            }
            set
            {
                this.SetValue(ImageUrl_PROP, value);
                
            }
        }

        /// <summary>
        /// Gets/sets the time at which to show the banner. The text could be a single time or 
        /// a time interval, where the dash character would be used as a delimiter between the start-time and the end-time.
        /// Example values: "30", "00:29:45", "30-00:00:45", "00:29:40-1:05:00".
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Show")]
        [Editor("Infragistics.Web.UI.jQuery.Design.StringListWithPipesUITypeEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string Times
        {
            get
            {
                return this.GetValue(Times_PROP, "");
            }
            set
            {
                this.SetValue(Times_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets when to show a close icon on the banner and allow hiding it.
        /// True for visible; false otherwise.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_CloseBanner")]
        public bool CloseBanner
        {
            get
            {
                return this.GetValue(CloseBanner_PROP, true);
            }
            set
            {
                this.SetValue(CloseBanner_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets when to animate the banner when it gets visible and less visible.
        /// True for yes; false otherwise.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Animate")]
        public bool Animate
        {
            get
            {
                return this.GetValue(Animate_PROP, true);
            }
            set
            {
                this.SetValue(Animate_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets the initial visibility of the banner. True for visible; false otherwise.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Visible")]
        public bool Visible
        {
            get
            {
                return this.GetValue(Visible_PROP, true);
            }
            set
            {
                this.SetValue(Visible_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets the duration of the animation on visibility change.
        /// </summary>
        [DefaultValue(1000)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Duration")]
        public int Duration
        {
            get
            {
                return this.GetValue(Duration_PROP, 1000);
            }
            set
            {
                this.SetValue(Duration_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets when the banner should hide automatically in N milliseconds. True for yes; false otherwise.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Autohide")]
        public bool Autohide
        {
            get
            {
                return this.GetValue(Autohide_PROP, false);
            }
            set
            {
                this.SetValue(Autohide_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets the duration in milliseconds after which the banner should hide automatically.
        /// </summary>
        [DefaultValue(10000)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_HideDelay")]
        public int HideDelay
        {
            get
            {
                return this.GetValue(HideDelay_PROP, 10000);
            }
            set
            {
                this.SetValue(HideDelay_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets a url to link to when the banner is clicked.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Link")]
        [Editor("Infragistics.Web.UI.jQuery.Design.LinkUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string Link
        {
            get
            {
                return this.GetValue(Link_PROP, "");
            }
            set
            {
                this.SetValue(Link_PROP, value);
            }
        }

        /// <summary>
        /// Gets/sets a CSS class name to further style the banner.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Css")]
        public string Css
        {
            get
            {
                return this.GetValue(Css_PROP, "");
            }
            set
            {
                this.SetValue(Css_PROP, value);
            }
        }

        /// <summary>
        /// Gets or sets the width for the banner.
        /// </summary>
        [DefaultValue(typeof(Unit), "")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Width")]
        public Unit Width
        {
            get
            {
                return GetValue(Width_PROP, Unit.Empty);
            }
            set
            {
                this.SetValue(Width_PROP, value);
               
            }
        }

        /// <summary>
        /// Gets or sets the height for the banner.
        /// </summary>
        [DefaultValue(typeof(Unit), "")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_VP_VB_Height")]
        public Unit Height
        {
          get
          {
              return GetValue(Height_PROP, Unit.Empty);
          }
          set
          {
              this.SetValue(Height_PROP, value);
             
          }
        }
        
        #endregion //General

        #endregion //Public

        #endregion //Properties

        /// <summary>
        /// Builds the object literal text for the banner that the player script reads. Returns
        /// empty when every setting still holds its default, so an untouched banner adds nothing to
        /// the page options.
        /// </summary>
        protected override string ToOption()
        {
            // ToString returns empty only when nothing differs from the defaults or no view state
            // exists, which makes it the "has anything been set" test here.
            if (String.IsNullOrEmpty(this.ToString()))
            {
                return String.Empty;
            }

            string retVal = "{";
            
            // String values are script-encoded and placed between single quotes, so a quote inside
            // ImageUrl, Link or Css stays part of the literal in the emitted text.
            if (!string.IsNullOrEmpty(this.ImageUrl))
            {
                retVal += "imageUrl:'" + HttpUtility.JavaScriptStringEncode(this.ImageUrl) + "',";
            }
            // Times is split on the pipe character, and each numeric piece goes into the array without
            // quotes. For example "30|45" gives times:[30,45]. A piece holding a colon or a dash,
            // such as "00:29:45", is written as a quoted string.
            if (this.Times != string.Empty)
            {
                string timesOption = "times:[";

                string[] separators = { "|" };
                // RemoveEmptyEntries drops the empty pieces from doubled or trailing pipes, so
                // "30||45|" still gives [30,45]. A Times value made only of pipes gives times:[].
                string[] times = this.Times.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < times.Length; i++)
                {
                    if (i != 0)
                        timesOption += ",";

                    double seconds;
                    if (double.TryParse(times[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                        timesOption += times[i];
                    else
                        timesOption += "'" + HttpUtility.JavaScriptStringEncode(times[i]) + "'";
                }

                timesOption += "],";

                retVal += timesOption;
            }

            // Numbers and booleans are always emitted, even at their defaults, so the script gets
            // explicit values for these six keys.
            retVal += "hidedelay:" + this.HideDelay.ToString() + ",";
            retVal += "duration:" + this.Duration.ToString() + ",";
            // bool.ToString gives "True" or "False", and it is lowered to match the script
            // literals true and false.
            retVal += "closeBanner:" + this.CloseBanner.ToString().ToLower() + ",";
            retVal += "animate:" + this.Animate.ToString().ToLower() + ",";
            retVal += "visible:" + this.Visible.ToString().ToLower() + ",";
            retVal += "autohide:" + this.Autohide.ToString().ToLower() + ",";
            
            if (!String.IsNullOrEmpty(this.Link))
            {
                retVal += "link:'" + HttpUtility.JavaScriptStringEncode(this.Link) + "',";
            }
            // Unit.ToString gives text such as "300px" or "50%", so width and height go out as
            // quoted strings.
            if (!this.Width.IsEmpty)
            {
                retVal += "width:'" + this.Width.ToString() + "',";
            }
            if (!this.Height.IsEmpty)
            {
                retVal += "height:'" + this.Height.ToString() + "',";
            }
            if (!string.IsNullOrEmpty(this.Css))
            {
                retVal += "css:'" + HttpUtility.JavaScriptStringEncode(this.Css) + "',";
            }

            // Every entry ends with a comma, and the last one is cut off before the closing brace.
            // Because the six fixed entries are always written, this trim always runs.
            if (retVal.EndsWith(","))
            {
                retVal = retVal.Substring(0, retVal.Length - 1);
            }

                retVal += "}";

            return retVal;
           
        }

        /// <summary>
        /// Returns a non-empty marker when any setting differs from its default, and empty
        /// otherwise. The defaults compared here must stay in step with the defaults in the getters
        /// and attributes, or a changed setting would be missed or an untouched one reported.
        /// </summary>
        public override string ToString()
        {
            // Without view state, nothing is reported as set and the banner produces no option
            // text.
            if (!this.HasViewState)
            {
                return String.Empty;
            }

            if (Height != Unit.Empty
                || Width != Unit.Empty
                || Duration != 1000
                || HideDelay != 10000
                || Link != string.Empty
                || ImageUrl != string.Empty
                || Css != string.Empty
                || Autohide != false
                || CloseBanner != true
                || Visible != true
                || Animate != true
                || Times != string.Empty)
            {
                // The localized "has data" text is used when the resource supplies one. Otherwise
                // the fixed English marker is used.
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
