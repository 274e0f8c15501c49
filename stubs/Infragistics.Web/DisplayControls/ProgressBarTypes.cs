// Stand-in (stubs/Infragistics.Web): what WebProgressBar and its renderer (063) use and 063 does not
// hold: the positional slots of its RunBot, its style roles and its enumerations, written from
// their callers.
namespace Infragistics.Web.UI.DisplayControls
{
    /// <summary>Positional slots of the progress bar's settings (slot 0 holds the flags).</summary>
    internal enum ProgressBarProperty
    {
        Orientation = 1,
        FillDirection = 2,
        LabelFormatString = 3,
        TokenizedLabelFormatString = 4,
        ToolTip = 5,
        TokenizedToolTip = 6,
        LabelAlignment = 7,
        Value = 8,
        Minimum = 9,
        Maximum = 10,
        SnapInterval = 11,
        FillMode = 12,
        AnimationThreshold = 13,
        AnimationType = 14,
        AnimationDuration = 15
    }

    /// <summary>The style roles of the progress bar, in the order ProgressBarBot describes them.</summary>
    internal enum ProgressBarRoles
    {
        Control,
        Container,
        InnerDiv,
        BaseLabel,
        ForegroundLabel,
        BackgroundLabel,
        Fill_Horiz,
        Fill_Vert,
        Background_Horiz,
        Background_Vert
    }

    public enum ProgressBarFillDirection
    {
        FromLeftOrTop,
        FromRightOrBottom
    }

    /// <summary>Whether the fill grows (Fill) or a fixed fill is uncovered (Expose).</summary>
    public enum ProgressBarFillMode
    {
        Expose,
        Fill
    }

    public enum ProgressBarLabelAlignment
    {
        LeftOrTop
    }
}
