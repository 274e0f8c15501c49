namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// This class holds the settings passed by PrileTor application when launched the ReplicateManager screen for the first time. 
    /// </summary>
    public class ReplicateConfiguration
    {
        /// <summary>
        /// Represents the replicate method.
        /// </summary>
        public string ReplicateMethod { get; set; }

        /// <summary>
        /// Represents the replicate selection on which can be Batch/System.
        /// </summary>
        public string Replicate_Selection_On { get; set; }

        /// <summary>
        /// Initializes the ReplicateConfiguration.
        /// </summary>
        public ReplicateConfiguration()
        {
            // Both values start empty, not null, until the host application assigns them.
            ReplicateMethod = string.Empty;
            Replicate_Selection_On = string.Empty;
        }
    }
}
