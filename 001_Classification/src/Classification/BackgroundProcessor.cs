using System;
using System.ComponentModel;

namespace Classification
{
    internal class BackgroundProcessor
    {
        /// <summary>
        /// Background operation that is performed now
        /// </summary>
        IBackgroundOperation curOperation;

        private BackgroundWorker worker = new BackgroundWorker();

        private static BackgroundProcessor instance;
        /// <summary>
        /// Class instance.
        /// </summary>
        public static BackgroundProcessor Processor
        {
            get
            {
                if (instance == null)
                {
                    instance = new BackgroundProcessor();
                }
                return instance;
            }
        }

        private BackgroundProcessor()
        {
            initializeWorker();
        }

        /// <summary>
        /// Initialize background worker
        /// </summary>
        private void initializeWorker()
        {
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_OnProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_OnCompleted);
        }

        /// <summary>
        /// Starts background operation in background thread
        /// </summary>
        public void PerformOperation(IBackgroundOperation operation, object argument)
        {
            // if there is current background worker don't do anything (busy state)
            if (curOperation != null) 
            {
                return;
            }

            curOperation = operation;
            worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// Cancels current background operation
        /// </summary>
        public void CancelOperation()
        {
            worker.CancelAsync();
        }

        /// <summary>
        /// Background operation process function
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            curOperation.Process(sender, e);
        }

        /// <summary>
        /// Progress changed handler of background worker
        /// </summary>
        private void worker_OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            curOperation.OnProgressChanged(sender, e);
        }

        /// <summary>
        /// Works done handler of background worker
        /// </summary>
        private void worker_OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            curOperation.OnCompleted(sender, e);
            curOperation = null;
        }
    }
}
