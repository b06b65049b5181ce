/*
 * Base for dialog bodies; its view model lives in DataContext, where PluginDialog reads it to bind
 * the whole window.
 */
using System.Windows.Controls;

namespace PluginCommon.UI
{
    public abstract class PluginDialogContent : UserControl
    {
        public PluginDialogViewModel ViewModel
        {
            get => DataContext as PluginDialogViewModel;
            set => DataContext = value;
        }

        protected PluginDialogContent()
        {
        }
    }
}
