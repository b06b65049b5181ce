// Stand-in for the enums of the installer engine's bootstrapper application API: the values its callers use.
namespace WixToolset.BootstrapperApplicationApi
{
    /// <summary>
    /// Besides these, the library's LaunchAction has members such as Help and Layout, so its
    /// numeric values differ.
    /// </summary>
    public enum LaunchAction { Unknown, Install, Uninstall, Modify, Repair }

    public enum Display { Unknown, None, Passive, Full }

    public enum LogLevel { None, Standard, Verbose, Error }

    public enum ApplyRestart { None, RestartRequired }

    public enum FeatureState { Unknown, Absent, Local }

    public enum PackageState { Unknown, Obsolete, Absent, Present }

    public enum RelationType { None, Upgrade }

    public enum RelatedOperation { None, MajorUpgrade }

    public enum ErrorType { Elevate, WindowsInstaller }

    public enum RequestState { None, Absent, Present, Repair }

    public enum CacheResolveOperation { None, Local, Download, Retry }

    public enum Result { None, Ok, Cancel }

    public enum BOOTSTRAPPER_EXECUTEPACKAGECOMPLETE_ACTION { None, Suspend }

    public enum BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION { None, Retry }

    public enum BOOTSTRAPPER_CACHEPACKAGECOMPLETE_ACTION { None, Retry }

    public enum BOOTSTRAPPER_SHUTDOWN_ACTION { None, Restart }
}
