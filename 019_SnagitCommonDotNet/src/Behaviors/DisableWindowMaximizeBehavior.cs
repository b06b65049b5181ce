/*
 * Applies the window's DisableMaximize extension when SourceInitialized fires, the first point at
 * which the window has a native handle. The subscription is removed on detach.
 */
using System;
using System.Windows;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Behaviors {
    public sealed class DisableWindowMaximizeBehavior : Behavior<Window> {

        protected override void OnAttached() {
            AssociatedObject.SourceInitialized += OnAssociatedObjectSourceInitialized;
        }
        protected override void OnDetaching() {
            AssociatedObject.SourceInitialized -= OnAssociatedObjectSourceInitialized;
        }

        private void OnAssociatedObjectSourceInitialized(object sender, EventArgs e) {
            AssociatedObject.DisableMaximize();
        }
    }
}
