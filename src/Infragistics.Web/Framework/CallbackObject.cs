using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Web.UI;
using Infragistics.Web.UI;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework
{ 
    /// <summary>
    /// This class is used to interact with client side callbacks.
    /// </summary>
    public class CallbackObject
    {
        private IControlCallback control;
        private ArrayList children;
        private Dictionary<string, object> context;
        private Page _page;
        private string id;
        private ArrayList returnObj;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallbackObject"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="page">The page.</param>
        public CallbackObject(Dictionary<string, object> data, Page page)
        {
            _page = page;
            id = (string)data["id"];
            // The id is looked up with the page's FindControl. Context and children are read only
            // when that id names a WebControl implementing IControlCallback, so for anything else
            // Control, Context, children and the return list stay null.
            WebControl control = (WebControl)page.FindControl(id);
            if (control != null && control is IControlCallback)
            {
                this.control = (IControlCallback)control;
                context = (Dictionary<string, object>)data["context"];
                
                children = new ArrayList();
                // Each child entry is built into its own CallbackObject, so nested callbacks form
                // a tree that mirrors the request data.
                foreach (Dictionary<string, object> child in (object[])data["children"])
                {
                    children.Add(new CallbackObject(child, page));
                }
                returnObj = new ArrayList();
            }
        }
        /// <summary>
        /// Gets the control.
        /// </summary>
        public IControlCallback Control
        {
            get
            {
                return control;
            }
        }
        /// <summary>
        /// Gets the child callback objects.
        /// </summary>
        public ArrayList ChildCallbackObjects
        {
            get
            {
                return children;
            }
        }
        /// <summary>
        /// Gets the context.
        /// </summary>
        public Dictionary<string, object> Context
        {
            get
            {
                return context;
            }
        }
        /// <summary>
        /// Gets the return list.
        /// </summary>
        public ArrayList ReturnList
        {
            get
            {
                return returnObj;
            }
        }
        /// <summary>
        /// Constructs a response to the client side framework.
        /// </summary>
        /// <param name="viewState">The ViewState.</param>
        /// <param name="eventValidation">The event validation</param>
        /// <param name="additionalScripts">The additional scripts.</param>
        public string GetResponse(string viewState, string eventValidation, object[] additionalScripts)
        {
            StringBuilder sb = new StringBuilder();
            JavaScriptSerializer ser = new JavaScriptSerializer();
            object callbackTree = GetCallbackSerializableObject();
            // The client reads the reply by position: view state, event validation, callback tree,
            // then the extra scripts.
            object[] oRet = new object[] { viewState, eventValidation,  callbackTree, additionalScripts};

            // The length limit is raised to the maximum because the default limit would make large
            // callback replies fail to serialize.
            ser.MaxJsonLength = Int32.MaxValue;
            ser.Serialize(oRet, sb);

            return sb.ToString();
        }

        /// <summary>
        /// Sends back the returned list under "context", not the incoming context. This throws when
        /// the control was not found, because children is null then.
        /// </summary>
        public object GetCallbackSerializableObject()
        {
            Hashtable hash = new Hashtable();

            // Set the context into a hashtable that will have a collection of objects placed into it
            // to pass down to the child callback objects. Set the Id to be the Id of the current control
            // found when building the CallbackObject. This is typically not the client Id that is passed
            // in but the control's Id.

            hash["id"] = id;
            hash["context"] = returnObj;

            // set the child callback objects into the current one
            object[] children2 = new object[children.Count];
            for (int i = 0; i < children.Count; i++)
            {
                CallbackObject child = (CallbackObject)children[i];
                children2[i] = child.GetCallbackSerializableObject();
            }
            hash["children"] = children2;
            return hash;
        }
    }

    /// <summary>
    /// Inteface that controls must implement to interact with client side callbacks. 
    /// </summary>
    public interface IControlCallback  
    {
        void CallbackCreated(CallbackObject callbackObject);
        void CallbackRender(CallbackObject callbackObject);
        void RaiseCallbackEvent(string argument);
    }
}
