using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FREngine;
using System.ComponentModel;
using System.IO;
using SharedTools;

namespace Classification
{
    /// <summary>
    /// Class that performs classification.
    /// </summary>
    public partial class Classifier : IBackgroundOperation
    {
        /// <summary>
        /// The options used in classification.
        /// </summary>
        public ClassificationOptions Options = new ClassificationOptions();

        /// <summary>
        /// Object to obtain information from OCR params. Required for classification.
        /// </summary>
        private FREngine.RecognizerParams recognizerParams;

        /// <summary>
        /// Object to obtain information from preprocessing params. Required for classification.
        /// </summary>
        private FREngine.PagePreprocessingParams preprocessParams;

        /// <summary>
        /// Index of current processed image.
        /// </summary>
        private int curImageIndex = -1;
        
        /// <summary>
        /// File types, supported by Text Classifier.
        /// </summary>
        private string[] supportedFileTypes = { ".tif", ".png", ".jpg", ".bmp", ".dcx", ".pcx", ".png", ".jp2", ".jpc", ".jpeg",
                                           ".jfif", ".pdf", ".tiff", ".gif", ".djvu", ".djv", ".jb2", ".wdp", 
                                           ".docx", ".doc", ".rtf", ".html", ".txt", ".odt",".xls", ".xlsx", ".ods", 
                                           ".ppt", ".pptx", ".odp"};

        /// <summary>
        /// Callback to the Application.
        /// </summary>
        private IClassifierCallback classifierCallback;
        /// <summary>
        /// Callback to the Application.
        /// </summary>
        private ILongOperationCallback callback;

        /// <summary>
        /// Background worker, that performs classification.
        /// </summary>
        private BackgroundWorker curWorker;

        public Classifier(IClassifierCallback _callback)
        {
            classifierCallback = _callback;
        }

        /// <summary>
        /// Starts classification process in a background thread.
        /// </summary>
        public void Run(ILongOperationCallback _callback)
        {
            callback = _callback;
            List<string> files = getFilesList();
            if (callback != null)
            {
                callback.OnInitMaxValue(files.Count);
            }
            BackgroundProcessor.Processor.PerformOperation(this, files);
        }

        /// <summary>
        /// Cancels current classification process
        /// </summary>
        public void Cancel()
        {
            BackgroundProcessor.Processor.CancelOperation();
        }

        /// <summary>
        /// Progress changed handler of background worker
        /// </summary>
        public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (callback != null)
            {
                callback.OnProgress(e.ProgressPercentage);
            }
            if ((e.ProgressPercentage > 0) && (classifierCallback != null))
            {
                classifierCallback.OnProcessedImage(e.UserState as ClassifiedImage);
            }
        }

        /// <summary>
        /// Works done handler of background worker
        /// </summary>
        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            curWorker = null;
            curImageIndex = -1;
            if (callback != null)
            {
                string message = e.Error != null ? e.Error.Message : "";
                callback.OnFinished(e.Error == null, message);
            }
        }

        void document_RecognitionOnProgress(FRDocument sender, int Percentage, ref bool cancel)
        {
            curWorker.ReportProgress(curImageIndex);
            cancel = curWorker.CancellationPending;
        }

        private List<string> getFilesList()
        {
            string[] files = Directory.GetFiles(Options.ImagesFolder);
            Array.Sort(files);
            List<string> result = new List<string>();
            foreach (string file in files)
            {
                string extension = Path.GetExtension(file).ToLower();
                if (supportedFileTypes.Contains(extension))
                {
                    result.Add(file);
                }
            }
            return result;
        }

        private void updateRecognizerParams(EngineHolder engineHolder)
        {
            if (recognizerParams == null)
            {
                recognizerParams = engineHolder.Engine.CreateRecognizerParams();
            }
            StringBuilder sb = new StringBuilder();
            IStringsCollection languages = engineHolder.Model.Languages;
            foreach (string language in languages)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(language);
            }
            recognizerParams.SetPredefinedTextLanguage(sb.ToString());
        }

        private PagePreprocessingParams getPreprocessParams(EngineHolder engineHolder)
        {
            if (preprocessParams == null)
            {
                preprocessParams = engineHolder.Engine.CreatePagePreprocessingParams();
            }
            preprocessParams.CorrectOrientationMode = Options.CorrectOrientation ? CorrectOrientationModeEnum.COM_Auto : CorrectOrientationModeEnum.COM_No;
            return preprocessParams;
        }
    }
}
