/*
 * View model for the modal window that shows recognised text. ShowDialog sizes the window from
 * saved pixel dimensions clamped to the screen, restores the plain-text toggle and opens the
 * dialog. The close command writes the size and the toggle back to the registry and records
 * whether a copy-all happened. Setting OcrResultRtf also rebuilds the plain-text RTF, which keeps
 * the two display forms in step, and the commands hand both forms to OcrResultModel to fill the
 * text box.
 */
using System;
using System.Windows.Controls;
using System.Windows.Interop;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Redirect;
using ObsaDex.DependencyInjection;
using Screen = System.Windows.Forms.Screen;
using ObsaDex.Win32;


namespace SnagitCommonDotNet.OCR
{
    public class OcrResultVm : ViewModelBase
    {
        private const double DefaultHeight = 410;
        private const double DefaultWidth = 600;
        private const double DefaultPlainTextSize = 12;

        private OcrResultDialog _ocrResultDialog;
        private bool _isWindowMaximized;
        private bool _spellCheckEnabled;
        private double _ocrResultHeight;  //values are in points
        private double _ocrResultWidth;   //values are in points
        private string _ocrResultRtf;
        private bool _ocrResultTable;
        private string _ocrResultPlainTextInRtf;
        private bool _showPlainText;
        private RelayCommand _showGrabTextHelpCommand;
        private bool _isCaptureOcr;
        /// <summary>
        /// Reset by every ShowDialog and set by the copy command, so the exit event reflects only
        /// the current showing of the dialog.
        /// </summary>
        private bool _copyAllPerformed = false;
        private RelayCommand<RichTextBox> _copyAllRichTextCommand;
        private RelayCommand<System.Windows.Window> _saveWindowStateAndCloseCommand;
        private RelayCommand<RichTextBox> _showGrabTextPlainTextCommand;

        #region Properties

        public bool IsWindowMaximized
        {
            get => _isWindowMaximized;
            set => SetProperty(ref _isWindowMaximized, value);
        }

        public bool SpellCheckEnabled
        {
            get => _spellCheckEnabled;
            set
            {
                try
                {
                    SetProperty(ref _spellCheckEnabled, value);
                }
                catch (Exception)
                {
                    // A failure while enabling is handled by setting the property to false through
                    // this same setter; a failure while disabling is swallowed.
                    if (value)
                    {
                        SpellCheckEnabled = false;
                    }
                }
            }
        }

        public double OcrResultHeight //values are in points
        {
            get => _ocrResultHeight;
            set => SetProperty(ref _ocrResultHeight, value);
        }

        public double OcrResultWidth //values are in points
        {
            get => _ocrResultWidth;
            set => SetProperty(ref _ocrResultWidth, value);
        }

		public string OcrResultRtf
		{
			get => _ocrResultRtf;
			set
			{
				var newRtf = value;
				// The plain form is rebuilt only when SetProperty reports a change, so assigning
				// the same RTF again does no work; DefaultPlainTextSize is passed as the font
				// size.
				if (SetProperty(ref _ocrResultRtf, newRtf))
				{
					OcrResultPlainTextInRtf = OcrResultModel.PlainTextWithinRtfSingleLineSpacing(newRtf, DefaultPlainTextSize);
				}
			}
		}
		public bool IsTable
        {
            get => _ocrResultTable;
            set => SetProperty(ref _ocrResultTable, value);
        }

		public string OcrResultPlainTextInRtf
		{
			get => _ocrResultPlainTextInRtf;
			set => SetProperty(ref _ocrResultPlainTextInRtf, value);
		}


		public bool ShowPlainText
        {
            get => _showPlainText;
            set => SetProperty(ref _showPlainText, value);
        }

        public RelayCommand ShowGrabTextHelpCommand
        {
            // The redirect service is resolved each time the command runs, not when the command is
            // created.
            get { return _showGrabTextHelpCommand ?? (_showGrabTextHelpCommand = new RelayCommand(() => { Dependency.DependencyContainer.Resolve<IRedirect>().LaunchHelpRedirect(Redirects.HelpGrabText); })); }
        }

        public bool IsCaptureOcr
        {
            get => _isCaptureOcr;
            set => SetProperty(ref _isCaptureOcr, value);
        }

        #endregion

        #region Commands
        public RelayCommand<RichTextBox> CopyAllRichTextCommand => _copyAllRichTextCommand ??
                                                                   (_copyAllRichTextCommand = new RelayCommand<RichTextBox>(
																   (rtb) =>
                                                                   {
																	   // Set first, so that TrackOnExit skips the
																	   // early-exit event for this showing.
																	   _copyAllPerformed = true; 
																	   // In plain mode the box holds the single-spaced
																	   // plain RTF, so only its Unicode text goes to the
																	   // clipboard; otherwise SelectAll and Copy put the
																	   // formatted content there.
																	   if (ShowPlainText)
																	   {
																		   // Extract plain unicode text directly into clipboard.
																		   System.Windows.Clipboard.SetText(OcrResultModel.ExtractPlainUnicodeTextFromRtf(rtb));
																	   }
																	   else
																	   {
																		   rtb.SelectAll();
																		   rtb.Copy();
																	   }

																	   OcrResultModel.TrackCopyAll(ShowPlainText, IsTable, IsCaptureOcr);
																	}
                                                                    ));

        public RelayCommand<System.Windows.Window> SaveWindowStateAndCloseCommand => _saveWindowStateAndCloseCommand ??
                                                                                     (_saveWindowStateAndCloseCommand =
                                                                                         new
                                                                                         RelayCommand<
                                                                                             System.Windows.Window>(
                                                                                             (window) =>
                                                                                             {
                                                                                                 // The size is held in points while the window is
                                                                                                 // open but stored in the registry as whole pixels;
                                                                                                 // the int casts truncate, so 600.7 pixels is saved
                                                                                                 // as 600.
                                                                                                 double widthInPixels = ScaleUI.ConvertPointToPixelX(OcrResultWidth);
                                                                                                 double heightInPixels = ScaleUI.ConvertPointToPixelY(OcrResultHeight);
                                                                                                 RegistryConfig.SetValue(IntItem.OcrResultWidth,
                                                                                                     (int)widthInPixels);
                                                                                                 RegistryConfig.SetValue(IntItem.OcrResultHeight,
                                                                                                     (int)heightInPixels);
																																 
                                                                                                 RegistryConfig.SetValue(BoolItem.OcrPlainTextToggleState, ShowPlainText);

                                                                                                 _ocrResultDialog.Close();

                                                                                                 // Track the closing state.
                                                                                                 OcrResultModel.TrackOnExit(_copyAllPerformed, IsCaptureOcr);
																																 
                                                                                             }));

        /// <summary>
        /// Redraws the box from both stored forms, using ShowPlainText as it stands when the
        /// command runs.
        /// </summary>
        public RelayCommand<RichTextBox> ShowGrabTextPlainTextCommand => _showGrabTextPlainTextCommand ?? (_showGrabTextPlainTextCommand=new RelayCommand<RichTextBox>((rtb) => { OcrResultModel.UpdateRichTextBoxDisplay(OcrResultPlainTextInRtf, OcrResultRtf, ShowPlainText, rtb); }));

        #endregion

        #region Methods

        public void ShowDialog(IntPtr parentHandle)
        {
            _copyAllPerformed = false; // Initialize each time the dialog is shown.

            // A new dialog is created on every call, and its StateChanged event is hooked so that
            // IsWindowMaximized follows the window.
            _ocrResultDialog = new OcrResultDialog(this);
            _ocrResultDialog.StateChanged += OnResultDialogWindowStateChanged;
            // Sets the native owner of the dialog to the caller's window handle; a zero handle
            // gives the dialog no owner.
            new WindowInteropHelper(_ocrResultDialog) { Owner = parentHandle };
            // The size and the saved toggle are applied before ShowDialog, which blocks until the
            // dialog closes, so the first render already uses them.
            SetWindowDimensions(parentHandle);

            ShowPlainText = RegistryConfig.GetValue(BoolItem.OcrPlainTextToggleState);
            // Spell check is switched on again at each showing, and the setter falls back to off
            // if enabling fails.
            SpellCheckEnabled = true;

            _ocrResultDialog.ShowDialog();
        }

        // parentHandle is the Snagit Editor handle if GrabText called from the editor;
        // or it is null if GrabText is called from the library window or capture window.
        public void SetWindowDimensions(IntPtr parentHandle)
        {   
            // The working area of the screen found for parentHandle is the upper bound for the
            // restored size.
            System.Drawing.Rectangle screenWorkingArea = Screen.FromHandle(parentHandle).WorkingArea;

            // Registry values are in pixels, and zero means nothing has been saved yet, so the 600
            // by 410 defaults apply.
            double height = RegistryConfig.GetValue(IntItem.OcrResultHeight);
            double width = RegistryConfig.GetValue(IntItem.OcrResultWidth);
            // Set default dimensions if initial value is set for height.
            if (height == 0)
            {
                height = DefaultHeight;
            }

            if(width == 0)
            {
                width = DefaultWidth;
            }
            // Each side is clamped to the working area in pixels and then converted to points for
            // binding; for example, a saved width of 2500 on a 1920-pixel-wide working area
            // becomes 1920 pixels before the conversion.
            OcrResultWidth = ScaleUI.ConvertPixelToPointX(Math.Min(width, screenWorkingArea.Width));
            OcrResultHeight = ScaleUI.ConvertPixelToPointY(Math.Min(height, screenWorkingArea.Height));
        }

        private void OnResultDialogWindowStateChanged(object sender, EventArgs e)
        {
            var dialogWindow = sender as System.Windows.Window;
            if (dialogWindow == null) return;

            // Any state other than Maximized, including Minimized, reads as not maximized.
            IsWindowMaximized = dialogWindow.WindowState == System.Windows.WindowState.Maximized;
        }

       
        #endregion
    }
}
