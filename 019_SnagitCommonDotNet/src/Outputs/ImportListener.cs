/*
 * Runs one import with this object passed as its listener, so the import reports back through
 * ImportComplete. ImportAsync also catches anything the import throws and turns it into a failed
 * completion carrying the exception's message. ImportComplete shows every error together in one
 * contextual box and hands files to the controller only when success is true.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObsaDex.ExtensibilityFramework.Plugins.Import;
using SnagitCommonDotNet.Utilities.MessageBoxes;

namespace SnagitCommonDotNet.Outputs
{
    /// <summary>
    /// Runs one import module and hands its files to the host's IImportController; its errors,
    /// and an import that throws, are shown as a failed output's are.
    /// </summary>
    internal sealed class ImportListener : IImportListener
    {
        private readonly ObsaDexImport _import;
        private readonly IImportController _controller;
        private readonly IMessageBoxFactory _messageBoxFactory;

        public ImportListener(ObsaDexImport import, IImportController controller, IMessageBoxFactory messageBoxFactory)
        {
            _import = import;
            _controller = controller;
            _messageBoxFactory = messageBoxFactory;
        }

        public async Task ImportAsync()
        {
            try
            {
                await _import.ImportFilesAsync(this);
            }
            catch (Exception ex)
            {
                // Empty arrays keep ImportComplete's Length check and ToList calls off null, and
                // success false means the controller hears nothing.
                ImportComplete(Array.Empty<string>(), Array.Empty<string>(), false, new[] { ex.Message });
            }
        }

        public void ImportComplete(string[] filePaths, string[] originalFileNames, bool success, string[] errors)
        {
            // Errors and success are checked separately: an import that reports both shows the box
            // first, then still passes its files on.
            if (errors.Length > 0)
            {
                _messageBoxFactory.ShowContextualMessageBox(ContextualMessageBoxType.PluginOutputError, errors.ToList());
            }

            if (success)
            {
                _controller.ImportComplete(filePaths.ToList(), originalFileNames.ToList(), _import.Id);
            }
        }
    }
}
