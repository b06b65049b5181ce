/*
 * Tests for CompareOperation, which compares a reference and a user document image and reports
 * through an ICompareCallback. The test class is that callback itself: each callback call is
 * appended to _calls as a short string and the final result is kept in _result, so a test checks
 * the order of calls and then works with the result. Compare runs the operation on the test thread
 * with a given or newly made BackgroundWorker. The first test exports the result as XML and as
 * DOCX and reads the change markers back; the second checks that the finish callback comes even
 * after a failure or a cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using FREngine;
using SharedTools;
using Xunit;

namespace DocumentComparison.Tests
{
    public class DocumentComparisonTests : IDisposable, ICompareCallback
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "comparison-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Records "started", each percentage as "N%", and "finished", in the order the operation
        /// calls them.
        /// </summary>
        private readonly List<string> _calls = new List<string>();
        /// <summary>
        /// Stays null until OnCompareFinished is called, and is set to whatever result that call
        /// passes, null included.
        /// </summary>
        private IComparisonResult _result;

        public DocumentComparisonTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        void ICompareCallback.OnCompareStarted() { _calls.Add("started"); }
        void ICompareCallback.SetPercentage(int percentage) { _calls.Add(percentage + "%"); }
        /// <summary>
        /// Stage names are ignored, so they never show up in _calls.
        /// </summary>
        void ICompareCallback.UpdateStage(string stageName) { }
        void ICompareCallback.OnCompareFinished(IComparisonResult comparisonResult) { _calls.Add("finished"); _result = comparisonResult; }

        // The engine that tests get behind the licence check: the programs' own start is refused.
        private static void UseTestEngine()
        {
            EngineHolder holder = EngineHolder.Holder;
            FieldInfo engineField = typeof(EngineHolder).GetField("engine", BindingFlags.NonPublic | BindingFlags.Instance);
            if (engineField.GetValue(holder) != null)
            {
                return;
            }
            Assert.Equal(unchecked((int) 0x80040112), Assert.ThrowsAny<COMException>(() => holder.Engine).HResult); // not licensed
            engineField.SetValue(holder, FREngine.Tests.StandInEngine.Create());
        }

        private string Image(string name, string text)
        {
            string path = Path.Combine(_folder, name + ".png");
            using (var bitmap = new Bitmap(1400, 160))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 36))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 20, 40);
                // Unlike the classification tests, no resolution is set before saving.
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private ComparatorOptions Options(string reference, string user)
        {
            var options = new ComparatorOptions { ReferenceDocumentPath = reference, UserDocumentPath = user };
            // English is the only language added to the comparison options.
            options.AddLanguage("English");
            return options;
        }

        private void Compare(ComparatorOptions options, BackgroundWorker worker = null)
        {
            // The default worker can report progress and be cancelled; the cancel test passes its
            // own worker instead.
            worker = worker ?? new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            new CompareOperation(this, options).Process(worker, new DoWorkEventArgs(null));
        }

        [Fact]
        public void ComparesTwoDocumentsThatDifferByOneWordAndExportsTheChange()
        {
            UseTestEngine();
            ComparatorOptions options = Options(Image("reference", "The quick brown fox jumps"), Image("user", "The quick brown cat jumps"));
            options.EnhanceLocalContrast = true;
            Compare(options);
            // Progress arrives in three steps between the start and finish calls.
            Assert.Equal(new List<string> { "started", "40%", "80%", "100%", "finished" }, _calls);

            // ExportFormat is read after the extension is set, so each export below takes its
            // format from the extension just chosen.
            options.ExportResultFileExtension = ".xml";
            string xml = Path.Combine(_folder, "result.xml");
            _result.Export(xml, options.ExportFormat, null);
            string changes = File.ReadAllText(xml);
            // Both the removed and the added word are marked as changes, while a word common to
            // both documents is not.
            Assert.Contains(">fox</Change>", changes);
            Assert.Contains(">cat</Change>", changes);
            Assert.DoesNotContain(">quick</Change>", changes);

            options.ExportResultFileExtension = ".docx";
            string docx = Path.Combine(_folder, "result.docx");
            _result.Export(docx, options.ExportFormat, null);
            // A DOCX file is a ZIP archive whose body is the entry word/document.xml.
            using (ZipArchive archive = ZipFile.OpenRead(docx))
            using (var reader = new StreamReader(archive.GetEntry("word/document.xml").Open()))
            {
                string document = reader.ReadToEnd();
                // The removed word appears as deleted text.
                Assert.Contains("<w:delText xml:space=\"preserve\">fox", document);
                // The added word is a run that comes right after an element whose last attribute
                // value is "Comparison".
                Assert.Contains("\"Comparison\"><w:r><w:t xml:space=\"preserve\">cat", document);
            }
        }

        [Fact]
        public void ComparisonReportsItsFinishAfterAnErrorAndAfterACancel()
        {
            UseTestEngine();
            // The reference file does not exist, so the comparison throws.
            Assert.ThrowsAny<Exception>(() => Compare(Options(Path.Combine(_folder, "missing.png"), Image("user", "Text"))));
            // Even after the failure, started and finished are both reported, with no percentages
            // in between.
            Assert.Equal(new List<string> { "started", "finished" }, _calls);
            // The finish call after the failure passed a null result.
            Assert.Null(_result);

            _calls.Clear();
            // Without WorkerSupportsCancellation the CancelAsync call would throw; this worker
            // cannot report progress.
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.CancelAsync();
            Exception cancelled = Assert.ThrowsAny<Exception>(() => Compare(Options(Image("a", "Text"), Image("b", "Text")), worker));
            // A cancel requested before the start ends the operation with an exception carrying
            // this message.
            Assert.Equal("Comparison was cancelled", cancelled.Message);
            Assert.Equal(new List<string> { "started", "finished" }, _calls);
        }
    }
}
