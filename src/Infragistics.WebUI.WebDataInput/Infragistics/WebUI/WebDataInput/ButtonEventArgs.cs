using System;

namespace Infragistics.WebUI.WebDataInput
{
	/// <summary>
	/// Event arguments carrying the postback action of a button.
	/// </summary>
	public class ButtonEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the postback action; it is set only by the internal constructor and cannot
		/// change afterwards.
		/// </summary>
		private ButtonPostBackAction action;

		internal ButtonEventArgs(ButtonPostBackAction action)
		{
			this.action = action;
		}

		public ButtonPostBackAction Action
		{
			get
			{
				return action;
			}
		}
	}
}
