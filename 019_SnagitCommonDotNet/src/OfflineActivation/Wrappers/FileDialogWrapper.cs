/*
 * Wraps a Microsoft.Win32 FileDialog held in a protected property that subclasses fill through
 * CreateFileDialog. Every property and ShowDialog forward to that dialog, falling back to null, 0
 * or false when none exists. CreateFileDialog must run before setting Filter or FileName.
 * Otherwise the setters silently do nothing. ResetFileDialog drops the dialog, returning the
 * wrapper to that empty state.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.OfflineActivation.Wrappers
{
    /// <inheritdoc cref="IFileDialogWrapper"/>
    public abstract class FileDialogWrapper : IFileDialogWrapper
    {
        /// <inheritdoc cref="IFileDialogWrapper.FileName"/>
        public string FileName
        {
            get { return FileDialog?.FileName; }
            set
            {
                // The guard stops a set before CreateFileDialog from throwing. The value is
                // discarded rather than kept for later.
                if (FileDialog != null)
                {
                    FileDialog.FileName = value;
                }
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.Filter"/>
        public string Filter
        {
            get { return FileDialog?.Filter; }
            set
            {
                if (FileDialog != null)
                {
                    FileDialog.Filter = value;
                }
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.FilterIndex"/>
        public int FilterIndex
        {
            get { return FileDialog?.FilterIndex ?? 0; }
            set
            {
                if (FileDialog != null)
                {
                    FileDialog.FilterIndex = value;
                }
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.InitialDirectory"/>
        public string InitialDirectory
        {
            get { return FileDialog?.InitialDirectory; }
            set
            {
                if (FileDialog != null)
                {
                    FileDialog.InitialDirectory = value;
                }
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.Title"/>
        public string Title
        {
            get { return FileDialog?.Title; }
            set
            {
                if (FileDialog != null)
                {
                    FileDialog.Title = value;
                }
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.FileNames"/>
        public string[] FileNames
        {
            get
            {
                return FileDialog?.FileNames;
            }
        }

        /// <inheritdoc cref="IFileDialogWrapper.CreateFileDialog"/>
        public abstract void CreateFileDialog();

        /// <inheritdoc cref="IFileDialogWrapper.ResetFileDialog"/>
        public void ResetFileDialog()
        {
            // Afterwards, getters return null or 0 and ShowDialog returns false until
            // CreateFileDialog runs again.
            FileDialog = null;
        }

        /// <inheritdoc cref="IFileDialogWrapper.ShowDialog"/>
        public bool ShowDialog()
        {
            // A null dialog result and a missing dialog both count as false, so only an explicit
            // true from the dialog yields true.
            return FileDialog?.ShowDialog() ?? false;
        }

        /// <summary>
        /// It is null until the first CreateFileDialog call, and null again after ResetFileDialog.
        /// </summary>
        protected FileDialog FileDialog { get; set; }
    }
}
