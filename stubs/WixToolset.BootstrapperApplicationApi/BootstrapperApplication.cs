// Stand-in for the installer engine's BootstrapperApplication base class: keeps the engine handed in at
// creation, runs the application's Run on its own STA thread at start-up, and hands every engine
// callback to a protected virtual method.
using System;
using System.Threading;

namespace WixToolset.BootstrapperApplicationApi
{
    public abstract class BootstrapperApplication : IBootstrapperApplication
    {
        protected IEngine engine;

        internal Thread UiThread { get; private set; }

        public event EventHandler<CreateEventArgs> Create;

        protected abstract void Run();

        protected virtual void OnCreate(CreateEventArgs args)
        {
            engine = args.Engine;
            Create?.Invoke(this, args);
        }

        protected virtual void OnStartup()
        {
            UiThread = new Thread(Run) { Name = "UIThread" };
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
        }

        /// <summary>
        /// These callbacks have empty bodies in this stub and no matching public events are
        /// declared, so only overrides in a derived class see them. In the library, each On… method
        /// raises a public event of the same name, such as DetectRelatedBundle or ApplyComplete,
        /// that other code can subscribe to.
        /// </summary>
        protected virtual void OnShutdown(ShutdownEventArgs args) { }
        protected virtual void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args) { }
        protected virtual void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args) { }
        protected virtual void OnDetectMsiFeature(DetectMsiFeatureEventArgs args) { }
        protected virtual void OnDetectPackageComplete(DetectPackageCompleteEventArgs args) { }
        protected virtual void OnPlanPackageBegin(PlanPackageBeginEventArgs args) { }
        protected virtual void OnPlanMsiFeature(PlanMsiFeatureEventArgs args) { }
        protected virtual void OnPlanComplete(PlanCompleteEventArgs args) { }
        protected virtual void OnApplyBegin(ApplyBeginEventArgs args) { }
        protected virtual void OnCacheAcquireResolving(CacheAcquireResolvingEventArgs args) { }
        protected virtual void OnCacheAcquireComplete(CacheAcquireCompleteEventArgs args) { }
        protected virtual void OnCachePackageComplete(CachePackageCompleteEventArgs args) { }
        protected virtual void OnExecutePackageBegin(ExecutePackageBeginEventArgs args) { }
        protected virtual void OnExecuteProgress(ExecuteProgressEventArgs args) { }
        protected virtual void OnProgress(ProgressEventArgs args) { }
        protected virtual void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args) { }
        protected virtual void OnError(ErrorEventArgs args) { }
        protected virtual void OnApplyComplete(ApplyCompleteEventArgs args) { }

        void IBootstrapperApplication.OnCreate(CreateEventArgs args) => OnCreate(args);
        void IBootstrapperApplication.OnStartup() => OnStartup();
        void IBootstrapperApplication.OnShutdown(ShutdownEventArgs args) => OnShutdown(args);
        void IBootstrapperApplication.OnDetectRelatedBundle(DetectRelatedBundleEventArgs args) => OnDetectRelatedBundle(args);
        void IBootstrapperApplication.OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args) => OnDetectRelatedMsiPackage(args);
        void IBootstrapperApplication.OnDetectMsiFeature(DetectMsiFeatureEventArgs args) => OnDetectMsiFeature(args);
        void IBootstrapperApplication.OnDetectPackageComplete(DetectPackageCompleteEventArgs args) => OnDetectPackageComplete(args);
        void IBootstrapperApplication.OnPlanPackageBegin(PlanPackageBeginEventArgs args) => OnPlanPackageBegin(args);
        void IBootstrapperApplication.OnPlanMsiFeature(PlanMsiFeatureEventArgs args) => OnPlanMsiFeature(args);
        void IBootstrapperApplication.OnPlanComplete(PlanCompleteEventArgs args) => OnPlanComplete(args);
        void IBootstrapperApplication.OnApplyBegin(ApplyBeginEventArgs args) => OnApplyBegin(args);
        void IBootstrapperApplication.OnCacheAcquireResolving(CacheAcquireResolvingEventArgs args) => OnCacheAcquireResolving(args);
        void IBootstrapperApplication.OnCacheAcquireComplete(CacheAcquireCompleteEventArgs args) => OnCacheAcquireComplete(args);
        void IBootstrapperApplication.OnCachePackageComplete(CachePackageCompleteEventArgs args) => OnCachePackageComplete(args);
        void IBootstrapperApplication.OnExecutePackageBegin(ExecutePackageBeginEventArgs args) => OnExecutePackageBegin(args);
        void IBootstrapperApplication.OnExecuteProgress(ExecuteProgressEventArgs args) => OnExecuteProgress(args);
        void IBootstrapperApplication.OnProgress(ProgressEventArgs args) => OnProgress(args);
        void IBootstrapperApplication.OnExecutePackageComplete(ExecutePackageCompleteEventArgs args) => OnExecutePackageComplete(args);
        void IBootstrapperApplication.OnError(ErrorEventArgs args) => OnError(args);
        void IBootstrapperApplication.OnApplyComplete(ApplyCompleteEventArgs args) => OnApplyComplete(args);
    }
}
