/*
 * Holds the bindable state of a reusable dialog: texts, which buttons and window chrome appear,
 * sizing, blur, taskbar progress, and the outcome of a button press. Most setters go through the
 * base class's SetProperty, which notifies bindings and reports whether the value changed.
 * EnableEscapeKey raises no notification, and ShowWindowCloseButton notifies itself and also
 * switches EnableEscapeKey. The three button commands are built lazily and cached. Their
 * overridable handlers record DialogResult and ButtonClicked, and ReusableDialog reads
 * ButtonClicked after ShowDialog returns. Subclasses change behaviour by overriding ShowHelp,
 * PrimaryButtonCanClick and the button handlers.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shell;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using SnagitCommonDotNetRes;
using SnagitCommonDotNet.OfflineActivation.ReusableDialog.DataTypes;

namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.ViewModel
{
    public class ReusableDialogViewModel : ViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// These initializers are the only defaults, because the constructor sets nothing: header
        /// "Snagit", a minimum size of 300 by 100, a zero margin, buttons at least 72 wide, and the
        /// footer shown.
        /// </summary>
        private string _HeaderText = "Snagit";
        private double _MinimumWidth = 300.0;
        private double _MinimumHeight = 100.0;
        private Thickness _margin = new Thickness(0, 0, 0, 0);
        private double _minimumButtonWidth = 72.0;
        private bool _shouldShowFooter = true;
        /// <summary>
        /// Starts as null, meaning no button has decided yet; the button handlers set it to true or
        /// false.
        /// </summary>
        private bool? _dialogResult;

        private bool _CheckBoxChecked;
        private string _CheckboxText;
        private bool _ShowCheckbox;
        private bool _ShowHelpButton;
        private bool _ShowPrimaryActionButton = true;
        private bool _ShowSecondaryActionButton = true;
        private bool _ShowThirdActionButton;
        private bool _ShowWindowMinimizeButton;
        private bool _ShowWindowCloseButton = true;
        private bool _EnableEscapeKey = true;
        /// <summary>
        /// Primary and secondary buttons show by default with the localized OK and Cancel texts.
        /// The third button is hidden and has empty text until a caller configures it.
        /// </summary>
        private string _PrimaryButtonText = Resources.Ok;
        private string _SecondaryButtonText = Resources.Cancel;
        private string _ThirdButtonText = string.Empty;
        /// <summary>
        /// No initializer is given, so the mode starts at ResizeMode's zero value, NoResize.
        /// </summary>
        private ResizeMode _Resizeable;
        private ICommand _HelpCommand;
        private ICommand _primaryButtonCommand;
        private ICommand _secondaryButtonCommand;
        private ICommand _thirdButtonCommand;

        /// <summary>
        /// Feeds BlurRadiusThickness as a uniform thickness, so the default gives 15 on every side.
        /// </summary>
        private double _BlurRadiusAmount = 15;

        private TaskbarItemProgressState _taskbarState;
        private double _taskbarProgress;

        // Defaults to 24 so that if there is no footer the header and content will fill the popup
        private double _footerHeight = 24.0;

        // Not set in XAML because of problem with parent and traversal up the relative property https://stackoverflow.com/questions/1127155/accessing-parent-window-from-usercontrol-within-setters
        private double _fontSize = 12.0;

        #endregion Private Variables

        #region Properties

        public ReusableDialogViewModel()
        {
        }

        /// <summary>
        /// Goes through SetProperty so a binding sees each result a button handler assigns.
        /// </summary>
        public bool? DialogResult
        {
            get => _dialogResult;
            set => SetProperty(ref _dialogResult, value);
        }

        public bool CheckBoxChecked
        {
            get => _CheckBoxChecked;
            set => SetProperty(ref _CheckBoxChecked, value);
        }

        public string HeaderText
        {
            get => _HeaderText;
            set => SetProperty(ref _HeaderText, value);
        }

        public double MinimumWidth
        {
            get => _MinimumWidth;
            set => SetProperty(ref _MinimumWidth, value);
        }

        public double MinimumHeight
        {
            get => _MinimumHeight;
            set => SetProperty(ref _MinimumHeight, value);
        }

        public Thickness Margin
        {
            get => _margin;
            set => SetProperty(ref _margin, value);
        }

        public double MinimumButtonWidth
        {
            get => _minimumButtonWidth;
            set => SetProperty(ref _minimumButtonWidth, value);
        }

        /// <summary>
        /// ReusableDialog.SetHeightForContent reads this flag and adds 60 for the footer. For
        /// example, content 200 high gives 200 + 35 + 60 = 295, or 235 with the footer hidden.
        /// </summary>
        public bool ShouldShowFooter
        {
            get => _shouldShowFooter;
            set => SetProperty(ref _shouldShowFooter, value);
        }

        public string CheckboxText
        {
            get => _CheckboxText;
            set => SetProperty(ref _CheckboxText, value);
        }

        public bool ShowCheckbox
        {
            get => _ShowCheckbox;
            set => SetProperty(ref _ShowCheckbox, value);
        }

        public bool ShowHelpButton
        {
            get => _ShowHelpButton;
            set => SetProperty(ref _ShowHelpButton, value);
        }

        public bool ShowPrimaryActionButton
        {
            get => _ShowPrimaryActionButton;
            set => SetProperty(ref _ShowPrimaryActionButton, value);
        }

        public bool ShowSecondaryActionButton
        {
            get => _ShowSecondaryActionButton;
            set => SetProperty(ref _ShowSecondaryActionButton, value);
        }

        public bool ShowThirdActionButton
        {
            get => _ShowThirdActionButton;
            set => SetProperty(ref _ShowThirdActionButton, value);
        }

        public bool ShowWindowMinimizeButton
        {
            get => _ShowWindowMinimizeButton;
            set => SetProperty(ref _ShowWindowMinimizeButton, value);
        }

        /// <summary>
        /// Showing the close button turns Escape back on, and hiding it turns Escape off. Because
        /// EnableEscapeKey is overwritten here, a caller that wants a different Escape setting must
        /// assign it after this property. If the value is unchanged, the setter returns before
        /// either field changes or any notification is raised.
        /// </summary>
        public bool ShowWindowCloseButton
        {
            get => _ShowWindowCloseButton;

            set
            {
                if (_ShowWindowCloseButton == value)
                {
                    return; //no change
                }

                _ShowWindowCloseButton = value;

                // This is a design decision. User doesn't expect to be able to escape when they can't see the exit x, which is the same control.
                EnableEscapeKey = value;

                // Notify for UI binding
                OnPropertyChanged("ShowWindowCloseButton");
            }
        }

        /// <summary>
        /// Raises no property change notification. ReusableDialog's key handler reads it on each
        /// key press, so a new value takes effect at the next Escape.
        /// </summary>
        public bool EnableEscapeKey
        {
            get => _EnableEscapeKey;

            set
            {
                if (_EnableEscapeKey == value)
                {
                    return; //no change
                }

                _EnableEscapeKey = value;
            }
        }

        public string PrimaryButtonText
        {
            get => _PrimaryButtonText;
            set => SetProperty(ref _PrimaryButtonText, value);
        }

        public string SecondaryButtonText
        {
            get => _SecondaryButtonText;
            set => SetProperty(ref _SecondaryButtonText, value);
        }

        public string ThirdButtonText
        {
            get => _ThirdButtonText;
            set => SetProperty(ref _ThirdButtonText, value);
        }

        public ResizeMode Resizeable
        {
            get => _Resizeable;
            set => SetProperty(ref _Resizeable, value);
        }

        public double BlurRadiusAmount
        {
            get => _BlurRadiusAmount;
            set
            {
                // BlurRadiusThickness has no field of its own, so its change is announced here,
                // and only when SetProperty reports that the amount actually changed.
                if (SetProperty(ref _BlurRadiusAmount, value))
                {
                    OnPropertyChanged(nameof(BlurRadiusThickness));
                }
            }
        }

        /// <summary>
        /// Builds a new uniform Thickness on each read; an amount of 15 yields (15, 15, 15, 15).
        /// </summary>
        public Thickness BlurRadiusThickness => new Thickness(BlurRadiusAmount);

        /// <summary>
        /// A plain auto-property with no notification. The handlers set it during the click, and it
        /// is meant to be read after the dialog closes.
        /// </summary>
        public ReusableDialogButtonType ButtonClicked { get; set; }
        #endregion Properties

        #region Commands

        /// <summary>
        /// Help Button
        /// </summary>
        public ICommand HelpCommand => _HelpCommand ?? (_HelpCommand = new RelayCommand(
            () => { ShowHelp(); },
            () => { return true; }
        ));

        /// <summary>
        /// Overidable function which is called when help button is clicked.
        /// </summary>
        protected virtual void ShowHelp()
        {
        }


        /// <summary>
        /// Primary Button
        /// </summary>
        public ICommand PrimaryButtonCommand => _primaryButtonCommand ?? (_primaryButtonCommand = new RelayCommand(
            PrimaryButtonHandler,
                 PrimaryButtonCanClick
        ));

        /// <summary>
        /// Determines if the primary button is enabled
        /// </summary>
        protected virtual bool PrimaryButtonCanClick()
        {
            // RelayCommand consults this for the primary button's enabled state; the base class
            // always allows the click.
            return true;
        }

        /// <summary>
        /// Overidable primary button handler, which is called when the primary button is clicked.
        /// </summary>
        protected virtual void PrimaryButtonHandler()
        {
            // Only the primary handler sets a true result. The secondary and third handlers both
            // set false, so only ButtonClicked tells those two apart.
            DialogResult = true;
            ButtonClicked = ReusableDialogButtonType.PrimaryButton;
        }

        /// <summary>
        /// Secondary Button
        /// </summary>
        public ICommand SecondaryButtonCommand => _secondaryButtonCommand ?? (_secondaryButtonCommand = new RelayCommand(
            SecondaryButtonHandler,
            () => { return true; }
        ));

        /// <summary>
        /// Overidable cancel button handler, which is called when the cancel button is clicked.
        /// </summary>
        protected virtual void SecondaryButtonHandler()
        {
            DialogResult = false;
            ButtonClicked = ReusableDialogButtonType.SecondaryButton;
        }

        /// <summary>
        /// Third Button
        /// </summary>
        public ICommand ThirdButtonCommand => _thirdButtonCommand ?? (_thirdButtonCommand = new RelayCommand(
            ThirdButtonHandler,
            () => { return true; }
        ));

        /// <summary>
        /// Overidable third button handler, which is called when the third button is clicked.
        /// </summary>
        protected virtual void ThirdButtonHandler()
        {
            DialogResult = false;
            ButtonClicked = ReusableDialogButtonType.ThirdButton;
        }

        /// <summary>
        /// Taskbar Progress State
        /// </summary>
        public TaskbarItemProgressState TaskbarState
        {
            // Starts at TaskbarItemProgressState's zero value, None, with progress at 0, so the
            // taskbar shows no progress until a caller sets both.
            get => _taskbarState;
            set => SetProperty(ref _taskbarState, value);
        }

        /// <summary>
        /// Taskbar Progress
        /// </summary>
        public double TaskbarProgress
        {
            get => _taskbarProgress;
            set => SetProperty(ref _taskbarProgress, value);
        }

        /// <summary>
        /// Footer height
        /// </summary>
        public double FooterHeight
        {
            get => _footerHeight;
            set => SetProperty(ref _footerHeight, value);
        }

        public double FontSize
        {
            get => _fontSize;
            set => SetProperty(ref _fontSize, value);
        }

        #endregion Commands
    }
}
