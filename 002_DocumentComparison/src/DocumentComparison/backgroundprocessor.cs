/*
 * Runs one background operation at a time on a single BackgroundWorker, held in a singleton
 * created on first access. The worker's DoWork, ProgressChanged and RunWorkerCompleted events are
 * forwarded to whichever IBackgroundOperation is current. That operation is cleared only when the
 * worker completes.
 */
using System.ComponentModel;

namespace DocumentComparison
{
    class BackgroundProcessor
    {
        private IBackgroundOperation curOperation;
        private BackgroundWorker worker = new BackgroundWorker();

        private static BackgroundProcessor instance;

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

        public void PerformOperation(IBackgroundOperation operation, object argument)
        {
            // A request made while another operation is running is dropped without notice, so Run
            // on an operation may start nothing.
            if (curOperation != null)
            {
                // operation already performs
                return;
            }
            curOperation = operation;
            worker.RunWorkerAsync(argument);
        }

        public void CancelOperation() 
        {
            // This only sets CancellationPending; the running operation has to poll it and stop by
            // itself.
            worker.CancelAsync();        
        }

        private void initializeWorker()
        {
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_OnProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_OnCompleted);
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            curOperation.Process(sender, e);
        }

        void worker_OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            curOperation.OnProgressChanged(sender, e);
        }

        void worker_OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            curOperation.OnCompleted(sender, e);
            // The slot is cleared after OnCompleted returns, so the next PerformOperation call is
            // accepted.
            curOperation = null;
        }

    }
}
