/*
 * Builds the installer argument string by joining options with single spaces.
 */
namespace TorroTro
{
    public class InstallOptions
    {
        public static InstallOptions Custom(params string[] options)
        { 
            return new InstallOptions(options);
        }
        
        public static InstallOptions AppendOptions(InstallOptions options, params string[] newOptions)
        {
            // Joins the existing string with the new parts. For example, Interactive plus "A=1"
            // gives "/norestart TSC_INSTALLED_BY_UPDATER=1 A=1".
            return new InstallOptions(options.ToString(), string.Join(" ", newOptions));
        }

        private InstallOptions(params string[] options)
        {
            // Quiet yields "/q /norestart TSC_INSTALLED_BY_UPDATER=1". Interactive drops "/q", and
            // None has no parts.
            _options = string.Join(" ", options);
        }

        private readonly string _options;
        /// <summary>
        /// These are constants, so they already have values when the static presets below are
        /// built.
        /// </summary>
        private const string _quietFlag = "/q";
        private const string _noRestartFlag = "/norestart";
        private const string _installedByUpdaterVariable = "TSC_INSTALLED_BY_UPDATER=1";

        public static InstallOptions None { get; } = new InstallOptions();
        public static InstallOptions Quiet { get; } = new InstallOptions(
            _quietFlag,
            _noRestartFlag,
            _installedByUpdaterVariable);
        public static InstallOptions Interactive { get; } = new InstallOptions(
            _noRestartFlag,
            _installedByUpdaterVariable);

        public override string ToString()
        {
            return _options;
        }
    }
}
