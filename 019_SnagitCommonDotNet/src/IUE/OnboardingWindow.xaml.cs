/*
 * Welcome dialog whose bindings resolve against the OnboardingWindowVm passed in and set as
 * DataContext.
 */
using SnagitCommonDotNet.Controls;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE
{
    [IgnoreWindowForParenting]
    public partial class OnboardingWindow : CommonWindow
    {
        public OnboardingWindow(OnboardingWindowVm viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
