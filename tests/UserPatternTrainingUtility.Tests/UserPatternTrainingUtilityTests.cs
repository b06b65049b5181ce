using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FineReaderVisualComponents;
using UserPatternTrainingUtility;
using Xunit;

namespace UserPatternTrainingUtility.Tests
{
    /// <summary>
    /// The utility's jobs through its own form, run under Xvfb. The engine refuses to start without a
    /// licence, so the tests begin behind that check: the samples' engine holder already holds an
    /// engine from the stand-in's test entry point, as after a licensed start, and Load takes it.
    /// File dialogs and the settings dialog are answered by a timer that fills them in and presses
    /// their button. Mono's file dialog makes thumbnails of the images in the folder it lists on a
    /// thread that can deadlock with the dialog's closing, so the dialogs list the run's folder,
    /// which holds no image (the images lie in a folder below it). Windows Forms under Mono keeps to
    /// the first thread that used it, so every test runs on one UI thread. The settings are saved in
    /// a folder of the run, so each run starts from their defaults.
    /// </summary>
    public class UserPatternTrainingUtilityTests : IDisposable
    {
        private static readonly FieldInfo HolderEngine = typeof(SharedTools.EngineHolder).GetField("engine", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FREngine.IEngine engine = FREngine.Tests.StandInEngine.Create();
        private static readonly string folder = Path.Combine(Path.GetTempPath(), "upt-" + Guid.NewGuid().ToString("N"));
        private static readonly string images = Path.Combine(folder, "images");
        private static readonly ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(MainForm).Assembly
            .GetType("UserPatternTrainingUtility.Properties.Settings").GetProperty("Default").GetValue(null);
        private MainForm form;

        static UserPatternTrainingUtilityTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(folder, "settings"));
        }

        public UserPatternTrainingUtilityTests()
        {
            OnUiThread(ShowForm);
        }

        private void ShowForm()
        {
            Directory.CreateDirectory(images);
            HolderEngine.SetValue(SharedTools.EngineHolder.Holder, engine);
            form = new MainForm();
            Field<SaveFileDialog>("saveUserPatternDialog").InitialDirectory = folder;
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            OnUiThread(() =>
            {
                if (!form.IsDisposed) form.Close();
                form.Dispose();
            });
        }

        [Fact]
        public void Start_TheEngineRefusesTheRegistrysLicenceValues()
        {
            OnUiThread(() =>
            {
                HolderEngine.SetValue(SharedTools.EngineHolder.Holder, null);
                Assert.ThrowsAny<System.Runtime.InteropServices.COMException>(() => new Sample.EngineLoader());
            });
        }

        [Fact]
        public void OpenAndCloseDocuments_ShowsThePagesThenClearsTheViewers()
        {
            OnUiThread(OpenAndCloseDocuments);
        }

        private void OpenAndCloseDocuments()
        {
            string first = WriteImage("first.png", "HELLO");
            string second = WriteImage("second.png", "WORLD");

            OpenDocument(first);
            OpenDocument(second);

            Assert.Equal(2, MainForm.Synchronizer.Document.Pages.Count);
            Assert.Equal(0, MainForm.Synchronizer.PageIndex);
            Assert.Equal(2, Control<ListBox>(Viewer<DocumentViewer>("documentViewer")).Items.Count);
            Assert.NotNull(Control<PictureBox>(Viewer<ImageViewer>("imageViewer")).Image);
            Assert.True(Field<Button>("recognizeButton").Enabled);
            Assert.False(Viewer<DocumentViewer>("documentViewer").Locked);

            Field<Button>("closeDocumentsButton").PerformClick();

            Assert.Null(form.Document);
            Assert.Null(MainForm.Synchronizer.Document);
            Assert.Empty(Control<ListBox>(Viewer<DocumentViewer>("documentViewer")).Items);
            Assert.False(Field<Button>("recognizeButton").Enabled);
            Assert.True(Viewer<DocumentViewer>("documentViewer").Locked);
        }

        [Fact]
        public void TrainPatterns_WritesThePatternFile_ThenApplyingThemChangesTheText()
        {
            OnUiThread(TrainThenApplyPatterns);
        }

        private void TrainThenApplyPatterns()
        {
            string patterns = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".ptn");
            OpenDocument(WriteImage("hello.png", "HELLO"));

            // Train: the save dialog names the new pattern file, and reading the pages fills it.
            Assert.True(Field<RadioButton>("trainNewPatternsButton").Checked);
            AnswerDialog(Field<SaveFileDialog>("saveUserPatternDialog"), patterns);
            Field<Button>("recognizeButton").PerformClick();

            Assert.Equal("HELLO", EditorText().Trim());
            string[] trained = File.ReadAllLines(patterns);
            Assert.Contains(trained, line => line.StartsWith("L "));

            // Teach the pattern of L to read as X, then apply the pattern file without the built-in patterns.
            File.WriteAllLines(patterns, trained.Select(line => line.StartsWith("L ") ? "X " + line.Substring(2) : line));
            Field<RadioButton>("applyUserPatternButton").Checked = true;
            AnswerDialog(Field<OpenFileDialog>("openDocumentsDialog"), patterns);
            Field<Button>("selectPatternSourceFileDialogButton").PerformClick();
            Field<Button>("recognizeButton").PerformClick();

            Assert.Equal("HEXXO", EditorText().Trim());
        }

        [Fact]
        public void ChangeRecognitionSettings_LoadsThePredefinedProfileThenTheUserProfileFile()
        {
            OnUiThread(ChangeRecognitionSettings);
        }

        private void ChangeRecognitionSettings()
        {
            string profile = Path.Combine(folder, "profile.ini");
            string patterns = Path.Combine(folder, "profile.ptn");
            File.WriteAllLines(profile, new[] { "[RecognizerParams]", "UseBuiltInPatterns=false", "UserPatternsFile=" + patterns });
            OpenDocument(WriteImage("page.png", "PAGE"));
            FREngine.DocumentProcessingParams before = MainForm.Synchronizer.ProcessingParams;
            try
            {
                Answer(() => form.OwnedForms.OfType<ChangeProfileForm>().FirstOrDefault(), window =>
                {
                    ((TextBox)Value(window, "predefinedProfileTextBox")).Text = "TextExtraction_Accuracy";
                    ((CheckBox)Value(window, "useUserProfileFileCheckBox")).Checked = true;
                    ((TextBox)Value(window, "profileLocationTextBox")).Text = profile;
                    ((Button)window.AcceptButton).PerformClick();
                });
                LinkLabel link = Field<LinkLabel>("changeProfileLink");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

                FREngine.RecognizerParams recognizer = MainForm.Synchronizer.ProcessingParams.PageProcessingParams.RecognizerParams;
                Assert.NotSame(before, MainForm.Synchronizer.ProcessingParams);
                Assert.False(recognizer.UseBuiltInPatterns);
                Assert.Equal(patterns, recognizer.UserPatternsFile);
                Assert.Equal("TextExtraction_Accuracy", settings["PredefinedProfile"]);
            }
            finally
            {
                settings.Reload();
            }
        }

        [Fact]
        public void Exit_SavesTheSettingsAndUnloadsTheEngine()
        {
            OnUiThread(() =>
            {
                OpenDocument(WriteImage("exit.png", "EXIT"));

                // The window closes, then the application's exit runs the handler that Load hooked.
                form.Close();
                Delegate exit = (Delegate)typeof(Application).GetField("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                exit.GetInvocationList().Single(handler => handler.Target == form).DynamicInvoke(null, EventArgs.Empty);

                Assert.Null(MainForm.Synchronizer);
                Assert.Null(form.EngineLoader);
                Assert.Null(HolderEngine.GetValue(SharedTools.EngineHolder.Holder));
                // The next start reads the saved folder, and the defaults of the settings left unchanged.
                settings.Reload();
                Assert.Equal(images, settings["ImagesFolder"]);
                Assert.Equal("Default", settings["PredefinedProfile"]);
                Assert.Equal(false, settings["UseUserProfileFile"]);
            });
        }

        private static readonly BlockingCollection<Action> uiWork = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        private static void OnUiThread(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try { action(); }
                    catch (Exception exception) { error = exception; }
                    finally { done.Set(); }
                });
                // A window that no test answers (such as an error box) would wait for ever.
                if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("The UI thread is held, by a window left open?");
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        private string WriteImage(string name, string text)
        {
            string path = Path.Combine(images, name);
            using (Bitmap bitmap = new Bitmap(600, 160))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font("DejaVu Sans", 48))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 30, 30);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private void OpenDocument(string path)
        {
            // The dialog opens in the saved images folder: here the folder without images.
            settings["ImagesFolder"] = folder;
            AnswerDialog(Field<OpenFileDialog>("openDocumentsDialog"), path);
            Field<Button>("openDocumentsButton").PerformClick();
        }

        private string EditorText()
        {
            return Control<TextBox>(Viewer<TextEditor>("textEditor")).Text;
        }

        /// <summary>
        /// Fills in the next showing of a file dialog and presses its open or save button. The file
        /// chosen last is cleared first, since the dialog would open in its folder.
        /// </summary>
        private static void AnswerDialog(FileDialog dialog, string fileName)
        {
            dialog.FileName = "";
            Answer(() => (Form)Value(dialog, "form"), window =>
            {
                ((ComboBox)Value(dialog, "fileNameComboBox")).Text = fileName;
                ((Button)Value(dialog, "openSaveButton")).PerformClick();
            });
        }

        /// <summary>
        /// Runs answer on the next showing of a modal window, from a timer that the window's loop runs.
        /// </summary>
        private static void Answer(Func<Form> find, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form window = find();
                if (window == null || !window.Visible) return;
                timer.Dispose();
                answer(window);
            };
            timer.Start();
        }

        private T Field<T>(string name)
        {
            return (T)Value(form, name);
        }

        private T Viewer<T>(string name)
        {
            return (T)Field<AxFineReaderVisualComponents.AxViewer>(name).GetOcx();
        }

        private static T Control<T>(Control viewer) where T : Control
        {
            return viewer.Controls.OfType<T>().Single();
        }

        private static object Value(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null) return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
