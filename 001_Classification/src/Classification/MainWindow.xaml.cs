/*
 * Drives an image classification demo: a model is trained through a wizard or loaded from a file,
 * and then the images in a chosen folder are classified and grouped on screen by category.
 * Training runs in modal dialogs. Loading goes through LoadModelOperation, which reports back
 * through OnFinished, and onModelLoaded then enables the classification controls. Classifying sets
 * the classifier's options and shows a modal ProgressWindow. The classifier, which holds this
 * window as its callback, hands each result to OnProcessedImage, and that method adds a thumbnail
 * to a per-category panel kept in foundCategories. The status label text follows ProcessingState
 * and is repainted at once through Refresher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Classification;
using System.Windows.Threading;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using SharedTools;
using System.IO;

namespace Classification
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, ILongOperationCallback, IClassifierCallback
    {
        /// <summary>
        /// Only chooses the status label text in updateContols; it does not block or enable any
        /// action.
        /// </summary>
        private enum ProcessingState
        {
            NotStarted,
            LoadingEngine,
            LoadingModel,
            Training,
            Classifying
        }

        /// <summary>
        /// Created once with this window as its IClassifierCallback, so every run reuses the same
        /// instance and its Options.
        /// </summary>
        private Classifier classifier;
        /// <summary>
        /// Maps a category name to its panel. It is cleared together with resultsPanel.Children, so
        /// names and visible panels stay in step.
        /// </summary>
        private Dictionary<string, DocTypePanel> foundCategories = new Dictionary<string, DocTypePanel>();
        /// <summary>
        /// Non-null only while the training wizard is open; createModelButton_Click uses it to
        /// ignore a second click.
        /// </summary>
        private TrainerWindow trainerWizard;
        private DetailsWindow detailsWindow;
        /// <summary>
        /// Keeps the pending load alive so OnFinished can read its FileName; it is reset to null
        /// once the result is handled.
        /// </summary>
        private LoadModelOperation operation;
        private ProcessingState currentState;

        public MainWindow()
        {
            InitializeComponent();
            classifier = new Classifier(this);
            sourceFolderTextBox.Text = ClassificationTools.ForClassificationFolder;
        }

        #region MainWindow
        private void DemoMainWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // A failure here is only shown. e.Cancel is never set, so the window still closes.
                EngineHolder.Holder.UnloadEngine();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }
        #endregion

        #region Model management

        private void createModelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guards against opening a second wizard while one is already running.
                if (trainerWizard != null) return; //already launching training wizard
                
                // Status shows the engine step while TrainerWindow is constructed, then switches
                // to Training before the modal dialog blocks. Refresh makes each text paint
                // despite the busy UI thread.
                changeProcessingState(ProcessingState.LoadingEngine);
                trainerWizard = new TrainerWindow();
                trainerWizard.Owner = this;
 
                changeProcessingState(ProcessingState.Training);
                bool? res = trainerWizard.ShowDialog();
                if (res == true)
                {
                    bool saveModelNow = false;
                    // Without cross-validation the user is simply asked whether to save. With it,
                    // a null TrainingResults counts as failure; otherwise the results window's
                    // dialog result decides.
                    if (!trainerWizard.TrainingInfo.AllowCrossValidation)
                    {
                        string message = "Model has been trained successfully. Do you want to save it?";
                        saveModelNow = (MessageBox.Show(message, "Training", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
                    }
                    else
                    {
                        if (trainerWizard.TrainingResults == null)
                        {
                            MessageBox.Show("Training failed, please try again");
                        }
                        else
                        {
                            TrainingResultsWindow resultsWindow = new TrainingResultsWindow(trainerWizard.TrainingResults, trainerWizard.TrainingInfo);
                            resultsWindow.Owner = this;

                            bool? res2 = resultsWindow.ShowDialog();
                            saveModelNow = (res2.HasValue && res2.Value);
                        }
                    }

                    if (saveModelNow)
                    {
                        SaveFileDialog saveDialog = new SaveFileDialog();
                        string modelFolder = ClassificationTools.ModelFolder;
                        // A new dialog starts with an empty InitialDirectory, so the model folder
                        // is offered whenever it exists on disk.
                        if (saveDialog.InitialDirectory == "" && Directory.Exists(modelFolder) == true)
                        {
                            saveDialog.InitialDirectory = modelFolder;
                        }
                        saveDialog.Title = "Save model";

                        if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The first training result is saved before it becomes the engine's
                            // model. If the save throws, the catch below runs and the previously
                            // held model stays in place.
                            trainerWizard.TrainingResults[0].Model.SaveToFile(saveDialog.FileName);
                            modelTextBox.Text = saveDialog.FileName;
                            EngineHolder.Holder.Model = trainerWizard.TrainingResults[0].Model;
                            onModelLoaded();
                        }
                    }
                }
                
                // State and wizard are reset on the normal path and also in the catch, so the next
                // click can open the wizard again.
                changeProcessingState(ProcessingState.NotStarted);
                trainerWizard = null;
            }
            catch (Exception ex)
            {
                // Clears the re-entry guard even after a failure, so training can be retried.
                trainerWizard = null;
                changeProcessingState(ProcessingState.NotStarted);
                showError(ex);
            }
                    
            
        }

        private void loadModelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openDialog = new OpenFileDialog();
                string modelFolder = ClassificationTools.ModelFolder;
                if (openDialog.InitialDirectory == "" && Directory.Exists(modelFolder) == true)
                {
                    openDialog.InitialDirectory = modelFolder;
                }
                openDialog.Multiselect = false;
                openDialog.Title = "Load model file";
                DialogResult res = openDialog.ShowDialog();
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    loadModel(openDialog.FileName);  
                } 
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }
        
        /// <summary>
        /// Shows a wait cursor and disables mainPanel until OnFinished restores both. The window
        /// itself is passed to Run as the ILongOperationCallback.
        /// </summary>
        private void loadModel(string fileName)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            changeProcessingState(ProcessingState.LoadingModel);
            mainPanel.IsEnabled = false;
            operation = new LoadModelOperation(fileName);
            operation.Run(this);
        }

        // ILongOperationCallback
        public void OnFinished(bool isSuccess, string errorMessage)
        {
            // Cursor, state and panel are restored before the outcome is checked, so a failed load
            // leaves the window usable.
            Mouse.OverrideCursor = null;
            changeProcessingState(ProcessingState.NotStarted);
            mainPanel.IsEnabled = true;
            if (isSuccess)
            {
                onModelLoaded();
                // Reads the file name before operation is set to null below.
                modelTextBox.Text = operation.FileName;
            }
            else
            {
                MessageBox.Show(errorMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            operation = null;
        }

        /// <summary>
        /// Progress reports are ignored; these members only satisfy ILongOperationCallback.
        /// </summary>
        public void OnProgress(int i) { }
        public void OnInitMaxValue(int maxValue) { }

        /// <summary>
        /// Nothing in this class disables these controls again, so once any model is loaded they
        /// stay enabled.
        /// </summary>
        private void onModelLoaded()
        {
            detailsButton.IsEnabled = true;
            classificationGrid.IsEnabled = true;
            externalStorageLink.IsEnabled = true;
        }

        private void detailsButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the path in modelTextBox, which is set only after a successful save or load.
            detailsWindow = new DetailsWindow(modelTextBox.Text);
            detailsWindow.Owner = this;
            detailsWindow.ShowDialog();
            detailsWindow = null;
        }

        #endregion

        #region Source folder operations

        private void selectFolderButton_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // Preselects the current folder only if it exists; otherwise the dialog opens at its
            // default location.
            if(Directory.Exists(sourceFolderTextBox.Text))
            {
                dlg.SelectedPath = sourceFolderTextBox.Text;
            }
             
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return; // user canceled
            }

            string selectedPath = dlg.SelectedPath;
            // Only an existing folder replaces the text, so a cancel or vanished path leaves the
            // box unchanged.
            if (Directory.Exists(selectedPath))
            {
                sourceFolderTextBox.Text = selectedPath;
            }
            
        }

        private void sourceFolderTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string folderName = sourceFolderTextBox.Text.Trim();
            // Buttons enable on any non-blank text; whether the folder exists is checked later, on
            // click.
            classificationButton.IsEnabled = folderName.Length > 0;
            browseSourceImagesButton.IsEnabled = folderName.Length > 0;
        }

        private void browseSourceImagesButton_Click(object sender, RoutedEventArgs e)
        {
            string folderName = sourceFolderTextBox.Text.Trim();
            if (!Directory.Exists(folderName))
            {
                MessageBox.Show(string.Format("Folder {0} doesn't exist", folderName), "Error", MessageBoxButton.OK, MessageBoxImage.Error );
                return;
            }

            // Passing a folder path to Process.Start opens it in the shell's file browser.
            Process.Start(folderName);
        }

        #endregion

        #region Classification

        //////////////////////////////////////////////////
        // Classification
        private void classificationButton_Click(object sender, RoutedEventArgs e)
        {
            string folderName = sourceFolderTextBox.Text.Trim();
            if (!Directory.Exists(folderName))
            {
                MessageBox.Show(string.Format("Folder {0} doesn't exist", folderName), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Earlier results are removed before options are set, so panels from a previous run
            // never mix with new ones.
            resetProcessedData();
            
            classifier.Options.CorrectOrientation = (bool)correctOrientationCheckBox.IsChecked;
            classifier.Options.ImagesFolder = folderName;

            // The progress dialog is modal; state reads Classifying only while it is open and
            // returns to NotStarted after it closes.
            ProgressWindow wnd = new ProgressWindow(classifier);
            wnd.Owner = this;
            changeProcessingState(ProcessingState.Classifying);
            wnd.ShowDialog();
            changeProcessingState(ProcessingState.NotStarted);
        }

        private void resetProcessedData()
        {
            resultsPanel.Children.Clear();
            foundCategories.Clear();
        }

        /// <summary>
        /// Creates a category's label and list on first sight, then returns the cached panel.
        /// Unknown is appended at the bottom and the others are inserted at the top. Example: A,
        /// then Unknown, then B gives B, separator, A, separator, Unknown.
        /// </summary>
        private DocTypePanel getClassPanel(string categoryName)
        {
            if (!foundCategories.ContainsKey(categoryName))
            {
                Label categoryLabel = new Label();
                
                categoryLabel.Template = (ControlTemplate)FindResource("docClassTemplate");

                ListBox listBox = new ListBox();

                bool isUnknown = (categoryName == ClassifiedImage.UnknownClassName);
                if (isUnknown)
                {
                    // A separator goes in only when something is already shown, so the first
                    // category has no stray divider.
                    if (resultsPanel.Children.Count > 0)
                    {
                        resultsPanel.Children.Add(new Separator());
                    }
                    resultsPanel.Children.Add(categoryLabel);
                    resultsPanel.Children.Add(listBox);
                }
                else
                {
                    if (resultsPanel.Children.Count > 0)
                    {
                        resultsPanel.Children.Insert(0, new Separator());
                    }
                    // Inserting the list before the label, both at index 0, leaves the label above
                    // its list.
                    resultsPanel.Children.Insert(0, listBox);
                    resultsPanel.Children.Insert(0, categoryLabel);
                }

                foundCategories.Add(categoryName, new DocTypePanel(categoryLabel, listBox, categoryName));
            }

            return foundCategories[categoryName];
        }

        // callbackhandler for IClassifierCallback
        public void OnProcessedImage(ClassifiedImage classifiedImage)
        {
            // Null results are skipped, and any exception while building the item drops that image
            // silently.
            if (classifiedImage != null)
            {
                try
                {
                    // Loads the picture so BitmapImage can be read below.
                    classifiedImage.LoadImage();

                    string categoryName = classifiedImage.Category;

                    DocTypePanel classPanel = getClassPanel(categoryName);
                    StackPanel resultsItemPanel = new StackPanel();

                    StackPanel tooltipPanel = new StackPanel();
                    // this information will be shown only when the mouse will hover our item
                    Label imageNameLabel = new Label();
                    imageNameLabel.Content = string.Format("Name: {0}", classifiedImage.Name);
                    tooltipPanel.Children.Add(imageNameLabel);
                    resultsItemPanel.ToolTip = tooltipPanel;

                    // The Tag keeps the ClassifiedImage so a list item can be traced back to its
                    // result.
                    resultsItemPanel.Tag = classifiedImage;
                    
                    Image imageControl = new Image();
                    imageControl.Height = 100;
                    imageControl.Width = 100;
                    imageControl.Source = classifiedImage.BitmapImage;
                    resultsItemPanel.Children.Add(imageControl);

                    TextBlock annotationTextBlock = new TextBlock();
                    // The caption is as wide as the 100-pixel thumbnail; with a 46-pixel height,
                    // long names wrap and then end in an ellipsis.
                    annotationTextBlock.Width = imageControl.Width;
                    annotationTextBlock.Height = 46.0;
                    annotationTextBlock.Text = classifiedImage.Name;
                    annotationTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    annotationTextBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                    annotationTextBlock.TextWrapping = TextWrapping.Wrap;
                    annotationTextBlock.TextAlignment = TextAlignment.Center;
                    resultsItemPanel.Children.Add(annotationTextBlock);

                    // Also refreshes the category's count in its heading.
                    classPanel.AddItem(resultsItemPanel);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Processing state

        private void showError(Exception error)
        {
            MessageBox.Show(error.Message);
        }

        private void changeProcessingState(ProcessingState newState)
        {
            currentState = newState;
            // The label is updated and repainted each time the state is set, even if the state has
            // not changed.
            updateContols();
        }

        private void updateContols()
        {
            switch(currentState)
            {
                case ProcessingState.NotStarted:
                    statusLabel.Content = "Ready";
                    break;
                case ProcessingState.LoadingEngine:
                    statusLabel.Content = "Loading engine...";
                    break;
                case ProcessingState.LoadingModel:
                    statusLabel.Content = "Loading model...";
                    break;
                case ProcessingState.Training:
                    statusLabel.Content = "Training model...";
                    break;
                case ProcessingState.Classifying:
                    statusLabel.Content = "Classifying images...";
                    break;
            }
            // Forces the new status text to paint while the UI thread is kept busy by the work
            // that follows.
            statusLabel.Refresh();
        }
        private void externalStorageLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's address in the system's default handler; Handled stops the
            // Hyperlink from navigating itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        #endregion

       
    }

    /// <summary>
    /// Pairs a category heading with its image list and keeps the heading as "name (count)".
    /// Example: a third item added under Invoice makes the heading read "Invoice (3)".
    /// </summary>
    internal class DocTypePanel
    {
        private string _docType;
        private System.Windows.Controls.Label _headingLabel;
        private System.Windows.Controls.ListBox _imagesListBox;

        public DocTypePanel(Label heading, ListBox imagesListBox, string docType)
        {
            _docType = docType;
            _headingLabel = heading;
            _imagesListBox = imagesListBox;
            heading.Content = docType;
        }

        public void AddItem(object item)
        {
            _imagesListBox.Items.Add(item);
            // The count comes from the list itself, so the heading stays correct without a
            // separate counter.
            _headingLabel.Content = string.Format("{0} ({1})", _docType, _imagesListBox.Items.Count);
        }

        public void SelectFirstItem()
        {
            _imagesListBox.Focus();
            // Focuses the list and selects its first entry.
            _imagesListBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Provides Refresh, which lets pending rendering run without returning control to the message
    /// loop.
    /// </summary>
    public static class Refresher
    {
        // set to an empty delegate
        private static Action emptyAction = delegate { };
        public static void Refresh(this UIElement uiElement)
        {
            // Invoke waits until the dispatcher has run this no-op at Render priority; work at
            // that priority and above, such as layout and painting, runs first.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, emptyAction);
        }
    }

}
