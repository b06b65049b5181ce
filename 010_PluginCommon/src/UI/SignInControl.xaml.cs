/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PluginCommon.UI
{
    public sealed partial class SignInControl : UserControl
    {
        public SignInControl()
        {
            InitializeComponent();
        }
    }
}
