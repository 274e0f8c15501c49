/*
 * Supplies the video player's localized strings from the embedded VideoPlayerStrings resources,
 * with one static read-only property per entry. Each property passes its own name as the key to a
 * shared ResourceManager that is built on first use, together with the optional Culture override.
 * While Culture is null, lookups follow the current UI culture of the calling thread and fall back
 * through parent cultures to the neutral resources. Four of the keys, the LD_P_VP_VAS_ group, are
 * the same strings that VideoPlayerLinkedSource names in its LocalizedDescription attributes.
 */
namespace Infragistics.Web.UI.Resources
{
    /// <summary>
    /// The Infragistics video player library ASP.NET string resources directory.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class VideoPlayerStrings
    {
        /// <summary>
        /// Cached manager shared by every property of this class. It stays null until
        /// ResourceManager is first read, and once set it is kept for the life of the application
        /// domain.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture override for all lookups in this class. Because it is static, one assignment
        /// affects every thread and every later read until it is set again.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Initializes a new instance of the VideoPlayerStrings class.
        /// </summary>
        internal VideoPlayerStrings()
        {
        }
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // Marked EditorBrowsable Advanced, so editors may hide it from completion lists;
            // callers normally read the named properties instead of this manager.
            get
            {
                // The check and the assignment are not synchronized, so two threads reading at the
                // same moment can each create a manager. Both read the same resources, and
                // whichever assignment runs last is the one kept.
                if ((resourceMan == null))
                {
                    // The base name has to match the manifest name of the embedded resources in
                    // this class's assembly, which is also where satellite assemblies for other
                    // cultures are looked up. With no neutral resources found, GetString throws
                    // MissingManifestResourceException instead of returning null.
                    resourceMan = new global::System.Resources.ResourceManager("Infragistics.Web.UI.Resources.VideoPlayerStrings", typeof(VideoPlayerStrings).Assembly);
                }
                // The same instance is returned on later reads. The culture is passed on each
                // GetString call, so changing Culture needs no new manager.
                return resourceMan;
            }
        }
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Returns null unless a culture has been assigned. Null here does not mean the
            // invariant culture; it means the calling thread's UI culture is used.
            get
            {
                return resourceCulture;
            }
            set
            {
                // Affects only properties read after the assignment; strings already returned are
                // not updated. Assigning null goes back to the thread's UI culture.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each getter passes its own property name as the key. If the resources are found but hold
        /// no entry with that name, the getter returns null instead of failing, so a key and its
        /// property must be renamed together.
        /// </summary>
        internal static string LD_E_VP_BannerClick
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_BannerClick", resourceCulture);
            }
        }

        internal static string LD_E_VP_BannerHidden
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_BannerHidden", resourceCulture);
            }
        }

        internal static string LD_E_VP_BannerVisible
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_BannerVisible", resourceCulture);
            }
        }

        /// <summary>
        /// GetString returns only string entries. If an entry of this name were stored as another
        /// type, the call would throw InvalidOperationException instead of converting the value.
        /// </summary>
        internal static string LD_E_VP_BookmarkClick
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_BookmarkClick", resourceCulture);
            }
        }

        internal static string LD_E_VP_BookmarkHit
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_BookmarkHit", resourceCulture);
            }
        }

        /// <summary>
        /// No value is cached here. Every read of a property performs a new lookup, walking from
        /// the requested culture through its parents to the neutral resources until an entry is
        /// found.
        /// </summary>
        internal static string LD_E_VP_Buffering
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Buffering", resourceCulture);
            }
        }

        internal static string LD_E_VP_Ended
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Ended", resourceCulture);
            }
        }

        internal static string LD_E_VP_EnterFullScreen
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_EnterFullScreen", resourceCulture);
            }
        }

        internal static string LD_E_VP_ExitFullScreen
        {
            get
            {
                // The manager's IgnoreCase is never set, so the lookup is case-sensitive and the
                // key must match the casing of the entry exactly.
                return ResourceManager.GetString("LD_E_VP_ExitFullScreen", resourceCulture);
            }
        }

        internal static string LD_E_VP_Paused
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Paused", resourceCulture);
            }
        }

        internal static string LD_E_VP_Playing
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Playing", resourceCulture);
            }
        }

        internal static string LD_E_VP_Progress
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Progress", resourceCulture);
            }
        }

        internal static string LD_E_VP_RelatedVideoClick
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_RelatedVideoClick", resourceCulture);
            }
        }

        internal static string LD_E_VP_Waiting
        {
            get
            {
                return ResourceManager.GetString("LD_E_VP_Waiting", resourceCulture);
            }
        }

        /// <summary>
        /// The properties have no setters. A value changes only when the resource entry is edited,
        /// or when it is read under a different culture.
        /// </summary>
        internal static string LD_P_VP_AdSources
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_AdSources", resourceCulture);
            }
        }

        internal static string LD_P_VP_AutoHide
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_AutoHide", resourceCulture);
            }
        }

        /// <summary>
        /// A missing key yields null, so a caller that passes the result as the format argument of
        /// string.Format gets an ArgumentNullException rather than empty text.
        /// </summary>
        internal static string LD_P_VP_AutoPlay
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_AutoPlay", resourceCulture);
            }
        }

        internal static string LD_P_VP_Banner
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Banner", resourceCulture);
            }
        }

        internal static string LD_P_VP_Bookmarks
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Bookmarks", resourceCulture);
            }
        }

        internal static string LD_P_VP_BrowserControls
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_BrowserControls", resourceCulture);
            }
        }

        internal static string LD_P_VP_Commercials
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Commercials", resourceCulture);
            }
        }

        internal static string LD_P_VP_CurrentTime
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_CurrentTime", resourceCulture);
            }
        }

        /// <summary>
        /// The culture is taken at the time of each read. On a server, the same property can
        /// therefore return different text for requests running under different UI cultures.
        /// </summary>
        internal static string LD_P_VP_CustomCss
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_CustomCss", resourceCulture);
            }
        }

        internal static string LD_P_VP_Duration
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Duration", resourceCulture);
            }
        }

        /// <summary>
        /// Because missing entries return null, a misspelled key shows up as a blank or missing
        /// caption, not as an exception.
        /// </summary>
        internal static string LD_P_VP_EmbeddedCommercials
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_EmbeddedCommercials", resourceCulture);
            }
        }

        internal static string LD_P_VP_FullScreen
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_FullScreen", resourceCulture);
            }
        }

        internal static string LD_P_VP_Loop
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Loop", resourceCulture);
            }
        }

        internal static string LD_P_VP_Muted
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Muted", resourceCulture);
            }
        }

        internal static string LD_P_VP_PL_CurrentFormat
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_PL_CurrentFormat", resourceCulture);
            }
        }

        internal static string LD_P_VP_PL_LongFormat
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_PL_LongFormat", resourceCulture);
            }
        }

        internal static string LD_P_VP_PL_ShortFormat
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_PL_ShortFormat", resourceCulture);
            }
        }

        internal static string LD_P_VP_PosterUrl
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_PosterUrl", resourceCulture);
            }
        }

        /// <summary>
        /// If the current culture's satellite assembly lacks this entry but the neutral resources
        /// have it, the neutral text is returned rather than null.
        /// </summary>
        internal static string LD_P_VP_Preload
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Preload", resourceCulture);
            }
        }

        internal static string LD_P_VP_ProgressLabel
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_ProgressLabel", resourceCulture);
            }
        }

        internal static string LD_P_VP_RelatedVideos
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_RelatedVideos", resourceCulture);
            }
        }

        internal static string LD_P_VP_ShowSeekTime
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_ShowSeekTime", resourceCulture);
            }
        }

        internal static string LD_P_VP_Sources
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Sources", resourceCulture);
            }
        }

        internal static string LD_P_VP_Title
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Title", resourceCulture);
            }
        }

        /// <summary>
        /// This key is the one VideoPlayerLinkedSource gives to LocalizedDescription on its Link
        /// property, so renaming it here means updating that attribute too.
        /// </summary>
        internal static string LD_P_VP_VAS_Link
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VAS_Link", resourceCulture);
            }
        }

        /// <summary>
        /// This key matches the LocalizedDescription key on VideoPlayerLinkedSource.Sources, the
        /// collection that object writes into its client options.
        /// </summary>
        internal static string LD_P_VP_VAS_Sources
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VAS_Sources", resourceCulture);
            }
        }

        /// <summary>
        /// This key matches the LocalizedDescription key on VideoPlayerLinkedSource.Title.
        /// </summary>
        internal static string LD_P_VP_VAS_Title
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VAS_Title", resourceCulture);
            }
        }

        /// <summary>
        /// Despite the Value suffix, this is the key that VideoPlayerLinkedSource attaches to its
        /// StartTime property, whose default is 10.
        /// </summary>
        internal static string LD_P_VP_VAS_Value
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VAS_Value", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Animate
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Animate", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Autohide
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Autohide", resourceCulture);
            }
        }

        /// <summary>
        /// Each access repeats the lookup in the resource set for the culture. Code that shows this
        /// text repeatedly can keep the returned string instead of reading the property again.
        /// </summary>
        internal static string LD_P_VP_VB_CloseBanner
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_CloseBanner", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Css
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Css", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Duration
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Duration", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Height
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Height", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_HideDelay
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_HideDelay", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Link
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Link", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Show
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Show", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Template
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Template", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_TemplateData
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_TemplateData", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Visible
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Visible", resourceCulture);
            }
        }

        internal static string LD_P_VP_VB_Width
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VB_Width", resourceCulture);
            }
        }

        internal static string LD_P_VP_VBa_Description
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VBa_Description", resourceCulture);
            }
        }

        internal static string LD_P_VP_VBa_Disabled
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VBa_Disabled", resourceCulture);
            }
        }

        internal static string LD_P_VP_VBa_Title
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VBa_Title", resourceCulture);
            }
        }

        internal static string LD_P_VP_VBa_Value
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VBa_Value", resourceCulture);
            }
        }

        /// <summary>
        /// Any exception from the lookup, such as MissingManifestResourceException, is not caught
        /// here and propagates to whoever read the property.
        /// </summary>
        internal static string LD_P_VP_VEC_EndValue
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VEC_EndValue", resourceCulture);
            }
        }

        internal static string LD_P_VP_VEC_Link
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VEC_Link", resourceCulture);
            }
        }

        internal static string LD_P_VP_VEC_Title
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VEC_Title", resourceCulture);
            }
        }

        internal static string LD_P_VP_VEC_Value
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VEC_Value", resourceCulture);
            }
        }

        /// <summary>
        /// Volume and VolumeAutohideDelay are separate entries. A key that begins with another
        /// key's name is matched only by its full name, never by prefix.
        /// </summary>
        internal static string LD_P_VP_Volume
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_Volume", resourceCulture);
            }
        }

        internal static string LD_P_VP_VolumeAutohideDelay
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VolumeAutohideDelay", resourceCulture);
            }
        }

        internal static string LD_P_VP_VPC_AdMessageAnimate
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VPC_AdMessageAnimate", resourceCulture);
            }
        }

        internal static string LD_P_VP_VPC_AdMessageAutoHide
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VPC_AdMessageAutoHide", resourceCulture);
            }
        }

        internal static string LD_P_VP_VPC_AdMessageHideDelay
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VPC_AdMessageHideDelay", resourceCulture);
            }
        }

        /// <summary>
        /// The getter does not trim or otherwise change the stored text, so whitespace in the entry
        /// reaches the caller unchanged.
        /// </summary>
        internal static string LD_P_VP_VPC_AlwaysPlayCommercials
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VPC_AlwaysPlayCommercials", resourceCulture);
            }
        }

        internal static string LD_P_VP_VPC_ShowBookmarks
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VPC_ShowBookmarks", resourceCulture);
            }
        }

        internal static string LD_P_VP_VRV_Css
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_Css", resourceCulture);
            }
        }

        /// <summary>
        /// Because the class and its members are internal, these strings can be reached only from
        /// code in this assembly or in a friend assembly granted internal access.
        /// </summary>
        internal static string LD_P_VP_VRV_Height
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_Height", resourceCulture);
            }
        }

        internal static string LD_P_VP_VRV_ImageUrl
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_ImageUrl", resourceCulture);
            }
        }

        internal static string LD_P_VP_VRV_Sources
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_Sources", resourceCulture);
            }
        }

        internal static string LD_P_VP_VRV_Title
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_Title", resourceCulture);
            }
        }

        internal static string LD_P_VP_VRV_Width
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VRV_Width", resourceCulture);
            }
        }

        /// <summary>
        /// Adding a resource entry does not add a property. One has to be written in the same
        /// pattern, with the key literal spelled exactly as the entry name.
        /// </summary>
        internal static string LD_P_VP_VS_Source
        {
            get
            {
                return ResourceManager.GetString("LD_P_VP_VS_Source", resourceCulture);
            }
        }
    }
}
