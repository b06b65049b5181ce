using System;
using System.Collections.Generic;
using System.Linq;
using FREngine;
using System.ComponentModel;
using SharedTools;

namespace Classification
{
    /// <summary>
    /// Class that performs classifier training.
    /// </summary>
    class Trainer : IBackgroundOperation
    {
        /// <summary>
        /// The options used while recognizing.
        /// </summary>
        public ProcessingOptions ProcessingOptions = new ProcessingOptions();
        /// <summary>
        /// The options used while training.
        /// </summary>
        public TrainingOptions TrainingOptions = new TrainingOptions();

        private EngineHolder engineHolder;

        /// <summary>
        /// The data used dor classifier training.
        /// </summary>
        private ITrainingData trainingData;

        /// <summary>
        /// The classifier trainer.
        /// </summary>
        private FREngine.ITrainer trainer;

        /// <summary>
        /// Training results.
        /// </summary>
        private ITrainingResults trainingResults;
        /// <summary>
        /// Object to obtain information from OCR params. Required for training.
        /// </summary>
        private RecognizerParams recognizerParams;
        /// <summary>
        /// Object to obtain information from preprocessing params. Required for training.
        /// </summary>
        private PagePreprocessingParams preprocessParams;

        /// <summary>
        /// Callback to the application.
        /// </summary>
        private ILongOperationCallback callback;

        /// <summary>
        /// Background worker that performs training.
        /// </summary>
        private BackgroundWorker curWorker;

        public Trainer()
        {
            engineHolder = EngineHolder.Holder;
        }

        /// <summary>
        /// Trains classifier with given training data.
        /// </summary>
        public void Train()
        {
            // set up training params
            this.getTrainer().TrainingParams.ClassifierType = (int)this.TrainingOptions.ClassifierType;
            this.getTrainer().TrainingParams.TrainingMode = this.TrainingOptions.TrainingMode;
            // set up validation params
            this.getTrainer().ValidationParams.ShouldPerformValidation = this.TrainingOptions.AllowCrossValidation;
            this.getTrainer().ValidationParams.FoldsCount = this.TrainingOptions.FoldsCount;
            
            curWorker.ReportProgress(5);
            // start model creation over the entire data
            this.trainingResults = getTrainer().TrainModel(TrainingData);
        }

        /// <summary>
        /// Gets the result of training.
        /// </summary>
        /// <returns>The training results.</returns>
        public ITrainingResults GetTrainingResults()
        {
            return trainingResults;
        }

        /// <summary>
        /// Gets the list of languages supported by the Engine.
        /// </summary>
        public IPredefinedLanguages AvailableLanguages
        {
            get
            {
                return engineHolder.Engine.PredefinedLanguages;
            }
        }
        
        /// <summary>
        /// Updates recognizer and preprocessing params according to the options.
        /// </summary>
        public void UpdateProcessingParams()
        {
            if (preprocessParams == null)
            {
                preprocessParams = engineHolder.Engine.CreatePagePreprocessingParams();
            }
            this.preprocessParams.CorrectOrientationMode = this.ProcessingOptions.CorrectOrientation ? CorrectOrientationModeEnum.COM_Auto : CorrectOrientationModeEnum.COM_No;

            if (!this.ProcessingOptions.NeedRecognition)
            {
                recognizerParams = null;
                return;
            }

            if (recognizerParams == null)
            {
                recognizerParams = engineHolder.Engine.CreateRecognizerParams();
            }
            this.recognizerParams.SetPredefinedTextLanguage(this.ProcessingOptions.Languages);
        }

        /// <summary>
        /// Saves training data to a file.
        /// </summary>
        /// <param name="fileName">The name of the file to save data.</param>
        public void SaveData(string fileName)
        {
            this.TrainingData.SaveToFile(fileName);
        }

        /// <summary>
        /// Loads training data from a file.
        /// </summary>
        /// <param name="fileName">The name of the file to read data from.</param>
        public void LoadData(string fileName)
        {
            this.TrainingData.LoadFromFile(fileName);
        }

        /// <summary>
        /// Obtains the list of the names of all categories.
        /// </summary>
        public List<string> GetAllCategories()
        {
            List<string> categories = new List<string>();
            ICategories cats = this.TrainingData.Categories;
            foreach (ICategory category in cats)
            {
                categories.Add(category.Label);
            }
            return categories;
        }

        /// <summary>
        /// Adds category with specified name to the training data object.
        /// </summary>
        public void AddCategory(string name)
        {
            this.TrainingData.Categories.AddNew(name);
        }

        /// <summary>
        /// Deletes category with specified name from the training data object.
        /// </summary>
        public void DeleteCategory(string name)
        {
            int i = this.TrainingData.Categories.Find(name);
            this.TrainingData.Categories.DeleteAt(i);
        }

        public void DeleteImagesFromCategory(List<string> imageFiles, string categoryName)
        {
            int i = this.TrainingData.Categories.Find(categoryName);
            IClassificationObjects objects = this.TrainingData.Categories[i].Objects;
            foreach (string imageFile in imageFiles)
            {
                int j = objects.Find(imageFile);
                objects.DeleteAt(j);
            }
        }

        /// <summary>
        /// Obtains the list of paths to image files in the category with specified name.
        /// </summary>
        public List<string> GetImageFilesForCategory(string categoryName)
        {
            List<string> imageFilesForCategory = new List<string>();
            int i = this.TrainingData.Categories.Find(categoryName);
            IClassificationObjects objects = this.TrainingData.Categories[i].Objects;
            foreach (IClassificationObject obj in objects)
            {
                imageFilesForCategory.Add(obj.Description);
            }
            return imageFilesForCategory;
        }

        /// <summary>
        /// Training data, that stores information about categories ans their contents.
        /// </summary>
        public ITrainingData TrainingData
        {
            get
            {
                // if training data is null, so we need to create it
                if (trainingData == null)
                {
                    trainingData = engineHolder.ClassificationEngine.CreateTrainingData();
                }
                return trainingData;
            }
        }

        /// <summary>
        /// Indicates whether training data object is initialized.
        /// </summary>
        public bool HasTrainingData
        {
            get { return (trainingData != null); }
        }

        /// <summary>
        /// Params of Recognizer engine component. If NeedRecognition is set to false, this field is null.
        /// </summary>
        public FREngine.RecognizerParams RecParams
        {
            get { return recognizerParams; }
        }

        /// <summary>
        /// Params of preprocessing component.
        /// </summary>
        public FREngine.PagePreprocessingParams PreprocessParams
        {
            get { return preprocessParams; }
        }

        /// <summary>
        /// Gets the trainer object.
        /// </summary>
        private ITrainer getTrainer()
        {
            // if trainer is null, so we need to create it
            if (trainer == null)
            {
                trainer = engineHolder.ClassificationEngine.CreateTrainer();
            }
            return trainer;
        }
        
        /// <summary>
        /// Starts training process in a background thread.
        /// </summary>
        public void Run(ILongOperationCallback _callback)
        {
            callback = _callback;
            if (callback != null)
            {
                callback.OnInitMaxValue(100);
            }
            BackgroundProcessor.Processor.PerformOperation(this, null);
        }

        /// <summary>
        /// Cancels current training process
        /// </summary>
        public void Cancel()
        {
            BackgroundProcessor.Processor.CancelOperation();
        }

        /// <summary>
        /// Process function of background worker
        /// </summary>
        public void Process(object sender, DoWorkEventArgs e)
        {
            curWorker = sender as BackgroundWorker;

            curWorker.ReportProgress(0);
            Train();
            curWorker.ReportProgress(100);

            curWorker = null;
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
        }

        /// <summary>
        /// Works done handler of background worker
        /// </summary>
        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            curWorker = null;
            if (callback != null)
            {
                string message = e.Error != null ? e.Error.Message : "";
                callback.OnFinished(e.Error == null, message);
            }
        }
    }
}
