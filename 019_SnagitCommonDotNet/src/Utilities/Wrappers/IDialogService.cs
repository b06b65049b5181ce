using System;
using System.Windows;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Shows, activates and closes modeless windows; tests can replace it.
    /// </summary>
    public interface IDialogService
    {
        void Show(Window window);
        void Activate(Window window);
        void Close(Window window);
        void AddClosedEvent(Window window, EventHandler handler);
        void RemoveClosedEvent(Window window, EventHandler handler);
        void SetDataContext(Window window, object dataContext);
    }

    /// <summary>
    /// Passes each call through to the window; a null window is ignored.
    /// </summary>
    public sealed class DialogServiceWrapper : IDialogService
    {
        public void Show(Window window) => window?.Show();

        public void Activate(Window window) => window?.Activate();

        public void Close(Window window) => window?.Close();

        public void AddClosedEvent(Window window, EventHandler handler)
        {
            if (window != null)
                window.Closed += handler;
        }

        public void RemoveClosedEvent(Window window, EventHandler handler)
        {
            if (window != null)
                window.Closed -= handler;
        }

        public void SetDataContext(Window window, object dataContext)
        {
            if (window != null)
                window.DataContext = dataContext;
        }
    }
}
