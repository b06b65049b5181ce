/*
 * Builds and shows a modal WPF message box whose content lives in a CustomMessageBoxVm set as the
 * window's DataContext. The constructors fill in the text and optionally an icon template or
 * custom icon image. AddButton and AddLeftButton then append ButtonVm entries to two separate
 * collections. Unless a caller passes its own command, each button's command raises
 * ButtonSelected, records the button id and closes the window with a true DialogResult. ShowDialog
 * opens the window owned by the resolved parent handle and returns that recorded id.
 * DisableAnimation is copied into each button when it is created, so it must be set before buttons
 * are added.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.Controls;
using SnagitCommonDotNetRes;
using static ObsaDex.DependencyInjection.Dependency;
using ObsaDex.Win32;
using WPFCommonViewModel;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    /// <summary>
    /// Carries the same four values that AddButton takes: the label, the id that ShowDialog returns
    /// when the button is clicked, and the cancel and default flags.
    /// </summary>
    public struct ButtonInfo
    {
        public string Text { get; }
        public uint Id { get; }
        public bool IsCancel { get; }
        public bool IsDefault { get; }

        public ButtonInfo(
            string text, 
            uint id, 
            bool isCancel, 
            bool isDefault)
        {
            Text = text;
            Id = id;
            IsCancel = isCancel;
            IsDefault = isDefault;
        }
    }

    /// <summary>
    /// One entry in Buttons or LeftButtons; ClickedCommand is run on click with ClickedCommandParam
    /// as its argument.
    /// </summary>
    public sealed class ButtonVm
    {
        public string Text { get; set; }
        public bool IsDefault { get; set; }
        public bool IsCancel { get; set; }
        public bool IsDestructive { get; set; }
        public bool DisableAnimation { get; set; }
        public ICommand ClickedCommand { get; set; }
        public object ClickedCommandParam { get; set; }
    }

    /// <summary>
    /// Handlers receive Close already set to true and can set it to false to keep the window open;
    /// ButtonId is the id given when the button was added.
    /// </summary>
    public sealed class CustomMessageBoxEventArgs : EventArgs
    {
        public uint ButtonId;
        public bool Close;
    }

    /// <summary>
    /// Holds everything the window displays; DontShowAgainCheckText starts as the DontAskAgain
    /// resource string until a caller replaces it.
    /// </summary>
    public sealed class CustomMessageBoxVm
    {
        public string Title { get; set; }
        public string BoldMessage { get; set; }
        public string Message { get; set; }
        public ImageSource BannerImage { get; set; }
        public ImageSource CustomIcon { get; set; }
        public bool EnableDontShowAgainCheck { get; set; }
        public string DontShowAgainCheckText { get; set; } = Resources.DontAskAgain;
        public bool DontShowAgainChecked { get; set; }
        public bool DisableAnimation { get; set; }
        public ICommand RedirectCommand { get; set; }

        public ObservableCollection<ButtonVm> Buttons { get; } = new ObservableCollection<ButtonVm>();
        public ObservableCollection<ButtonVm> LeftButtons { get; } = new ObservableCollection<ButtonVm>();
    }

    /// <summary>
    ///     Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public sealed partial class CustomMessageBox : CommonWindow
    {
        /// <summary>
        ///     Response id from 0 to n where n >= 0
        /// </summary>
        private uint _response = uint.MaxValue;

        /// <summary>
        /// Static, so it is resolved once for the class and shared by every instance; its Handle
        /// becomes the owner window in ShowDialog.
        /// </summary>
        private static readonly IParentWindowWrapper _parentWindowWrapper = DependencyContainer.Resolve<IParentWindowWrapper>();

        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Ok",
            Justification = "Win32 control naming convention")]
        public delegate void ButtonSelectedDelegate(object sender, CustomMessageBoxEventArgs e);

        /// <summary>
        /// Raised only by the default click command built in CreateButtonVm, not by buttons added
        /// with a caller-supplied command.
        /// </summary>
        public event ButtonSelectedDelegate ButtonSelected;

        private readonly CustomMessageBoxVm _model;

        public CustomMessageBox(
            string message,
            string title,
            string boldMessage = null)
        {
            InitializeComponent();
            DataContext = _model = new CustomMessageBoxVm();
            _model.Title = title;
            _model.BoldMessage = boldMessage;
            _model.Message = message;
        }

        public CustomMessageBox(
            string message,
            string title,
            string boldMessage,
            CustomMessageBoxIconType iconType) : this(message, title, boldMessage)
        {
            // For any value other than None, the enum name is formatted into a resource key, so a
            // value named X looks up "DialogXGraphic". FindResource throws when the key is
            // missing, so the null check only covers a resource that is not a ControlTemplate.
            if (iconType != CustomMessageBoxIconType.None)
            {
                string templateName = string.Format("Dialog{0}Graphic", iconType);
                var template = FindResource(templateName) as ControlTemplate;
                if (template != null)
                {
                    IconControl.Template = template;
                    IconControl.Visibility = Visibility.Visible;
                }
            }
        }

        public CustomMessageBox(
            string message,
            string title,
            string boldMessage,
            ImageSource customIcon) : this(message, title, boldMessage)
        {
            // Runs after the chained constructor, so _model already exists here.
            _model.CustomIcon = customIcon;
        }

        /// <summary>
        /// When onClickCommand is given it replaces the default handler, so ButtonSelected is not
        /// raised and this class neither records a response nor closes the window for that button.
        /// </summary>
        public void AddButton(
            string text,
            uint id,
            bool isCancel,
            bool isDefault,
            RelayCommand onClickCommand = null)
        {
            _model.Buttons.Add(CreateButtonVm(text, id, isCancel, isDefault, false, onClickCommand));
        }

        public void AddButton(
            string text,
            uint id,
            bool isCancel,
            bool isDefault, bool isDestructive)
        {
            _model.Buttons.Add(CreateButtonVm(text, id, isCancel, isDefault, isDestructive));
        }

        /// <summary>
        /// Goes into the separate LeftButtons collection and always uses the default click handler.
        /// </summary>
        public void AddLeftButton(
            string text,
            uint id,
            bool isCancel,
            bool isDefault)
        {
            _model.LeftButtons.Add(CreateButtonVm(text, id, isCancel, isDefault));
        }

        /// <summary>
        /// A null icon clears any banner set earlier.
        /// </summary>
        public void SetBannerImage(Icon bannerImage)
        {
            if (bannerImage == null)
            {
                _model.BannerImage = null;
            }
            else
            {
                var bitmap = bannerImage.ToBitmap();
                IntPtr hbitmap = bitmap.GetHbitmap();
                _model.BannerImage = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // The GDI bitmap handle and the System.Drawing bitmap are released only after the
                // BitmapSource has been built from them.
                GDI32.DeleteObject(hbitmap);
                bitmap.Dispose();
            }
        }

        private ButtonVm CreateButtonVm(
            string text,
            uint id,
            bool isCancel,
            bool isDefault,
            bool isDestructive = false,
            RelayCommand command = null)
        {
            return new ButtonVm
            {
                Text = text,
                IsCancel = isCancel,
                IsDefault = isDefault,
                IsDestructive = isDestructive,
                DisableAnimation = _model.DisableAnimation,
                ClickedCommand = command ?? new RelayCommand(() =>
                {
                    // Close starts as true; if a handler sets it to false, _response and
                    // DialogResult stay untouched and the window remains open.
                    var args = new CustomMessageBoxEventArgs {ButtonId = id, Close = true};
                    ButtonSelected?.Invoke(this, args);
                    if (args.Close)
                    {
                        _response = id;
                        // Setting DialogResult to true ends the modal ShowDialog call below with a
                        // true result.
                        DialogResult = true;
                        Close();
                    }
                })
            };
        }

        /// <summary>
        /// Returns the clicked button's id when the modal call returns true and 0 otherwise, so
        /// dismissing the window and clicking a button whose id is 0 both give 0.
        /// </summary>
        public uint ShowDialog()
        {
            uint result = 0;

            if (this.ShowDialog(_parentWindowWrapper.Handle) == true)
            {
                result = _response;
            }

            return result;
        }

        /// <summary>
        /// These properties forward to the view model, which raises no change notifications, so
        /// their values reach the window only when its bindings read them.
        /// </summary>
        public bool EnableDontShowAgainCheck
        {
            get => _model.EnableDontShowAgainCheck;
            set => _model.EnableDontShowAgainCheck = value;
        }
        public string DontShowAgainCheckText
        {
            get => _model.DontShowAgainCheckText;
            set => _model.DontShowAgainCheckText = value;
        }

        public bool DontShowAgainChecked
        {
            get => _model.DontShowAgainChecked;
            set => _model.DontShowAgainChecked = value;
        }

        public ICommand RedirectCommand
        {
            get => _model.RedirectCommand;
            set => _model.RedirectCommand = value;
        }

        /// <summary>
        /// Affects only buttons added after it is set, because CreateButtonVm copies the value into
        /// each ButtonVm.
        /// </summary>
        public bool DisableAnimation
        {
            get => _model.DisableAnimation;
            set => _model.DisableAnimation = value;
        }
    }
}
