/*
 * Data contract that wraps one string token as a serialized public field.
 */
using System.Runtime.Serialization;

namespace PRILETOR.LWPSServiceDataContract {
	[DataContract]
	public class PSServiceSecurityToken {
		[DataMember]
		public string SecurityToken;
	}
}
