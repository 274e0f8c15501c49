using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.WebUI.Shared;
using Infragistics.UltraChart.Shared.Events;
using System.Drawing.Printing;
using Infragistics.UltraChart.Core;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using Infragistics.UltraChart.Resources;
using Infragistics.WebUI.Design;
using System.Collections;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Data.Services;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Engine;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Internal;
using Infragistics.UltraChart.Shared.Serialization;
using Infragistics.UltraChart.Resources.Appearance;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Shared.Processing;
using Infragistics.UltraChart.Layout.Core;
using Infragistics.UltraChart.Scaling.Core.Raster;
using System.Windows.Forms;
using System.Xml;
using System.Data.Odbc;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebChart
{
	public partial class UltraChart : DataBoundControl, IChartComponent, IPostBackEventHandler, IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization, IUltraLicensedComponent
	{
		#region IChartComponent Members

		/// <summary>
		/// Maps each appearance type to its backing object. Chart-type appearances live at fixed
		/// indexes in chartTypeAppearance, so these indexes must match the ones the ParetoChart and
		/// PolarChart properties use (29 and 28). An unlisted type returns null.
		/// </summary>
		ChartAppearance Infragistics.UltraChart.Resources.IChartComponent.GetChartAppearance(ChartAppearanceTypes appearanceType)
		{
			switch (appearanceType)
			{
				case ChartAppearanceTypes.Area:
					return ((ChartAppearance)chartTypeAppearance[2]);
				case ChartAppearanceTypes.AxisX:
					return this.gridAppearance.X;
				case ChartAppearanceTypes.AxisY:
					return this.gridAppearance.Y;
				case ChartAppearanceTypes.AxisX2:
					return this.gridAppearance.X2;
				case ChartAppearanceTypes.AxisY2:
					return this.gridAppearance.Y2;
                case ChartAppearanceTypes.AxisZ:
                    return this.gridAppearance.Z;
                case ChartAppearanceTypes.AxisZ2:
                    return this.gridAppearance.Z2;
                case ChartAppearanceTypes.Bar:
					return ((ChartAppearance)chartTypeAppearance[1]);
				case ChartAppearanceTypes.Border:
					return this.borderAppearance;
				case ChartAppearanceTypes.Bubble:
					return ((ChartAppearance)chartTypeAppearance[5]);
				case ChartAppearanceTypes.Color:
					return this.colorAppearance;
				case ChartAppearanceTypes.Column3D:
					return ((ChartAppearance)chartTypeAppearance[9]);
				case ChartAppearanceTypes.Bar3D:
					return ((ChartAppearance)chartTypeAppearance[8]);
				case ChartAppearanceTypes.Column:
					return ((ChartAppearance)chartTypeAppearance[0]);
				case ChartAppearanceTypes.Data:
					return this.dataAppearance;
				case ChartAppearanceTypes.HeatMap:
					return ((ChartAppearance)chartTypeAppearance[7]);
				case ChartAppearanceTypes.Legend:
					return this.legendAppearance;
				case ChartAppearanceTypes.Line:
					return ((ChartAppearance)chartTypeAppearance[3]);
				case ChartAppearanceTypes.Pie:
					return ((ChartAppearance)chartTypeAppearance[4]);
				case ChartAppearanceTypes.Radar:
					return ((ChartAppearance)chartTypeAppearance[19]);
				case ChartAppearanceTypes.Scatter:
					return ((ChartAppearance)chartTypeAppearance[6]);
				case ChartAppearanceTypes.TitleBottom:
					return this.titleAppearance[3];
				case ChartAppearanceTypes.TitleLeft:
					return this.titleAppearance[1];
				case ChartAppearanceTypes.TitleRight:
					return this.titleAppearance[2];
				case ChartAppearanceTypes.TitleTop:
					return this.titleAppearance[0];
				case ChartAppearanceTypes.Tooltip:
					return this.tooltipAppearance;
				case ChartAppearanceTypes.Candle:
					return ((ChartAppearance)chartTypeAppearance[14]);
				case ChartAppearanceTypes.View3D:
					return this.view3dAppearance;
				case ChartAppearanceTypes.Axis:
					return this.gridAppearance;
				case ChartAppearanceTypes.Stack:
					return ((StackAppearance)stackAppearance);
				case ChartAppearanceTypes.Doughnut:
					return ((ChartAppearance)chartTypeAppearance[20]);
				case ChartAppearanceTypes.Spline:
					return ((ChartAppearance)chartTypeAppearance[21]);
				case ChartAppearanceTypes.SplineArea:
					return ((ChartAppearance)chartTypeAppearance[22]);
				case ChartAppearanceTypes.ColumnLine:
					return ((ChartAppearance)chartTypeAppearance[23]);
				case ChartAppearanceTypes.ScatterLine:
					return ((ChartAppearance)chartTypeAppearance[24]);
				case ChartAppearanceTypes.Skin:
					return this.colorAppearance.Skin;
				case ChartAppearanceTypes.Annotations:
					return this.Annotations;
				case ChartAppearanceTypes.Effects:
					return this.Effects;
				case ChartAppearanceTypes.Override:
					return this.Override;
				case ChartAppearanceTypes.Gantt:
					return this.GanttChart;
				case ChartAppearanceTypes.Section508:
					return Section508;
				case ChartAppearanceTypes.Polar:
					return (ChartAppearance)chartTypeAppearance[28];
				case ChartAppearanceTypes.Empty:
					return this.Data.EmptyStyle;
				case ChartAppearanceTypes.Pareto:
					return (ChartAppearance)chartTypeAppearance[29];
				case ChartAppearanceTypes.Series:
					return Series;
				case ChartAppearanceTypes.Composite:
					return CompositeChart;
				case ChartAppearanceTypes.BoxChart:
					return BoxChart;
				case ChartAppearanceTypes.Probability:
					return ProbabilityChart;
				case ChartAppearanceTypes.Point3D:
					return PointChart3D;
				case ChartAppearanceTypes.Funnel:
					return FunnelChart;
				case ChartAppearanceTypes.Funnel3D:
					return FunnelChart3D;
				case ChartAppearanceTypes.Pyramid:
					return PyramidChart;
				case ChartAppearanceTypes.Pyramid3D:
					return PyramidChart3D;
				case ChartAppearanceTypes.Cone3D:
					return ConeChart3D;
				case ChartAppearanceTypes.SplineArea3D:
					return SplineAreaChart3D;
				case ChartAppearanceTypes.Spline3D:
					return SplineChart3D;
				case ChartAppearanceTypes.Histogram:
					return HistogramChart;
				case ChartAppearanceTypes.TreeMap:
					return TreeMapChart;
				default:
					return null;
			}
		}

		[
		LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedDescription("SR_ParetoChart") 
		]
		public Infragistics.UltraChart.Resources.Appearance.ParetoChartAppearance ParetoChart
		{
			get
			{
				// Index 29 is the Pareto slot, the same one GetChartAppearance returns for
				// ChartAppearanceTypes.Pareto.
				return (Infragistics.UltraChart.Resources.Appearance.ParetoChartAppearance)this.chartTypeAppearance[29];
			}
			set
			{
				// Assigning null installs a fresh default appearance, so the getter never returns
				// null after a set.
				if (value != null)
				{
					this.chartTypeAppearance[29] = value;
				}
				else
				{
					value = new ParetoChartAppearance(this);
					this.chartTypeAppearance[29] = value;
				}

                ((Infragistics.UltraChart.Resources.Appearance.ChartAppearance)this.chartTypeAppearance[29]).SetComponent(this);
                ((Infragistics.UltraChart.Resources.IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeParetoChart()
		{
			return this.ParetoChart.ShouldSerialize();
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetParetoChart()
		{
			this.ParetoChart.Reset();
		}

		void Infragistics.UltraChart.Resources.IChartComponent.ResizeAll()
		{
			this.chartCore.ResizeAllLayers();
		}

		void Infragistics.UltraChart.Resources.IChartComponent.Subscribe(string evtName, EventHandler handler)
		{
			// The event name carries a '+' prefix to subscribe and a '-' prefix to unsubscribe.
			// Only ChartTypeChanged is supported; any other name is ignored, and a null name
			// throws.
			if (evtName.StartsWith("+"))
			{
				if (evtName == "+ChartTypeChanged")
					this.ChartTypeChanged += handler.Invoke;
			}
			else if (evtName.StartsWith("-"))
			{
				if (evtName == "-ChartTypeChanged")
					this.ChartTypeChanged -= handler.Invoke;
			}
		}

		/// <summary>
		/// Provides access to some internal information that should be hidden 
		/// from the user.
		/// </summary>
		object IChartComponent.GetComponentInfo()
		{
			return this.propsToRemove;
		}

		Infragistics.UltraChart.Shared.Events.ChartDataEventArgs IChartComponent.GetChartInfoFromPoint(Point point)
		{
			return this.ChartCore.GetChartInfoFromPrimitive(this.ChartCore.GetChartPrimitiveFromPoint(point));
		}

		#endregion

		#region Private Functions
		/// <summary>
		/// Generate the chart image and then save it to a file.
		/// </summary>
		/// <remarks>
		/// This method is a the same as calling a combined set of three methods:
		/// <code>
		/// FileStream fs = (FileStream)File.Create(filePath);
		/// this.SaveTo(fs, imageType);
		/// fs.Close();
		/// </code>
		/// </remarks>
		///
		/// <seealso cref="SaveTo(Stream, ImageFormat)"/>
		public void SaveTo(string filePath, ImageFormat imageType)
		{
			try
			{
				//bind the data if necessary.
				if ((this.RequiresDataBinding && this.IsBoundUsingDataSourceID) || this.DataSource is DataSourceControl)
				{
					this.PerformSelect();
				}

				// File.Create overwrites any existing file at this path.
				FileStream fileStream = (FileStream)File.Create(filePath);

				this.SaveTo((Stream)fileStream, imageType);

				// If SaveTo throws, this line is skipped and the file stream is not closed.
				fileStream.Close();
			}
			catch (Infragistics.UltraChart.Shared.Exceptions.PathInvalidException pe)
			{
				throw pe;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Renders the chart to the specifed output stream given the desired image type.
		/// </summary>
		/// <param name="stream">The output stream to render to.</param>
		/// <param name="imageType">The desired export image type.</param>
		public void SaveTo(Stream stream, ImageFormat imageType)
		{
			//always force a data bind so that we have the latest version of the data
			if ((this.RequiresDataBinding && this.IsBoundUsingDataSourceID) || this.DataSource is DataSourceControl)
			{
				this.PerformSelect();
			}
			// The size is applied before drawing so the scene graph and the rendered bitmap share
			// the same pixel dimensions.
			chartCore.SetSize(this.WidthInPix, this.HeightInPix);
			chartCore.DrawChart();
			// The renderer background is forced to white for every export, overriding whatever
			// value it held before.
			renderCS.BackColor = Color.White;
			renderCS.RenderChart(this.chartCore.SceneGraph, this.WidthInPix, this.HeightInPix);
			try
			{
				// The bitmap is disposed once saved; the stream itself stays open and belongs to
				// the caller.
				using (Bitmap bitmap = this.renderCS.GetImage())
					bitmap.Save(stream, imageType);
			}
			catch (Infragistics.UltraChart.Shared.Exceptions.PathInvalidException pe)
			{
				throw pe;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Stores the image onto the output stream.
		/// </summary>
		private void StreamTheImage(Stream outstream, Bitmap bmp, ImageFormat imgType)
		{
			Stream ms;
			// PNG, TIFF and BMP are encoded to an intermediate MemoryStream and then copied to the
			// output. All other formats are written directly to outstream.
			if (imgType == ImageFormat.Png || imgType == ImageFormat.Tiff || imgType == ImageFormat.Bmp)
			{
				ms = new MemoryStream();
			}
			else
			{
				ms = outstream;
			}
			bmp.Save(ms, imgType);

			if (ms is MemoryStream)
			{
				byte[] bits = ((MemoryStream)ms).ToArray();
				outstream.Write(bits, 0, bits.Length);
			}
		}
		#endregion
		#region Layout

		/// <summary>
		/// Serialized the UltraChart layout to the specified file.
		/// </summary>
		/// <remarks>
		/// 	This method is not used.  It has been kept here for backward compatability.  Please use Load and Save Layout methods below.
		/// </remarks>
		#region SaveLayout

		[Obsolete("Please use SavePreset instead.")]
		public void SaveLayout(object component, string filePath)
		{
			XmlPersist.Persist(component, filePath);
		}

        /// <summary>
        /// Serialized the UltraChart layout to the specified text writer.
        /// </summary>
        /// <param name="textWriter">The text writer to serialize the UltraChart layout to.</param>
		[Obsolete("Please use SavePreset instead.")]
		public void SaveLayout(object component, TextWriter textWriter)
		{
			XmlPersist.Persist(component, textWriter);
		}

        
        /// <summary>
        /// Serialized the UltraChart layout to the specified text writer.
        /// </summary>
        /// <param name="xmlW">The text writer to serialize the UltraChart layout to.</param>
		[Obsolete("Please use SavePreset instead.")]
		public void SaveLayout(object component, XmlTextWriter xmlW)
		{
			Infragistics.UltraChart.Resources.XmlPersist.Persist(component, xmlW);
		}
		#endregion
		#region LoadLayout

		/// <summary>
		/// Deserializes the UltraChart layout from a file.
		/// </summary>
		[Obsolete("Please use LoadPreset instead.")]
		public void LoadLayout(object component, string filePath)
		{
			XmlPersist.UnPersist(component, filePath);
        }

		/// <summary>
		/// Deserializes the UltraChart layout from a text reader.
		/// </summary>
		[Obsolete("Please use LoadPreset instead.")]
		public void LoadLayout(object component, StreamReader streamReader)
		{
			XmlPersist.UnPersist(component, streamReader);
		}

		/// <summary>
		/// Deserializes the UltraChart layout from a text reader.
		/// </summary>
		[Obsolete("Please use LoadPreset instead.")]
		public void LoadLayout(object component, XmlTextReader xmlW)
		{
			XmlPersist.UnPersist(component, xmlW);
		}
		#endregion
		#endregion

		#region IsDesignMode function
		/// <summary>
		/// In design mode, the show mode is different from others.
		/// </summary>
		private bool ForceDesignMode
		{
			get
			{
				return this._ForceDesignMode;
			}
			set
			{
				this._ForceDesignMode = value;
			}
		}
		public bool IsDesignMode()
		{
			// ForceDesignMode wins. Otherwise a sited component in design mode reports true, and
			// in every other case the base DesignMode value decides.
			if (!this.ForceDesignMode)
			{
				if ((this.Site == null) || (this.Site.DesignMode == false))
				{
					return this.DesignMode;
				}
			}

			return true;
		}

		#endregion
		#region DataValidity checking entry point ( obsolete )
		/// <summary>
		/// Feedback information for invalid data.
		/// </summary>
		/// <remarks>
        /// <p class="body">The OnInvalidData event is generated when the data binding check fails and the information parameter indicates the reason data binding failed.</p>
		/// </remarks>
		[Obsolete("Please use OnInvalidDataReceived instead.")]
		protected void OnInvalidData(string info)
		{
			if (invalidData != null)
				invalidData(this, info);
		}

		/// <summary>
		/// Used to check the data validity. Call this method to initiate an OnInvalidData request.
		/// </summary>
		/// <param name="validity">The validity status: success-true; failure-false</param>
		/// <param name="invalidMessage">The information about the invalid data.</param>
		public void DataValidity(bool validity, string invalidMessage)
		{
			if (!validity)
				this.OnInvalidData(invalidMessage);
		}

		/// <summary>
		/// Used to check the data validity. Call this method to initiate an OnInvalidData request.
		/// </summary>
		/// <param name="validity">The validity status: success-true; failure-false</param>
		/// <param name="invalidArgs">Argument for the invalid event.</param>
		public void DataValidity(bool validity, ChartDataInvalidEventArgs invalidArgs)
		{
			// Raises both the obsolete string-based event and InvalidDataReceived, so handlers
			// attached to either one are notified.
			if (!validity)
			{
				this.OnInvalidData(invalidArgs.Text);
				this.OnInvalidDataReceived(invalidArgs);
			}

		}

		#endregion
		#region InvalidDataReceived event

		/// <summary>
		/// Event raised when the chart encounters invalid data.
		/// </summary>
		public event Infragistics.UltraChart.Shared.Events.ChartDataInvalidEventHandler
			InvalidDataReceived;

		/// <summary>
		/// Raises the <see cref="InvalidDataReceived"/> event.
		/// </summary>
		/// <param name="e">Event args object.</param>
		/// <remarks>
		/// This method may be called by the component when invalid data is encountered.
		/// </remarks>
		protected void OnInvalidDataReceived(Infragistics.UltraChart.Shared.Events.ChartDataInvalidEventArgs e)
		{
			if (InvalidDataReceived != null)
				InvalidDataReceived(this, e);
		}
		#endregion
		#region FillSceneGraph Event

		/// <summary>
		/// Event fires when the component fills out its back end data structure.
		/// </summary>
		/// <remarks>
		/// The consumers may receive this event and make modifications to the
		/// underlying data structures.
		/// </remarks>
		public event Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler
			FillSceneGraph;

		/// <summary>
		/// Raises the <see cref="FillSceneGraph"/> event.
		/// </summary>
		/// <param name="e">Event args for this method.</param>
		/// <remarks>
		/// This method may be executed by the component when a scene graph
		/// is ready to be filled out.
		/// </remarks>
		void Infragistics.UltraChart.Resources.IChartComponent.OnFillSceneGraph
			(Infragistics.UltraChart.Shared.Events.FillSceneGraphEventArgs e)
		{
			if (FillSceneGraph != null)
			{
				FillSceneGraph(this, e);
			}
		}
		#endregion
		#region Collection Members
		/// <summary>
		/// Invalidates the UltraChart's layers. This tells the layers to update any
		/// references they might have to other underlying layers.  It is useful
		/// to call this method after re-ordering this UltraChart's layers.
		/// </summary>
    ///<remarks>
		/// Should be called when the layers are absolutely
		/// required to have the most up to date references to each other. Example: calling this method
		/// after re-ordering layers.
		///</remarks>
		public void InvalidateLayers()
		{
			// Reassigns the core and component on every layer so that layers which were added or
			// reordered refer to this chart before it is invalidated.
			foreach (object key in chartCore.LayerHash.Keys)
			{
				((ILayer)chartCore.LayerHash[key]).ChartCore = chartCore;
				((ILayer)chartCore.LayerHash[key]).ChartComponent = this;
			}
			chartCore.Invalidate();
		}

		/// <summary>
		/// Gets or sets the chart core's hash table of layers.
		/// </summary>
		[
		LocalizedDescription("Web_SR_58"),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public Hashtable Layer
		{
			get
			{
				return this.chartCore.LayerHash;
			}
			set
			{
				this.chartCore.LayerHash = value;
			}
		}

		[
		LocalizedDescription("Web_SR_59"),
		LocalizedCategory("Web_SR_1"),
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public string[] UserLayerIndex
		{
			get
			{
				return this.userLayerIndex;
			}
			set
			{
				// A null assignment is ignored, so the previous index array is kept.
				if (value != null)
					this.userLayerIndex = value;
			}
		}
		#endregion
		#region GetChartPrimitive implementation
		#region ChartDataClicked & ChartDataDoubleClicked event

		/// <summary>
		/// The callback function for ChartDataClicked event.
		/// </summary>
		/// <remarks>
		/// <p class="body">Occurs when chart element under the mouse is clicked.</p>
		/// </remarks>
		public event ChartDataClickedEventHandler ChartDataClicked;

		/// <summary>
		/// The callback function for ChartDataDoubleClicked event.
		/// </summary>
		/// <remarks>
		/// Occurs when chart element under the mouse is double-clicked.
		/// </remarks>
		public event ChartDataClickedEventHandler ChartDataDoubleClicked;

		/// <summary>
		/// Raises the <see cref="ChartDataClicked"/> and <see cref="ChartDataDoubleClicked"/> event according to the passed-in argument.
		/// </summary>
		/// <param name="eventArgument">ChartDataEventArgs</param>
		/// <remarks>
		/// This method may be called by the component when chart data is clicked or double-clicked.
		/// </remarks>
		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument is '&'-separated: row, column, value(s), series label, group label,
			// primitive ID, then an optional "click"/"dblclick" action. Fewer than six fields
			// throws an index exception, and a non-numeric row or column throws a format
			// exception.
			string[] fields = eventArgument.Split('&');
			int row = int.Parse(fields[0]);
			int col = int.Parse(fields[1]);

			string seriesLabel = this.Page.Server.UrlDecode(fields[3]);
			string groupLabel = this.Page.Server.UrlDecode(fields[4]);
			string primitiveID = this.Page.Server.UrlDecode(fields[5]);

			// A primitive ID that does not parse as an integer leaves this at -1, so the value
			// index stays 0.
			int primitiveNumericID = -1;
			try
			{
				primitiveNumericID = int.Parse(primitiveID);
			}
			catch { }

			double dataValue = 0.0;
			int index = 0;
			// For primitive IDs 2 and 22 the second of the '|'-separated values is reported
			// instead of the first. For example, "5|9" yields 9 for these IDs and 5 for any other.
			if (primitiveNumericID == 2 || primitiveNumericID == 22)
				index = 1;

			// A '|'-separated value field with too few entries, an empty entry, or unparsable text
			// leaves dataValue at 0.0.
			if (fields[2].IndexOf('|') > -1)
			{
				string[] vals = fields[2].Split('|');
				if (vals.Length > index)
				{
					if (vals[index].Length > 0)
						double.TryParse(vals[index], out dataValue);
					else
						dataValue = 0.0;
				}
			}
			else
				double.TryParse(fields[2], out dataValue);

			// Without the seventh action field, neither click event is raised, but the format
			// string below is still restored.
			if (fields.Length > 6)
			{
				ChartDataEventArgs args = new ChartDataEventArgs(row, col, dataValue, primitiveID, seriesLabel, groupLabel);

				if (fields[6] == "click" && this.ChartDataClicked != null)
					this.ChartDataClicked(this, args);
				else if (fields[6] == "dblclick" && this.ChartDataDoubleClicked != null)
					this.ChartDataDoubleClicked(this, args);
			}

			// Restores the X axis label format string from classHashTable after every postback
			// event, whether or not a click was raised.
			if (classHashTable != null && classHashTable["Axis.X.Labels.ItemFormatString"] != null)
				this.Axis.X.Labels.ItemFormatString = classHashTable["Axis.X.Labels.ItemFormatString"].ToString();

		}
        #endregion
		#endregion

		#region IUltraLicensedControl Members
        #region IUltraLicensedControl Members

		[
		Browsable( false ),
		EditorBrowsable( EditorBrowsableState.Advanced ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public IProvidePrimitives Primitives
		{
			get
			{
				// With the scroll bar enabled, primitives come from the scroll scene rather than
				// from the main scene graph.
				if (this.mEnableScrollBar == true)
					return this.chartCore.ScrollScene;
				else
					return this.chartCore.SceneGraph;
			}
		}

		#endregion

        #region IUltraLicensedComponent Members

        UltraLicense IUltraLicensedComponent.License
        {
            get { return license; }
        }

        #endregion
    
        #endregion

		#region About property
		/// <summary>
		/// Returns a dialog box with information about the <see cref="UltraChart"/> control and the licensing agreement.
		/// </summary>
		[LocalizedDescription("Win_SR_32")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[DesignOnly( true )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Editor( "Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics4.WebUI.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[LocalizedCategory( "Web_SR_1" )]
		public object About
		{
			get { return null; }
		}
		#endregion
		#region Image ScrollBar property
		/// <summary>
		/// Determines the image rendered on the bottom/left images to initiate scrolling behavior.
		/// </summary>
		[
        LocalizedDescription("Win_SR_41"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		TypeConverter(typeof(ImageConverter)),
		LocalizedCategory("Web_SR_1")
		, EditorBrowsable(EditorBrowsableState.Never)
		]
		public Bitmap ScrollBarImage
		{
			get
			{
				return this.chartCore.SkinImage;
			}
			set
			{
				this.chartCore.SkinImage = value;
				((Infragistics.UltraChart.Resources.IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ScrollBarImage"/> property should be persisted.  Note this property should never be called directly.  It is called by the property grid to determine if the ScrollBarImage property contains a custom value and should be persisted.
		/// </summary>
		/// <returns>True if a ScrollBarImage has been set.</returns>
		protected bool ShouldSerializeScrollBarImage()
		{
			return chartCore.SkinImage != null;
		}
		
		/// <summary>
		/// Resets the <see cref="ScrollBarImage"/> property to the default value.
		/// </summary>
		public void ResetScrollBarImage()
		{
			ScrollBarImage = null;
		}
		#endregion
		#region SCHEMA PROPERTIES
		/// <summary>
		/// Specifies the source of the data to display within the chart.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override object DataSource
		{
			get
			{
				return this.dataAppearance.DataSource;
			}
			set
			{
				this.dataAppearance.DataSource = value;
			}
		}

		/// <summary>
		/// Specifies the member of the <see cref="DataSource"/> to use when
		/// binding.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override string DataMember
		{
			get
			{
				return this.dataAppearance.DataMember;
			}
			set
			{
				this.dataAppearance.DataMember = value;
			}
		}

		/// <summary>
		/// Binds the chart's data source.
		/// </summary>
		/// <remarks>
		/// The <see cref="DataSource"/> and <see cref="DataMember"/> properties 
		/// should be set before you call the <b>DataBind</b> method.
		/// </remarks>
		public void DataBind()
		{
			this.dataAppearance.DataBind();
		}

		#region DeploymentScenario

		/// <summary>
		/// Provides access to the <see cref="WebDeploymentScenario"/> object which can be used to 
		/// specify how UltraChart object should handling file generation 
		/// and tracking by file name.
		/// </summary>
		/// <remarks>
		/// <p class="body">Provides access to the <see cref="WebDeploymentScenario"/> object which can be used to specify how UltraChart object will use file names.</p>
        /// </remarks>
		[
            LocalizedCategory("Web_SR_1"),
			PersistenceMode( PersistenceMode.InnerProperty ),
			TypeConverter(typeof(ExpandableObjectConverter)),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
            LocalizedDescription("Web_SR_52")
		]
		public WebDeploymentScenario DeploymentScenario
		{
			get
			{
				return this.deploymentScenario;
			}
			set
			{
				// Null is replaced with a new default scenario, so the ShouldSerialize and Reset
				// calls below can rely on a non-null value.
				if (value == null)
				{
					value = new WebDeploymentScenario( this );
				}
				
				this.deploymentScenario = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="DeploymentScenario"/> property should be persisted.  Note this property should never be called directly.  It is called by the property grid to determine if the DeploymentScenario property contains a custom value and should be persisted.
		/// </summary>
		/// <returns>True if the value of the DeploymentScenario property is other than a WebDeploymentScenario which provides properties to specify how UltraChart object will use file names.</returns>
		protected bool ShouldSerializeDeploymentScenario()
		{
			return this.deploymentScenario.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="DeploymentScenario"/> property to the default value.
		/// </summary>
		public void ResetDeploymentScenario()
		{
			this.DeploymentScenario.Reset();
		}
		#endregion DeploymentScenario

		#region/IDisposable

		/// <summary>
		/// Called when the control is to execute cleanup operations.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// <p class="body">Releases the license before the base unload is performed.</p>
		/// </remarks>
		protected override void OnUnload(EventArgs e)
		{
			// The license is released once and the field is cleared, so a repeated unload does not
			// dispose it again.
			if( this.license != null )
			{
				this.license.Dispose();
				this.license = null;
			}

			base.OnUnload(e);
		}

		#endregion

		#endregion

		#region Attributes

		#region DataBindMe
		
		/// <summary>
		/// Setting this to true raises the <see cref="DataBinding"/> event.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DataBindMe
		{
			get
			{
				// Always reads false; the property exists only so that setting it to true fires
				// DataBinding.
				return false;
			}
			set
			{
				if (value && this.DataBinding != null)
					this.DataBinding(this,new EventArgs());
			}

		}

		/// <summary>
		/// Occurs when the control binds to a data source.
		/// </summary>
		public new event EventHandler DataBinding;

		#endregion

		#region Events

		/// <summary>
		/// Event raised when a UltraChart data element is updated.
		/// </summary>
        [Browsable(false), 
        EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler Updated;

		/// <summary>
		/// Invokes the <see cref="OnUpdated"/> method. This allows events to be fired
		/// from protected (internal) locations.
		/// </summary>
		void Infragistics.UltraChart.Resources.IChartComponent.OnUpdated()
		{
			// Invoke the event.
			this.OnUpdated();
		}

		/// <summary>
		/// Raises the <see cref="Updated"/> event.
		/// </summary>
		/// <remarks>
		/// Call <see cref="OnUpdated"/> method from any internal event handler when you want
		/// to  call the attached event handlers.
		/// </remarks>
		protected void OnUpdated()
		{
			// Invoke the event.
			if (this.Updated != null)
				this.Updated(this, new EventArgs());
		}

		#endregion

		#region Version

		[ 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
			PersistenceMode( PersistenceMode.Attribute ),
			Browsable(false), EditorBrowsable(EditorBrowsableState.Never)
		]
		public string Version
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		/// <summary>
		/// Indicates whether version has been modified. Used by property grid and therefore should never be called directly.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeVersion( )
		{
			// Returns true unconditionally, so Version is always persisted.
			return true;
		}

		#endregion Version

		#region Section 508

		/// <summary>
		/// The UltraChart control can be deemed as part of the 508 Compliance by setting this member to true.  
		/// </summary>
		[LocalizedCategory("Web_SR_1")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("Web_SR_1039")]
		public bool Section508Compliant
		{
			get
			{
				return _Section508Compliant;
			}
			set
			{
				_Section508Compliant = value;

				this.UpdateComponentDesigner();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSection508Compliant()
		{
			return _Section508Compliant;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSection508Compliant()
		{
			this.Section508Compliant = false;
		}

		/// <summary>
		/// Specifies what the description of the chart text entities should be.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedCategory("Web_SR_1"),
		LocalizedDescription("SR_2004")]
		public Section508WebAppearance Section508
		{
			get
			{
				return _Section508;
			}
			set
			{
				_Section508 = value;

				this.UpdateComponentDesigner();
			}
		}

		/// <summary>
		/// Indicates whether the Section508 property should be persisted. (used by forms designer)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSection508( )
		{
			return _Section508.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Section508 property to its factory default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSection508( )
		{
			this.Section508.Reset();
		}

		#endregion Section 508
		#region PolarChart
		/// <summary>
		/// A <see cref="Infragistics.UltraChart.Resources.Appearance.PolarChartAppearance"/> object that exposes axis properties, styling, 
		/// and label settings for Polar ChartTypes. Used with the <see cref="UltraChart.ChartType"/> property.
		/// </summary>
		[
		LocalizedCategory("Web_SR_1"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedDescription("SR_2002")
		]
		public Infragistics.UltraChart.Resources.Appearance.PolarChartAppearance PolarChart
		{
			get
			{
				return (Infragistics.UltraChart.Resources.Appearance.PolarChartAppearance)this.chartTypeAppearance[28];
			}
			set
			{
				// Assigning null installs a fresh default appearance at slot 28, the Polar slot.
				if (value != null)
				{
					this.chartTypeAppearance[28] = value;
				}
				else
				{
					value = new PolarChartAppearance(this);
					this.chartTypeAppearance[28] = value;
				}

				((Infragistics.UltraChart.Resources.Appearance.ChartAppearance)this.chartTypeAppearance[28]).SetComponent(this);
				((Infragistics.UltraChart.Resources.IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="PolarChart"/> property should be persisted.  Note this property should never be called directly.  It is called by the property grid to determine if the PolarChart property contains a custom value and should be persisted.
		/// </summary>
		public bool ShouldSerializePolarChart()
		{
			return this.PolarChart.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PolarChart"/> property to the default value.
		/// </summary>
		public void ResetPolarChart()
		{
			this.PolarChart.Reset();
		}
		#endregion
		#region ChartDrawItem Event

		/// <summary>
		/// Event raised when a the chart begins drawing an item.
		/// </summary>
		public event ChartDrawItemEventHandler ChartDrawItem
		{
			add
			{
				// Handlers are attached to both the screen and PDF renderers, so a handler fires
				// for whichever output is produced.
				this.renderCS.ChartDrawItem += value;
				this.renderPDF.ChartDrawItem += value;
			}
			remove
			{
				this.renderCS.ChartDrawItem -= value;
				this.renderPDF.ChartDrawItem -= value;
			}
		}
		#endregion
		#region Series

		/// <summary>
		/// A <see cref="SeriesCollection">collection</see> of <see cref="SeriesBase"/> instances that store,
		/// describe and control the appearance of the data displayed in the chart.
		/// </summary>
		[
		LocalizedCategory("Web_SR_1"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Editor("Infragistics.UltraChart.Resources.Editor.SeriesCollectionEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.Drawing.Design.UITypeEditor, System.Drawing"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedDescription("Web_SR_66"),
		NotifyParentProperty( true )
		]
		public SeriesCollection Series
		{
			get
			{
				// Series is shared with CompositeChart, so the same collection is visible through
				// both properties.
				return this.CompositeChart.Series;
			}
		}
        #endregion
		#endregion
	}
}
