using System.Web.UI;
using Infragistics.Web.UI.Framework.DataSource;
using System.ComponentModel;


namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Represents the base class for data based client side components.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    public class ClientBindingDataContext : ObjectBase
    {
        /// <summary>
        /// The default value for the ServiceUri property.
        /// </summary>
        public const string DefaultServiceUri = "";

        /// <summary>
        /// The default value for the OperationName property.
        /// </summary>
        public const string DefaultOperationName = "";

        /// <summary>
        /// The default value for the EnableAutoFetch property.
        /// </summary>
        public const bool DefaultAutoFetch = true;

        /// <summary>
        /// The default value for the FetchParameters property.
        /// </summary>
        public const string DefaultFetchParamters = "";

        /// <summary>
        /// Keys into the base class's value store; each property must use its own key.
        /// </summary>
        private const int PropServiceUri = 1;
        private const int PropOperationName = 2;
        private const int PropAutoFetch = 3;
        private const int PropFetchParameters = 4;
        

        /// <summary>
        /// Gets and sets the URI of the service to invoke to retrieve the data.
        /// </summary>
        [DefaultValue(ClientBindingDataContext.DefaultServiceUri)]
        [LocalizedDescription("ClientBindingDataContext_ServiceUri")]
        [LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public string ServiceUri
        {
            get
            {
                return GetValue<string>(PropServiceUri, ClientBindingDataContext.DefaultServiceUri);
            }
            set
            {
                SetValue(PropServiceUri, value);
            }
        }

        /// <summary>
        /// Gets and sets the name of the operation to invoke to retrieve the data.
        /// </summary>
        [DefaultValue(ClientBindingDataContext.DefaultOperationName)]
        [LocalizedDescription("ClientBindingDataContext_OperationName")]
        [LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public string OperationName
        {
            get
            {
                return GetValue<string>(PropOperationName, ClientBindingDataContext.DefaultOperationName);
            }
            set
            {
                SetValue(PropOperationName, value);
            }
        }

        /// <summary>
        /// Whether the client component fetches data on its own; true unless set.
        /// </summary>
        [DefaultValue(ClientBindingDataContext.DefaultAutoFetch)]
        [LocalizedDescription("ClientBindingDataContext_EnableAutoFetch")]
        [LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public bool EnableAutoFetch
        {
            get
            {
                return GetValue<bool>(PropAutoFetch, ClientBindingDataContext.DefaultAutoFetch);
            }
            set
            {
                SetValue(PropAutoFetch, value);
            }
        }

        /// <summary>
        /// Gets and sets the parameters passed to the operation when retrieving the data.
        /// </summary>
        [DefaultValue(ClientBindingDataContext.DefaultFetchParamters)]
        [LocalizedDescription("ClientBindingDataContext_FetchParameters")]
        [LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public string FetchParameters
        {
            get
            {
                return GetValue<string>(PropFetchParameters, ClientBindingDataContext.DefaultFetchParamters);
            }
            set
            {
                SetValue(PropFetchParameters, value);
            }
        }
        
        /// <summary>
        /// Returns 5 while the highest key is 4; adding a property with key 5 or above means
        /// raising this count.
        /// </summary>
        protected override int PropCount
        {
            get
            {
                return 5;
            }
        }
    }
}
