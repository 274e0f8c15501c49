using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Defines a class for XYZ Series Data Appearance.
	/// </summary>
	public class XYZSeriesDataAppearance : SeriesDataAppearance
	{
		/// <summary>
		/// Each column name starts as null, meaning no column is bound for that axis until one is
		/// set; nothing here checks that the name exists or holds numeric data.
		/// </summary>
		string _ValueXColumn = null;
		string _ValueYColumn = null;
		string _ValueZColumn = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZSeriesDataAppearance() : this ( null ) {}

		/// <summary>
		/// Constructor.
		/// </summary>
		public XYZSeriesDataAppearance( IChartComponent chartComponent ) : base ( chartComponent ) {}

		/// <summary>
		/// Binding column for the X values.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor) )]
		public string ValueXColumn
		{
			// Returns the stored name unchanged, including null or an empty string.
			get { return _ValueXColumn; }
			// Stores the value as given with no validation, so the design-time editor's
			// numeric-column list is the only guide toward a suitable column.
			set { _ValueXColumn = value; }
		}

		/// <summary>
		/// Binding column for the Y values.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor) )]
		public string ValueYColumn
		{
			get { return _ValueYColumn; }
			set { _ValueYColumn = value; }
		}

		/// <summary>
		/// Binding column for the Z values.
		/// </summary>
		[Editor( "Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics4.WebUI.UltraChart.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor) )]
		public string ValueZColumn
		{
			get { return _ValueZColumn; }
			set { _ValueZColumn = value; }
		}
	}
}
