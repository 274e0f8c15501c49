using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// This class represents a base collection of client side event handler properties of any Infragistics web control.
    /// </summary>
    public abstract class ClientEventsBase : ObjectBase
    {
        #region Public Constants
        /// <summary>
        /// These indexes must match the order of _names, since GetProperty looks names up by
        /// position.
        /// </summary>
        private const int InitializeID = 0;
        private const int AJAXResponseID = 1;
        private const int AJAXResponseErrorID = 2;
        #endregion

        #region Private Constants
        private static string[] _names = { "Initialize", "AJAXResponse", "AJAXResponseError" };
        #endregion

        #region Protected Constants
        /// <summary>
        /// The number of properties that can be set.
        /// </summary>
        protected const int NumberOfProperties = 3;

        #endregion

        #region Member Vars
        private WebControl _owner = null; // Access must always be via the Owner property
        /// <summary>
        /// Derived classes append their own event names after the three base names, so their ids
        /// start at NumberOfProperties.
        /// </summary>
        private ArrayList _nameList = new ArrayList();

        // Minimal set of non-alphanumeric chars for creating a Javascript function - otherwise, must appear in quotes so as not to break syntax
        private static char[] _illegalChars = { ' ', ',', ';', ':', '\'', '"', '(', '[' };
        
        #endregion

        #region Constructor

        /// <summary>
        /// The base names are added first, which makes ids 0 to 2 always refer to Initialize,
        /// AJAXResponse and AJAXResponseError.
        /// </summary>
        protected ClientEventsBase(WebControl owner, bool trackViewState)
            : base(trackViewState) 
        {
            _owner = owner;
            AddNames(_names);
        }
        #endregion
        #region Internal Properties
        protected WebControl Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the client side script method to 
        /// be called when the control is initialized. This method should accept the 
        /// parameters in the order: sender, eventArgs.
        /// </summary>
        /// <value>
        /// The name of the client side script method to call when the control is initialized. 
        /// </value>
        [LocalizedDescription("LD_ClientEventsBase_P_Initialize")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, " +
            "Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.ControlMain", "eventArgs", "Infragistics.Web.UI.EventArgs" })]
        [SwitchToDesignView(true)]
        public virtual string Initialize
        {
            get 
            {
                return GetProperty(InitializeID);
            }
            set
            {
                SetProperty(InitializeID, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the client side script method to 
        /// be called after a control recieves an Ajax response. This method should accept the 
        /// parameters in the order: sender, eventArgs.
        /// </summary>
        /// <value>
        /// The name of the client side script method to call after a control receives a Ajax response. 
        /// </value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_ClientEventsBase_P_AJAXResponse")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, " +
            "Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.ControlMain", "eventArgs", "Infragistics.Web.UI.AJAXResponseEventArgs" })]
        public virtual string AJAXResponse
        {
            get 
            {
                return GetProperty(AJAXResponseID);
            }
            set
            {
                SetProperty(AJAXResponseID, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the client side script method to 
        /// be called after a control finds an error in the Ajax response. This method should accept the 
        /// parameters in the order: sender, eventArgs.
        /// </summary>
        /// <value>
        /// The name of the client side script method to call after a control finds an error in the Ajax response. 
        /// </value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_ClientEventsBase_P_AJAXResponseError")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, " +
            "Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments(new string[] { "sender", "Infragistics.Web.UI.ControlMain", "eventArgs", "Infragistics.Web.UI.AJAXResponseErrorEventArgs" })]
        public virtual string AJAXResponseError
        {
            get
            {
                return GetProperty(AJAXResponseErrorID);
            }
            set
            {
                SetProperty(AJAXResponseErrorID, value);
            }
        }
        #endregion


        #region Protected Methods

        protected void AddNames(string[] propNames)
        {
            for (int i = 0; i < propNames.Length; i++)
            {
                _nameList.Add(propNames[i]);
            }
        }

        /// <summary>
        /// Overriders must keep the base names at the start of the list, or the fixed ids above
        /// would point at the wrong events.
        /// </summary>
        protected virtual ArrayList GetClientEventNameList()
        {
            return _nameList;
        }

        /// <summary>
        /// Off means the event is written to the client only when a handler name is set.
        /// </summary>
        protected virtual AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            return AutoPostBackFlag.Off;
        }
        #endregion

        #region Private Methods
        #region Property Metadata

        /// <summary>
        /// Unset events read as an empty string, never null.
        /// </summary>
        protected string GetProperty(int id)
        {
            ArrayList _nameList = GetClientEventNameList();
            if (id >= _nameList.Count || id < 0)
            {
                throw new ArgumentException(string.Format(SR.GetString("LE_CE_GetProperty"), id));
            }
            return GetValue((string)_nameList[id], string.Empty);
        }

        /// <summary>
        /// Any id outside the name list throws. A null value throws on Trim, and a name holding a
        /// space, comma, colon, quote or bracket is rejected because it would break the rendered
        /// "name:handler" entry.
        /// </summary>
        protected void SetProperty(int id, string value)
        {
            ArrayList _nameList = GetClientEventNameList();
            if (id >= _nameList.Count || id < 0)
            {
                throw new ArgumentException(string.Format(SR.GetString("LE_CE_SetProperty"), id));
            }

            // Trimming name of overtly superfluous space and checking for illegal characters
            value = value.Trim();
            if (value.IndexOfAny(_illegalChars) >= 0)
            {
                throw new ArgumentException(SR.GetString("LE_CE_InvalidChars"), value);
            }


            SetValue((string)_nameList[id], value);
        }
        #endregion
        #endregion
        #region Overridden Methods
        /// <summary>
        /// Empty when the base says so or when no event has a handler name; whitespace-only names
        /// were trimmed to empty on set.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (base.IsEmpty)
                {
                    return true;
                }

                int i = GetClientEventNameList().Count;

                while (i-- > 0)
                {
                    if (GetProperty(i).Length > 0)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public override string ToString()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }

            string hasData = SR.GetString("LD_HasData");
            if (hasData != null)
            {
                return hasData;
            }
            return "(Has Data)";
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Walks the names from last to first, so entries come out in reverse order. For example,
        /// with only Initialize set to "h" and AJAXResponse set to "g", the output is
        /// "AJAXResponse:g","Initialize:h".
        /// </summary>
        internal virtual void Render(StringBuilder buffer)
        {
            ArrayList _nameList = GetClientEventNameList();
            bool writeComma = false;
            int i = _nameList.Count;

            while (i-- > 0)
            {
                string value = GetProperty(i);
                AutoPostBackFlag autoPostBackAction = PostBackAction(i);

                // Write only if the property has been set, otherwise, inherit behavior
                if (value.Length > 0 || autoPostBackAction != AutoPostBackFlag.Off)
                {
                    if (writeComma)
                    {
                        buffer.Append(',');
                    }
                    writeComma = true;

                    // The format here is 'Initialize:MyHandler(sender, e)'. The quotes around the input string are optional
                    buffer.Append('"').Append((string)_nameList[i]).Append(':').Append(value);

                    // For AutoPostBack: 'Initialize:MyHandler(sender, e):1'
                    if (autoPostBackAction != AutoPostBackFlag.Off)
                    {
                        buffer.Append(':').Append((int)autoPostBackAction);
                    }

                    buffer.Append('"');
                }
            }
        }
        #endregion
    }
}
