using System.ComponentModel;
using System.Windows;

namespace DocumentComparison
{
/// <summary>
/// Operation callback
/// </summary>
public interface ILongOperationCallback
{
    // Called after the operation is finished
    void OnFinished(bool isSuccess, string errorMessage);
    // Called during operation progress change
    void OnProgress(int i);
    // Called before setting operation
    void OnInitMaxValue(int maxValue);
}

/// <summary>
/// Interface for background operations to be realized by derived classes
/// </summary>
public interface IBackgroundOperation
{
    // To start operation
    void Run(ILongOperationCallback callback);
    // To invoke cancel operation
    void Cancel();
    // To be called during operation execution (backgroundWorker DoWork event)
    void Process(object sender, DoWorkEventArgs e);
    // To be called on progress change (backgroundWorker ProgressChanged event)
    void OnProgressChanged(object sender, ProgressChangedEventArgs e);
    // To be called after the operation is finished (backgroundWorker RunWorkerCompleted event)
    void OnCompleted(object sender, RunWorkerCompletedEventArgs e);
}
}
