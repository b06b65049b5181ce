using System;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Settings
{
    public sealed class AppSettings
    {
        public string LibraryDirectory { get; set; }

        public int TrayMaxItemCount { get; set; } = 25;

        public bool DisableShareContextualFileName { get; set; }
    }

    /// <summary>
    /// Loads and saves AppSettings.json under a single lock, and tells other processes when a save
    /// succeeds.
    /// </summary>
    internal sealed class AppSettingsProvider : IAppSettingsProvider, IAppSettingsProviderInterop
    {
        private const string _appSettingsFileName = "AppSettings.json";

        private readonly ISettingsSerializer<AppSettings> _serializer;
        private readonly IIPCNotifyController _ipc;
        private AppSettings _settings;
        private readonly object _settingsLock = new();

        public AppSettingsProvider(ISettingsSerializer<AppSettings> serializer, IIPCNotifyController ipc)
        {
            _serializer = serializer;
            _ipc = ipc;
        }

        public void Save()
        {
            lock (_settingsLock)
            {
                // _settings may have been corrupt and not be null, but we should not save it if it's null.
                if (_settings is not null && _serializer.Serialize(_appSettingsFileName, _settings))
                {
                    // No need for our parameters.
                    _ipc.SendIPCNotify(SnagitProcess.Other, IPCNotifyWhich.ipcUpdateAppSettings, 0, new SendIPCNotifyParameters());
                }
            }
        }

        public void Load()
        {
            lock (_settingsLock)
            {
                LoadImpl();
            }
        }

        // Assumes we're inside a lock.
        private void LoadImpl()
        {
            // MigrateAndDeserializer can return null on error.
            _settings = _serializer.MigrateAndDeserialize(_appSettingsFileName,
                migrationLogic: null, oldFileNames: null, modifyFileAfterMigrateAction: null
            );
            if (_settings is not null)
            {
                // Clamps to 1..200. For example, 0 becomes 1 and 500 becomes 200.
                _settings.TrayMaxItemCount = Math.Max(Math.Min(_settings.TrayMaxItemCount, 200), 1);
            }
        }

        /// <summary>
        /// Only LibraryDirectory is kept, and the reset is not saved until Save is called.
        /// </summary>
        public void ResetToDefault()
        {
            lock (_settingsLock)
            {
                // Preserve library directory.
                var currentSettings = Settings;
                // Reading Settings here takes the lock again on the same thread. That is allowed
                // because Monitor locks are reentrant.
                _settings = new AppSettings
                {
                    LibraryDirectory = currentSettings.LibraryDirectory,
                };
            }
        }

        // Always returns a value.
        public AppSettings Settings
        {
            get
            {
                lock (_settingsLock)
                {
                    // Load on first access if Load() has not been called yet.
                    if (_settings is null)
                    {
                        LoadImpl();
                    }

                    // Loading can fail and leave the settings null.
                    _settings ??= new AppSettings();

                    return _settings;
                }
            }
        }
    }
}
