using System;

namespace Selection
{
    public enum SelectionType
    {
        Region,
        Fullscreen
    }

    public interface ISelectionProviderFactory
    {
        ISelectionProvider GetSelectionProvider(SelectionType selectionType);
    }

    /// <summary>
    /// What the capture host drives: it may change the settings, starts the selection and is told how it ended.
    /// </summary>
    public interface ISelectionProvider
    {
        event EventHandler<SelectionEventArgs> SelectionCompleted;
        event EventHandler SelectionCanceled;

        SelectionWindowSettings SelectionWindowSettings { get; }

        void StartSelection();
    }

    public interface IWindowFinder
    {
        void Refresh(int maxWindowDepthToSearch = 2);
        WindowInfo GetWindowAtPoint(System.Windows.Point point);
    }
}
