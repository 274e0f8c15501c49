using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives the platform's WinForms dialogs as a user would (under Xvfb): their own handlers and
/// controls, every message box answered with OK.
/// </summary>
static class Dialogs
{
    public static T Field<T>(Form form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>
    /// Runs a button's click handler.
    /// </summary>
    public static void Click(Form form, string handler)
    {
        AnsweringOk(() => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty }));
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

    private static void AnsweringOk(Action action)
    {
        System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
        answer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.Modal).ToList())
            {
                box.DialogResult = DialogResult.OK;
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
