// Stand-in for the event types of the absent chart engine (Infragistics.UltraChart.Shared.Events) that the
// control raises and page 030 handles.
using System;
using System.Collections;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Shared.Events
{
    /// <summary>
    /// Hands the drawn scene of a chart to its handlers, which may add primitives to it.
    /// </summary>
    public class FillSceneGraphEventArgs : EventArgs
    {
        public FillSceneGraphEventArgs(SceneGraph sceneGraph, ChartCore chartCore, Hashtable grid)
        {
            SceneGraph = sceneGraph;
            ChartCore = chartCore;
            Grid = grid;
        }

        public SceneGraph SceneGraph { get; private set; }
        public ChartCore ChartCore { get; private set; }

        /// <summary>
        /// Gets the drawn axes by name ("X", "Y" ...).
        /// </summary>
        public Hashtable Grid { get; private set; }
    }

    public delegate void FillSceneGraphEventHandler(object sender, FillSceneGraphEventArgs e);

    /// <summary>
    /// Describes one data item of a chart.
    /// </summary>
    public class ChartDataEventArgs : EventArgs
    {
        public ChartDataEventArgs(int dataRow, int dataColumn, double dataValue, string layerID, string rowLabel, string columnLabel)
        {
            DataRow = dataRow;
            DataColumn = dataColumn;
            DataValue = dataValue;
            LayerID = layerID;
            RowLabel = rowLabel;
            ColumnLabel = columnLabel;
        }

        public int DataRow { get; private set; }
        public int DataColumn { get; private set; }
        public double DataValue { get; private set; }
        public string LayerID { get; private set; }
        public string RowLabel { get; private set; }
        public string ColumnLabel { get; private set; }
    }

    public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);

    public class ChartDataInvalidEventArgs : EventArgs
    {
        public ChartDataInvalidEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public delegate void ChartDataInvalidEventHandler(object sender, ChartDataInvalidEventArgs e);

    public delegate void InvalidDataEventHandler(object sender, string info);

    /// <summary>
    /// Asks for the values a chart needs between the ones it was given.
    /// </summary>
    public class InterpolateValuesEventArgs : EventArgs
    {
    }

    public delegate void InterpolateValuesEventHandler(object sender, InterpolateValuesEventArgs e);

    /// <summary>
    /// Describes a primitive as a renderer draws it.
    /// </summary>
    public class ChartDrawItemEventArgs : EventArgs
    {
    }

    public delegate void ChartDrawItemEventHandler(object sender, ChartDrawItemEventArgs e);
}

namespace Infragistics.UltraChart.Shared.Exceptions
{
    /// <summary>
    /// A rendered chart image could not be stored.
    /// </summary>
    public class ImageStoreException : Exception
    {
        public ImageStoreException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A path given to the chart is not valid.
    /// </summary>
    public class PathInvalidException : Exception
    {
    }
}
