using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;

namespace DocumentComparison
{
    // Class for comparing operation of Comparator  
    partial class CompareOperation : IBackgroundOperation
    {
        // Comparator compareCallback
        private ICompareCallback compareCallback;

        // Comparator options
        private ComparatorOptions comparatorOptions;
        
        // Long operation callback
        private ILongOperationCallback callback;

        // Background worker for compare operation
        private BackgroundWorker curWorker;


        // Constructor
        public CompareOperation(ICompareCallback _compareCallback, ComparatorOptions _comparatorOptions)
        {
            compareCallback = _compareCallback;
            comparatorOptions = _comparatorOptions;
        }

        // Run compare operation in background  
        public void Run(ILongOperationCallback _callback)
        {
            callback = _callback;
            BackgroundProcessor.Processor.PerformOperation(this, null);
        }

        // Cancel compare operation
        public void Cancel()
        {
            BackgroundProcessor.Processor.CancelOperation();
        }

        // Check whether the cancel operation occurred 
        private bool checkCancel(DoWorkEventArgs e)
        {
            if (curWorker.CancellationPending)
            {
                e.Cancel = true;
                throw new Exception("Comparison was cancelled");
            }

            return false;
        }

        // Make compound language name
        private string makeCompoundLanguageName(HashSet<string> languages)
        {
            List<string> lNames = new List<string>();
            foreach (string name in languages)
                lNames.Add(name);
            return string.Join(",", lNames.ToArray());
        }

        // Process progress change event for background compare operation
        public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        { 
        }

        // Process compare completion: show why a comparison stopped (an error or a cancel)
        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message);
        }
    }
}
