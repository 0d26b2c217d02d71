// Stand-in for the L2 launcher's plug-in contract (L2.GeneralFunctionLibrary): what a plug-in
// window offers the launcher that opens it.
using System;
using System.Drawing;

namespace L2.GeneralFunctionLibrary
{
    public class PluginParameters
    {
    }
}

namespace L2.GeneralFunctionLibrary.Launcher
{
    public interface IL2DotNetLauncherPlugin
    {
        event EventHandler PluginClosed;
        string UniqueID { get; set; }
        PluginParameters PluginParam { set; }
        string DataID { get; }
        bool RestoreLocationAfterShutdown { get; }
        bool RestoreSizeAfterShutdown { get; }
        Point Location { get; }
        bool RepositionAllowed { get; }
    }

    public interface IL2PluginConfig
    {
        IL2LocalConfigRepositoryPluginHandle ConfigurationOptions { get; }
    }

    public interface IL2LocalConfigRepositoryPluginHandle
    {
    }

    public class PluginConfigOptions : IL2LocalConfigRepositoryPluginHandle
    {
    }
}
