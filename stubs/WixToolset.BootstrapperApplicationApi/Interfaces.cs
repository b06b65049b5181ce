// Stand-in for the interfaces of the installer engine's bootstrapper application API: the engine
// as the bootstrapper application sees it, the command line, and the bundle's application data.
using System;
using System.Collections.Generic;

namespace WixToolset.BootstrapperApplicationApi
{
    /// <summary>
    /// The library's IEngine has many more members, such as numeric and version variable accessors;
    /// only these exist here.
    /// </summary>
    public interface IEngine
    {
        bool ContainsVariable(string name);
        string GetVariableString(string name);
        void SetVariableString(string name, string value, bool formatted);
        string FormatString(string format);
        bool EvaluateCondition(string condition);
        void Log(LogLevel level, string message);
        void SetLocalSource(string packageOrContainerId, string payloadId, string path);
        void Detect(IntPtr hwndParent);
        void Plan(LaunchAction action);
        void Apply(IntPtr hwndParent);
        void Quit(int exitCode);
    }

    public interface IBootstrapperCommand
    {
        LaunchAction Action { get; }
        Display Display { get; }
        IMbaCommand ParseCommandLine();
    }

    public interface IMbaCommand
    {
        string[] UnknownCommandLineArgs { get; }
        void SetOverridableVariables(IOverridableVariables overridableVariables, IEngine engine);
    }

    public interface IOverridableVariables
    {
        ICollection<string> Names { get; }
    }

    /// <summary>
    /// The library's bundle information also gives the bundle's name, per-machine scope and
    /// packages; only overridable variables exist here.
    /// </summary>
    public interface IBundleInfo
    {
        IOverridableVariables OverridableVariables { get; }
    }

    public interface IBootstrapperApplicationData
    {
        IBundleInfo Bundle { get; }
    }

    /// <summary>
    /// What the engine calls on the bootstrapper application. BootstrapperApplication implements it and
    /// hands each call to its protected virtual method of the same name.
    /// </summary>
    public interface IBootstrapperApplication
    {
        void OnCreate(CreateEventArgs args);
        void OnStartup();
        void OnShutdown(ShutdownEventArgs args);
        void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args);
        void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args);
        void OnDetectMsiFeature(DetectMsiFeatureEventArgs args);
        void OnDetectPackageComplete(DetectPackageCompleteEventArgs args);
        void OnPlanPackageBegin(PlanPackageBeginEventArgs args);
        void OnPlanMsiFeature(PlanMsiFeatureEventArgs args);
        void OnPlanComplete(PlanCompleteEventArgs args);
        void OnApplyBegin(ApplyBeginEventArgs args);
        void OnCacheAcquireResolving(CacheAcquireResolvingEventArgs args);
        void OnCacheAcquireComplete(CacheAcquireCompleteEventArgs args);
        void OnCachePackageComplete(CachePackageCompleteEventArgs args);
        void OnExecutePackageBegin(ExecutePackageBeginEventArgs args);
        void OnExecuteProgress(ExecuteProgressEventArgs args);
        void OnProgress(ProgressEventArgs args);
        void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args);
        void OnError(ErrorEventArgs args);
        void OnApplyComplete(ApplyCompleteEventArgs args);
    }
}
