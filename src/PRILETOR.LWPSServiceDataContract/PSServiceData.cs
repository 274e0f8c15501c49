/*
 * Serializable service status snapshot that bundles update timing, a refresh interval, a flag and
 * a list of schedule samples.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PRILETOR.LWPSServiceDataContract {
	[DataContract]
	public class PSServiceData {
		[DataMember]
		public int NextupdateTimeInMinutes { get; set; }

		[DataMember]
		public int NextupdateTimeInSeconds { get; set; }

		[DataMember]
		public DateTime LastUpdateTime { get; set; }

		[DataMember]
		public int RefreshInterval { get; set; }

		/// <summary>
		/// There is no initializer, so the list stays null unless it is assigned.
		/// </summary>
		[DataMember]
		public List<PSScheduleSample> TheLastLoginSamples { get; set; }

		[DataMember]
		public bool IsBackDateScheduleExecutionOn { get; set; }
	}
}
