// Run-time stand-in for WPF's PresentationFramework, which Mono does not have (WPF does not run
// here). Copied beside the scan daemon and the tests so that the product's classes that hold a WPF
// window (101's ReplicateManagement, loaded whenever result posting handles replicates) can load
// under Mono. No window is shown.
namespace System.Windows
{
    public class Window
    {
    }
}
