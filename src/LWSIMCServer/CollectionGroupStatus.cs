/*
 * Stages a collection group can be in, each carrying display text through DescriptionAttribute.
 */
using System.ComponentModel;

namespace LWSIMCServer
{
    public enum CollectionGroupStatus
    {
        [Description("Pending")]
        Pending,
        [Description("In Progress")]
        InProgress,
        [Description("Completed")]
        Completed,
        [Description("Reviewed")]
        Reviewed
    }
}
