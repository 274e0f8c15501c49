#region using directives

using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

#endregion //using directives

namespace Infragistics.Web.UI.DisplayControls
{
    #region ProgressBarClientEvents
    /// <summary>
    /// Specifies the available client-side events that can be used with a ProgressBar control.
    /// </summary>
    ///<remarks>
    ///	<p class="body">	
    ///To hook up a client-side script function or property use the control's ClientEvents 
    ///property to specify a comma separated list of function names. 
    ///The text in this property will be evaluated as javascript method name references when the control is rendered.<br/>
    /// <br/>Example:
    /// <br/>&lt;script type="text/javascript"&gt;
    ///<br/> function onClick(oInputProcessedArgs) {alert("Value "+ oInputProcessedArgs.getItem().getDisplayText()+" was clicked!");}
    ///<br/> &lt;/script&gt;
    ///<br/>
    ///<br/>&lt;igpb:WebProgressBar id="WebProgressBar1" runat="server"&gt;
    /// <ClientEvents Click="onClick" />
    ///<br/>&lt;/igpb:WebProgressBar&gt;
    ///	</p>
    ///</remarks>
    ///<seealso cref="ProgressBarClientEvents"/>   	
    public class ProgressBarClientEvents : ClientEventsBase
    {
        #region Member variables

        /// <summary>
        /// IDs start at 3 and run in the same order as _namesLocal; the slots below 3 are taken to
        /// belong to ClientEventsBase, so NumberOfProperties is 9, which is 3 plus the 6 local
        /// events.
        /// </summary>
        private const int ProgressChangingID = 3;
        private const int ProgressChangedID = 4;
        private const int ClickID = 5;
		private const int MouseOutID = 6;
        private const int MouseOverID = 7;
        private const int DoubleClickID = 8;

        // Number of automatically generated event properties.
        //
        private const int NumberOfPropertiesLocal = 6;
        /// <summary>
        /// Derived classes add their own event IDs starting at this value, so it must grow if an
        /// event is added here.
        /// </summary>
        protected const int NumberOfProperties = 9;
        #endregion //Member variables

        #region Base class overrides

        protected internal ProgressBarClientEvents(WebProgressBar owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            // The names are registered in ID order, so AddNames is expected to pair each name with
            // its ID by position.
            AddNames(ProgressBarClientEvents._namesLocal);
        }
         #endregion //Base class overrides



        #region ProgressChanging
        /// <summary>
        /// "Occurs when the value of the progress bar changes, but is canceled by developer."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the value of the progress bar changes, but is canceled by developer.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.ProgressChangingEventArgs - The arguments of the event as Infragistics.Web.UI.ProgressChangingEventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_ProgressChanging")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.ProgressChangingEventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ProgressChanging
        {
            // Each getter and setter reads or writes the slot for its ID, and these values are
            // rendered as the names of JavaScript handlers.
            get
            {
                return this.GetProperty(ProgressChangingID);
            }
            set
            {
                this.SetProperty(ProgressChangingID, value);
            }
        }
        #endregion //ProgressChanging

        #region ProgressChanged
        /// <summary>
        /// "Occurs when the value of the progress bar changes."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the value of the progress bar changes.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.ProgressChangedEventArgs - The arguments of the event as Infragistics.Web.UI.ProgressChangedEventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_ProgressChanged")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.ProgressChangedEventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ProgressChanged
        {
            get
            {
                return this.GetProperty(ProgressChangedID);
            }
            set
            {
                this.SetProperty(ProgressChangedID, value);
            }
        }
        #endregion //ProgressChanged

        #region Click
        /// <summary>
        /// "Occurs when the progress bar is clicked."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the progress bar is clicked.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.EventArgs - The arguments of the event as Infragistics.Web.UI.EventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Click")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string Click
        {
            get
            {
                return this.GetProperty(ClickID);
            }
            set
            {
                this.SetProperty(ClickID, value);
            }
        }
        #endregion //Click

        #region MouseOut
        /// <summary>
        /// "Occurs when the mouse pointer is over the UI Element and has moved away from the UI Element."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the mouse pointer is over the UI Element and has moved away from the UI Element.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.EventArgs - The arguments of the event as Infragistics.Web.UI.EventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_MouseOut")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string MouseOut
        {
            get
            {
                return this.GetProperty(MouseOutID);
            }
            set
            {
                this.SetProperty(MouseOutID, value);
            }
        }
        #endregion //MouseOut

        #region MouseOver
        /// <summary>
        /// "Occurs when the mouse pointer is over the user interface element."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the mouse pointer is over the UI element.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.EventArgs - The arguments of the event as Infragistics.Web.UI.EventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_MouseOver")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string MouseOver
        {
            get
            {
                return this.GetProperty(MouseOverID);
            }
            set
            {
                this.SetProperty(MouseOverID, value);
            }
        }
        #endregion //MouseOver

        #region DoubleClick
        /// <summary>
        /// "Occurs when the UI element is double clicked."
        /// </summary>
        /// <remarks>
        ///	<p class="body">Occurs when the UI element is double clicked.</p>
        ///	<p class="body">Event handler gets two arguments passed:</p>
        ///	<ol>
        ///		<li><b>sender</b> Infragistics.Web.UI.WebProgressBar - The WebProgressBar that caused the event. For programmatic events this might be null.</li>
        ///		<li><b>eventArgs</b> Infragistics.Web.UI.EventArgs - The arguments of the event as Infragistics.Web.UI.EventArgs</li>
        ///	</ol>	
        ///	
        /// </remarks>

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_DoubleClick")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebProgressBar", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        [SwitchToDesignView(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string DoubleClick
        {
            get
            {
                return this.GetProperty(DoubleClickID);
            }
            set
            {
                this.SetProperty(DoubleClickID, value);
            }
        }
        #endregion //DoubleClick


        #region Private static names list
		    //Data used by ClientEventsBase to initialize the names of our properties.
        private static string[] _namesLocal = new string[]
		{
			"ProgressChanging"
				,"ProgressChanged"
				,"Click"
				,"MouseOut"
				,"MouseOver"
				,"DoubleClick"
			};


		
			#endregion //Private static names list
    }
    #endregion //ProgressBarClientEvents
}
