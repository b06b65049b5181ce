/*
 * Holds scroll state for a view: whether scrolling is allowed, which directions are scrollable,
 * which are highlighted, and two commands set from outside. The two stored ScrollDirections values
 * feed several read-only bool and enum properties computed from their flags. Each of those two
 * setters raises change notifications for its dependents when SetProperty reports a change. A
 * derived property added later needs its name raised there too, or bindings to it will not
 * refresh.
 */
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
    public class ScrollingViewModel : ViewModelBase
    {
        private bool _isAllowed;
        private ScrollDirections _scrollable;
        private ScrollDirections _highlightingScrollDirections;
        private ICommand _updateHighlightingScrollDirectionCommand;
        private ICommand _scrollCommand;

        public bool IsAllowed
        {
            get
            {
                return _isAllowed;
            }

            set
            {
                SetProperty(ref _isAllowed, value);
            }
        }

        public ScrollDirections Scrollable
        {
            get
            {
                return _scrollable;
            }

            set
            {
                if (SetProperty(ref _scrollable, value))
                {
                    // These names are passed as strings, so renaming one of these properties means
                    // updating this list by hand; the compiler will not catch a mismatch.
                    OnPropertyChanged("IsVerticalScrollable");
                    OnPropertyChanged("IsBothScrollable");
                    OnPropertyChanged("IsHorizontalScrollable");
                    OnPropertyChanged("IsScrollable");
                    OnPropertyChanged("BestAvailableScrollDirection");
                }
            }
        }

        public bool IsHorizontalScrollable
        {
            get
            {
                return _scrollable.HasFlag(ScrollDirections.Horizontal);
            }
        }

        public bool IsVerticalScrollable
        {
            get
            {
                return _scrollable.HasFlag(ScrollDirections.Vertical);
            }
        }

        public bool IsBothScrollable
        {
            get
            {
                // True only when both Horizontal and Vertical are set.
                // BestAvailableScrollDirection checks this first.
                return _scrollable.HasFlag(ScrollDirections.Horizontal) &&
                    _scrollable.HasFlag(ScrollDirections.Vertical);
            }
        }

        public bool IsScrollable
        {
            get
            {
                return _scrollable.HasFlag(ScrollDirections.Horizontal) ||
                    _scrollable.HasFlag(ScrollDirections.Vertical);
            }
        }

        /// <summary>
        /// Reduces the flags to one value, preferring Both over Vertical over Horizontal. For
        /// example, Scrollable with only Vertical gives Vertical, and with neither flag gives None.
        /// </summary>
        public ScrollDirections BestAvailableScrollDirection
        {
            get
            {
                ScrollDirections direction = ScrollDirections.None;
                if(IsBothScrollable)
                {
                    direction = ScrollDirections.Both;
                }
                else if(IsVerticalScrollable)
                {
                    direction = ScrollDirections.Vertical;
                }
                else if (IsHorizontalScrollable)
                {
                    direction = ScrollDirections.Horizontal;
                }

                return direction;
            }
        }

        public ScrollDirections HighlightingScrollDirections
        {
            get
            {
                return _highlightingScrollDirections;
            }

            set
            {
                if (SetProperty(ref _highlightingScrollDirections, value))
                {
                    OnPropertyChanged(nameof(IsHighlightingVerticalScrollDirection));
                    OnPropertyChanged(nameof(IsHighlightingHorizontalScrollDirection));
                    OnPropertyChanged(nameof(IsNotHighlightingScrollDirection));
                }
            }
        }

        /// <summary>
        /// True when neither the vertical nor the horizontal highlight flag is set, for example
        /// right after HighlightingScrollDirections is cleared.
        /// </summary>
        public bool IsNotHighlightingScrollDirection
        {
            get
            {
                return !IsHighlightingVerticalScrollDirection && !IsHighlightingHorizontalScrollDirection;
            }
        }

        public bool IsHighlightingVerticalScrollDirection
        {
            get
            {
                return _highlightingScrollDirections.HasFlag(ScrollDirections.Vertical);
            }
        }

        public bool IsHighlightingHorizontalScrollDirection
        {
            get
            {
                return _highlightingScrollDirections.HasFlag(ScrollDirections.Horizontal);
            }
        }

        /// <summary>
        /// Stored only; this class never executes the command, so whoever builds the view model
        /// supplies its behaviour.
        /// </summary>
        public ICommand UpdateHighlightingScrollDirectionCommand
        {
            get
            {
                return _updateHighlightingScrollDirectionCommand;
            }

            set
            {
                SetProperty(ref _updateHighlightingScrollDirectionCommand, value);
            }
        }

        /// <summary>
        /// Also supplied from outside and stored with change notification, so a binding picks up a
        /// replaced command.
        /// </summary>
        public ICommand ScrollCommand
        {
            get
            {
                return _scrollCommand;
            }

            set
            {
                SetProperty(ref _scrollCommand, value);
            }
        }
    }
}
