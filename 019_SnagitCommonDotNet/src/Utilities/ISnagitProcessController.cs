/*
 * Declares queries for whether the capture and editor processes run or show UI. It also declares
 * commands to start, restart and close them.
 */
namespace SnagitCommonDotNet.Utilities
{
	public interface ISnagitProcessController
	{
		bool CanCloseSnagit();
		void CloseSnagit();
		void CloseSnagitCapture();
		void RestartSnagitEditor(bool shouldTerminateCapture = true);
		void RestartSnagitCapture();
		bool IsCaptureUIVisible();
		bool IsEditorUIVisible();
		void StartSnagitCapture();

		bool IsCaptureRunning();
		bool IsEditorRunning();
	}
}
