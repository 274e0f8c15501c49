/*
 * Data contract for one sample tied to a schedule; every property is a DataMember, so all six
 * travel with the serialized message.
 */
using System;
using System.Runtime.Serialization;

namespace PRILETOR.LWPSServiceDataContract {

	[DataContract]
	public class PSScheduleSample {

		[DataMember]
		public string ScheduleName { get; set; }

		[DataMember]
		public string ScheduleGroupName { get; set; }

		[DataMember]
		public string SampNo { get; set; }

		[DataMember]
		public string LocCode { get; set; }

		[DataMember]
		public DateTime SubmittalDate { get; set; }

		[DataMember]
		public DateTime CollectionDate { get; set; }

	}
}
