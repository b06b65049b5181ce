/*
 * Tests for the classification Trainer and Classifier: each test renders text into PNG files in
 * its own temporary folder, files them under categories, and then trains, saves and reloads a
 * model, classifies new images, or saves and reloads the training data. Each test first calls
 * UseTestEngine, which puts an engine into the process-wide EngineHolder; later code reaches that
 * engine through EngineHolder.Holder. Every operation runs on the test thread: Process is called
 * directly with a new BackgroundWorker and DoWorkEventArgs, and RunWorkerAsync is never used.
 * Private members of EngineHolder and Classifier are reached by reflection, so renaming them
 * breaks these tests at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using FREngine;
using SharedTools;
using Xunit;

namespace Classification.Tests
{
    public class ClassificationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own folder; the
        /// "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "classification-" + Guid.NewGuid().ToString("N"));

        public ClassificationTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Deletes recursively, including the images, model and data files that a test wrote.
            Directory.Delete(_folder, true);
        }

        // The engine that tests get behind the licence check: the programs' own start is refused.
        private static void UseTestEngine()
        {
            EngineHolder holder = EngineHolder.Holder;
            // The field is found by its name as a string; if it is renamed, GetField returns null
            // and the next line throws NullReferenceException.
            FieldInfo engineField = typeof(EngineHolder).GetField("engine", BindingFlags.NonPublic | BindingFlags.Instance);
            // The holder is shared by the whole test process, so only the first test to get here
            // checks the refusal; later tests reuse the engine stored by that test.
            if (engineField.GetValue(holder) != null)
            {
                return;
            }
            // Assert.ThrowsAny returns the caught exception; the HRESULT is above int.MaxValue, so
            // it needs an unchecked cast to compare with the signed HResult.
            Assert.Equal(unchecked((int) 0x80040112), Assert.ThrowsAny<COMException>(() => holder.Engine).HResult); // not licensed
            // Stores the engine from StandInEngine.Create directly in the private field, so the
            // holder's Engine getter returns it from now on.
            engineField.SetValue(holder, FREngine.Tests.StandInEngine.Create());
        }

        private string Image(string name, string text)
        {
            string path = Path.Combine(_folder, name + ".png");
            // Draws one line of black 36-point sans-serif text at (20, 40) on a white 1400 by 160
            // bitmap and saves it as PNG under the given name.
            using (var bitmap = new Bitmap(1400, 160))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 36))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 20, 40);
                // Writes 300 dpi into the saved file's metadata; the pixel size stays 1400 by 160.
                bitmap.SetResolution(300, 300);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private static BackgroundWorker Worker()
        {
            // Both flags are needed: BackgroundWorker.ReportProgress throws
            // InvalidOperationException when WorkerReportsProgress is false, and CancelAsync does
            // the same when WorkerSupportsCancellation is false.
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        private static void AddImages(Trainer trainer, string category, params string[] files)
        {
            // The same data object is given to the operation and passed as the DoWorkEventArgs
            // argument, which is how a worker's DoWork handler would receive it.
            var data = new AddImagesOperationData(trainer, files, category);
            new AddImagesOperation(data).Process(Worker(), new DoWorkEventArgs(data));
        }

        // Classifier.Process can't run under Mono (a ClassifiedImage holds a WPF image), so one
        // document is classified as Process does it, with the worker the progress handler reports to.
        private string Classify(string file)
        {
            var classifier = new Classifier(null);
            typeof(Classifier).GetField("curWorker", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(classifier, Worker());
            MethodInfo classify = typeof(Classifier).GetMethod("classifyDocument", BindingFlags.NonPublic | BindingFlags.Instance);
            // Exceptions thrown inside classifyDocument arrive wrapped in
            // TargetInvocationException; the result is null when the document fits no category
            // (see the weather image below).
            return (string)classify.Invoke(classifier, new object[] { EngineHolder.Holder, file });
        }

        [Fact]
        public void TrainsOnTwoCategoriesSavesAndLoadsTheModelAndClassifiesANewImage()
        {
            UseTestEngine();
            var trainer = new Trainer();
            trainer.UpdateProcessingParams();
            trainer.AddCategory("Invoices");
            trainer.AddCategory("Recipes");
            string[] invoices = { Image("invoice1", "Invoice total amount due"), Image("invoice2", "Invoice payment amount tax") };
            AddImages(trainer, "Invoices", invoices);
            AddImages(trainer, "Recipes", Image("recipe1", "Recipe flour sugar butter"), Image("recipe2", "Recipe oven eggs sugar"));
            // The files come back in the order they were added.
            Assert.Equal(invoices, trainer.GetImageFilesForCategory("Invoices"));

            // Two folds over four images, two per category, for the training's validation.
            trainer.TrainingOptions.FoldsCount = 2;
            trainer.Process(Worker(), new DoWorkEventArgs(null));
            ITrainingResult result = trainer.GetTrainingResults()[0];
            Assert.Equal(1.0, result.ValidationResult.Accuracy);
            // The diagonal cells count correct answers; their sum of 4 means every one of the four
            // images landed in its own category.
            Assert.Equal(4, result.ValidationResult.ConfusionMatrix[0, 0] + result.ValidationResult.ConfusionMatrix[1, 1]);

            string modelFile = Path.Combine(_folder, "model.bin");
            result.Model.SaveToFile(modelFile);
            // Loading the saved file replaces EngineHolder.Holder.Model, which the label check and
            // Classify then use.
            new LoadModelOperation(modelFile).Process(Worker(), new DoWorkEventArgs(modelFile));
            Assert.Equal(new List<string> { "Invoices", "Recipes" }, new List<string> { EngineHolder.Holder.Model.CategoryLabels[0], EngineHolder.Holder.Model.CategoryLabels[1] });

            Assert.Equal("Invoices", Classify(Image("new", "Amount due on this invoice")));
            // Text sharing no words with either category gives null instead of a forced best
            // guess.
            Assert.Null(Classify(Image("unknown", "Weather forecast")));
        }

        [Fact]
        public void AddingImagesReportsRecognitionProgressAndACancelStopsTheWork()
        {
            UseTestEngine();
            var trainer = new Trainer();
            trainer.UpdateProcessingParams();
            trainer.AddCategory("Invoices");
            string[] invoices = { Image("invoice1", "Invoice total"), Image("invoice2", "Invoice tax") };
            var data = new AddImagesOperationData(trainer, invoices, "Invoices");
            BackgroundWorker worker = Worker();
            var reports = new List<int>();
            // Each report is recorded and then asks for cancellation, so the operation sees
            // CancellationPending after its first report.
            worker.ProgressChanged += (sender, e) => { reports.Add(e.ProgressPercentage); worker.CancelAsync(); };
            var work = new DoWorkEventArgs(data);

            new AddImagesOperation(data).Process(worker, work);

            // 0: the recognition progress handler's report during the first image, then the image itself
            Assert.Equal(new List<int> { 0, 1 }, reports);
            // The operation records that it stopped on request by setting Cancel on the
            // DoWorkEventArgs it was given.
            Assert.True(work.Cancel);
            // Only the image finished before the cancel stays in the category.
            Assert.Equal(new List<string> { invoices[0] }, trainer.GetImageFilesForCategory("Invoices"));
        }

        [Fact]
        public void TrainingWithOneCategoryFailsAndLeavesNoResults()
        {
            UseTestEngine();
            var trainer = new Trainer();
            trainer.UpdateProcessingParams();
            trainer.AddCategory("Invoices");
            AddImages(trainer, "Invoices", Image("only", "Invoice total"));

            // Training needs at least two categories; after the failure GetTrainingResults still
            // returns null rather than an empty list.
            Assert.ThrowsAny<Exception>(() => trainer.Process(Worker(), new DoWorkEventArgs(null)));
            Assert.Null(trainer.GetTrainingResults());
        }

        [Fact]
        public void SavedTrainingDataLoadsBackWithItsCategoriesAndImages()
        {
            UseTestEngine();
            var trainer = new Trainer();
            trainer.UpdateProcessingParams();
            trainer.AddCategory("Invoices");
            trainer.AddCategory("Recipes");
            string invoice = Image("invoice", "Invoice total");
            AddImages(trainer, "Invoices", invoice);
            string file = Path.Combine(_folder, "data.txt");
            trainer.SaveData(file);

            // The loaded trainer is not given UpdateProcessingParams; loading and deleting work
            // without it.
            var loaded = new Trainer();
            loaded.LoadData(file);
            Assert.Equal(new List<string> { "Invoices", "Recipes" }, loaded.GetAllCategories());
            Assert.Equal(new List<string> { invoice }, loaded.GetImageFilesForCategory("Invoices"));
            // Removing the only file leaves the category in place with an empty file list.
            loaded.DeleteImagesFromCategory(new List<string> { invoice }, "Invoices");
            Assert.Empty(loaded.GetImageFilesForCategory("Invoices"));
        }
    }
}
