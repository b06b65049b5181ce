/*
 * Drives a paged feature spotlight where Pages holds the slides and CurrentPageIndex selects one.
 * The Back, Next and SetPage commands move the index while keeping it in range. Each index change
 * raises change notices for the derived page properties and records the new page's view event
 * under the onboarding group. Reaching the last page sets a flag, and the window-closing command
 * records a skipped event only if that flag was never set.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using static ObsaDex.DependencyInjection.Dependency;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Trackerbird;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.FeatureSpotlight
{
    internal class FeatureSpotlightViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once the last page has been tracked and never cleared; only WindowClosingCommand
        /// reads it.
        /// </summary>
        private bool _finalSlideViewed;
        private int _currentPageIndex;
        private ICommand _backCommand;
        private ICommand _nextCommand;
        private ICommand _setPageCommand;
        private ICommand _learnMoreCommand;
        private ICommand _windowClosingCommand;
        private ICommand _trackPageViewCommand;

        public int CurrentPageIndex
        {
            get => _currentPageIndex;
            set
            {
                // SetProperty returns false when the value is unchanged, so selecting the current
                // page again neither raises notices nor records another view. For that reason the
                // starting index 0 is tracked only through TrackPageViewCommand.
                if (SetProperty(ref _currentPageIndex, value))
                {
                    OnPropertyChanged(nameof(CurrentPage));
                    OnPropertyChanged(nameof(IsFirstPage));
                    OnPropertyChanged(nameof(IsLastPage));
                    TrackPageView();
                }
            }
        }

        public ObservableCollection<FeatureSpotlightPage> Pages { get; set; } = new ObservableCollection<FeatureSpotlightPage>();

        /// <summary>
        /// Indexes Pages directly, so it needs a non-empty collection and an index that the
        /// commands have kept in range.
        /// </summary>
        public FeatureSpotlightPage CurrentPage => Pages[_currentPageIndex];

        public bool IsFirstPage => _currentPageIndex == 0;

        public bool IsLastPage => _currentPageIndex == Pages.Count - 1;

        public ICommand BackCommand
        {
            get
            {
                return _backCommand ?? (_backCommand = new RelayCommand(() =>
                {
                    if (CurrentPageIndex > 0)
                    {
                        CurrentPageIndex--;
                    }
                }));
            }
        }

        public ICommand NextCommand
        {
            get
            {
                return _nextCommand ?? (_nextCommand = new RelayCommand(() =>
                {
                    if (CurrentPageIndex < Pages.Count - 1)
                    {
                        CurrentPageIndex++;
                    }
                }));
            }
        }

        public ICommand SetPageCommand
        {
            get
            {
                return _setPageCommand ?? (_setPageCommand = new RelayCommand<FeatureSpotlightPage>(page =>
                {
                    // IndexOf gives -1 for a page not in Pages, including null, and Max turns that
                    // into 0, so an unknown page jumps to the first slide.
                    CurrentPageIndex = System.Math.Max(0, Pages.IndexOf(page));
                }));
            }
        }

        public ICommand LearnMoreCommand
        {
            get
            {
                return _learnMoreCommand ?? (_learnMoreCommand = new RelayCommand<string>(target =>
                {
                    DependencyContainer.Resolve<IRedirect>()?.LaunchHelpRedirect(target);
                }));
            }
        }

        public ICommand WindowClosingCommand
        {
            get
            {
                return _windowClosingCommand ?? (_windowClosingCommand = new RelayCommand(() =>
                {
                    if (!_finalSlideViewed)
                    {
                        DependencyContainer.Resolve<ITrackerbirdController>()?.TrackEventUnderGroup(TrackerGroup.Onboarding, TrackerEvent.FeatureSpotlightSkipped);
                    }
                }));
            }
        }

        public ICommand TrackPageViewCommand
        {
            get
            {
                return _trackPageViewCommand ?? (_trackPageViewCommand = new RelayCommand(TrackPageView));
            }
        }

        private void TrackPageView()
        {
            DependencyContainer.Resolve<ITrackerbirdController>()?.TrackEventUnderGroup(TrackerGroup.Onboarding, CurrentPage.PageViewEvent);

            // Compares against the last element, so any route to the final slide (Next, SetPage or
            // the tracking command) marks the spotlight as seen through to the end.
            if (CurrentPage == Pages.Last())
            {
                _finalSlideViewed = true;
            }
        }
    }
}
