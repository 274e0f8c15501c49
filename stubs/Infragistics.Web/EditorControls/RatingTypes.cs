// Stand-in (stubs/Infragistics.Web): what WebRating, its bot and renderer (063) use and 063 does not
// hold: the renderer's layers and style roles, the role levels, the enumerations and the Rated
// event handler, written from their callers.
namespace Infragistics.Web.UI.EditorControls
{
    public enum RatingFillDirection
    {
        FromLeftOrTop,
        FromRightOrBottom
    }

    /// <summary>To what a rating value is rounded.</summary>
    public enum RatingPrecision
    {
        Whole
    }

    public delegate void RatingRatedEventHandler(object sender, RatingRatedEventArgs e);

    /// <summary>The level a style role applies at (RoleInfo's last argument): the control's root element or none.</summary>
    internal static class RoleLevel
    {
        internal const int None = 0;
        internal const int Root = 1;
    }

    public partial class RatingRenderer
    {
        /// <summary>The three image layers drawn over each other.</summary>
        private enum Layer
        {
            Empty,
            Selected,
            Hovered
        }

        /// <summary>The style roles of the rating, by their index in the roles RatingBot describes.</summary>
        private static class Style
        {
            internal const int Main = 0;
            internal const int Empty = 1;
            internal const int Selected = 2;
            internal const int Hovered = 3;
            internal const int ItemHor = 4;
            internal const int ItemVer = 5;
            internal const int EmptyCustomClass = 7;
            internal const int SelectedCustomClass = 8;
            internal const int HoveredCustomClass = 9;
            internal const int DisabledEmptyCustomClass = 10;
            internal const int DisabledSelectedCustomClass = 11;
            internal const int DisabledClass = 12;
        }
    }
}
