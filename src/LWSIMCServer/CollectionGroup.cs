using System;

namespace LWSIMCServer
{
    /// <summary>
    /// A collection group (CIM_CollectionGroups) with its owner and the state counts of its
    /// samples.
    /// </summary>
    public class CollectionGroup
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public CollectionGroupOwner Owner { get; set; }

        /// <summary>
        /// The owner's user number, or null for a group without owner.
        /// </summary>
        public int? OwnerId { get { return Owner == null ? (int?)null : Owner.Id; } }

        public string Report { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public string UpdatedByUserInitials { get; set; }
        public int SamplesCount { get; set; }
        public int PendingSamplesCount { get; set; }
        public int CollectedSamplesCount { get; set; }
        public int NotCollectedSamplesCount { get; set; }
        public int ReviewedSamplesCount { get; set; }
        public int NotReadySamplesCount { get; set; }
    }
}
