// Stand-in for the web helpers of the absent chart engine that the UltraChart control
// (Infragistics.WebUI.UltraWebChart) holds: its client-side events, where its images go, and the view
// state of its appearance settings.
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Reflection;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.WebUI.UltraWebChart
{
    /// <summary>
    /// Names of the client-side functions called on chart events.
    /// </summary>
    public class WebEventAppearance : ChartAppearance
    {
        public string ClientOnMouseClick { get { return Get("ClientOnMouseClick", string.Empty); } set { Set("ClientOnMouseClick", value); } }
        public string ClientOnMouseOver { get { return Get("ClientOnMouseOver", string.Empty); } set { Set("ClientOnMouseOver", value); } }
        public string ClientOnMouseOut { get { return Get("ClientOnMouseOut", string.Empty); } set { Set("ClientOnMouseOut", value); } }
        public string ClientOnDrilledDown { get { return Get("ClientOnDrilledDown", string.Empty); } set { Set("ClientOnDrilledDown", value); } }
        public string ClientOnChartScroll { get { return Get("ClientOnChartScroll", string.Empty); } set { Set("ClientOnChartScroll", value); } }
        public string ClientOnCrosshairMove { get { return Get("ClientOnCrosshairMove", string.Empty); } set { Set("ClientOnCrosshairMove", value); } }
        public string ClientOnHideCrosshair { get { return Get("ClientOnHideCrosshair", string.Empty); } set { Set("ClientOnHideCrosshair", value); } }
        public string ClientOnHideTooltip { get { return Get("ClientOnHideTooltip", string.Empty); } set { Set("ClientOnHideTooltip", value); } }
        public string ClientOnShowCrosshair { get { return Get("ClientOnShowCrosshair", string.Empty); } set { Set("ClientOnShowCrosshair", value); } }
        public string ClientOnShowTooltip { get { return Get("ClientOnShowTooltip", string.Empty); } set { Set("ClientOnShowTooltip", value); } }
    }

    /// <summary>
    /// How a chart's image is rendered and where it is kept until the browser asks for it: in the session
    /// (served by the image pipe page) or as a file in the FilePath folder.
    /// </summary>
    public class WebDeploymentScenario : ChartAppearance
    {
        private readonly UltraChart chart;

        public WebDeploymentScenario(UltraChart chart) : base(chart)
        {
            this.chart = chart;
            ImageType = ImageFormat.Png;
        }

        public RenderingType RenderingType { get { return Get("RenderingType", RenderingType.Image); } set { Set("RenderingType", value); } }
        public ImageDeploymentScenario Scenario { get { return Get("Scenario", ImageDeploymentScenario.Session); } set { Set("Scenario", value); } }

        /// <summary>
        /// Gets or sets the virtual folder chart images are written to.
        /// </summary>
        public string FilePath { get { return Get("FilePath", "ChartImages"); } set { Set("FilePath", value); } }

        public ImageFormat ImageType { get; set; }
        public string FilePathResolved1 { get; private set; }
        public string FilePathResolved2 { get; private set; }
        public string ImageURLResolved1 { get; private set; }
        public string ImageURLResolved2 { get; private set; }

        /// <summary>
        /// Names the files of the next chart (its image and its scrolled image) in the folder FilePath maps
        /// to, by the time of day ('_HHmmssffff'), and their urls.
        /// </summary>
        public void UpdateCircularFilenames(string physicalFolder)
        {
            string name = "Chart_" + DateTime.Now.ToString("HHmmssffff");
            string extension = "." + ImageType.ToString().ToLowerInvariant();
            FilePathResolved1 = System.IO.Path.Combine(physicalFolder, name + extension);
            FilePathResolved2 = System.IO.Path.Combine(physicalFolder, name + "_Scroll" + extension);
            string folderUrl = chart.ResolveUrl(FilePath.TrimEnd('/')) + "/";
            ImageURLResolved1 = folderUrl + name + extension;
            ImageURLResolved2 = folderUrl + name + "_Scroll" + extension;
        }
    }

    /// <summary>
    /// Reads and writes a chart's settings by property path ("Axis.X.Labels.ItemFormatString").
    /// </summary>
    public class DVS
    {
        public static object DigAndGetProperty(string path, object target)
        {
            foreach (string name in path.Split('.'))
                target = GetProperty(target, name).GetValue(target, null);
            return target;
        }

        /// <summary>
        /// Sets the property at a path, converting a text value to the property's type, and gets the value
        /// the property then holds.
        /// </summary>
        public static object DigAndSetProperty(string path, object target, object newValue)
        {
            int lastDot = path.LastIndexOf('.');
            if (lastDot >= 0)
                target = DigAndGetProperty(path.Substring(0, lastDot), target);
            PropertyInfo property = GetProperty(target, path.Substring(lastDot + 1));
            if (newValue is string && property.PropertyType != typeof(string))
                newValue = System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)newValue);
            property.SetValue(target, newValue, null);
            return property.GetValue(target, null);
        }

        private static PropertyInfo GetProperty(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property == null)
                throw new ArgumentException(target.GetType().Name + " has no property " + name + ".");
            return property;
        }
    }

    /// <summary>
    /// The view state of a chart: the values of its settings (its own and those of its appearances) that
    /// changed since a snapshot, by property path.
    /// </summary>
    public class UltraWebChartDVS : DVS
    {
        private Hashtable snapshot = new Hashtable();

        public void TakeSnapshotOfState(object chart)
        {
            snapshot = ReadSettings(chart);
        }

        public Hashtable GetChangesSinceLastSnapshot(object chart)
        {
            Hashtable changes = new Hashtable();
            foreach (DictionaryEntry setting in ReadSettings(chart))
                if (!Equals(snapshot[setting.Key], setting.Value))
                    changes[setting.Key] = setting.Value;
            return changes;
        }

        public void LoadViewState(object chart, object state)
        {
            foreach (DictionaryEntry setting in (Hashtable)state)
                DigAndSetProperty((string)setting.Key, chart, setting.Value);
        }

        private static Hashtable ReadSettings(object chart)
        {
            Hashtable settings = new Hashtable();
            ReadSettings(chart, string.Empty, settings);
            return settings;
        }

        /// <summary>
        /// Reads the settable values and strings the chart's own classes declare, and those of the
        /// appearances they hold.
        /// </summary>
        private static void ReadSettings(object target, string prefix, Hashtable settings)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string declaringNamespace = property.DeclaringType.Namespace;
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || declaringNamespace == null || !declaringNamespace.StartsWith("Infragistics."))
                    continue;
                if (typeof(ChartAppearance).IsAssignableFrom(property.PropertyType))
                {
                    object appearance = property.GetValue(target, null);
                    if (appearance != null)
                        ReadSettings(appearance, prefix + property.Name + ".", settings);
                }
                else if ((property.PropertyType.IsValueType || property.PropertyType == typeof(string)) && property.GetSetMethod() != null)
                {
                    settings[prefix + property.Name] = property.GetValue(target, null);
                }
            }
        }
    }
}
