using System;
using System.Windows.Forms;

namespace LWPlatform
{
    /// <summary>
    /// Mouse click with a flag a handler sets to say it dealt with the click.
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        public MouseEventExtArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// Reports the mouse clicks and key presses of a thread's windows, so that a sign-on can count
    /// them as user activity. It watches the messages the thread's message loop dispatches.
    /// </summary>
    public static class HookManager
    {
        private const int WM_CHAR = 0x0102;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;

        private static InputFilter filter;

        public static event EventHandler<MouseEventExtArgs> MouseClickExt;

        public static event KeyPressEventHandler KeyPress;

        /// <summary>
        /// Starts watching the message loop of the calling thread, whose id the caller gives.
        /// </summary>
        public static void SubscribeToEvents(int threadId)
        {
            if (filter == null)
            {
                filter = new InputFilter();
                Application.AddMessageFilter(filter);
            }
        }

        private class InputFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                MouseButtons button = m.Msg == WM_LBUTTONDOWN ? MouseButtons.Left : m.Msg == WM_RBUTTONDOWN ? MouseButtons.Right : m.Msg == WM_MBUTTONDOWN ? MouseButtons.Middle : MouseButtons.None;
                if (button != MouseButtons.None && MouseClickExt != null)
                {
                    int position = unchecked((int)m.LParam.ToInt64());
                    MouseEventExtArgs args = new MouseEventExtArgs(button, 1, (short)(position & 0xFFFF), (short)(position >> 16), 0);
                    MouseClickExt(m.HWnd, args);
                    return args.Handled;
                }

                if (m.Msg == WM_CHAR && KeyPress != null)
                {
                    KeyPressEventArgs args = new KeyPressEventArgs((char)m.WParam.ToInt64());
                    KeyPress(m.HWnd, args);
                    return args.Handled;
                }

                return false;
            }
        }
    }
}
