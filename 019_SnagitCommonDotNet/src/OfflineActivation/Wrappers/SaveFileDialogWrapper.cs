/*
 * Supplies a new SaveFileDialog each time CreateFileDialog runs, replacing any earlier dialog
 * along with its filter and file name.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.OfflineActivation.Wrappers
{
    /// <inheritdoc cref="ISaveFileDialogWrapper"/>
    public class SaveFileDialogWrapper : FileDialogWrapper, ISaveFileDialogWrapper
    {
        /// <inheritdoc cref="IFileDialogWrapper.CreateFileDialog"/>
        public override void CreateFileDialog() 
        { 
            FileDialog = new SaveFileDialog(); 
        }
    }
}
