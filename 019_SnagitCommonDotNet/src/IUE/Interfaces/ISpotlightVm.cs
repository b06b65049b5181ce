/*
 * Declares the spotlight overlay contract. Markers are registered first, and SpotlightForPathStep
 * then selects a spotlight by path and step number. Other calls resize, show, clear, set topmost
 * state, activate or close the spotlight, which GetSpotlight returns as a Window. Clicks, keys,
 * parent changes and activation changes are reported back as events.
 */
using System;
using System.Windows;

namespace SnagitCommonDotNet.IUE.Interfaces
{
    public interface ISpotlightVm
    {
        void RegisterSpotlightMarker(CoachmarkSpotlightMarker spotlightMarker);
        void SpotlightForPathStep(OnboardingEnum path, int step);
        void ResizeSpotlightToParent();
        void ClearSpotlight();
        void ShowSpotlight(bool forceToShow);

        void MakeSpotlightTopmost();
        void MakeSpotlightNotTopmost();

        void ActivateSpotlightWindow();

        void CloseSpotlight();

        Window GetSpotlight();

        event RoutedEventHandler SpotlightClicked;
        event RoutedEventHandler SpotlightEnterKey;
        event RoutedEventHandler SpotlightEscapeKey;
        event RoutedEventHandler SpotlightParentChanged;

        event EventHandler SpotlightDeactivated;
        event EventHandler SpotlightActivated;

        IntPtr ParentWindowHandle { get; set; }
    }
}
