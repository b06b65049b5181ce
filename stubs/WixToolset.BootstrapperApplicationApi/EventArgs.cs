// Stand-in for the event arguments of the installer engine's bootstrapper application API: the
// properties the bootstrapper application reads, and the ones it writes back to the engine.
using System;
using System.Collections.Generic;

namespace WixToolset.BootstrapperApplicationApi
{
    /// <summary>
    /// The library's cancellable arguments also carry the callback's HRESULT; only Cancel exists
    /// here.
    /// </summary>
    public class CancellableHResultEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(int status) { Status = status; }
        public int Status { get; }
    }

    public class CreateEventArgs : EventArgs
    {
        public CreateEventArgs(IEngine engine, IBootstrapperCommand command) { Engine = engine; Command = command; }
        public IEngine Engine { get; }
        public IBootstrapperCommand Command { get; }
    }

    /// <summary>
    /// Carries no phase count here, unlike the library's ApplyBeginEventArgs.
    /// </summary>
    public class ApplyBeginEventArgs : CancellableHResultEventArgs { }

    public class ExecutePackageBeginEventArgs : CancellableHResultEventArgs
    {
        public ExecutePackageBeginEventArgs(string packageId, bool shouldExecute) { PackageId = packageId; ShouldExecute = shouldExecute; }
        public string PackageId { get; }
        public bool ShouldExecute { get; }
    }

    public class ExecutePackageCompleteEventArgs : StatusEventArgs
    {
        public ExecutePackageCompleteEventArgs(string packageId, int status, ApplyRestart restart) : base(status) { PackageId = packageId; Restart = restart; }
        public string PackageId { get; }
        public ApplyRestart Restart { get; }
        public BOOTSTRAPPER_EXECUTEPACKAGECOMPLETE_ACTION Action { get; set; }
    }

    public class ApplyCompleteEventArgs : StatusEventArgs
    {
        public ApplyCompleteEventArgs(int status, ApplyRestart restart) : base(status) { Restart = restart; }
        public ApplyRestart Restart { get; }
    }

    public class DetectMsiFeatureEventArgs : EventArgs
    {
        public DetectMsiFeatureEventArgs(string packageId, string featureId, FeatureState state) { PackageId = packageId; FeatureId = featureId; State = state; }
        public string PackageId { get; }
        public string FeatureId { get; }
        public FeatureState State { get; }
    }

    public class DetectPackageCompleteEventArgs : StatusEventArgs
    {
        public DetectPackageCompleteEventArgs(string packageId, int status, PackageState state) : base(status) { PackageId = packageId; State = state; }
        public string PackageId { get; }
        public PackageState State { get; }
    }

    public class DetectRelatedBundleEventArgs : EventArgs
    {
        public DetectRelatedBundleEventArgs(string productCode, RelationType relationType, string bundleTag, bool perMachine, string version)
        {
            ProductCode = productCode; RelationType = relationType; BundleTag = bundleTag; PerMachine = perMachine; Version = version;
        }
        public string ProductCode { get; }
        public RelationType RelationType { get; }
        public string BundleTag { get; }
        public bool PerMachine { get; }
        public string Version { get; }
    }

    public class DetectRelatedMsiPackageEventArgs : EventArgs
    {
        public DetectRelatedMsiPackageEventArgs(string packageId, string productCode, bool perMachine, string version, RelatedOperation operation)
        {
            PackageId = packageId; ProductCode = productCode; PerMachine = perMachine; Version = version; Operation = operation;
        }
        public string PackageId { get; }
        public string ProductCode { get; }
        public bool PerMachine { get; }
        public string Version { get; }
        public RelatedOperation Operation { get; }
    }

    /// <summary>
    /// The library's error arguments also give the engine's recommended result; here there is no
    /// recommendation, and Result starts at None until the application sets it.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(ErrorType errorType, string packageId, int errorCode, string errorMessage, int uiHint, IList<string> data)
        {
            ErrorType = errorType; PackageId = packageId; ErrorCode = errorCode; ErrorMessage = errorMessage; UIHint = uiHint; Data = data;
        }
        public ErrorType ErrorType { get; }
        public string PackageId { get; }
        public int ErrorCode { get; }
        public string ErrorMessage { get; }
        public int UIHint { get; }
        public IList<string> Data { get; }
        public Result Result { get; set; }
    }

    public class ExecuteProgressEventArgs : CancellableHResultEventArgs
    {
        public ExecuteProgressEventArgs(string packageId, int progressPercentage, int overallPercentage) { PackageId = packageId; ProgressPercentage = progressPercentage; OverallPercentage = overallPercentage; }
        public string PackageId { get; }
        public int ProgressPercentage { get; }
        public int OverallPercentage { get; }
    }

    public class ProgressEventArgs : CancellableHResultEventArgs
    {
        public ProgressEventArgs(int progressPercentage, int overallPercentage) { ProgressPercentage = progressPercentage; OverallPercentage = overallPercentage; }
        public int ProgressPercentage { get; }
        public int OverallPercentage { get; }
    }

    public class PlanCompleteEventArgs : StatusEventArgs
    {
        public PlanCompleteEventArgs(int status) : base(status) { }
    }

    public class PlanPackageBeginEventArgs : CancellableHResultEventArgs
    {
        public PlanPackageBeginEventArgs(string packageId, RequestState state) { PackageId = packageId; State = state; }
        public string PackageId { get; }
        public RequestState State { get; set; }
    }

    public class PlanMsiFeatureEventArgs : CancellableHResultEventArgs
    {
        public PlanMsiFeatureEventArgs(string packageId, string featureId, FeatureState state) { PackageId = packageId; FeatureId = featureId; State = state; }
        public string PackageId { get; }
        public string FeatureId { get; }
        public FeatureState State { get; set; }
    }

    public class CacheAcquireResolvingEventArgs : CancellableHResultEventArgs
    {
        public CacheAcquireResolvingEventArgs(string packageOrContainerId, string payloadId, bool foundLocal, string downloadUrl, CacheResolveOperation action)
        {
            PackageOrContainerId = packageOrContainerId; PayloadId = payloadId; FoundLocal = foundLocal; DownloadUrl = downloadUrl; Action = action;
        }
        public string PackageOrContainerId { get; }
        public string PayloadId { get; }
        public bool FoundLocal { get; }
        public string DownloadUrl { get; }
        public CacheResolveOperation Action { get; set; }
    }

    public class CacheAcquireCompleteEventArgs : StatusEventArgs
    {
        public CacheAcquireCompleteEventArgs(string packageOrContainerId, string payloadId, int status) : base(status) { PackageOrContainerId = packageOrContainerId; PayloadId = payloadId; }
        public string PackageOrContainerId { get; }
        public string PayloadId { get; }
        public BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION Action { get; set; }
    }

    public class CachePackageCompleteEventArgs : StatusEventArgs
    {
        public CachePackageCompleteEventArgs(string packageId, int status) : base(status) { PackageId = packageId; }
        public string PackageId { get; }
        public BOOTSTRAPPER_CACHEPACKAGECOMPLETE_ACTION Action { get; set; }
    }

    public class ShutdownEventArgs : EventArgs
    {
        public BOOTSTRAPPER_SHUTDOWN_ACTION Action { get; set; }
    }
}
