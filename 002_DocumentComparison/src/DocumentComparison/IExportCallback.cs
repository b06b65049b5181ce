namespace DocumentComparison
{
    // Callback interface for background export operation
    public interface IExportCallback
    {
        // Called before the export start
        void OnExportStarted();
        // Called after the export is finished
        void OnExportFinished();
    }
}
