/*
 * Lists three collection sample states, each carrying Description attribute text.
 */
using System.ComponentModel;

namespace LWSIMCServer
{
    public enum CollectionSampleStatus
    {
        [Description("Pending")]
        Pending,
        [Description("Collected")]
        Collected,
        /// <summary>
        /// Description text includes the space the member name lacks.
        /// </summary>
        [Description("Not Collected")]
        NotCollected
    }
}
