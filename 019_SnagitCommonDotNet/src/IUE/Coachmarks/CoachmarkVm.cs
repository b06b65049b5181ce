/*
 * Holds the display state of one coachmark tour step: step counters, the last-step flag, the final
 * button text and how the tour ended or began. Each setter goes through SetProperty so bound views
 * get change notifications.
 */
using SnagitCommonDotNet.Utilities;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
	
    public class CoachmarkVm : ViewModelBase
    {
		/// <summary>
		/// Steps are counted from 1.
		/// </summary>
		private int _currentStep = 1;
		public const int EndingCoachmarkIdx = -1;
		private int _totalSteps;
		private bool _isLastStep;
		private bool _showProgress = true;
		private string _finalButtonText;
		private bool _workflowStartedFromEditor;
		private bool _exitedEarly;

		#region Commands
		public ICommand ExitWorkflowCommand { get; set; }
		public ICommand NextStepCommand { get; set; }
		#endregion

		#region Properties
		public int CurrentStep
		{
			// When the tour did not start from the editor, the shown step is one less than the
			// stored step, except at step 1. For example, a stored 3 reads as 2, while a stored 1
			// stays 1.
			get => !WorkflowStartedFromEditor && _currentStep != 1 ? _currentStep -1 : _currentStep;
			set => SetProperty(ref _currentStep, value);
		}

		public int TotalSteps
		{
			get => _totalSteps;
			set => SetProperty(ref _totalSteps, value);
		}

		public bool IsLastStep
		{
			get => _isLastStep;
			set => SetProperty(ref _isLastStep, value);
		}
		
		public bool ShowProgress
		{
			get => _showProgress;
			set => SetProperty(ref _showProgress, value);
		}

		public string FinalButtonText
		{
			get => _finalButtonText;
			set => SetProperty(ref _finalButtonText, value);
		}

		public bool WorkflowStartedFromEditor
		{
			get => _workflowStartedFromEditor;
			set => SetProperty(ref _workflowStartedFromEditor, value);
		}

		public bool ExitedEarly
		{
			get => _exitedEarly;
			set => SetProperty(ref _exitedEarly, value);
		}
		#endregion
	}
}
