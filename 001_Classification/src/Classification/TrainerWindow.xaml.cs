/*
 * Runs a three-step wizard that collects processing options, builds training data (categories with
 * sample files), sets classifier options, and then trains through a modal progress window. The
 * panels sit in wizardPanels in step order. currentPanelIndex picks the visible panel and also
 * indexes the parallel captions, descriptions and externalLinkVisibility arrays. Control handlers
 * write straight into the shared Trainer's ProcessingOptions or TrainingOptions, but only once
 * isInitialized is set. isTrainingDataSaved controls the Next button: edits to the training data
 * clear it, and only a save or load sets it. Callers read TrainingResults and TrainingInfo after
 * the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;
using SharedTools;
using System.Windows.Navigation;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace Classification
{
    public partial class TrainerWindow : Window
    {
        /// <summary>
        /// Index into wizardPanels and the three per-step arrays below; it stays between 0 and
        /// wizardPanels.Count - 1.
        /// </summary>
        private int currentPanelIndex;
        private List<Grid> wizardPanels = new List<Grid>();
        private Trainer trainer;
        private FREngine.ITrainingResults trainingResults;
        private bool isInitialized;
        private bool isTrainingDataSaved;
        private AddImagesOperation operation;
        /// <summary>
        /// Captions, descriptions and externalLinkVisibility are indexed by currentPanelIndex, so
        /// each needs one entry per panel added in init (three).
        /// </summary>
        private string[] captions = new string[] { "Set up processing parameters", "Set up a training data: categories of documents and sample images for each category", "Set up a model: classification parameters" };
        private string[] descriptions = new string[] { "They will be used to process training data", "You can also load an existing training data", "" };
        private Visibility[] externalLinkVisibility = new Visibility[] { Visibility.Hidden, Visibility.Visible, Visibility.Hidden };
        /// <summary>
        /// A slider position is an index into this array: 0 is balanced, 1 is recall, 2 is
        /// precision.
        /// </summary>
        private FREngine.TrainingModeEnum[] balanceValues = new FREngine.TrainingModeEnum[] { FREngine.TrainingModeEnum.TM_Balanced, FREngine.TrainingModeEnum.TM_Recall, FREngine.TrainingModeEnum.TM_Precision };

        public TrainerWindow()
        {
            // The Trainer is created before InitializeComponent and init, so the init methods can
            // read its current option values into the controls.
            trainer = new Trainer();
            InitializeComponent();
            init();
        }

        /// <summary>
        /// Stays null until training runs, and is also null when training produced no results; in
        /// that case DialogResult is false.
        /// </summary>
        public FREngine.ITrainingResults TrainingResults
        {
            get { return trainingResults; }
        }

        /// <summary>
        /// Returns the trainer's own TrainingOptions object, so it reflects whatever was edited on
        /// the classification step.
        /// </summary>
        public TrainingOptions TrainingInfo
        {
            get { return trainer.TrainingOptions; }
        }

        /// <summary>
        /// Filling the controls raises Checked, SelectionChanged and ValueChanged events.
        /// isInitialized is set last so those handlers don't write the initial values back into the
        /// trainer.
        /// </summary>
        private void init()
        {
            backButton.Visibility = Visibility.Hidden;
            wizardPanels.Add(wizardOptionsPanel);
            wizardPanels.Add(wizardTrainingDataPanel);
            wizardPanels.Add(wizardClassificationParamsPanel);
            initProcessingParams();
            // No category is selected yet, so the category-level buttons start disabled.
            setButtonsEnabledState(false);
            initClassificationParams();
            isInitialized = true;
        }

        private void initProcessingParams()
        {
            correctOrientationCheckBox.IsChecked = trainer.ProcessingOptions.CorrectOrientation;
            needRecognitionCheckBox.IsChecked = trainer.ProcessingOptions.NeedRecognition;
            languagesListBox.IsEnabled = trainer.ProcessingOptions.NeedRecognition;
            fillLanguagesList();
        }

        /// <summary>
        /// Lists only core languages. A language is preselected only if its internal name equals
        /// the whole stored Languages string, so a comma-separated value such as "English,German"
        /// selects nothing. The text box still shows that value, because SelectionChanged is
        /// ignored until initialization ends.
        /// </summary>
        private void fillLanguagesList()
        {
            languagesTextBox.Text = trainer.ProcessingOptions.Languages;
            foreach (FREngine.IPredefinedLanguage predefinedLanguage in trainer.AvailableLanguages)
            {
                if (predefinedLanguage.LanguageCategory == FREngine.LanguageCategoryEnum.LC_CoreLanguage)
                {
                    int index = languagesListBox.Items.Add(predefinedLanguage.InternalName);
                    if (predefinedLanguage.InternalName == languagesTextBox.Text)
                    {
                        languagesListBox.SelectedIndex = index;
                    }
                }
            }
        }

        private void initClassificationParams()
        {
            // Combined sets both boxes, CT_Text sets only the text box, and CT_Image sets only the
            // image box.
            imageCheckBox.IsChecked = trainer.TrainingOptions.ClassifierType != FREngine.ClassifierTypeEnum.CT_Text;
            textCheckBox.IsChecked = trainer.TrainingOptions.ClassifierType != FREngine.ClassifierTypeEnum.CT_Image;
            balanceSlider.Value = getBalanceValue(trainer.TrainingOptions.TrainingMode);
            crossValidationCheckBox.IsChecked = trainer.TrainingOptions.AllowCrossValidation;
            foldsCountTextBox.Text = trainer.TrainingOptions.FoldsCount.ToString();
        }

        /// <summary>
        /// Maps a mode to its slider position by linear search, for example TM_Recall to 1; a mode
        /// not in balanceValues returns -1.
        /// </summary>
        private int getBalanceValue(FREngine.TrainingModeEnum mode)
        {
            for (int i = 0; i < balanceValues.Count(); i++)
			{
                if (balanceValues[i] == mode)
                {
                    return i;
                }
			}
            return -1;
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // On the last step, a modal progress window runs training and the results are read
                // back afterwards. The finally block resets the wait cursor even if an exception
                // occurs.
                if (isLastStep()) // все шаги пройдены - обучаем
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    ProgressWindow progressWindow = new ProgressWindow(trainer);
                    progressWindow.Owner = this;
                    progressWindow.ShowDialog();
                    trainingResults = trainer.GetTrainingResults();
                    System.Windows.Input.Mouse.OverrideCursor = null;

                    // a failed training (already shown by the progress window) is no success
                    this.DialogResult = trainingResults != null;
                    Close();
                }
                else
                {
                    // Leaving the first step pushes the processing options into the trainer. Next
                    // is then enabled only when the training data has been saved or loaded.
                    if (isFirstStep())
                    {
                        // применяем параметры обработки
                        trainer.UpdateProcessingParams();
                        FloatingPointHelper.Reset();
                        backButton.Visibility = Visibility.Visible;
                        nextButton.IsEnabled = isTrainingDataSaved;
                    }
                    // The current panel is hidden before the index moves, and the new one is shown
                    // after, so exactly one panel is visible at a time.
                    hideCurrentPanel();
                    currentPanelIndex++;
                    if (isLastStep())
                    {
                        nextButton.Content = "Train";
                    }
                    stepCaptionLabel.Content = captions[currentPanelIndex];
                    stepDescriptionLabel.Content = descriptions[currentPanelIndex];
                    externalLinkText.Visibility = externalLinkVisibility[currentPanelIndex];
                    showCurrentPanel();
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Restores the Next label before decrementing, because isLastStep reads the current index.
        /// </summary>
        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                hideCurrentPanel();
                if (isLastStep())
                {
                    nextButton.Content = "Next";
                }
                currentPanelIndex--;
                stepCaptionLabel.Content = captions[currentPanelIndex];
                stepDescriptionLabel.Content = descriptions[currentPanelIndex];
                externalLinkText.Visibility = externalLinkVisibility[currentPanelIndex];
                showCurrentPanel();
                // The processing step has no precondition, so Next is always enabled there.
                if (isFirstStep())
                {
                    backButton.Visibility = Visibility.Hidden;
                    nextButton.IsEnabled = true;
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog returns false to the caller.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to close Classification trainer?", "Close trainer", System.Windows.MessageBoxButton.YesNo);
            if (result == System.Windows.MessageBoxResult.No)
            {
                return;
            }
            Close();
        }

        private void hideCurrentPanel()
        {
            wizardPanels[currentPanelIndex].Visibility = Visibility.Hidden;
        }

        private void showCurrentPanel()
        {
            wizardPanels[currentPanelIndex].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Tied to the panel count, so adding a panel also needs matching entries in the three
        /// per-step arrays.
        /// </summary>
        private bool isLastStep()
        {
            return currentPanelIndex == wizardPanels.Count - 1;
        }

        private bool isFirstStep()
        {
            return currentPanelIndex == 0;
        }

        /// <summary>
        /// Joins the selected names with commas in SelectedItems order; for example, English and
        /// German give "English,German". The same string is stored in the text box and in
        /// ProcessingOptions.Languages.
        /// </summary>
        private void languagesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!isInitialized)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (object item in languagesListBox.SelectedItems)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(item.ToString());
            }
            languagesTextBox.Text = sb.ToString();
            trainer.ProcessingOptions.Languages = languagesTextBox.Text;
        }

        private void correctOrientationCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized)
            {
                return;
            }
            trainer.ProcessingOptions.CorrectOrientation = false;
        }

        private void correctOrientationCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized)
            {
                return;
            }
            trainer.ProcessingOptions.CorrectOrientation = true;
        }

        /// <summary>
        /// The language list is usable only while recognition is enabled.
        /// </summary>
        private void needRecognitionCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            if (!isInitialized)
            {
                return;
            }
            trainer.ProcessingOptions.NeedRecognition = needRecognitionCheckBox.IsChecked == true;
            languagesListBox.IsEnabled = trainer.ProcessingOptions.NeedRecognition;
        }

        private void addClassButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AddCategoryWindow addCategoryWindow = new AddCategoryWindow();
                addCategoryWindow.Owner = this;
                addCategoryWindow.ShowDialog();
                // A null CategoryName leaves everything unchanged.
                if (addCategoryWindow.CategoryName == null)
                {
                    return;
                }
                
                ListBoxItem item = new ListBoxItem();
                item.Content = addCategoryWindow.CategoryName;
                // Duplicate names are found by Equals on the content strings, so the match is
                // case-sensitive. The throw below is caught by this method's own handler and shown
                // as an error.
                if (!isClassesListBoxContainsItem(item))
                {
                    ClassesListBox.Items.Add(item);
                    trainer.AddCategory(addCategoryWindow.CategoryName);
                    // Selecting the new item runs classesListBox_SelectionChanged, which enables
                    // the category buttons and refreshes the file list.
                    ClassesListBox.SelectedItem = item;
                    updateTrainingDataState(false);
                }
                else
                {
                    throw new Exception("Category already exists");
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void deleteClassButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string question;
                // The confirmation text depends on how many categories are selected; with none
                // selected, the method returns before asking.
                if (ClassesListBox.SelectedItems.Count == 1)
                {
                    question = "Are you sure you want to delete selected category?";
                }
                else if (ClassesListBox.SelectedItems.Count > 1)
                {
                    question = "Are you sure you want to delete selected categories?";
                }
                else
                {
                    // nothing to delete
                    return;
                }
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(question, "Delete Category", System.Windows.MessageBoxButton.YesNo);
                if (result == System.Windows.MessageBoxResult.No)
                {
                    return;
                }
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                List<ListBoxItem> forDeletion = new List<ListBoxItem>();
                // The items are gathered first and removed in a second loop, so Items is not
                // changed while SelectedItems is being enumerated.
                foreach (ListBoxItem item in ClassesListBox.SelectedItems)
                {
                    string itemName = item.Content.ToString();
                    forDeletion.Add(item);
                    trainer.DeleteCategory(itemName);
                }
                foreach (ListBoxItem item in forDeletion)
                {
                    ClassesListBox.Items.Remove(item);
                }
                if (forDeletion.Count > 0)
                {
                    updateTrainingDataState(false);
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        private bool isClassesListBoxContainsItem(ListBoxItem listBoxItem)
        {
            bool isContains = false;
            foreach (ListBoxItem item in ClassesListBox.Items)
            {
                isContains = item.Content.Equals(listBoxItem.Content);
                if (isContains)
                {
                    break;
                }
            }
            return isContains;
        }

        private void addImageButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            // Offers two filter groups, image formats and office formats; several files can be
            // picked at once.
            openFileDialog.Filter = "Image files|*.tif;*.png;*.jpg;*.bmp;*.dcx;*.pcx;*.png;*.jp2;*.jpc;*.jpeg;*.jfif;*.pdf;*.tiff;*.gif;*.djvu;*.djv;*.jb2;*.wdp|Office documents|*.docx;*.doc;*.rtf;*.html;*.txt;*.odt;*.xls;*.xlsx;*.ods;*.ppt;*.pptx;*.odp";
            string initialDirectory = ClassificationTools.ForTrainingFolder;
            // The default folder is used only when the dialog has no initial directory and the
            // folder exists on disk.
            if (openFileDialog.InitialDirectory == "" && Directory.Exists(initialDirectory))
            {
                openFileDialog.InitialDirectory = initialDirectory;
            }
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            ListBoxItem item = ClassesListBox.SelectedItem as ListBoxItem;
            // Packs the category name and the chosen paths into the two-element array that
            // addImageFilesToClass unpacks.
            addImageFilesToClass(new object[] { item.Content.ToString(), openFileDialog.FileNames });
            // The data is marked unsaved even if adding the files failed inside the progress
            // window.
            updateTrainingDataState(false);
        }

        private void deleteImageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                List<string> forDeletion = new List<string>();
                // Collects the displayed file paths of every selected entry, so several files can
                // be deleted in one call.
                foreach (ListBoxItem item in ClassContentListBox.SelectedItems)
                {
                    forDeletion.Add(item.Content.ToString());
                }
                ListBoxItem categoryItem = ClassesListBox.SelectedItem as ListBoxItem;
                string categoryName = categoryItem.Content.ToString();
                trainer.DeleteImagesFromCategory(forDeletion, categoryName);
                updateTrainingDataState(false);
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Runs in finally, so the file list is rebuilt from the trainer even when deletion
                // failed.
                updateClassContentListBox();
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Expects exactly [category name, string[] of paths]; any other length returns silently,
        /// though finally still refreshes the list. The files are added through an
        /// AddImagesOperation shown in a modal progress window.
        /// </summary>
        private void addImageFilesToClass(object[] args)
        {
            try
            {
                if (args.Length != 2)
                {
                    return;
                }
                string category = args[0] as string;
                String[] fileNames = args[1] as string[];
                AddImagesOperationData addImagesOperationData = new AddImagesOperationData(trainer, fileNames, category);
                operation = new AddImagesOperation(addImagesOperationData);
                ProgressWindow progressWindow = new ProgressWindow(operation);
                progressWindow.Owner = this;
                progressWindow.ShowDialog();
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Rebuilding from the trainer shows whatever was actually added, including after a
                // partial failure.
                updateClassContentListBox();
            }
        }

        /// <summary>
        /// Passes the selected path to Process.Start when the file exists; otherwise it reports the
        /// missing path.
        /// </summary>
        private void openImageButton_Click(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = ClassContentListBox.SelectedItem as ListBoxItem;
            string filename = item.Content.ToString();
            if (File.Exists(filename))
            {
                Process.Start(filename);
            }
            else
            {
                System.Windows.MessageBox.Show(String.Format("File {0} doesn't exist", filename), 
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Clears and rebuilds the file list from the trainer for the selected category. Any
        /// exception is swallowed, which can leave the list empty or partly filled.
        /// </summary>
        private void updateClassContentListBox()
        {
            try
            {
                ClassContentListBox.Items.Clear();
                if (ClassesListBox.SelectedItem != null)
                {
                    ListBoxItem item = ClassesListBox.SelectedItem as ListBoxItem;
                    List<string> fileNames = trainer.GetImageFilesForCategory(item.Content.ToString());
                    foreach (string name in fileNames)
                    {
                        item = new ListBoxItem();
                        item.Content = name;
                        ClassContentListBox.Items.Add(item);
                    }
                    ClassContentListBox.Items.Refresh();
                }
            }
            catch (Exception)
            {
                // nothing
            }
        }

        private void classContentListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Delete works on any selection, but Open needs exactly one selected file.
                DeleteImageButton.IsEnabled = ClassContentListBox.SelectedItem != null;
                OpenImageButton.IsEnabled = ClassContentListBox.SelectedItem != null && ClassContentListBox.SelectedItems.Count == 1;
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        private void classesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The category buttons are enabled only while a category is selected.
                setButtonsEnabledState(ClassesListBox.SelectedItem != null);
                updateClassContentListBox();
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void setButtonsEnabledState(bool isEnabled)
        {
            DeleteClassButton.IsEnabled = isEnabled;
            AddImageButton.IsEnabled = isEnabled;
        }

        private void saveDataButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                string initialDirectory = ClassificationTools.ImagesFolder;
                if (saveFileDialog.InitialDirectory == "" && Directory.Exists(initialDirectory))
                {
                    saveFileDialog.InitialDirectory = initialDirectory;
                }
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // A successful save marks the data as saved, which enables Next and disables
                    // Save.
                    trainer.SaveData(saveFileDialog.FileName);
                    updateTrainingDataState(true);
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void loadDataButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                string initialDirectory = ClassificationTools.ImagesFolder;
                if (openFileDialog.InitialDirectory == "" && Directory.Exists(initialDirectory))
                {
                    openFileDialog.InitialDirectory = initialDirectory;
                }
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The saved state is set before the lists are rebuilt from the loaded data.
                    trainer.LoadData(openFileDialog.FileName);
                    updateTrainingDataState(true);
                    updateData();
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Replaces the category list with the trainer's categories and selects the first one. That
        /// selection raises SelectionChanged, which fills the file list.
        /// </summary>
        private void updateData()
        {
            ClassesListBox.Items.Clear();
            List<string> categories = trainer.GetAllCategories();
            foreach (string category in categories)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = category;
                ClassesListBox.Items.Add(item);
            }
            ClassesListBox.Items.Refresh();
            ClassesListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Save is enabled only for unsaved data that has at least one category. For example, after
        /// the last category is deleted, both Next and Save are disabled.
        /// </summary>
        private void updateTrainingDataState(bool newState)
        {
            isTrainingDataSaved = newState;
            nextButton.IsEnabled = isTrainingDataSaved;
            saveDataButton.IsEnabled = !isTrainingDataSaved && trainer.HasTrainingData && trainer.TrainingData.Categories.Count > 0;
        }

        private void balanceSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!isInitialized)
            {
                return;
            }
            // Casting the slider value truncates it, so 1.7 selects index 1, which is recall.
            trainer.TrainingOptions.TrainingMode = balanceValues[(int)balanceSlider.Value];
        }

        private void classifierType_Changed(object sender, RoutedEventArgs e)
        {
            if (!isInitialized)
            {
                return;
            }
            bool isImageSelected = imageCheckBox.IsChecked.Value;
            bool isTextSelected = textCheckBox.IsChecked.Value;
            // Unchecking the only checked box re-checks it. That raises the handler again with one
            // box checked, so the classifier type always ends up set from a valid combination.
            if (!isImageSelected && !isTextSelected)
            {
                (sender as System.Windows.Controls.CheckBox).IsChecked = true;
                return;
            }
            else if (isImageSelected && isTextSelected)
            {
                trainer.TrainingOptions.ClassifierType = FREngine.ClassifierTypeEnum.CT_Combined;
            }
            else if (isTextSelected)
            {
                trainer.TrainingOptions.ClassifierType = FREngine.ClassifierTypeEnum.CT_Text;
            }
            else
            {
                trainer.TrainingOptions.ClassifierType = FREngine.ClassifierTypeEnum.CT_Image;
            }
        }

        /// <summary>
        /// The folds and proportion panels follow the checkbox even during initialization, but the
        /// option is written only afterwards.
        /// </summary>
        private void crossValidationCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            bool isChecked = crossValidationCheckBox.IsChecked == true;
            foldsCountPanel.IsEnabled = isChecked;
            proportionPanel.IsEnabled = isChecked;
            if (isInitialized)
            {
                trainer.TrainingOptions.AllowCrossValidation = isChecked;
            }
        }

        private void foldsCountTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any typed input that contains a character other than a digit.
            e.Handled = new Regex(@"[^0-9]+").IsMatch(e.Text);   
        }

        private void foldsCountTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Empty text counts as 0 folds. A conversion failure, such as a number too large
                // for an int, is caught and shown in a message box.
                int value = 0;
                string text = foldsCountTextBox.Text.Trim();
                if (text.Length > 0)
                {
                    value = Convert.ToInt32(text, 10);
                }
                // The proportion label is updated even during initialization; the trainer option
                // is written only after it.
                proportionLabel.Content = ClassificationTools.GetTraingTestProportion(value);
                if (isInitialized)
                {
                    trainer.TrainingOptions.FoldsCount = value;
                }
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void externalStorageLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI through Process.Start; Handled stops the hyperlink
            // from navigating any further.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
