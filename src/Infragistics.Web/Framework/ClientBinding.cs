using System.ComponentModel;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.Framework {
    /// <summary>
    /// This is the base class for ClientBindings whic defines the shared properties that will be used to support client data binding.
    /// </summary>
    public class ClientBinding : ObjectBase {

        #region Prop Indices
        /// <summary>
        /// Slot indices for the values stored through GetValue/SetValue. Prop_Count must stay one
        /// past the highest index, since PropCount reports it.
        /// </summary>
        private const int Prop_FieldName = 5;
        private const int Prop_BindingType = 6;
        private const int Prop_ConverterFunction = 7;
        private const int Prop_ExpressionString = 8;
        private const int Prop_Count = 9;
        #endregion //Prop Indices

        /// <summary>
        /// The default field name
        /// </summary>
        public const string DefaultFieldName = "";

        /// <summary>
        /// The default binding type
        /// </summary>
        public const BindingType DefaultBindingType = BindingType.OneWay;

        /// <summary>
        /// The default converter function
        /// </summary>
        public const string DefaultConverterFunction = "";

        /// <summary>
        /// The default expression string
        /// </summary>
        public const string DefaultExpressionString = "";

        #region Constructor
        /// <summary>
        /// Constructor!
        /// </summary>
        public ClientBinding() {
            
        }
        #endregion //Consructor

		#region Properties

		#region Public

		#region FieldName

		/// <summary>
		/// Indicates the field that you would like to expose on the client
		/// </summary>
		[DefaultValue( "" )]
        [LocalizedDescription("ClientBinding_FieldName")]
		[LocalizedCategory( "ClientBinding" )]		
		[NotifyParentProperty( true )]
		public virtual string FieldName
		{
			get
			{
				// The default passed here must match the [DefaultValue] attribute, which the
				// designer uses to decide whether to persist the property. Change both together.
				return (string)this.GetValue(Prop_FieldName, ClientBinding.DefaultFieldName);
			}
			set
			{
				this.SetValue(Prop_FieldName, value );
			}
		}
		#endregion //FieldName

		#region BindingType

		/// <summary>
		/// Indicates what the direction of the binding expression, it either input, output or two way.
		/// </summary>
		[DefaultValue( BindingType.OneWay )]
        [LocalizedDescription("ClientBinding_BindingType")]
		[LocalizedCategory( "ClientBinding" )]
		[NotifyParentProperty( true )]
		public virtual BindingType BindingType
		{
			get
			{
				// The cast requires the stored slot value to be a BindingType.
				return (BindingType)this.GetValue(Prop_BindingType, ClientBinding.DefaultBindingType );
			}
			set
			{
				this.SetValue(Prop_BindingType, value );
			}
		}
		#endregion //BindingType

        #region ConverterFunction

		/// <summary>
		/// Gets/Sets the client function for converting.
		/// </summary>
		[DefaultValue("")]
        [LocalizedDescription("ClientBinding_ConverterFunction")]
		[LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public virtual string ConverterFunction
        {
            get
            {
                return (string)this.GetValue( Prop_ConverterFunction, ClientBinding.DefaultConverterFunction );
            }
            set
            {
				this.SetValue( Prop_ConverterFunction, value );
			}
        }

		#endregion //ConverterFunction

        #region ExpressionString

		/// <summary>
		/// Gets/Sets the client expression for converting.
		/// </summary>
		[DefaultValue("")]
		[LocalizedDescription("ClientBinding_ExpressionString")]
		[LocalizedCategory("ClientBinding")]
        [NotifyParentProperty(true)]
        public virtual string ExpressionString
        {
            get
            {
                return (string)this.GetValue( Prop_ExpressionString, ClientBinding.DefaultExpressionString );
            }
            set
            {
				this.SetValue( Prop_ExpressionString, value );
			}
        }
        #endregion //ExpressionString

        #endregion //Public

        #region Protected

        #region PropCount
        /// <summary>
        /// Reports Prop_Count so the slot range covers indices up to Prop_ExpressionString.
        /// </summary>
        protected override int PropCount { get { return ClientBinding.Prop_Count; } }
        #endregion //PropCount
        #endregion //Protected

        #endregion //Properties
    }
}
