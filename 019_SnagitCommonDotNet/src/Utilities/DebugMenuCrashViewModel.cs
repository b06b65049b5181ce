/*
 * Exposes four debug commands that deliberately end the process with an error, each reached
 * through a property that builds its RelayCommand on first read and caches it in the backing
 * field. The native and interop commands look up a controller in the shared dependency container
 * only when they run. The two managed commands throw an ApplicationException, one directly on the
 * calling thread and one inside a thread-pool task.
 */
using System;
using System.Threading.Tasks;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// Provides access to faux crash handling under certain debug conditions
   /// </summary>
   public class DebugMenuCrashViewModel : ViewModelBase
   {
      private RelayCommand _onCrashInNativeCommand;
      /// <summary>
      /// The controller is resolved inside the action, not when the command is built, so
      /// ICrashInNativeController only has to be registered by the time the command executes; the
      /// interop command below works the same way.
      /// </summary>
      public RelayCommand OnCrashInNativeCommand => _onCrashInNativeCommand ?? (_onCrashInNativeCommand = new RelayCommand(() => { Dependency.DependencyContainer.Resolve<ICrashInNativeController>().DoCrashInNative(); }));

      private RelayCommand _onCrashInInteropCommand;
      public RelayCommand OnCrashInInteropCommand => _onCrashInInteropCommand ?? (_onCrashInInteropCommand = new RelayCommand(() => { Dependency.DependencyContainer.Resolve<ICrashInInteropController>().DoCrashInInterop(); }));

      private RelayCommand _onCrashInManagedCommand;
      public RelayCommand OnCrashInManagedCommand => _onCrashInManagedCommand ?? (_onCrashInManagedCommand = new RelayCommand(() => { DoManagedApplicationExceptionCrash(); }));

      private RelayCommand _onCrashInTaskCommand;
      public RelayCommand OnCrashInTaskCommand => _onCrashInTaskCommand ??
         (_onCrashInTaskCommand = new RelayCommand(() =>
         {
            // The exception here is raised on a thread-pool thread and stored in the Task that
            // Task.Run returns, and that Task is discarded, so nothing on the calling thread
            // observes it.
            Task.Run((() => { DoManagedApplicationExceptionCrash(); }));
         }));

      private void DoManagedApplicationExceptionCrash()
      {
         throw new ApplicationException("C# throwing ApplicationException");
      }
   }
}
