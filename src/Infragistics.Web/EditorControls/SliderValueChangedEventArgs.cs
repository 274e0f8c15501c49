using System;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// contains information about the new value of a <see cref="WebSlider"/> whose value has been changed from client-side.
	/// </summary>
	public class SliderValueChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Values are held as object so the event can carry whatever value type the slider uses.
		/// </summary>
		private object _newValue;
		private object _oldValue;
		private bool _thumb2;

		/// <summary>
		/// Built only inside this assembly; thumb2 is true when the secondary thumb changed, false
		/// for the primary thumb.
		/// </summary>
		internal SliderValueChangedEventArgs(object newValue, object oldValue, bool thumb2)
		{
			_newValue = newValue;
			_oldValue = oldValue;
			_thumb2 = thumb2;
		}

		/// <summary>
		/// Gets the value of the <see cref="WebSlider"/> before it was changed from client-side.
		/// </summary>
		public object OldValue 
		{
			get { return _oldValue ; }
		}

		/// <summary>
		/// Gets the new value of the <see cref="WebSlider"/> that was changed from client-side.
		/// </summary>
		public object NewValue 
		{
			get { return _newValue ; }
		}

		/// <summary>
		/// Gets a boolean value that identifies whether thumb1 or thumb2 was changed.
		/// </summary>
		public bool IsSecondaryThumb
		{
			get { return _thumb2; }
		}
	}
}
