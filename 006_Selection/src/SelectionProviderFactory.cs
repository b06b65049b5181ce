/*
 * Chooses the selection provider for a selection type. Region selection gets a
 * RegionSelectionProvider wired with new screen, window and selection-window helpers, default
 * SelectionWindowSettings and the shared screen bitmap. Every other type falls back to a
 * FullscreenSelectionProvider.
 */
namespace Selection
{
    public class SelectionProviderFactory : ISelectionProviderFactory
    {
        private readonly IScreenBitmap _screenBitmap;

        public SelectionProviderFactory(IScreenBitmap screenBitmap)
        {
            _screenBitmap = screenBitmap;
        }

        public ISelectionProvider GetSelectionProvider(SelectionType selectionType)
        {
            if (selectionType == SelectionType.Region)
            {
                var selectionWindowFactory = new UI.SelectionWindowFactory();
                var screenFinder = new ScreenFinder();
                var windowFinder = new WindowFinder();
                var settings = new SelectionWindowSettings();
                return new RegionSelectionProvider(screenFinder, windowFinder, _screenBitmap, selectionWindowFactory, null, null, settings);
            }
            return new FullscreenSelectionProvider();
        }
    }
}
