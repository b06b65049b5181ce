/*
 * Drives the survey and onboarding welcome windows offered after sign-in or registration.
 * ShowOnboardingWindowsIfNeeded first shows a survey when the registry allows it and no loaded
 * question has been answered or skipped. Unless that survey was skipped in trial mode, it then
 * shows the onboarding welcome window if the registry has not disabled it or marked it shown.
 * OnSignedIn records the sign-in, asks survey persistence to sync to remote and force-closes an
 * open survey once none is needed. Collaborators come from the internal constructor, or are
 * resolved from the dependency container on each use when the public constructor was used.
 */
using Identity.Product.Services.Interfaces;
using Identity.Product.UI.Interfaces;
using SnagitCommonDotNet.FeatureSwitch;
using SnagitCommonDotNet.IUE;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Survey;
using SnagitCommonDotNet.Survey.Model;
using SnagitCommonDotNet.Survey.Utils;
using SnagitCommonDotNet.Utilities;
using System.Linq;
using System.Windows;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IdentityIntegration
{
  public class IdentitySignInContext : IIdentitySignInContext
  {
    /// <summary>
    /// File name handed to the survey loader on every load.
    /// </summary>
    private const string SurveysJsonFile = "JtbdSurvey.json";

    private readonly ISurveyPersistence _surveyPersistence;
    private readonly IParentWindowWrapper _parentWindowWrapper;
    private readonly ILicensingWrapperController _licensingController;
    private readonly IAppUtilsController _appUtilsController;
    private readonly ISurveyLoader _surveyLoader;
    private readonly IRegistryConfig _registry;
    private readonly IOnboardingWindowVm _onboardingWindowVm;
    private readonly IFeatureSwitch _featureSwitch;
    /// <summary>
    /// True only while the survey window's ShowWindow call is running.
    /// </summary>
    private bool _isSurveyInProgress;

    /// <summary>
    /// Holds the survey view model from ShowSurveyIfNeeded until the decision in
    /// ShowOnboardingWindowsIfNeeded, which resets it to null unless the survey was skipped in
    /// trial mode.
    /// </summary>
    private ISurveyWindowVm SurveyWindowVm { get; set; }

    private bool IsSignedIn { get; set; }
    /// <summary>
    /// Leaves every collaborator null, so each is resolved from the container whenever needed, and
    /// no closing handler is attached until GetWindowWrapper runs.
    /// </summary>
    public IdentitySignInContext()
    {

    }

    /// <summary>
    /// Subscribes the closing handler immediately, so parentWindowWrapper must not be null here.
    /// </summary>
    internal IdentitySignInContext(ISurveyPersistence surveyPersistence, IParentWindowWrapper parentWindowWrapper,
      ILicensingWrapperController licensingController, IAppUtilsController appUtilsController, 
      ISurveyLoader surveyLoader, ISurveyWindowVm surveyWindowVm, IRegistryConfig registry,
      IOnboardingWindowVm onboardingWindowVm, IFeatureSwitch featureSwitch)
    {
      _surveyPersistence = surveyPersistence;
      _parentWindowWrapper = parentWindowWrapper;
      _parentWindowWrapper.WindowBeforeClosing += (_, __) => OnParentWindowBeforeClosing();
      _licensingController = licensingController;
      _appUtilsController = appUtilsController;
      _surveyLoader = surveyLoader;
      _registry = registry;
      SurveyWindowVm = surveyWindowVm;
      _onboardingWindowVm = onboardingWindowVm;
      _featureSwitch = featureSwitch;
    }

    /// <summary>
    /// Copies the sign-in flag to an existing view model so an open survey sees it. When a view
    /// model exists and IsSurveyNeeded now returns false, any open survey window is force-closed.
    /// </summary>
    public void OnSignedIn()
    {
      IsSignedIn = true;

      if (SurveyWindowVm != null)
      {
        SurveyWindowVm.IsSignedIn = IsSignedIn;
      }

      GetSurveyPersistence().SyncToRemote();

      if ((SurveyWindowVm != null) && !IsSurveyNeeded())
      {
        ForceCloseSurveyWindow();
      }
    }

    /// <summary>
    /// Returns false only when the current survey view model is in trial mode and ended with Skip,
    /// and then keeps that view model. Otherwise it clears the view model, tries the welcome window
    /// and returns true, even if neither window appeared.
    /// </summary>
    public bool ShowOnboardingWindowsIfNeeded(bool isRegistered)
    {
      ShowSurveyIfNeeded(isRegistered);

      var shouldNoShowAnyWindow = SurveyWindowVm is
      {
          TrialMode: true,
          WindowResult: Survey.SurveyWindowVm.ExitMode.Skip
      };

      if (shouldNoShowAnyWindow)
      {
        return false;
      }

      SurveyWindowVm = null;
      ShowOnboardingWelcomeIfNeeded();

      return true;
    }

    public bool IsSurveyInProgress()
    {
      return _isSurveyInProgress;
    }

    /// <summary>
    /// isRegistered false means trial mode. Nothing is shown when no survey is needed, or when no
    /// view model or window wrapper is available. Trial mode and business licenses both disable
    /// saving the key type to the cloud.
    /// </summary>
    private void ShowSurveyIfNeeded(bool isRegistered)
    {
      var isTrialMode = !isRegistered;
      var surveys = GetSurveyLoader().LoadSurveys(SurveysJsonFile, isTrialMode);

      if (!IsSurveyNeeded(surveys, isTrialMode))
      {
        return;
      }

      SurveyWindowVm = GetSurvyeWindowVm();
      var windowWrapper = GetWindowWrapper();
      if (SurveyWindowVm == null || windowWrapper == null)
      {
        return;
      }

      SurveyWindowVm.TrialMode = isTrialMode;
      SurveyWindowVm.IsSignedIn = IsSignedIn;
      SurveyWindowVm.SurveyQuestions = surveys;
      SurveyWindowVm.CanSaveRegKeyTypeToCloud = !isTrialMode && !GetLicensingWrapperController().GetLicenseInfo().IsBusinessLicense;
      
      _isSurveyInProgress = true;
      SurveyWindowVm.ShowWindow(windowWrapper.Handle);
      _isSurveyInProgress = false;
    }

    /// <summary>
    /// Returns false when the AllowSurvey registry flag is off. Without a passed list it loads
    /// surveys, with trial mode defaulting to false. A null list counts as needed. Otherwise a
    /// survey is needed only if every question is neither answered nor skipped, so one answered or
    /// skipped question returns false, while an empty array returns true because All over no items
    /// is true.
    /// </summary>
    private bool IsSurveyNeeded(Survey.Model.Survey[] surveys = null, bool isTrialMode = false)
    {
      var allowSurvey = GetRegistryConfig().GetValue(BoolItem.AllowSurvey);
      if (!allowSurvey)
      {
        return false;
      }

      if (surveys == null)
      {
        surveys = GetSurveyLoader().LoadSurveys(SurveysJsonFile, isTrialMode);
      }

      var surveyPersistence = GetSurveyPersistence();
      return (surveys == null) || surveys.All(x => !surveyPersistence.IsQuestionAnswered(x.Id) && !surveyPersistence.IsQuestionSkipped(x.Id));
    }

    private void OnParentWindowBeforeClosing()
    {
      ForceCloseSurveyWindow();
    }

    /// <summary>
    /// Closes the first open SurveyWindow in the WPF application, if any; does nothing when there
    /// is no current Application.
    /// </summary>
    private void ForceCloseSurveyWindow()
    {
      var surveyWindow = Application.Current?.Windows.OfType<SurveyWindow>().FirstOrDefault();
      surveyWindow?.CloseForced();
    }

    /// <summary>
    /// Prefers the injected wrapper. Otherwise it resolves one from the container and subscribes
    /// the closing handler again on each such call.
    /// </summary>
    private IParentWindowWrapper GetWindowWrapper()
    {
      if (_parentWindowWrapper != null)
      {
        return _parentWindowWrapper;
      }
      var wrapper = DependencyContainer.Resolve<IParentWindowWrapper>();
      wrapper.WindowBeforeClosing += (_, __) => OnParentWindowBeforeClosing();

      return wrapper;
    }

    private void ShowOnboardingWelcomeIfNeeded()
    {
      // The onboarding welcome window is only to be shown once, so if it has
      // been shown, or the registry is set to disable it, we are done.
      if (GetRegistryConfig().GetValue(BoolItem.OnboardingWelcomeDisabled) ||
         GetRegistryConfig().GetValue(BoolItem.OnboardingWelcomeShown))
      {
        return;
      }

      // If the window hasn't been shown, check to see if we are in the
      // evaluation period of a trial, or registered.
      var licensingController = GetLicensingWrapperController();
      var trialInfo = licensingController.GetTrialInfo();
      // Returns early for an unregistered user on an extended trial or with fewer days left than
      // the evaluation days; registered users pass. Example: 20 days left with 30 evaluation days
      // returns, while 30 left with 30 continues.
      if (!trialInfo.IsRegistered
        && (trialInfo.DaysToExpiration < licensingController.GetTrialInfo().EvaluationDaysInTrial
        || trialInfo.IsExtendedTrial))
      {
        return;
      }

      // If we get here the window hasn't been shown, and we are in the
      // evaluation period of a trial (or registered).
      // 
      // Check the registry windowwrapper to see if we have been initialized
      // or not. If we don't do this then windows can show up that don't have
      // parent windows and the css doesn't get applied correctly.
      var wrapper = GetWindowWrapper();
      if (wrapper != null)
      {
        GetOnboardingWindowVm().ShowWindow();
      }
    }

    /// <summary>
    /// Each accessor returns the injected instance when present and otherwise resolves one from the
    /// container on every call.
    /// </summary>
    private ILicensingWrapperController GetLicensingWrapperController()
    {
      return _licensingController ?? DependencyContainer.Resolve<ILicensingWrapperController>();
    }

    private IAppUtilsController GetAppUtilsController()
    {
      return _appUtilsController ?? DependencyContainer.Resolve<IAppUtilsController>();
    }

    private ISurveyLoader GetSurveyLoader()
    {
      return _surveyLoader ?? DependencyContainer.Resolve<ISurveyLoader>();
    }

    private ISurveyPersistence GetSurveyPersistence()
    {
      return _surveyPersistence ?? DependencyContainer.Resolve<ISurveyPersistence>();
    }

    /// <summary>
    /// Unlike the other accessors, this falls back on the SurveyWindowVm property rather than a
    /// readonly field.
    /// </summary>
    private ISurveyWindowVm GetSurvyeWindowVm()
    {
      return SurveyWindowVm ?? DependencyContainer.Resolve<ISurveyWindowVm>();
    }

    private IRegistryConfig GetRegistryConfig()
    {
      return _registry ?? DependencyContainer.Resolve<IRegistryConfig>();
    }

    private IOnboardingWindowVm GetOnboardingWindowVm()
    {
      return _onboardingWindowVm ?? DependencyContainer.Resolve<IOnboardingWindowVm>();
    }

    private IFeatureSwitch GetFeatureSwitch()
    {
      return _featureSwitch ?? DependencyContainer.Resolve<IFeatureSwitch>();
    }
  }
}
