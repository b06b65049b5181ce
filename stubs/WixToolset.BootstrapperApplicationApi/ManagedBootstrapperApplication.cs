// Stand-in for the installer engine's start of a bootstrapper application executable: Main hands the
// application to Run, which here builds the stand-in engine in this process (settings: WIX_STANDIN_STATE,
// the state file; WIX_STANDIN_FAIL=package:error, WIX_STANDIN_RESTART=package, WIX_STANDIN_DENY_ELEVATION=1),
// creates and starts the application, waits for it to quit and shuts it down.
using System;
using System.IO;
using System.Linq;

namespace WixToolset.BootstrapperApplicationApi
{
    public static class ManagedBootstrapperApplication
    {
        public static void Run(IBootstrapperApplication application)
        {
            var data = new BootstrapperApplicationData();
            string statePath = Environment.GetEnvironmentVariable("WIX_STANDIN_STATE");
            if (string.IsNullOrEmpty(statePath))
            {
                statePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WixStandInEngine", "state.xml");
            }
            var engine = new StandInEngine(data.Document, statePath);
            string fail = Environment.GetEnvironmentVariable("WIX_STANDIN_FAIL");
            if (!string.IsNullOrEmpty(fail))
            {
                var parts = fail.Split(':');
                engine.FailPackage = parts[0];
                if (parts.Length > 1) engine.FailError = int.Parse(parts[1]);
            }
            engine.RestartPackage = Environment.GetEnvironmentVariable("WIX_STANDIN_RESTART");
            engine.DenyElevation = Environment.GetEnvironmentVariable("WIX_STANDIN_DENY_ELEVATION") == "1";

            Environment.ExitCode = Run(application, engine, new BootstrapperCommand(Environment.GetCommandLineArgs().Skip(1)));
        }

        /// <summary>
        /// Runs the application against the given engine until it quits; returns the exit code, or
        /// 3010 when the application asked for a restart at shutdown.
        /// </summary>
        public static int Run(IBootstrapperApplication application, StandInEngine engine, IBootstrapperCommand command)
        {
            engine.Attach(application);
            application.OnCreate(new CreateEventArgs(engine, command));
            application.OnStartup();
            engine.Quitted.WaitOne();
            (application as BootstrapperApplication)?.UiThread?.Join();

            var shutdown = new ShutdownEventArgs();
            application.OnShutdown(shutdown);
            if (shutdown.Action == BOOTSTRAPPER_SHUTDOWN_ACTION.Restart)
            {
                engine.Record("Restart");
                return 3010;
            }
            return engine.ExitCode ?? 0;
        }
    }
}
