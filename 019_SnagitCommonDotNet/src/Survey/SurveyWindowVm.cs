/*
 * Shows a modal survey dialog and records how it was left. ShowWindow resets the exit mode to
 * Skip, loads the one-click setting from the registry and clears the persistence, then opens
 * SurveyWindow on the UI dispatcher. Each command sets IsBusy while it runs, so the can-execute
 * checks disable the other commands, and it records an ExitMode that callers read through
 * WindowResult. Saving runs SaveResponses on a worker thread, which writes the answers one at a
 * time and, unless skipped, stores the one-click choice and notifies the capture process. Skipping
 * in trial mode can instead ask for confirmation and refuse the survey through the identity
 * services.
 */
using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Survey.Model;
using SnagitCommonDotNet.Survey.Utils;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WpfAnimatedGif;

namespace SnagitCommonDotNet.Survey
{
	public class SurveyWindowVm : ViewModelBase, ISurveyWindowVm
	{
		/// <summary>
		/// Combined with ASSET_PATH to form pack URIs for images embedded in this assembly, and the
		/// theme suffix picks the dark or light file.
		/// </summary>
		private const string BASE_URI = "pack://application:,,,/";
		private const string ASSET_PATH = "SnagitCommonDotNet;component/Survey/Images";

		private bool _useOneClick;
		private readonly ISurveyPersistence _surveyPersistence;
		private readonly IRegistryConfig _registry;
		private ImageAnimationController _controller;
		private readonly IIPCNotifyController _ipcNotifyController;
		private bool _isBusy;
		private bool _isSignedIn;
		private bool _canSaveRegKeyTypeToCloud;
		private readonly IMessageBoxFactory _messageBoxFactory;

		private bool IsSurveyWindowForceClosing { get; set; }

		public bool IsBusy
		{
			get => _isBusy;
			set => SetProperty(ref _isBusy, value);
		}

		public bool UseOneClick
		{
			get => _useOneClick;
			set => SetProperty(ref _useOneClick, value);
		}

		public bool TrialMode { get => _trialMode; set => SetProperty(ref _trialMode, value); }

		public bool IsSignedIn
		{
			get => _isSignedIn;
			set => SetProperty(ref _isSignedIn, value);
		}

		public bool CanSaveRegKeyTypeToCloud
		{
			get => _canSaveRegKeyTypeToCloud;
			set => SetProperty(ref _canSaveRegKeyTypeToCloud, value);
		}

		/// <summary>
		/// A UITheme value of 0 selects the dark images and any other value selects light. Each
		/// image property builds a new BitmapImage on every read.
		/// </summary>
		private bool IsDarkTheme => _registry.GetValue(IntItem.UITheme) == 0;
		private string ThemeSuffix => IsDarkTheme ? "dark" : "light";

		public ImageSource WindowPngImageSource => new BitmapImage(new Uri($@"{BASE_URI}{ASSET_PATH}/capture-window-{ThemeSuffix}.png"));
		public ImageSource WindowAndWidgetPngImageSource => new BitmapImage(new Uri($@"{BASE_URI}{ASSET_PATH}/capture-window-and-widget-{ThemeSuffix}.png"));
		public ImageSource WindowAndWidgetGifImageSource => new BitmapImage(new Uri($@"{BASE_URI}{ASSET_PATH}/capture-window-and-widget-{ThemeSuffix}.gif"));

		public Model.Survey[] SurveyQuestions
		{
			get => _answers;
			set => SetProperty(ref _answers, value);
		}

		/// <summary>
		/// A question counts as unanswered while Selected is -1. With no questions loaded this is
		/// true, so Save is enabled.
		/// </summary>
		private bool AllQuestionsAnswered => SurveyQuestions?.All(question => question.Selected != -1) ?? true;

		public ExitMode WindowResult => _exitMode;

		/// <summary>
		/// The command is created on first read and then cached. It rewinds the GIF shown in the
		/// passed Image to frame 0 through its WpfAnimatedGif controller.
		/// </summary>
		public ICommand RestartAnimationCommand => _restartAnimationCommand ?? (_restartAnimationCommand = new RelayCommand<Image>((Image img) =>
		{
			_controller = ImageBehavior.GetAnimationController(img);
			_controller.GotoFrame(0);
		}));

		public ICommand EnableOneClickCommand => _enableOneClickCommand ?? (_enableOneClickCommand = new RelayCommand<bool>((bool enableOneClick) =>
		{
			UseOneClick = enableOneClick;
		}));

		public ICommand SaveCommand { get; }
		public ICommand SignInToSaveCommand { get; }
		public ICommand SkipCommand { get; }

		private bool _trialMode = true;
		private Model.Survey[] _answers;
		private ExitMode _exitMode;
		private ICommand _restartAnimationCommand;
		private ICommand _enableOneClickCommand;

		public SurveyWindowVm(ISurveyPersistence surveyPersistence,
			IRegistryConfig registryConfig,
			IIPCNotifyController ipcNotifyController,
			IMessageBoxFactory messageBoxFactory)
		{
			_surveyPersistence = surveyPersistence;
			_registry = registryConfig;
			_ipcNotifyController = ipcNotifyController;
			_messageBoxFactory = messageBoxFactory;

			// The can-execute predicates read IsBusy and the answers, so a running command
			// disables Save, Skip and sign-in together.
			SaveCommand = new RelayCommand<Window>(SaveAndCloseAsync, w => !IsBusy && AllQuestionsAnswered);
			SkipCommand = new RelayCommand<Window>(SkipAsync, w => !IsBusy);
			SignInToSaveCommand = new RelayCommand(SignInAndSaveAsync, () => !IsBusy && AllQuestionsAnswered);
		}

		public void ShowWindow(nint parent)
		{
			// This is reset on every showing, so a dialog closed without any command reports Skip.
			_exitMode = ExitMode.Skip;

			// Assigned to the field, not the property, so no change notification is raised.
			_useOneClick = _registry.GetValue(BoolItem.OneClickEnabled);

			_surveyPersistence.Clear();

			// Invoke runs synchronously on the UI thread, so ShowWindow does not return until the
			// delegate, including ShowDialog, has returned.
			System.Windows.Application.Current.Dispatcher.Invoke(() =>
			{
				var window = new SurveyWindow(this);

				// A forced close sets a flag that suppresses the trial cancellation prompt in
				// SkipAsync.
				window.ClosingForced += (_, __) =>
				{
					IsSurveyWindowForceClosing = true;
				};

				window.ShowDialog(parent);
			});
		}

		private void SignInAsync()
		{
			try
			{
				var container = Dependency.DependencyContainer;
				var identityService = container?.Resolve<IIdentityService>();
				// Sign-in is started without awaiting its task. Exceptions raised while resolving
				// the service or starting sign-in are swallowed.
				identityService?.SignInAsync();
			}
			catch
			{
			}
		}

		private void RefuseSurvey()
		{
			var container = Dependency.DependencyContainer;
			var identityController = container?.Resolve<IIdentityController>();
			// The null-conditional calls make each step a no-op when no container or service is
			// available.
			identityController?.RefuseTrialSurveyCompletion();

			var identityModel = container?.Resolve<IIdentityModel>();
			if(identityModel != null)
			{
				identityModel.SnagitIsClosing = true;
			}
		}

		public void SaveResponses(bool isSkipped = false)
		{
			if(SurveyQuestions == null)
			{
				return;
			}
			foreach(var question in SurveyQuestions.Where(x => x != null))
			{
				// Each save finishes before the next starts, since the answers share the identity
				// survey, and failures surface to the caller.
				SaveSurveyAnswer(question, isSkipped).Wait();
			}

			// A skipped save leaves the one-click preference unchanged.
			if(!isSkipped)
			{
				SaveCapturePreference();
			}
		}

		private async Task<AnswerSaveState> SaveSurveyAnswer(Model.Survey surveyQuestion, bool isSkipped)
		{
			// Each answer records whether it was skipped and the trial flag, and starts in the
			// Undefined save state.
			var answer = new SurveyAnswer(surveyQuestion, isSkipped, TrialMode, AnswerSaveState.Undefined);
			return await _surveyPersistence.SaveAnswer(answer);
		}

		private void SaveCapturePreference()
		{
			_registry.SetValue(BoolItem.OneClickEnabled, UseOneClick);
			// The value is sent to the capture process as 0 or 1, with same-process delivery
			// allowed.
			_ipcNotifyController.SendIPCNotify(SnagitProcess.Capture, IPCNotifyWhich.ipcSetEnableOneClick, Convert.ToInt32(UseOneClick), new SendIPCNotifyParameters
			{
				AllowSameProcessNotification = true
			});
		}

		public enum ExitMode
		{
			Save,
			SignInToSave,
			Skip
		}

		private async void SaveAndCloseAsync(Window window)
		{
			try
			{
				IsBusy = true;
				_exitMode = ExitMode.Save;
				// Runs on a worker thread because SaveResponses blocks on each save. The window
				// closes only after every save has finished, and if saving throws, Close is
				// skipped while IsBusy is still reset.
				await Task.Run(() => SaveResponses(false));
				window?.Close();
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async void SignInAndSaveAsync()
		{
			try
			{
				IsBusy = true;
				_exitMode = ExitMode.SignInToSave;
				await Task.Run(() => SaveResponses(false));
				// No window is closed here. Sign-in starts on a worker thread only after the
				// answers are saved.
				await Task.Run(() => SignInAsync());
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async void SkipAsync(Window window)
		{
			try
			{
				IsBusy = true;
				_exitMode = ExitMode.Skip;
				// In trial mode, unless the window is being force-closed, a confirmation box is
				// shown. Answering Yes refuses the survey and returns without saving answers or
				// closing the window.
				if(TrialMode && (!AllQuestionsAnswered || (_exitMode == ExitMode.Skip)) && !IsSurveyWindowForceClosing)
				{
					var result = ((IMessageBoxFactoryInterop)_messageBoxFactory).ShowMessageBox(MessageBoxType.TrialSetupCancelled, false).MessageBoxResponse;
					if(result == MessageBoxResponse.Yes)
					{
						RefuseSurvey();
						return;
					}
				}

				// Otherwise every answer is saved with the skipped flag, and then the window
				// closes.
				await Task.Run(() => SaveResponses(true));
				window?.Close();
			}
			finally
			{
				IsBusy = false;
			}
		}
	}
}
