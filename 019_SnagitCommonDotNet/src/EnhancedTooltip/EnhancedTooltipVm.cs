using System.Windows;
using WPFCommonControls.ExtensionMethods;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.EnhancedTooltip
{
    /// <summary>
    /// What an enhanced tooltip shows and where: the page it loads, its height once the page has
    /// laid out, and its offsets from the control, which depend on the side it opens on. It also
    /// switches the control's ordinary tooltips off while the enhanced one is in use.
    /// </summary>
    public class EnhancedTooltipVm : ViewModelBase
    {
        private readonly DependencyObject _control;
        private string _toolTipSourceUri;
        private double _tooltipHeight;
        private bool _showMediaContent;

        public EnhancedTooltipVm(DependencyObject control, ControlOrientation controlOrientation, string toolTipSourceUri, double offset, double pointOffset)
        {
            _control = control;
            _toolTipSourceUri = toolTipSourceUri;
            // A tooltip to the right moves down by the offset; one below moves right.
            HorizontalOffset = controlOrientation == ControlOrientation.Vertical ? offset : 0;
            VerticalOffset = controlOrientation == ControlOrientation.Vertical ? 0 : offset;
            PointDistance = pointOffset;
        }

        public string ToolTipSourceUri
        {
            get => _toolTipSourceUri;
            set => SetProperty(ref _toolTipSourceUri, value);
        }

        public bool ShowMediaContent
        {
            get => _showMediaContent;
            set => SetProperty(ref _showMediaContent, value);
        }

        public double TooltipHeight
        {
            get => _tooltipHeight;
            private set => SetProperty(ref _tooltipHeight, value);
        }

        public double HorizontalOffset { get; }
        public double VerticalOffset { get; }
        public double PointDistance { get; }

        /// <summary>
        /// 0 while the page loads; then the page's height.
        /// </summary>
        public void SetTooltipProperties(double height)
        {
            TooltipHeight = height;
        }

        public void ToggleDefaultTooltips(bool enable)
        {
            EnhancedTooltipLoader.ToggleToolTips(_control, enable);
        }
    }
}
