/*
 * The background half of CompareOperation: both documents are opened and processed in the chosen
 * languages, then compared by the engine's comparator. Whatever happens (result, error or cancel),
 * the comparator is told that the comparison finished, so the progress window closes; an error or
 * a cancel reaches OnCompleted.
 */
using System.ComponentModel;
using FREngine;
using SharedTools;

namespace DocumentComparison
{
    partial class CompareOperation
    {
        // Compare the documents in background
        public void Process(object sender, DoWorkEventArgs e)
        {
            curWorker = sender as BackgroundWorker;
            IComparisonResult result = null;
            try
            {
                compareCallback.OnCompareStarted();
                IEngine engine = EngineHolder.Holder.Engine;

                DocumentProcessingParams processingParams = engine.CreateDocumentProcessingParams();
                PageProcessingParams pageProcessingParams = processingParams.PageProcessingParams;
                pageProcessingParams.RecognizerParams.SetPredefinedTextLanguage(makeCompoundLanguageName(comparatorOptions.GetLanguages()));
                pageProcessingParams.ProhibitColorObjectsAtProcessing = comparatorOptions.ProhibitColorObjectsAtProcessing;

                compareCallback.UpdateStage("Processing reference document");
                FRDocument referenceDocument = processDocument(engine, comparatorOptions.ReferenceDocumentPath, processingParams, e);
                compareCallback.SetPercentage(40);

                compareCallback.UpdateStage("Processing user document");
                FRDocument userDocument = processDocument(engine, comparatorOptions.UserDocumentPath, processingParams, e);
                compareCallback.SetPercentage(80);

                compareCallback.UpdateStage("Comparing documents");
                result = engine.CreateComparator().CompareDocuments(referenceDocument, userDocument, null, null);
                checkCancel(e);
                compareCallback.SetPercentage(100);
            }
            finally
            {
                compareCallback.OnCompareFinished(result);
            }
        }

        // Open and process one document
        private FRDocument processDocument(IEngine engine, string path, DocumentProcessingParams processingParams, DoWorkEventArgs e)
        {
            checkCancel(e);
            FRDocument document = engine.CreateFRDocument();
            document.AddImageFile(path);
            if (comparatorOptions.EnhanceLocalContrast)
            {
                FRPages pages = document.Pages;
                for (int i = 0; i < pages.Count; i++)
                {
                    pages[i].ImageDocument.EnhanceLocalContrast();
                }
            }
            checkCancel(e);
            document.Process(processingParams);
            return document;
        }
    }
}
