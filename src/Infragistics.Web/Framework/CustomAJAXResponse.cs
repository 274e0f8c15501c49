using System.Collections.Generic;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.Framework {
    /// <summary>
    /// Encapsulates an AJAX response to be sent to the client
    /// </summary>
    public class CustomAJAXResponse {

        #region Members

        private string _message;
        private string _tag;
        /// <summary>
        /// Stays null until AdditionalProperties is first read.
        /// </summary>
        private Dictionary<string, object> _additionalProperties;

        #endregion //Members

        #region Properties

        #region Public
        #region Message
        /// <summary>
        /// The message to be sent to the client
        /// </summary>
        public string Message {
            get {
                return _message;
            }
            set {
                _message = value;
            }
        }
        #endregion //Message

        #region Tag
        /// <summary>
        /// The adadtional string to be sent to the client.
        /// </summary>
        /// <remarks>A good use of this property would be to send along json. If 
        /// the information needed is complex, it might be handy to provide a JSON,
        /// XML, or Base64 encoded string.</remarks>
        public string Tag {
            get {
                return _tag;
            }
            set {
                _tag = value;
            }
        }
        #endregion //Tag

        #region AdditionalProperties
        /// <summary>
        /// The additional properties that will be sent to the client.
        /// </summary>
        /// <remarks>A good use of this property is to send over multiple
        /// serializable values.</remarks>
        public Dictionary<string, object> AdditionalProperties {
            get {
                // Created on first read, so merely reading the property allocates an empty
                // dictionary.
                if (_additionalProperties == null) {
                    _additionalProperties = new Dictionary<string, object>();
                }

                return _additionalProperties;
            }
        }
        
        /// <summary>
        /// True when message and tag are null or empty and there are no additional properties. An
        /// allocated but empty dictionary still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return  (string.IsNullOrEmpty(_message) &&
                    string.IsNullOrEmpty(_tag) &&
                    (_additionalProperties == null || _additionalProperties.Count == 0));

        }
        #endregion //AdditionalProperties
        #endregion //Public

        #endregion //Properties
    }
}
