/*
 * Wraps a file dialog's settings as properties. FileNames is read-only and ShowDialog returns a
 * bool, while CreateFileDialog and ResetFileDialog manage the wrapped dialog.
 */
namespace SnagitCommonDotNet.OfflineActivation.Wrappers
{
    public interface IFileDialogWrapper
    {
        string FileName { get; set; }
        string InitialDirectory { get; set; }
        string Filter { get; set; }
        int FilterIndex { get; set; }
        string Title { get; set; }

        string[] FileNames { get; }

        bool ShowDialog();
        void ResetFileDialog();
        void CreateFileDialog();
    }
}
