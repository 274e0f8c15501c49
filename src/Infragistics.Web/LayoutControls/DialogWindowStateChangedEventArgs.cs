using System;

using Infragistics.Web.UI;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Provides data for the <see cref="XamDialogWindow.StateChanged"/> event.
	/// </summary>
	public class DialogWindowStateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// These are set only by the internal constructor, so handlers see the two states but
		/// cannot change them.
		/// </summary>
		DialogWindowState _oldState;
		DialogWindowState _newState;

		/// <summary>
		/// Initializes an instance of the <see cref="DialogWindowStateChangedEventArgs"/> class.
		/// </summary>
		internal DialogWindowStateChangedEventArgs(DialogWindowState oldState, DialogWindowState newState)
		{
			// Old state comes first. Both arguments share one type, so a swapped call would still
			// compile.
			_oldState = oldState;
			_newState = newState;
		}

		/// <summary>
		/// Returns the original <see cref="DialogWindowState"/> of the <see cref="XamDialogWindow"/>. 
		/// </summary>
		public DialogWindowState OldState
		{
			get { return _oldState; }
		}

		/// <summary>
		/// Returns the new <see cref="DialogWindowState"/> of the <see cref="XamDialogWindow"/>. 
		/// </summary>
		public DialogWindowState NewState
		{
			get { return _newState; }
		}
	}
	
}
