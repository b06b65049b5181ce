/*
 * A WPF markup extension that returns a localized resource string by name. It keeps the target
 * property updated whenever CultureObserver raises its static CultureChanged event. The
 * subscription is made when the value is provided, then removed on the target's Unloaded event and
 * restored on Loaded, which also refreshes the text. Dispose detaches the handler, and each
 * extension instance binds to at most one target.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using SnagitBA.Properties;
using NeverTranslateNS;

namespace SnagitBA.Localization
{
    /// <summary>
    /// A static event holds a reference to every subscriber, which keeps each one alive until it
    /// unsubscribes.
    /// </summary>
    public static class CultureObserver
    {
        public static void RaiseCultureChanged(object sender)
        {
            CultureChanged?.Invoke(sender, EventArgs.Empty);
        }

        public static event EventHandler CultureChanged;
    }

    /// <summary>
    /// Provides localization for text values
    /// </summary>
    public class ResxExtension : MarkupExtension, IDisposable
    {
        public string ResourceName { get; }

        /// <summary>
        /// The target and property captured on first use, which the update action writes into.
        /// </summary>
        DependencyObject _targetObject;
        DependencyProperty _targetProperty;
        /// <summary>
        /// Stays null when the target property is neither a DependencyProperty nor a MethodInfo.
        /// The null-conditional call in OnCultureChanged covers that case.
        /// </summary>
        Action<string> _updateAction;
        bool _provided;

        public ResxExtension(string resourceName)
        {
            ResourceName = resourceName;
        }

        /// <summary>
        /// Aim of this method is to provide localized string and to update it accroding to culture changes
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget provideValueTarget)
            {
                // A template or style target of this type gets the extension itself rather than a
                // string. Its no-op update action means no culture subscription is made.
                if (provideValueTarget.TargetObject.GetType().FullName == "System.Windows.SharedDp".NeverTranslate())
                {
                    _updateAction = _ => { };
                    return this;
                }

                // A second use gets a fresh instance, so the first target's captured fields are
                // not overwritten.
                if (_provided)
                    return new ResxExtension(ResourceName).ProvideValue(serviceProvider);
                _provided = true;

                _targetObject = provideValueTarget.TargetObject as DependencyObject;
                // Subscribes immediately as well as on Loaded. OnTargetLoaded removes the handler
                // before adding it so that there is only one subscription.
                CultureObserver.CultureChanged += OnCultureChanged;
                if (_targetObject is FrameworkElement element)
                {
                    element.Loaded += OnTargetLoaded;
                    element.Unloaded += OnTargetUnloaded;
                }
                else if (_targetObject is FrameworkContentElement contentElement)
                {
                    contentElement.Loaded += OnTargetLoaded;
                    contentElement.Unloaded += OnTargetUnloaded;
                }

                // A DependencyProperty is written with SetValue. A MethodInfo, such as a static
                // setter, is invoked with the target and the new string as its two arguments.
                if (provideValueTarget.TargetProperty is DependencyProperty)
                {
                    _targetProperty = provideValueTarget.TargetProperty as DependencyProperty;
                    _updateAction = s => _targetObject.SetValue(_targetProperty, s);
                }
                else if (provideValueTarget.TargetProperty is MethodInfo)
                {
                    var method = (MethodInfo)provideValueTarget.TargetProperty;
                    _updateAction = s => method.Invoke(_targetObject, new object[] { _targetObject, s });
                }
            }
            // ResourceManager.GetString returns null for an unknown resource name.
            return Resources.ResourceManager.GetString(ResourceName);
        }

        void OnCultureChanged(object sender, EventArgs e)
        {
            var resourceValue = Resources.ResourceManager.GetString(ResourceName);

            _updateAction?.Invoke(resourceValue);
        }

        void OnTargetLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps a single subscription even though ProvideValue already
            // subscribed. The immediate refresh picks up a culture change that happened while the
            // target was unloaded.
            CultureObserver.CultureChanged -= OnCultureChanged;
            CultureObserver.CultureChanged += OnCultureChanged;
            OnCultureChanged(sender, e);
        }

        void OnTargetUnloaded(object sender, RoutedEventArgs e)
        {
            CultureObserver.CultureChanged -= OnCultureChanged;
        }

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path passes false and leaves the static event alone. Only an explicit
        /// Dispose unsubscribes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CultureObserver.CultureChanged -= OnCultureChanged;
                }

                _disposed = true;
            }
        }

        ~ResxExtension()
        {
            Dispose(false);
        }
    }
}
