// Stand-in for the helpers of the absent chart engine that 067 calls: the chart component interface, the
// label renderer interface, the string resources and localized attributes
// (Infragistics.UltraChart.Resources), the label keywords, label formatter and text measuring
// (Infragistics.UltraChart.Core.Util), and the layout and preset persistence, which belong to the engine
// and are refused here.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// A chart control as its engine sees it.
    /// </summary>
    public interface IChartComponent
    {
        bool IsSavingPreset { get; }
        ChartType ChartType { get; }
        RenderingType RenderingType { get; }
        void Invalidate(CacheLevel cacheLevel);
        ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType);
        object GetProperty(string propName);
        object SetProperty(string propName, object newValue);
        void Subscribe(string evtName, EventHandler handler);
        object GetComponentInfo();
        ChartDataEventArgs GetChartInfoFromPoint(Point point);
        void OnInterpolateValues(InterpolateValuesEventArgs e);
        void OnFillSceneGraph(FillSceneGraphEventArgs e);
        void OnAppearanceChanged();
        void OnUpdated();
        void ResetDemoData();
        void ResizeAll();
    }

    /// <summary>
    /// Writes a label or tooltip keyword of a chart's label hash from the values of the drawn item.
    /// </summary>
    public interface IRenderLabel
    {
        string ToString(Hashtable context);
    }

    /// <summary>
    /// The chart's strings, read from its string resources; a missing string reads as empty.
    /// </summary>
    internal static class SR
    {
        private static readonly ResourceManager resources = new ResourceManager("Infragistics.UltraChart.Resources.Strings", typeof(SR).Assembly);

        public static string GetString(string name)
        {
            try
            {
                return resources.GetString(name) ?? string.Empty;
            }
            catch (MissingManifestResourceException)
            {
                return string.Empty;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category) { }

        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string description) : base(description) { }

        public override string Description
        {
            get { return SR.GetString(DescriptionValue); }
        }
    }

    /// <summary>
    /// Saves and loads a chart's layout as XML. The layout format belongs to the absent engine, so both
    /// are refused.
    /// </summary>
    public static class XmlPersist
    {
        public static void Persist(object component, string filePath) { throw Refused(); }
        public static void Persist(object component, TextWriter writer) { throw Refused(); }
        public static void Persist(object component, XmlTextWriter writer) { throw Refused(); }
        public static void UnPersist(object component, string filePath) { throw Refused(); }
        public static void UnPersist(object component, StreamReader reader) { throw Refused(); }
        public static void UnPersist(object component, XmlTextReader reader) { throw Refused(); }

        internal static NotSupportedException Refused()
        {
            return new NotSupportedException("Chart layouts and presets are written by the chart engine, which is not part of this build.");
        }
    }
}

namespace Infragistics.UltraChart.Core.Util
{
    /// <summary>
    /// Names of the values a chart puts in its environment for format strings.
    /// </summary>
    public static class KeyWords
    {
        public const string CHART = "CHART";
        public const string DATA_ROW = "DATA_ROW";
        public const string DATA_COLUMN = "DATA_COLUMN";
        public const string DATA_VALUE = "DATA_VALUE";
        public const string ITEM_LABEL = "ITEM_LABEL";
    }

    public static class LabelFormatter
    {
        private static readonly Regex keyword = new Regex("<([A-Za-z0-9_]+)(?::([^>]*))?>");

        /// <summary>
        /// Fills the keywords of a format string, written &lt;NAME&gt; or &lt;NAME:format&gt;, with the
        /// environment's values; a keyword the environment lacks stays as written.
        /// </summary>
        public static string replaceKeywords(Hashtable environment, string format)
        {
            return keyword.Replace(format, match =>
            {
                string name = match.Groups[1].Value;
                if (!environment.ContainsKey(name))
                    return match.Value;
                object value = environment[name];
                IFormattable formattable = value as IFormattable;
                if (formattable != null && match.Groups[2].Success)
                    return formattable.ToString(match.Groups[2].Value, null);
                return Convert.ToString(value);
            });
        }
    }

    /// <summary>
    /// Measures text as the chart draws it.
    /// </summary>
    public static class Platform
    {
        /// <summary>
        /// Gets or sets the resolution text is measured at; empty for the screen's.
        /// </summary>
        public static SizeF DPI { get; set; }

        public static SizeF GetStringSizePixels(string text, Font font)
        {
            return Measure(text, font, 0);
        }

        /// <summary>
        /// Measures a label, wrapped to the width of the bounds when they have one; a label turned on its
        /// side takes its width and height swapped.
        /// </summary>
        public static SizeF GetLabelSizePixels(string text, LabelStyle style, Font font, Rectangle bounds)
        {
            SizeF size = Measure(text, font, bounds.Width);
            if (style.Orientation == TextOrientation.VerticalLeftFacing || style.Orientation == TextOrientation.VerticalRightFacing)
                return new SizeF(size.Height, size.Width);
            return size;
        }

        private static SizeF Measure(string text, Font font, int width)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                if (!DPI.IsEmpty)
                    bitmap.SetResolution(DPI.Width, DPI.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    return width > 0 ? graphics.MeasureString(text, font, width) : graphics.MeasureString(text, font);
            }
        }
    }
}

namespace Infragistics.WebUI.Util.Serialization
{
    /// <summary>
    /// The kind of a saved preset, as the designer names it.
    /// </summary>
    public enum PresetType
    {
    }

    public interface ISupportPresetSerialization
    {
        /// <summary>
        /// Gets the mask of the properties a preset holds.
        /// </summary>
        XmlDocument FilterDocument { get; }
    }

    /// <summary>
    /// Saves and loads chart presets. The preset format belongs to the absent engine, so both are refused.
    /// </summary>
    public static class Serializer
    {
        public static void SavePreset(object component, string filePath, string name, string description, PresetType presetType) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
        public static void SavePreset(object component, TextWriter writer, string name, string description, PresetType presetType) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
        public static void SavePreset(object component, Stream stream, string name, string description, PresetType presetType) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
        public static void LoadPreset(object component, string filePath, bool reset) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
        public static void LoadPreset(object component, Stream stream, bool reset) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
        public static void LoadPreset(object component, TextReader reader, bool reset) { throw Infragistics.UltraChart.Resources.XmlPersist.Refused(); }
    }
}
