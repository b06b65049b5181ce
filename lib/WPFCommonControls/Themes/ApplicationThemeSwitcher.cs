using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace WPFCommonControls.Themes
{
    /// <summary>
    /// Holds the application's themes and the current one. Load reads a resource dictionary whose
    /// merged dictionaries are the themes, in order. The current theme is merged into the
    /// application's resources, unless WPF is embedded in another host (IsWPFEmbedded), where there
    /// are no such resources; ThemableWindowBehavior merges it into each window as well.
    /// </summary>
    public class ApplicationThemeSwitcher
    {
        private static readonly Lazy<ApplicationThemeSwitcher> _instance = new Lazy<ApplicationThemeSwitcher>(() => new ApplicationThemeSwitcher());
        private ResourceDictionary _currentTheme;

        private ApplicationThemeSwitcher() { }

        public static ApplicationThemeSwitcher Instance => _instance.Value;

        public event EventHandler CurrentThemeChanged;

        public bool IsWPFEmbedded { get; set; }

        public IList<ResourceDictionary> AvailableThemes { get; private set; } = new List<ResourceDictionary>();

        public ResourceDictionary CurrentTheme
        {
            get => _currentTheme;
            set
            {
                if (ReferenceEquals(_currentTheme, value))
                    return;
                ResourceDictionary old = _currentTheme;
                _currentTheme = value;
                if (!IsWPFEmbedded && Application.Current != null)
                    Swap(Application.Current.Resources, old, value);
                CurrentThemeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Load(Uri themesUri)
        {
            var themes = (ResourceDictionary)Application.LoadComponent(themesUri);
            AvailableThemes = themes.MergedDictionaries.ToList();
        }

        internal static void Swap(ResourceDictionary resources, ResourceDictionary oldTheme, ResourceDictionary newTheme)
        {
            if (oldTheme != null)
                resources.MergedDictionaries.Remove(oldTheme);
            if (newTheme != null && !resources.MergedDictionaries.Contains(newTheme))
                resources.MergedDictionaries.Add(newTheme);
        }
    }

    /// <summary>Keeps the window's resources on the current theme of ApplicationThemeSwitcher.</summary>
    public class ThemableWindowBehavior : Behavior<Window>
    {
        private ResourceDictionary _applied;

        protected override void OnAttached()
        {
            ApplicationThemeSwitcher.Instance.CurrentThemeChanged += OnCurrentThemeChanged;
            Apply();
        }

        protected override void OnDetaching()
        {
            ApplicationThemeSwitcher.Instance.CurrentThemeChanged -= OnCurrentThemeChanged;
        }

        private void OnCurrentThemeChanged(object sender, EventArgs e)
        {
            Apply();
        }

        private void Apply()
        {
            ResourceDictionary theme = ApplicationThemeSwitcher.Instance.CurrentTheme;
            ApplicationThemeSwitcher.Swap(AssociatedObject.Resources, _applied, theme);
            _applied = theme;
        }
    }
}
