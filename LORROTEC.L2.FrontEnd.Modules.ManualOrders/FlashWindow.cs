using System.Collections.Generic;
using System.Windows.Forms;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// Draws the dealer's eye to a window with managed WinForms calls: Start flashes its caption
    /// until Stop, and the others restore it and bring it to the front.
    /// </summary>
    internal static class FlashWindow
    {
        private const string Mark = "\u25cf ";
        private static readonly Dictionary<Form, Timer> Flashing = new Dictionary<Form, Timer>();

        public static void Start(Form form)
        {
            if (Flashing.ContainsKey(form)) return;
            var timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) => form.Text = form.Text.StartsWith(Mark) ? form.Text.Substring(Mark.Length) : Mark + form.Text;
            Flashing.Add(form, timer);
            form.FormClosed += (sender, e) => Stop(form);
            timer.Start();
        }

        public static void Stop(Form form)
        {
            if (!Flashing.TryGetValue(form, out var timer)) return;
            timer.Dispose();
            Flashing.Remove(form);
            if (form.Text.StartsWith(Mark)) form.Text = form.Text.Substring(Mark.Length);
        }

        public static void ShowWindow(Form form)
        {
            form.WindowState = FormWindowState.Normal;
        }

        public static void SetForegroundWindow(Form form)
        {
            form.Activate();
        }

        public static void BringWindowToTop(Form form)
        {
            form.BringToFront();
        }
    }
}
