/*
 * The HUD shown before recording starts. It adds video and image capture commands to the shared
 * base state, and both commands are assigned from outside.
 */
#nullable enable

using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
	public class ConfirmSelectionPrerecordingHudViewModel : ConfirmSelectionHudBaseViewModel
	{
		/// <summary>
		/// Backing fields for the two capture commands, which are exposed with change notification.
		/// </summary>
		private ICommand? m_captureVideoCommand;
		private ICommand? m_captureImageCommand;

		public ConfirmSelectionPrerecordingHudViewModel(ConfirmSelectionViewModel selectionVm)
			: base(selectionVm)
		{ }

		public ICommand? CaptureVideoCommand
		{
			get => m_captureVideoCommand;
			set => SetProperty(ref m_captureVideoCommand, value);
		}
		public ICommand? CaptureImageCommand
		{
			get => m_captureImageCommand;
			set => SetProperty(ref m_captureImageCommand, value);
		}

	}
}
