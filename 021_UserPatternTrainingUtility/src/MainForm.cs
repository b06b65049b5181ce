/*
 * Hosts a desktop form that opens page images into one shared recognition document, shows them in
 * image, document and text viewers, and sets how character patterns are trained or applied before
 * each recognition run. A static Synchronizer links the viewers to the current Document and to one
 * set of processing params, which loadProfile rebuilds from the predefined and user profiles.
 * Recognition-request handlers call showUserPatternsDialog, which writes the pattern settings into
 * those params and returns whether the run may go on. Progress handlers pump window messages and
 * return the doCancel flag, so a Close click made during a long operation can stop it. Settings
 * are saved and the engine is disposed when the application exits.
 */
namespace UserPatternTrainingUtility
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.IO;
    using FineReaderVisualComponents;
    using FREngine;

    public partial class MainForm : System.Windows.Forms.Form
    {
        #region User interface
        /// <summary>
        /// Static and shared by every handler: holds the current Document, the page index and the
        /// processing params that every viewer uses.
        /// </summary>
        public static FineReaderVisualComponents.ComponentSynchronizer Synchronizer;
        /// <summary>
        /// Created lazily by openImage and set to null by closeDocumentsButton_Click, so each open
        /// after a close starts a new document.
        /// </summary>
        public FREngine.FRDocument Document;

        /// <summary>
        /// Kept in fields so MainForm_Closed can pass the same delegate instances back to the event
        /// remove accessors.
        /// </summary>
        DIImageViewerEvents_OnProgressEventHandler imageViewerProgressEventHandler;
        DIImageViewerEvents_OnReadBlocksEventHandler imageViewerRecognizeBlocksEventHandler;
        DIImageViewerEvents_OnReadPageEventHandler imageViewerRecognizePageEventHandler;

        DIDocumentViewerEvents_OnProgressEventHandler documentViewerProgressEventHandler;
        DIDocumentViewerEvents_OnReadPagesEventHandler documentViewerReadPagesEventHandler;
        public Sample.EngineLoader EngineLoader;

        #endregion

        #region Service data
        /// <summary>
        /// Set true before pages are added, and back to false if adding fails or the document is
        /// closed; read through HasOpenDocument.
        /// </summary>
        private bool hasOpenDocument = false;
        /// <summary>
        /// Mirrors the built-in patterns check box; it is copied into
        /// RecognizerParams.UseBuiltInPatterns each time showUserPatternsDialog runs.
        /// </summary>
        private bool applyBuiltInPatterns = false;
        /// <summary>
        /// Returned as the cancel result by both progress handlers; opening documents resets it to
        /// false, while closing documents or the window sets it to true.
        /// </summary>
        private bool doCancel = false;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception that escapes the message loop ends up here and is shown in an
            // ownerless box before the process exits.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Remove buttons from toolbar
        /// </summary>
        private void removeButtonsFromToolbar()
        {
            // Deletes from the last index down so the positions of the items still to be deleted
            // don't shift; with Count 3 it removes 2, then 1, then 0.
            for (int i = Synchronizer.TextEditor.Toolbar.Count - 1; i >= 0; --i)
            {
                Synchronizer.TextEditor.Toolbar.DeleteAt(i);
            }
        }

        /// <summary>
        /// Open specified documents
        /// </summary>
        /// <param name="fileNames">Names of files to open</param>
        private void openImage(string[] fileNames)
        {
            try
            {
                // Set before any work so that pages already being added count as an open document;
                // the catch sets it back to false.
                this.hasOpenDocument = true;
                // Create document
                if (Document == null)
                {
                    // Only the first open creates a document, so later opens append their pages to
                    // the same document and viewers.
                    Document = EngineLoader.Engine.CreateFRDocument();
                    Synchronizer.Document = Document;
                }
                // Ensure processing params have already been created
                if (null == Synchronizer.ProcessingParams)
                {
                    // Params are built only once here; afterwards they change only when
                    // changeProfileLink_LinkClicked reloads the profile.
                    this.loadProfile();
                }

                // Add pages to document
                for (int i = 0; i < fileNames.Length; ++i)
                    Document.AddImageFile(fileNames[i], null, null);
            }
            catch (Exception exception)
            {
                // Pages added before the failing file stay in Document; only the flag is reset.
                this.hasOpenDocument = false;
                showError(exception);
            }

        }

        /// <summary>
        /// Load engine
        /// </summary>
        public void LoadEngine()
        {
            // Creates the engine only once, so repeated calls keep the existing loader.
            if (EngineLoader == null)
            {
                EngineLoader = new Sample.EngineLoader();
                // Reading Handle creates the window handle if it doesn't exist yet, so the engine
                // always receives a real parent window.
                EngineLoader.Engine.ParentWindow = this.Handle.ToInt64();
                EngineLoader.Engine.ApplicationTitle = this.Text;
            }
        }

        /// <summary>
        /// Unload engine
        /// </summary>
        public void UnloadEngine()
        {
            // Setting the field to null after Dispose means a second call does nothing.
            if (EngineLoader != null)
            {
                EngineLoader.Dispose();
                EngineLoader = null;
            }
        }

        /// <summary>
        /// Load a predefined profille.
        /// </summary>
        private void loadProfile()
        {
            // Without an engine no profile or params can be created, so it fails here before
            // touching the Synchronizer.
            if (null == EngineLoader.Engine)
            {
                throw new Exception("Engine hasn't been loaded.");
            }

            // Load the predefined profile
            EngineLoader.Engine.LoadPredefinedProfile(UserPatternTrainingUtility.Properties.Settings.Default.PredefinedProfile);
            // Load the user profile
            if (UserPatternTrainingUtility.Properties.Settings.Default.UseUserProfileFile)
            {
                // Loaded after the predefined profile, so values set in the user file take
                // precedence over it.
                EngineLoader.Engine.LoadProfile(UserPatternTrainingUtility.Properties.Settings.Default.ProfileLocation);
            }

            // Create processing params and pass them to the synchronizer
            FREngine.DocumentProcessingParams processingParams = EngineLoader.Engine.CreateDocumentProcessingParams();

            // On a reload the language chosen in the current params is copied over, so switching
            // profiles keeps the text language; on the first load no params exist yet and the
            // profile's default language stays.
            if (null != Synchronizer.ProcessingParams)
            {
                processingParams.PageProcessingParams.RecognizerParams.TextLanguage =
                    Synchronizer.ProcessingParams.PageProcessingParams.RecognizerParams.TextLanguage;
            }

            // Replacing the params object means pattern settings written earlier by
            // showUserPatternsDialog are gone until the next recognition request writes them
            // again.
            Synchronizer.ProcessingParams = processingParams;
        }
        #endregion

        #region Window event handlers

        /// <summary>
        /// Process the window's Load event: load the engine, link the viewers through the
        /// Synchronizer and subscribe the handlers kept in the fields.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                Synchronizer = new ComponentSynchronizer();
                Synchronizer.ImageViewer = (ImageViewer)imageViewer.GetOcx();
                Synchronizer.DocumentViewer = (DocumentViewer)documentViewer.GetOcx();
                Synchronizer.TextEditor = (TextEditor)textEditor.GetOcx();

                imageViewerProgressEventHandler = new DIImageViewerEvents_OnProgressEventHandler(viewers_OnProgress);
                Synchronizer.ImageViewer.OnProgress += imageViewerProgressEventHandler;
                imageViewerRecognizeBlocksEventHandler = new DIImageViewerEvents_OnReadBlocksEventHandler(imageViewer_OnRecognizeBlocks);
                Synchronizer.ImageViewer.OnReadBlocks += imageViewerRecognizeBlocksEventHandler;
                imageViewerRecognizePageEventHandler = new DIImageViewerEvents_OnReadPageEventHandler(imageViewer_OnRecognizePage);
                Synchronizer.ImageViewer.OnReadPage += imageViewerRecognizePageEventHandler;

                documentViewerProgressEventHandler = new DIDocumentViewerEvents_OnProgressEventHandler(viewers_OnProgress);
                Synchronizer.DocumentViewer.OnProgress += documentViewerProgressEventHandler;
                documentViewerReadPagesEventHandler = new DIDocumentViewerEvents_OnReadPagesEventHandler(documentViewer_OnReadPages);
                Synchronizer.DocumentViewer.OnReadPages += documentViewerReadPagesEventHandler;

                removeButtonsFromToolbar();
                enableCommands(false);
                Application.ApplicationExit += new EventHandler(application_onExit);

                // Without an engine (for instance when it refuses the licence) the utility can do
                // nothing, so the error is shown and the window closes.
                LoadEngine();
            }
            catch (Exception exception)
            {
                showError(exception);
                Close();
            }
        }

        /// <summary>
        /// Process a click on the add files button
        /// </summary>
        private void openDocumentsButton_Click(object sender, System.EventArgs e)
        {
            // Open and profile controls stay disabled while the dialog and loading run, and they
            // are enabled again at the end even after an error because the catch doesn't rethrow.
            enableBasicButtons(false);

            try
            {
                // Set the default image folder
                string initialDirectory = UserPatternTrainingUtility.Properties.Settings.Default.ImagesFolder;
                // An empty saved folder falls back to the folder the program started from.
                if (0 == initialDirectory.Length)
                {
                    initialDirectory = Application.StartupPath;
                }
                openDocumentsDialog.InitialDirectory = initialDirectory;

                // Enable multiple selection
                openDocumentsDialog.Multiselect = true;

                // Show the dialog
                DialogResult dialogResult = openDocumentsDialog.ShowDialog();

                // Process images
                if (dialogResult == DialogResult.OK)
                {
                    // Save the default image folder
                    UserPatternTrainingUtility.Properties.Settings.Default.ImagesFolder = Path.GetDirectoryName(openDocumentsDialog.FileName);

                    // Cleared before loading so a cancel left over from an earlier close doesn't
                    // stop the new load through the progress handlers.
                    doCancel = false;
                    enableCommands(false);

                    // Open the specified images
                    openImage(openDocumentsDialog.FileNames);

                    // Show the first page
                    if (null != Synchronizer.Document &&
                        0 < Synchronizer.Document.Pages.Count)
                    {
                        // Selecting page 0 shows the first page; commands are enabled only when
                        // the document has at least one page.
                        Synchronizer.PageIndex = 0;

                        enableCommands(true);
                    }
                }
            }
            catch (Exception exception)
            {
                showError(exception);
            }

            enableBasicButtons(true);
        }

        /// <summary>
        /// Process a click on the select pattern file button
        /// </summary>
        private void selectPatternSourceFileDialogButton_Click(object sender, System.EventArgs e)
        {
            // Reuses the open-documents dialog with single selection; the next open-documents
            // click sets multiple selection again.
            try
            {
                // Disable multiple selection
                openDocumentsDialog.Multiselect = false;

                // Show the dialog
                DialogResult dialogResult = openDocumentsDialog.ShowDialog();

                // Use the selected file
                if (dialogResult == DialogResult.OK)
                {
                    // The path is only stored in the text box; showUserPatternsDialog reads it
                    // when recognition starts.
                    patternSourceFileTextBox.Text = openDocumentsDialog.FileName;
                }
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Process a click on the recognize button: runs the document viewer's read command, which
        /// asks for the pattern settings through documentViewer_OnReadPages and reports progress
        /// to viewers_OnProgress.
        /// </summary>
        private void recognizeButton_Click(object sender, System.EventArgs e)
        {
            enableBasicButtons(false);
            try
            {
                doCancel = false;
                Synchronizer.DocumentViewer.ReadPages();
            }
            catch (Exception exception)
            {
                showError(exception);
            }
            enableBasicButtons(true);
        }

        /// <summary>
        /// Process configuration dialog pattern recognition event of image viewer
        /// </summary>
        /// <param name="indices"></param>
        /// <param name="cancel"></param>
        private void imageViewer_OnRecognizeBlocks(FREngine.IIntsCollection indices, ref bool cancel)
        {
            // Recognition proceeds only when the pattern setup succeeds; a false result becomes
            // cancel = true.
            cancel = !showUserPatternsDialog();
        }

        /// <summary>
        /// Process configuration dialog pattern recognition event of image viewer
        /// </summary>
        /// <param name="cancel"></param>
        private void imageViewer_OnRecognizePage(ref bool cancel)
        {
            cancel = !showUserPatternsDialog();
        }

        /// <summary>
        /// Process configuration dialog pattern recognition event of document viewer
        /// </summary>
        /// <param name="cancel"></param>
        private void documentViewer_OnReadPages(out bool cancel)
        {
            cancel = !showUserPatternsDialog();
        }

        /// <summary>
        /// Show the user pattern sourcefile selection dialog.
        /// </summary>
        /// <returns></returns>
        private bool showUserPatternsDialog()
        {
            try
            {
                // Ensure any processing params have been created
                DocumentProcessingParams docParams = Synchronizer.ProcessingParams;
                // Sets the pattern options on the params object that the Synchronizer returns,
                // just before the run that uses them.
                RecognizerParams recogParams = docParams.PageProcessingParams.RecognizerParams;
                recogParams.UseBuiltInPatterns = applyBuiltInPatterns;

                // Training mode: the user picks a file that is first emptied and then filled by
                // the training run.
                if (trainNewPatternsButton.Checked)
                {
                    DialogResult dialogResult = saveUserPatternDialog.ShowDialog();

                    // Set up pattern training
                    if (dialogResult == DialogResult.OK)
                    {
                        // create an empty ptn file to save the new trained patterns in (overwrites existing ones)
                        EngineLoader.Engine.CreateEmptyUserPattern(saveUserPatternDialog.FileName);

                        // we need to make sure that only one thread is doing text recognition
                        // so that pattern training is done reliable.
                        EngineLoader.Engine.MultiProcessingParams.MultiProcessingMode = MultiProcessingModeEnum.MPM_Sequential;

                        recogParams.UserPatternsFile = saveUserPatternDialog.FileName;
                        recogParams.TrainUserPatterns = true;

                    } // if cancel is clicked return false
                    else
                    {
                        // Closing the save dialog without choosing a file cancels the whole
                        // recognition request.
                        return false;
                    }
                }
                else
                {
                    // Apply mode: training is switched off and the existing pattern file named in
                    // the text box is used. The single-process mode set by an earlier training run
                    // is left as it is, so it stays in force for later runs.
                    recogParams.TrainUserPatterns = false;

                    // use the selected ptn file
                    recogParams.UserPatternsFile = patternSourceFileTextBox.Text;
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as missing params or a file that cannot be created, is
                // reported and cancels the run.
                showError(exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Process a click on the close document button.
        /// </summary>
        private void closeDocumentsButton_Click(object sender, System.EventArgs e)
        {
            // Set first so that an operation still reporting progress receives cancel = true on
            // its next callback.
            doCancel = true;

            try
            {
                // Close document and clear viewers
                if (null != Document)
                {
                    // The viewers are detached from the document before it is closed, so they no
                    // longer refer to a closed document.
                    Synchronizer.Document = null;
                    Document.Close();
                    Document = null;
                }
                hasOpenDocument = false;

                enableCommands(false);
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Read-only view of hasOpenDocument for code outside the form.
        /// </summary>
        public bool HasOpenDocument
        {
            get
            {
                return hasOpenDocument;
            }
        }

        /// <summary>
        /// Enable or disable commands.
        /// </summary>
        /// <param name="enable">Enables or disables all commands except open/save</param>
        private void enableCommands(bool enable)
        {
            // Before the window exists there are no controls to update, so calls made that early
            // do nothing.
            if (!IsHandleCreated)
            {
                return;
            }
            try
            {
                // Locking the viewers blocks editing and recognition commands in them while no
                // document is loaded.
                imageViewer.Locked = !enable;
                documentViewer.Locked = !enable;
                textEditor.Locked = !enable;
                trainNewPatternsButton.Enabled = enable;
                applyUserPatternButton.Enabled = enable;
                patternSourceFileLabel.Enabled = enable;
                patternSourceFileTextBox.Enabled = enable;
                selectPatternSourceFileDialogButton.Enabled = enable;
                applyBuildInPatternsCheckBox.Enabled = enable;
                recognizeButton.Enabled = enable;
                closeDocumentsButton.Enabled = enable;
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Enable or disable buttons that can be clicked any time.
        /// </summary>
        /// <param name="enable">Enables or disables buttons</param>
        private void enableBasicButtons(bool enable)
        {
            // These two controls work without a document, so they are handled apart from
            // enableCommands.
            openDocumentsButton.Enabled = enable;
            changeProfileLink.Enabled = enable;
        }

        /// <summary>
        /// Process the window's Closed event.
        /// </summary>
        private void MainForm_Closed(object sender, System.EventArgs e)
        {
            // Stops any operation still running so its next progress callback returns cancel
            // before the objects below are released.
            doCancel = true;

            try
            {
                // Unsubscribe from events
                Synchronizer.ImageViewer.OnProgress -= imageViewerProgressEventHandler;
                // Only the progress handlers are detached; the other handler fields are left as
                // they are.
                imageViewerProgressEventHandler = null;
                Synchronizer.DocumentViewer.OnProgress -= documentViewerProgressEventHandler;
                documentViewerProgressEventHandler = null;

                // Dereference the document
                if (null != Document)
                {
                    Document = null;
                }

                // Release the Visual Components object
                Synchronizer = null;
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Process progress events.
        /// </summary>
        private void viewers_OnProgress(int percentage, out bool cancel)
        {
            // DoEvents handles pending clicks during long operations; for example a Close click
            // during recognition runs closeDocumentsButton_Click, which sets doCancel, and that
            // true value is returned below.
            try
            {
                // Handle Windows messages
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                showError(exception);
            }

            cancel = doCancel;
        }

        /// <summary>
        /// Document-level version of the progress handler: it pumps messages the same way and
        /// returns doCancel as the cancel result.
        /// </summary>
        private void document_OnProgress(FREngine.FRDocument sender, int Percentage, ref bool cancel)
        {
            try
            {
                // Handle Windows messages
                Application.DoEvents();
            }
            catch (Exception exception)
            {
                showError(exception);
            }

            cancel = doCancel;
        }

        #endregion

        #region  interface event handlers

        /// <summary>
        /// Process application exit event
        /// </summary>
        private void application_onExit(object sender, System.EventArgs e)
        {
            try
            {
                // Saves settings before unloading the engine so the last image folder is kept; if
                // saving throws, the engine is not unloaded.
                UserPatternTrainingUtility.Properties.Settings.Default.Save();
                // Unload engine
                UnloadEngine();
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Show error message.
        /// </summary>
        /// <param name="error">Exception to show</param>
        private void showError(Exception error)
        {
            // Show error in a MessageBox owned by MainForm if it was shown, otherwise - in an ownerless MessageBox.
            if (IsHandleCreated)
            {
                // Owned by the form when it has a window, so the box appears over it.
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(error.Message);
            }
        }

        #endregion


        /// <summary>
        /// Switching to apply mode enables the pattern file controls and sets the check box back to
        /// the stored built-in flag.
        /// </summary>
        private void applyUserPatternButton_CheckedChanged(object sender, EventArgs e)
        {
            if (applyUserPatternButton.Checked)
            {
                trainNewPatternsButton.Checked = false;
                patternSourceFileLabel.Enabled = true;
                patternSourceFileTextBox.Enabled = true;
                selectPatternSourceFileDialogButton.Enabled = true;
                applyBuildInPatternsCheckBox.Checked = applyBuiltInPatterns;
            }
        }

        /// <summary>
        /// Clearing the check box also runs its CheckedChanged handler, which sets
        /// applyBuiltInPatterns to false; so after train and then apply, the box stays unchecked
        /// even if it was checked before.
        /// </summary>
        private void trainNewPatternsButton_CheckedChanged(object sender, EventArgs e)
        {
            if (trainNewPatternsButton.Checked)
            {
                applyUserPatternButton.Checked = false;

                patternSourceFileLabel.Enabled = false;
                patternSourceFileTextBox.Enabled = false;
                selectPatternSourceFileDialogButton.Enabled = false;
                applyBuildInPatternsCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Enables or disables the label, text box and browse button together, according to the
        /// flag passed in.
        /// </summary>
        private void changeRadioButton(bool applyUserPatternButtonChecked)
        {
            patternSourceFileLabel.Enabled = applyUserPatternButtonChecked;
            patternSourceFileTextBox.Enabled = applyUserPatternButtonChecked;
            selectPatternSourceFileDialogButton.Enabled = applyUserPatternButtonChecked;
        }

        /// <summary>
        /// Whether to apply the built in pattern on top of the user patterns.
        /// </summary>
        private void applyBuildInPatternsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag takes effect only when the next recognition request calls
            // showUserPatternsDialog.
            applyBuiltInPatterns = applyBuildInPatternsCheckBox.Checked;
        }

        /// <summary>
        /// Show the change profile form.
        /// </summary>
        private void changeProfileLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Owner ties the modal dialog to this form; the profile is reloaded only on OK,
                // which keeps the current text language.
                ChangeProfileForm changeProfileForm = new ChangeProfileForm();
                changeProfileForm.Owner = this;
                if (DialogResult.OK == changeProfileForm.ShowDialog())
                {
                    // Reload the profile
                    loadProfile();
                }
            }
            catch (Exception exception)
            {
                showError(exception);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the components held by the designer container before the base form disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
