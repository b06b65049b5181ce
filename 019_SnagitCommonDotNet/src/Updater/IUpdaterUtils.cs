/*
 * Boolean checks on closing, showing updater messages, UI visibility and capture activity, plus
 * one close action.
 */
namespace SnagitCommonDotNet.Updater
{
    public interface IUpdaterUtils
    {
        bool CanCloseSnagit();
        bool CanShowUpdaterMessages();
        void CloseSnagit();
        bool IsCaptureUIVisible();
        bool IsEditorUIVisible();
        bool IsCapturingOrRecording();
    }
}
