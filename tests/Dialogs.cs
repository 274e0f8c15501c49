using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives the platform's WinForms dialogs as a user would (under Xvfb): their own handlers and
/// controls, every message box answered with OK (a file dialog with the file name given).
/// </summary>
static class Dialogs
{
    public static T Field<T>(Control form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>
    /// Runs a button's click handler; a file dialog it opens takes fileName.
    /// </summary>
    public static void Click(Control form, string handler, string fileName = null)
    {
        AnsweringOk(() => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty }), fileName);
    }

    /// <summary>
    /// Lets the dialog's events run until done holds (30 s at most).
    /// </summary>
    public static void Pump(Func<bool> done)
    {
        AnsweringOk(() =>
        {
            for (DateTime until = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < until; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        });
    }

    private static void AnsweringOk(Action action, string fileName = null)
    {
        System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
        answer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.Modal).ToList())
            {
                // Mono's file dialog: its file name is the box that can be typed in.
                ComboBox name = box.Controls.OfType<ComboBox>().FirstOrDefault(combo => combo.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null && fileName != null)
                {
                    name.Text = fileName;
                    ((Button)box.AcceptButton).PerformClick();
                }
                else
                {
                    box.DialogResult = DialogResult.OK;
                }
            }
        };
        answer.Start();
        try
        {
            action();
        }
        finally
        {
            answer.Stop();
        }
    }
}
