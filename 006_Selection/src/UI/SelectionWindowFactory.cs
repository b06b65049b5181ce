/*
 * Builds a new SelectionWindow on every call, returned through its interface.
 */
namespace Selection.UI
{
    public class SelectionWindowFactory : ISelectionWindowFactory
    {
        public ISelectionWindow CreateSelectionWindow()
        {
            return new SelectionWindow();
        }
    }
}
