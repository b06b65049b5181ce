/*
 * User control whose DataContext serves as its ReusableDialogViewModel. ShowTipAgain returns the
 * inverse of the view model's checkbox, so a checked box means "don't show again".
 */
using SnagitCommonDotNet.OfflineActivation.ReusableDialog.ViewModel;
using System.Windows.Controls;

namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.CustomControls
{
    public class ReusableDialogContent : UserControl
    {
        public ReusableDialogViewModel ViewModel
        {
            get { return DataContext as ReusableDialogViewModel; }
            set { DataContext = value; }
        }

        public bool ShowTipAgain()
        {
            return !ViewModel.CheckBoxChecked;
        }
    }
}
