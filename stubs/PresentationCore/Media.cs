// Run-time stand-in for WPF's PresentationCore, which Mono does not have (WPF does not run here).
// Copied beside the scan daemon and the tests so that the product's classes holding WPF brushes
// (101's Replicate, loaded whenever result posting handles replicates) can load under Mono.
// Nothing is drawn: a brush only keeps its colour's name.
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(string colorName)
        {
            ColorName = colorName;
        }

        public string ColorName { get; private set; }

        public override string ToString()
        {
            return ColorName;
        }
    }

    /// <summary>
    /// The brushes the product names.
    /// </summary>
    public static class Brushes
    {
        public static SolidColorBrush White { get { return new SolidColorBrush("White"); } }

        public static SolidColorBrush Red { get { return new SolidColorBrush("Red"); } }

        public static SolidColorBrush Yellow { get { return new SolidColorBrush("Yellow"); } }
    }
}
