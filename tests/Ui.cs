using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono runs one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a shown host form, event pumping, and mouse input delivered through a control's
/// own mouse handlers, as a user's click reaches them.
/// </summary>
internal static class Ui
{
    internal static Form ShowForm(params Control[] content)
    {
        Form form = new Form { Size = new Size(800, 600) };
        form.Controls.AddRange(content);
        form.Show();
        Pump();
        return form;
    }

    internal static void Pump()
    {
        Application.DoEvents();
    }

    /// <summary>Pumps events for the given time, so that timers fire.</summary>
    internal static void PumpFor(int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
    }

    internal static void Click(Control control, Point location, MouseButtons button = MouseButtons.Left)
    {
        MouseEventArgs e = new MouseEventArgs(button, 1, location.X, location.Y, 0);
        Raise(control, "OnMouseDown", e);
        Raise(control, "OnMouseUp", e);
        Raise(control, "OnMouseClick", e);
        Pump();
    }

    private static void Raise(Control control, string handler, MouseEventArgs e)
    {
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }
}
