// The L2 launcher's part: opens the Manual Orders plug-in window as the launcher would (--dex: the
// DevExpress view), runs it as the window of the process and reports PluginClosed.
using System;
using System.Linq;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Launcher;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders;

namespace ManualOrdersLauncher
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var view = args.Contains("--dex") ? new ManualOrdersViewDex() : (Form)new ManualOrdersView();
            var plugin = (IL2DotNetLauncherPlugin)view;
            plugin.PluginClosed += (sender, e) => Console.WriteLine($"PluginClosed: {plugin.DataID} {plugin.UniqueID}");
            Application.Run(view);
        }
    }
}
