/*
 * Defines the shared view models for plugin dialogs. One model pairs a button text with a command,
 * and an abstract dialog model holds the title, buttons, logo and layout values. Derived models
 * call RequestCloseDialog or RequestForegroundChange, which raise events that PluginDialog turns
 * into closing or activating its window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace PluginCommon.UI
{
    public sealed class PluginButtonViewModel : ViewModelBase
    {
        private string _text;

        public string Text
        {
            get => _text;
            // SetProperty raises change notification, so renaming a button updates the bound UI.
            set => SetProperty(ref _text, value, nameof(Text));
        }

        public bool IsPrimary { get; }

        public RelayCommand ButtonCommand { get; }

        public PluginButtonViewModel(string text, bool isPrimary, RelayCommand buttonCommand)
        {
            Text = text;
            IsPrimary = isPrimary;
            ButtonCommand = buttonCommand;
        }
    }

    public abstract class PluginDialogViewModel : ViewModelBase, IRequestWindowOperation
    {
        private ImageSource _logoImageSource;

        public event Action<PluginDialogResult> RequestClose;
        public event Action RequestForeground;

        public RelayCommand HelpButtonCommand { get; set; }

        public string WindowTitle { get; set; }

        // This is used by plugins that host WebViews to be able to dispose them when the dialog closes (to deal with a memory leak).
        public Window DialogWindow { get; set; }

        /// <summary>
        /// These are plain lists, so items added after binding are not announced to the UI.
        /// </summary>
        public List<PluginButtonViewModel> Buttons { get; } = new List<PluginButtonViewModel>();

        public List<PluginButtonViewModel> LeftButtons { get; } = new List<PluginButtonViewModel>();
        
        public ImageSource LogoImageSource
        {
            get
            {
                // The image is cached only once resolved. When GetLogoResource gives null or
                // empty, null is returned and the resource is asked for again on the next read.
                if (_logoImageSource == null)
                {
                    string logoResource = GetLogoResource();
                    if (string.IsNullOrEmpty(logoResource))
                    {
                        return null;
                    }
                    // ImageSourceConverter reads the resource string as a URI; a result that is
                    // not an ImageSource becomes null.
                    _logoImageSource = new ImageSourceConverter().ConvertFrom(logoResource) as ImageSource;
                }

                return _logoImageSource;
            }
        }

        public virtual double ContentWidth => 350;

        public virtual Thickness ContentMargin { get; } = new Thickness(40, 0, 40, 0);
        public virtual Thickness ButtonMargin { get; } = new Thickness(12, 24, 12, 24);

        protected virtual string GetLogoResource()
        {
            return null;
        }

        protected virtual void RequestCloseDialog(PluginDialogResult dialogResult)
        {
            // With no subscriber, such as before a PluginDialog is built, the request is dropped.
            RequestClose?.Invoke(dialogResult);
        }

        protected virtual void RequestForegroundChange()
        {
            RequestForeground?.Invoke();
        }
    }
}
