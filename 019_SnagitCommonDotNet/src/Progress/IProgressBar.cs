/*
 * Drives a progress window. Show opens it with a controller and many optional settings, the Set
 * methods and UpdateProgressPercent adjust it, IsProgressCanceled polls for cancellation, and
 * CloseProgressWindow closes it.
 */
namespace SnagitCommonDotNet.Progress
{
    public interface IProgressBar
    {
        void Show(IProgressBarController controller, string title, bool modal, string message = "", bool bigText = false, bool cancelButton = true, bool isMinimizable = false, bool indeterminate = false, bool closeOnCancel = true, bool cancelOnClose = true, int progressPercent = 0);
        void CloseProgressWindow();
        bool UpdateProgressPercent(int newValue, bool autoHide = true, bool force = false);

        void SetProgressTitle(string newTitle);
        void SetMessageText(string newMessageText);
        void SetCancel(bool cancelButton);
        void SetIndeterminate(bool indeterminate);
        bool IsProgressCanceled();
    }
}
