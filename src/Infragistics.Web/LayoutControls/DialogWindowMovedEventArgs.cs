using System;

using Infragistics.Web.UI;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Provides data for the <see cref="XamDialogWindow.Moved"/> event.
	/// </summary>
	public class DialogWindowMovedEventArgs : EventArgs
	{
		/// <summary>
		/// These are set only by the internal constructor and exposed only through getters.
		/// Handlers can read the reported positions but cannot change them.
		/// </summary>
		System.Web.UI.WebControls.Unit _oldLeft;
		System.Web.UI.WebControls.Unit _oldTop;
		System.Web.UI.WebControls.Unit _newLeft;
		System.Web.UI.WebControls.Unit _newTop;
		/// <summary>
		/// Initializes an instance of the <see cref="DialogWindowMovedEventArgs"/> class.
		/// </summary>
		internal DialogWindowMovedEventArgs(System.Web.UI.WebControls.Unit oldLeft, System.Web.UI.WebControls.Unit oldTop, System.Web.UI.WebControls.Unit newLeft, System.Web.UI.WebControls.Unit newTop)
		{
			// The argument order is old left, old top, new left, new top. All four are Unit, so a
			// caller that swapped two of them would still compile and would report wrong
			// positions.
			_oldLeft = oldLeft;
			_oldTop = oldTop;
			_newLeft = newLeft;
			_newTop = newTop;
		}

		/// <summary>
		/// Returns the original left position of the <see cref="XamDialogWindow"/> before the move happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit OldLeft
		{
			get { return _oldLeft; }
		}

		/// <summary>
		/// Returns the original top position of the <see cref="XamDialogWindow"/> before the move happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit OldTop
		{
			get { return _oldTop; }
		}

		/// <summary>
		/// Returns the new left position of the <see cref="XamDialogWindow"/> after the move happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit NewLeft
		{
			get { return _newLeft; }
		}

		/// <summary>
		/// Returns the new top position of the <see cref="XamDialogWindow"/> after the move happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit NewTop
		{
			get { return _newTop; }
		}
	}
	
}
