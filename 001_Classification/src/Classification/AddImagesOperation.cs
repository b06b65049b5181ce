/*
 * Adds a set of image files to a classification trainer under one category, as a background job.
 * Run sets the progress maximum to the file count and hands the job and its data to the shared
 * BackgroundProcessor. Progress reports and the final result reach the caller through
 * ILongOperationCallback. curWorker and curImageIndex hold the state of the image being handled
 * while the job runs. OnCompleted clears them.
 */
using System.ComponentModel;
using FREngine;
using SharedTools;


namespace Classification {
    /// <summary>
    /// Bundles the inputs handed to the background processor: the trainer, the file paths and the
    /// target category.
    /// </summary>
    class AddImagesOperationData {
        public Trainer ClassificationTrainer;
        public string[] ImageFiles;
        public string CategoryName;

        public AddImagesOperationData(Trainer trainer, string[] imageFiles, string categoryName) {
            ClassificationTrainer = trainer;
            ImageFiles = imageFiles;
            CategoryName = categoryName;
        }
    }

    partial class AddImagesOperation:IBackgroundOperation {
        BackgroundWorker curWorker = null;
        int curImageIndex = -1;
        AddImagesOperationData operationData;
        ILongOperationCallback callback;

        public AddImagesOperation(AddImagesOperationData data) {
            this.operationData = data;
        }

        public void Run(ILongOperationCallback _callback) {
            this.callback = _callback;
            if (callback != null) {
                // For example, 12 files set a maximum of 12, so progress is counted in images, not
                // percent.
                callback.OnInitMaxValue(operationData.ImageFiles.Length);
            }
            BackgroundProcessor.Processor.PerformOperation(this, operationData);
        }

        public void Cancel() {
            BackgroundProcessor.Processor.CancelOperation();
        }

        public void OnProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (callback != null) {
                callback.OnProgress(e.ProgressPercentage);
            }
        }

        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e) {

            // Resetting here makes the next run start with no worker and an index of -1.
            curWorker = null;
            curImageIndex = -1;
            FloatingPointHelper.Reset();

            if (callback != null) {
                string message = e.Error != null ? e.Error.Message : "";
                // Success means the worker ended without an exception, and the message is empty in
                // that case.
                callback.OnFinished(e.Error == null, message);
            }
        }

        /// <summary>
        /// Reports curImageIndex, not the engine's Percentage, so the progress bar counts images.
        /// It needs curWorker to be set, which is only true while a job is running. It also passes
        /// a pending cancellation back to the engine.
        /// </summary>
        void document_RecognitionOnProgress(FRDocument sender, int Percentage, ref bool cancel) {
            curWorker.ReportProgress(curImageIndex);
            cancel = curWorker.CancellationPending;
        }
    }
}
