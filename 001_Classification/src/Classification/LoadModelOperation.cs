/*
 * Loads a classification model from a file and stores it in the shared engine holder. Run keeps
 * the callback and hands itself and the file name to the background processor. Process then loads
 * the model from the work argument, and OnCompleted reports the outcome.
 */
using System.Windows;
using System.ComponentModel;

using FREngine;

using SharedTools;

namespace Classification
{
    internal class LoadModelOperation : IBackgroundOperation
    {
        private string fileName;
        private ILongOperationCallback callback;

        public LoadModelOperation(string _fileName)
        {
            fileName = _fileName;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public void Run(ILongOperationCallback _callback)
        {
            // Stored before starting because OnCompleted reads it; with a null callback the result
            // goes unreported.
            callback = _callback;
            BackgroundProcessor.Processor.PerformOperation(this, fileName);
        }

        public void Cancel()
        {
        }

        public void Process(object sender, DoWorkEventArgs e)
        {
            string fileName = (string)e.Argument;

            SharedTools.EngineHolder h = SharedTools.EngineHolder.Holder;

            IClassificationEngine engine = h.ClassificationEngine;
            // A load failure throws here, leaves the model unset, and arrives in OnCompleted as
            // e.Error.
            h.Model = engine.CreateModelFromFile(fileName);
        }

        public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SharedTools.FloatingPointHelper.Reset();

            if (callback != null)
            {
                string error_message = e.Error != null ? e.Error.Message : "";
                callback.OnFinished(e.Error == null, error_message);
            }
        }
    }
}
