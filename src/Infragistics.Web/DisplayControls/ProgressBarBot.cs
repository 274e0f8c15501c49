#region using directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Resources;
using System.Resources.Tools;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Shared;

#endregion //using directives

namespace Infragistics.Web.UI.DisplayControls
{
    internal class WebProgressBarAssemblyRef
    {
        #region Private static primary scripts
        internal const string WebProgressBar = "igProgressBar.js";

        #endregion //Private static primary scripts

        #region Private static client resources

        internal const string WebProgressBarFolder = "Infragistics.Web.UI.DisplayControls.WebProgressBar.js";

        internal const string WebProgressBarFolder_release = "Infragistics.Web.UI.DisplayControls.WebProgressBar.js_obf";

        #endregion //Private static client resources

    }

    /// <summary>
    /// Run bot of the WebProgressBar: registers its client scripts, writes its client-side properties
    /// and describes its styling roles.
    /// </summary>
    public class ProgressBarBot : RunBot
    {
        private WebProgressBar _progressBar;

        /// <summary>
        /// Shared by all instances and created lazily without a lock, so two requests may each
        /// build one; either serializer gives the same output.
        /// </summary>
        private static JavaScriptSerializer _jsSerializer;

        internal static JavaScriptSerializer JavaScriptSerializer
        {
            get
            {
                if (_jsSerializer == null)
                    _jsSerializer = new JavaScriptSerializer();
                return _jsSerializer;
            }
        }

        /// <summary>
        /// Six entries, one per token; index i maps its localized token text to the composite
        /// placeholder "{i}", matching the argument order that WebProgressBar.Format passes to
        /// string.Format.
        /// </summary>
        ListDictionary[] _tokens = new ListDictionary[6];

        #region Constructor

        /// <summary>
        /// Creates the run bot for the given progress bar and builds the token list sent to the client.
        /// </summary>
        /// <param name="iControlMain"></param>
        public ProgressBarBot(IControlMain iControlMain): base(iControlMain)
        {
            _progressBar = iControlMain as WebProgressBar;

            //progressValue
            _tokens[0] = new ListDictionary();
            // The same token keys and placeholders are built in the WebProgressBar constructor;
            // both lists must keep the same order and indexes or the client and server labels will
            // differ.
            _tokens[0].Add("key", "{" + SR.GetString("LD_ProgressValue") + "}");
            _tokens[0].Add("value", "{0}");
            //percentComplete
            _tokens[1] = new ListDictionary();
            _tokens[1].Add("key", "{" + SR.GetString("LD_PercentProgress") + "}");
            _tokens[1].Add("value", "{1}");
            //remainingcomplete
            _tokens[2] = new ListDictionary();
            _tokens[2].Add("key", "{" + SR.GetString("LD_RemainingProgress") + "}");
            _tokens[2].Add("value", "{2}");
            _tokens[3] = new ListDictionary();
            _tokens[3].Add("key", "{" + SR.GetString("LD_PercentageRemaining") + "}");
            _tokens[3].Add("value", "{3}");
            _tokens[4] = new ListDictionary();
            _tokens[4].Add("key", "{" + SR.GetString("LD_Min") + "}");
            _tokens[4].Add("value", "{4}");
            _tokens[5] = new ListDictionary();
            _tokens[5].Add("key", "{" + SR.GetString("LD_Max") + "}");
            _tokens[5].Add("value", "{5}");
        }
        #endregion //Constructor

        #region Base class overrides
        /// <summary>
        /// Called to populate the ScriptBehaviorDescriptor
        /// </summary>
        /// <param name="descriptor"></param>
        protected internal override void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
        {
            //Make sure to call base impl to ensure client props are serialized
            base.PopulateScriptDescriptor(descriptor);

            // The client component is named after the server control ID and created as the client
            // type Infragistics.Web.UI.WebProgressBar, which must exist in the scripts registered
            // below.
            descriptor.Name = Control.ID;
            descriptor.Type = "Infragistics.Web.UI.WebProgressBar";
        }

        /// <summary>
        /// Add dependent scripts using either getscriptreference or getscriptreferences
        /// </summary>
        /// <param name="scriptReferences"></param>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            // The shared animation script is added before the progress bar script because the
            // client bar uses it.
            scriptReferences.Add(this.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igAnimation.js"));
            scriptReferences.Add(this.ResolveScriptReference(WebProgressBarAssemblyRef.WebProgressBarFolder, WebProgressBarAssemblyRef.WebProgressBarFolder_release, WebProgressBarAssemblyRef.WebProgressBar));
        }

        /// <summary>
        /// Calls the control's base SaveClientState method and saves the client property name/value pairs
        /// </summary>
        protected override void SaveClientProperties()
        {
            #region Client props
            // Height and width go to the client as Unit strings such as "30px", and the token list
            // goes as JSON, so the client can lay out and format the label without another round
            // trip.
            WriteClientOnlyProperty("pbh", _progressBar.Height.ToString());
            WriteClientOnlyProperty("pbw", _progressBar.Width.ToString());
            WriteClientOnlyProperty("pbt", JavaScriptSerializer.Serialize(_tokens));
            #endregion //Client props
            // The client-only values are written before the base call, which writes the remaining
            // client properties.
            base.SaveClientProperties();
        }
        #endregion //Base class overrides

        /// <summary>
        /// Number of properties handled by the run bot.
        /// </summary>
        protected override int PropCount
        {
            // This count must cover every client property the run bot handles, so it has to change
            // whenever one is added or removed.
            get
            {
                //If you add props to the run bot, you need to increase this count.
                return 16;
            }
        }

        protected override AppStyleInfo AppStyleInfo()
        {
            // Each role becomes a CSS class with the "igpb_" prefix from ig_progressbar.css; the
            // renderer casts ProgressBarRoles values to these indexes, so the order must match
            // that enum.
            RoleInfo[] roleInfoList = new RoleInfo[]
                { 
                    new RoleInfo("Control", 0),
                    new RoleInfo("Container"),
                    new RoleInfo("InnerDiv"),
                    new RoleInfo("BaseLabel"),
                    new RoleInfo("ForegroundLabel"),
                    new RoleInfo("BackgroundLabel"),
                    new RoleInfo("Fill_Horiz"),
                    new RoleInfo("Fill_Vert"),
                    new RoleInfo("Background_Horiz"),
                    new RoleInfo("Background_Vert")
                };

            return new AppStyleInfo("WebProgressBar", "ig_progressbar.css", "igpb_", roleInfoList);
        }

    }
}
