using System.Windows;
using WPFCommonViewModel.ViewModel;

namespace WPFCommonControls.ViewModels
{
    /// <summary>A rectangle that views bind to; PropertyChanged tells when it moves or resizes.</summary>
    public class RectangleViewModel : ViewModelBase
    {
        private Rect _rect;

        public RectangleViewModel(Rect rect)
        {
            _rect = rect;
        }

        public RectangleViewModel(double x, double y, double width, double height)
            : this(new Rect(x, y, width, height))
        {
        }

        public Rect Rect
        {
            get => _rect;
            set => SetProperty(ref _rect, value);
        }
    }
}
