/*
 * The background half of Classifier: each document file of the folder is opened, preprocessed,
 * recognized in the model's languages (when the model has any), turned into a classification
 * object and classified with the loaded model; the best category goes to the window as a
 * ClassifiedImage.
 */
using System.Collections.Generic;
using System.ComponentModel;
using FREngine;
using SharedTools;

namespace Classification
{
    public partial class Classifier
    {
        /// <summary>
        /// Process function of background worker
        /// </summary>
        public void Process(object sender, DoWorkEventArgs e)
        {
            curWorker = sender as BackgroundWorker;
            EngineHolder engineHolder = EngineHolder.Holder;
            List<string> files = (List<string>)e.Argument;
            for (int i = 0; i < files.Count; i++)
            {
                if (curWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                curImageIndex = i;
                string category = classifyDocument(engineHolder, files[i]);
                // index + 1: OnProgressChanged hands on only the images reported above zero
                curWorker.ReportProgress(i + 1, new ClassifiedImage(files[i], category ?? ClassifiedImage.UnknownClassName));
            }
        }

        /// <summary>
        /// Classifies one document file; null when the model finds no category for it.
        /// </summary>
        private string classifyDocument(EngineHolder engineHolder, string fileName)
        {
            bool needRecognition = engineHolder.Model.Languages.Count > 0;
            if (needRecognition)
            {
                updateRecognizerParams(engineHolder);
            }
            FRDocument document = engineHolder.Engine.CreateFRDocument();
            try
            {
                document.OnProgress += document_RecognitionOnProgress;
                document.AddImageFile(fileName);
                document.Preprocess(getPreprocessParams(engineHolder), null, needRecognition ? recognizerParams : null);
                if (needRecognition)
                {
                    document.Recognize();
                }
                IClassificationObject classificationObject = engineHolder.ClassificationEngine.CreateObjectFromDocument(document);
                IClassificationResults results = engineHolder.Model.Classify(classificationObject);
                return (results != null && results.Count > 0) ? results[0].CategoryLabel : null;
            }
            finally
            {
                document.Close();
            }
        }
    }
}
