/*
 * Holds a pair of connection managers, one as source and one as destination, each set through a
 * public property.
 */
namespace LWDataArchive
{
    class ArchiveRestore
    {
        public IConnectionManager Source { get; set; }
        public IConnectionManager Destination { get; set; }

        public ArchiveRestore() { 
        
        }
    }
}
