/*
 * Contracts for long jobs that run on a BackgroundWorker. Process, OnProgressChanged and
 * OnCompleted match the DoWork, ProgressChanged and RunWorkerCompleted handler signatures.
 */
using FREngine;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;


namespace Classification {
    public interface IBackgroundOperation {
        void Run(ILongOperationCallback callback);
        void Cancel();
        void Process(object sender, DoWorkEventArgs e);
        void OnProgressChanged(object sender, ProgressChangedEventArgs e);
        void OnCompleted(object sender, RunWorkerCompletedEventArgs e);
    }

    /// <summary>
    /// The shown code calls OnInitMaxValue before a job starts, then OnProgress as it runs, then
    /// OnFinished once it ends.
    /// </summary>
    public interface ILongOperationCallback {
        void OnFinished(bool isSuccess, string errorMessage);
        void OnProgress(int i);
        void OnInitMaxValue(int maxValue);
    }
}
