/*
 * Service states; EnumMember lets each value cross the data contract by name.
 */
using System.Runtime.Serialization;

namespace PRILETOR.LWPSServiceDataContract {

	[DataContract]
	public enum PSServiceStatusEnum {
		[EnumMember]
		Idle,

		[EnumMember]
		Paused,

		[EnumMember]
		ExecutingSchedule,

		[EnumMember]
		InvalidToken
	}
}
