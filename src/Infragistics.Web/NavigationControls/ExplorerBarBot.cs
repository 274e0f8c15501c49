using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
	/// Initializes the javascript component as a ExplorerBar object.
	/// </summary>
    public class ExplorerBarBot : RunBot
    {
        private WebExplorerBar _weBar;

        /// <summary>
        /// Creates a new instance of the ExplorerBarBot.
        /// </summary>
        /// <param name="iControlMain"></param>
        public ExplorerBarBot(IControlMain iControlMain)
            : base(iControlMain)
        {
            // The as-cast leaves this field null for any other IControlMain, and the members below
            // use it directly, so this bot expects its control to be a WebExplorerBar.
            _weBar = iControlMain as WebExplorerBar;
        }

        private WebExplorerBar WeBar
        {
            get { return _weBar; }
        }

        #region RunBot members

        #region Runbot Overriden Abstract Functions
        /// <summary>
        /// Populates the script descriptor for the scripting framework.
        /// </summary>
        /// <param name="descriptor">The script behavior descriptor to which the information is added.</param>
        protected internal override void PopulateScriptDescriptor(System.Web.UI.ScriptBehaviorDescriptor descriptor)
        {
            base.PopulateScriptDescriptor(descriptor);
            descriptor.Name = Control.ID;
            // This client type name is the same one the client events class gives as the sender
            // type of every handler.
            descriptor.Type = "Infragistics.Web.UI.WebExplorerBar";
        }

        /// <summary>
        /// Method to register all the scripts that are used for this UI Control
        /// </summary>
        /// <param name="scriptReferences">List of Script References to add to</param>
        protected override void RegisterScripts(List<System.Web.UI.ScriptReference> scriptReferences)
        {
            scriptReferences.Add(ResolveScriptReference("Infragistics.Web.UI.NavigationControls.WebExplorerBar.js", "Infragistics.Web.UI.NavigationControls.WebExplorerBar.js_obf", "igExplorerBar.js"));
        }

        /// <summary>
        /// SavesClientObjects
        /// </summary>
        /// <param name="propertyObjectList"></param>
        protected override void SaveClientObjects(System.Collections.ArrayList propertyObjectList)
        {
            // The Groups collection is the only client object list this bot adds.
            propertyObjectList.Add(_weBar.Groups);
        }

        /// <summary>
        /// SavesClientProperties
        /// </summary>
        protected override void SaveClientProperties()
        {
            // Sends the client ID of InternalTree, not of the bar itself, under the name dtID.
            this.WriteClientOnlyProperty("dtID", this.WeBar.InternalTree.ClientID);

            // Writes at most one of exp1stGrpInSE and expGrpAddrInSE, and writes nothing unless
            // GroupExpandBehavior is Single.
            this.SetInitializeGroupFlagWhenSingleExpandedMode();
            this.WriteClientOnlyProperty("expandImg", this.WeBar.GetResolvedNormalImageUrl(this.WeBar.ExpandButton));
            this.WriteClientOnlyProperty("expandHoverImg", this.WeBar.GetResolvedHoverImageUrl(this.WeBar.ExpandButton));
            this.WriteClientOnlyProperty("collapseImg", this.WeBar.GetResolvedNormalImageUrl(this.WeBar.CollapseButton));
            this.WriteClientOnlyProperty("collapseHoverImg", this.WeBar.GetResolvedHoverImageUrl(this.WeBar.CollapseButton));
            //To make the tooltip work when the html markup of the main ExplorerBar is in a 
            //WebTab control, we need to set the tooltip as a property instead of using the 
            //title attribute on the element because WebTab uses its own tooltip div(AccessKey).
            //This way it requires the txt to be part of a different attribute.
            if (string.IsNullOrEmpty(WeBar.ExpandButton.ToolTip) == false)
            {
                this.WriteClientOnlyProperty("expToolTip", this.WeBar.ExpandButton.ToolTip);
            }
            if (string.IsNullOrEmpty(WeBar.CollapseButton.ToolTip) == false)
            {
                this.WriteClientOnlyProperty("clpToolTip", this.WeBar.CollapseButton.ToolTip);
            }
            // Like the tooltips, each alt text is sent only when it is non-empty, so the client
            // gets no property at all rather than an empty string.
            if (string.IsNullOrEmpty(WeBar.CollapseButton.AltText) == false)
            {
                this.WriteClientOnlyProperty("clpImgAlt", this.WeBar.CollapseButton.AltText);
            }
            if (string.IsNullOrEmpty(WeBar.ExpandButton.AltText) == false)
            {
                this.WriteClientOnlyProperty("expImgAlt", this.WeBar.ExpandButton.AltText);
            }

            // The base properties are written after the bar's own client-only properties.
            base.SaveClientProperties();
        }


        /// <summary>
        /// Chooses which group the client opens first in single-expand mode. A first request with
        /// no expanded group added sends exp1stGrpInSE. An added expanded group sends that group's
        /// FullAddress. A postback or callback with none added sends nothing.
        /// </summary>
        private void SetInitializeGroupFlagWhenSingleExpandedMode()
        {
            if (this.WeBar.GroupExpandBehavior != ExpandMode.Single)
            {
                return;

            }
            // Cross-page postbacks and both page-level and bot-level callbacks count here, so any
            // of them suppresses exp1stGrpInSE.
            bool IsPostbackOrCallback = Control.Page.IsPostBack || Control.Page.IsCrossPagePostBack || Control.Page.IsCallback || this.IsCallback;
            if (!this.WeBar.Groups.IsExpandedGroupAdded && !IsPostbackOrCallback)
            {
                // This branch runs only when IsPostbackOrCallback is false, so the value sent is
                // always "True", the capitalised form bool.ToString gives.
                this.WriteClientOnlyProperty("exp1stGrpInSE", (!IsPostbackOrCallback).ToString());
            }
            else if (this.WeBar.Groups.IsExpandedGroupAdded)
            {
                // Scans Groups in order and sends only the first group with Expanded true. If no
                // group is expanded, no address is written even though IsExpandedGroupAdded is
                // set.
                foreach (ExplorerBarGroup item in this._weBar.Groups)
                {
                    if (item.Expanded == true)
                    {
                        this.WriteClientOnlyProperty("expGrpAddrInSE", item.FullAddress);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Exposes the protected base EventList to other classes in this assembly.
        /// </summary>
        internal List<System.Web.UI.Pair> EventListInternal
        {
            get
            {
                return this.EventList;
            }
        }

        /// <summary>
        /// Exposes the protected base TransactionLists to other classes in this assembly.
        /// </summary>
        internal object[] TransactionListsInternal
        {
            get
            {
                return this.TransactionLists;
            }
        }

        #endregion // Runbot Overriden Abstract Functions

        /// <summary>
        /// Overridden. Returns false if LoadViewState was called or the collection holds groups. 
        /// We want to load post data in the second pass to redisplay the client tree if it is used
        /// </summary>
        protected override bool DeferLoadPostDataProcessing
        {
            get
            {
                // True only when view state has not been loaded and there are no groups yet. A
                // single group or a LoadViewState call makes post data load in the first pass.
                if ( false == LoadViewStateCalled && _weBar.Groups.Count == 0 )
                    return true;
                else 
                    return false;
            }
        }


        /// <summary>
        /// Overridden - Calls base
        /// </summary>
        protected internal override void HandleRaisePostDataChangedEvent()
        {
            base.HandleRaisePostDataChangedEvent();
        }

        /// <summary>
        /// Returns the number of _properties that are serialized
        /// </summary>
        protected override int PropCount
        {
            get
            {
                return 7;
                // dtID (dom tree id) ClientPropOnly
                // exp1stGrpInSE ClientPropOnly
                // expandImg ClientPropOnly
                // collapseImg ClientPropOnly
                // expandHoverImg ClientPropOnly
                // collapseHoverImg ClientPropOnly
                // Control.ID
            }
        }

        #endregion // RunBot members

        #region Flags

        /// <summary>
        /// Ensures defaults for flags. Calls base implementation
        /// </summary>
        protected override void EnsureFlags()
        {
            base.EnsureFlags();
            // Drag and drop default to False for the bar, set after the base defaults.
            EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.False);
            EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.False);
        }                                      

        #endregion // Flags

        #region AppStyling

        #region AppStyleInfo methods

        /// <summary>
        /// Returns style information for this control for Application Styling support.
        /// </summary>
        /// <returns></returns>
        protected override AppStyleInfo AppStyleInfo()
        {

            string primaryClass = "WebExplorerBar";
            string controlSelector = ".igeb_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder;

            // copied styles from ig_explorerbar.css
            RoleInfo[] _roleInfos = new RoleInfo[]
            {
                new RoleInfo("Control", 0),
                new RoleInfo("Group"),
                new RoleInfo("GroupSelected"),
                new RoleInfo("GroupActive"),
                new RoleInfo("GroupHover"),
                new RoleInfo("Item"),
                new RoleInfo("ItemImage"),
                new RoleInfo("ItemSelected"),
                new RoleInfo("ItemActive"),
                new RoleInfo("ItemHover"),
                new RoleInfo("ItemDisabled"),
                new RoleInfo("GroupContents"),
                new RoleInfo("GroupLabel"),
                new RoleInfo("GroupDisabled"),
                new RoleInfo("GroupExpanderImage"),
                new RoleInfo("ItemLabel"),
                new RoleInfo("Holder"),
                new RoleInfo("GroupLink"),
                new RoleInfo("ItemLink"),
                new RoleInfo("ItemParent"),
            };
            // The "igeb_" class prefix passed here is the same one controlSelector is built from.
            return new AppStyleInfo(primaryClass, "ig_explorerbar.css", "igeb_", _roleInfos);
        }
        #endregion //AppStyleInfo methods
        #endregion //AppStyling
    }
}
