using System;

using Infragistics.Web.UI;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Provides data for the <see cref="XamDialogWindow.Resized"/> event.
	/// </summary>
	public class DialogWindowResizedEventArgs : EventArgs
	{
		/// <summary>
		/// These are set only by the internal constructor and exposed only through getters.
		/// Handlers can read the reported sizes but cannot change them.
		/// </summary>
		System.Web.UI.WebControls.Unit _oldWidth;
		System.Web.UI.WebControls.Unit _oldHeight;
		System.Web.UI.WebControls.Unit _newWidth;
		System.Web.UI.WebControls.Unit _newHeight;

		/// <summary>
		/// Initializes an instance of the <see cref="DialogWindowResizedEventArgs"/> class.
		/// </summary>
		internal DialogWindowResizedEventArgs(System.Web.UI.WebControls.Unit oldWidth, System.Web.UI.WebControls.Unit oldHeight, System.Web.UI.WebControls.Unit newWidth, System.Web.UI.WebControls.Unit newHeight)
		{
			// The argument order is old width, old height, new width, new height. All four are
			// Unit, so a caller that swapped two of them would still compile and would report
			// wrong sizes.
			_oldWidth = oldWidth;
			_oldHeight = oldHeight;
			_newWidth = newWidth;
			_newHeight = newHeight;
		}

		/// <summary>
		/// Returns the original width of the <see cref="XamDialogWindow"/> before the resize happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit OldWidth
		{
			get { return _oldWidth; }
		}

		/// <summary>
		/// Returns the original height of the <see cref="XamDialogWindow"/> before the resize happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit OldHeight
		{
			get { return _oldHeight; }
		}

		/// <summary>
		/// Returns the new width of the <see cref="XamDialogWindow"/> after the resize happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit NewWidth
		{
			get { return _newWidth; }
		}

		/// <summary>
		/// Returns the new height of the <see cref="XamDialogWindow"/> after the resize happened. 
		/// </summary>
		public System.Web.UI.WebControls.Unit NewHeight
		{
			get { return _newHeight; }
		}
	}
	
}
