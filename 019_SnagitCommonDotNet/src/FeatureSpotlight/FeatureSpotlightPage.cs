/*
 * Holds the content for one slide of the feature spotlight: texts, a video path, a help target, an
 * image, and the tracker event recorded when the slide is shown.
 */
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.Trackerbird;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.FeatureSpotlight
{
    internal class FeatureSpotlightPage : ViewModelBase
    {
        public string Title { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public string VideoPath { get; set; }
        public string HelpRedirect { get; set; }
        public BitmapSource Image { get; set; }
        public TrackerEvent PageViewEvent { get; set; }
    }
}
