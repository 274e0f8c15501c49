using System;
using Infragistics.Web.UI.EditorControls;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// contains information about the formatting of a tickmark label.
	/// </summary>
	public class SliderFormatTickmarkLabelEventArgs : EventArgs
	{
		private object _value;
		private string _label;
		private double _percent;
		private int _labelID;
		private bool _leftTop;

		internal SliderFormatTickmarkLabelEventArgs()
		{
		}

		/// <summary>
		/// One instance can be refilled per label through this method instead of allocating new
		/// event data for each tickmark.
		/// </summary>
		internal void Initialize(object value, string label, double percent, int labelID, bool leftTop)
		{
			_value = value;
			_label = label;
			// Expected range is 0 to 1 along the slider axis, e.g. 0.5 on a 0 to 100 slider is
			// value 50.
			_percent = percent;
			_labelID = labelID;
			_leftTop = leftTop;
		}

		/// <summary>
		/// Gets the real value represented by the tickmark.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}

		/// <summary>
		/// Gets or sets the label to be displayed for the tickmark. For example for a tickmark for value 20, this could be "20%".
		/// </summary>
		public string Label
		{
			get { return _label; }
			// Assigning null stores an empty string, so Label never returns null to code that
			// reads it after the handler.
			set { _label = value == null ? String.Empty : value; }
		}

		/// <summary>
		/// value from 0 to 1 indicating the relative position of the label along the orientaion axis of the Slider. For example for a vertical slider from Max 100 to Min 0 a Percent of 0.5 means that this tickmark is on value 50.
		/// </summary>
		public double Percent
		{
			get { return _percent; }
		}

		/// <summary>
		/// Gets the ID of the tickmark label.
		/// </summary>
		public int LabelID
		{
			get { return _labelID; }
		}

		/// <summary>
		/// Gets a value indicating whether the label is to the left of a horizontal slider or over a vertical slider.
		/// </summary>
		public bool LeftTop
		{
			get { return _leftTop; }
		}
	}
}
