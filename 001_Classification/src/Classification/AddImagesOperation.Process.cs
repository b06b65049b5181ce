/*
 * The background half of AddImagesOperation: each image file is opened, preprocessed with the
 * trainer's parameters, recognized when the trainer has recognizer parameters, and added to the
 * category as a classification object whose description is the file's path (the path is what the
 * wizard lists and deletes by).
 */
using System.ComponentModel;
using FREngine;
using SharedTools;

namespace Classification {
    partial class AddImagesOperation {
        public void Process(object sender, DoWorkEventArgs e) {
            curWorker = sender as BackgroundWorker;
            AddImagesOperationData data = (AddImagesOperationData)e.Argument;
            Trainer trainer = data.ClassificationTrainer;
            EngineHolder engineHolder = EngineHolder.Holder;
            ICategories categories = trainer.TrainingData.Categories;
            IClassificationObjects objects = categories[categories.Find(data.CategoryName)].Objects;

            for (int i = 0; i < data.ImageFiles.Length; i++) {
                if (curWorker.CancellationPending) {
                    e.Cancel = true;
                    return;
                }
                curImageIndex = i;
                string imageFile = data.ImageFiles[i];
                FRDocument document = engineHolder.Engine.CreateFRDocument();
                try {
                    document.OnProgress += document_RecognitionOnProgress;
                    document.AddImageFile(imageFile);
                    document.Preprocess(trainer.PreprocessParams, null, trainer.RecParams);
                    if (trainer.RecParams != null) {
                        document.Recognize();
                    }
                    IClassificationObject classificationObject = engineHolder.ClassificationEngine.CreateObjectFromDocument(document);
                    classificationObject.Description = imageFile;
                    objects.Add(classificationObject);
                } finally {
                    document.Close();
                }
                curWorker.ReportProgress(i + 1);
            }
        }
    }
}
