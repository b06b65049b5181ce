// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (not served): the open dialog, as a folder
// picker or a file picker, handed on to the Windows Forms dialogs, owned by the given window.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    /// <summary>A filter of the file dialog: a display name and one or more extensions.</summary>
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            Extensions = extensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.Trim().TrimStart('*', '.')).ToList();
        }

        public string DisplayName { get; }

        public System.Collections.Generic.List<string> Extensions { get; }

        internal string ToFilterString()
        {
            string patterns = string.Join(";", Extensions.Select(e => "*." + e));
            return DisplayName + " (" + patterns + ")|" + patterns;
        }
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultFileName { get; set; }

        public string Title { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            IWin32Window owner = ownerWindowHandle == IntPtr.Zero ? null : new ShellWindow(ownerWindowHandle);
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty, Description = Title ?? string.Empty })
                {
                    if (dialog.ShowDialog(owner) != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    FileName = dialog.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = Multiselect;
                dialog.InitialDirectory = InitialDirectory ?? string.Empty;
                dialog.FileName = DefaultFileName ?? string.Empty;
                dialog.Title = Title ?? string.Empty;
                dialog.Filter = string.Join("|", Filters.Select(f => f.ToFilterString()));
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                // Even with Multiselect, only the first chosen file is kept here. The real dialog
                // gives every selection through FileNames.
                FileName = dialog.FileName;
                return CommonFileDialogResult.Ok;
            }
        }

        /// <summary>
        /// Empty, unlike the real dialog, which releases its native dialog here. In this stub, each
        /// Windows Forms dialog is disposed inside ShowDialog.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
