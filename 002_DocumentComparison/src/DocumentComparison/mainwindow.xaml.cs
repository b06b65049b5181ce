/*
 * Turns the form's document paths, language checkboxes and option checkboxes into settings on one
 * shared Comparator, then opens a modal ProgressWindow that is registered as the comparator's UI
 * callback. Export copies the folder, file name and format from the form into the same options and
 * calls Comparator.Export. The window is the comparator's export callback, so export start and
 * finish come back through OnExportStarted and OnExportFinished. These are queued onto the
 * window's dispatcher to disable and re-enable the Compare and Export buttons. Closing the window
 * unloads the shared engine.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using System.IO;
using System.Windows.Automation;
using System.Windows.Forms;

namespace DocumentComparison
{
/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window, IExportCallback
{
    //Output parameters
    private static string documentComparisonSampleImagesPath = "SampleImages\\Document Comparison";

    /// <summary>
    /// Larger than any path's pixel width, so ScrollToHorizontalOffset moves a text box to its
    /// right end and the file name at the end of a long path stays visible.
    /// </summary>
    private static int scrollingOffset = 999999;

    /// <summary>
    /// Created once in the constructor and shared by every handler, so options set here carry over
    /// from one compare or export to the next.
    /// </summary>
    private Comparator comparator;
    private ProgressWindow compareProgressWindow;

    private void DisableCompareButton()
    {
        compareButton.IsEnabled = false;
    }

    private void EnableCompareButton()
    {
        compareButton.IsEnabled = true;
    }

    private void DisableExportButton()
    {
        exportButton.IsEnabled = false;
    }

    private void EnableExportButton()
    {
        exportButton.IsEnabled = true;
    }

    /// <summary>
    /// Method for launching progress window
    /// </summary>
    private void StartProgressWindow()
    {
        // Create progress window
        compareProgressWindow = new ProgressWindow(comparator);
        // Assigned before ShowDialog because ShowDialog does not return until the progress window
        // closes itself in OnCompareFinished.
        comparator.CompareUICallback = compareProgressWindow;

        // Show progress window
        compareProgressWindow.Owner = this;
        // Modal: the main window takes no input while the comparison progress is shown.
        compareProgressWindow.ShowDialog();
    }

    private void UpdateUIOnExportStarted()
    {
        DisableCompareButton();
        DisableExportButton();
    }

    private void UpdateUIOnExportFinished()
    {
        EnableCompareButton();
        EnableExportButton();
    }

    public void OnExportStarted()
    {
        // BeginInvoke queues the button update on the window's own thread and returns at once, so
        // the comparator can call this from whatever thread runs the export.
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NoArgDelegate(UpdateUIOnExportStarted));
    }

    public void OnExportFinished()
    {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NoArgDelegate(UpdateUIOnExportFinished));
    }

    private delegate void NoArgDelegate();

    /// <summary>
    /// Method for getting system open file dialog
    /// </summary>
    /// <param name="title"></param>
    /// <returns></returns>
    private string getFilePath(string title)
    {
        // Stays empty when the dialog is cancelled or throws, and callers write the result
        // straight into a text box.
        string path = "";
        try
        {
            // Create OpenFileDialog
            OpenFileDialog dlg = new OpenFileDialog();
            // Set settings
            dlg.Multiselect = false;
            dlg.Title = title;
            dlg.Filter = "Supported formats|*.bmp;*.dcx;*.jpeg;*.jpg;*.jfif;*.pcx;*.png;*.tif;*.tiff;*.pdf;*.gif;*.djvu;*.djv;*.jb2;*.wdp;*.jp2;*.jpc;*.j2k;*.docx;*.doc;*.rtf;*.html;*.txt;*.odt;*.xls;*.xlsx;*.ods;*.ppt;*.pptx;*.odp|Image file|*.bmp;*.dcx;*.jpeg;*.jpg;*.jfif;*.pcx;*.png;*.tif;*.tiff;*.pdf;*.gif;*.djvu;*.djv;*.jb2;*.wdp;*.jp2;*.jpc;*.j2k|Office formats|*.docx;*.doc;*.rtf;*.html;*.txt;*.odt;*.xls;*.xlsx;*.ods;*.ppt;*.pptx;*.odp";
            dlg.FilterIndex = 0;

            // Open the sample OCR images folder which located in the installed product folder by default
            string samplesFolderPath = FreConfig.GetSamplesFolder();
            string sampleImagesPath = System.IO.Path.Combine(samplesFolderPath, documentComparisonSampleImagesPath);
            // A new dialog has an empty InitialDirectory, so the samples folder is used only when
            // it exists; otherwise the dialog picks its own start folder.
            if (dlg.InitialDirectory == "" && Directory.Exists(sampleImagesPath))
            {
                dlg.InitialDirectory = sampleImagesPath;
            }

            // Show open file dialog
            DialogResult result = dlg.ShowDialog();

            // Check result
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                path = dlg.FileName;
            }
        }
        catch (Exception ex)
        {
            // Show Error Message
            System.Windows.MessageBox.Show(ex.Message);
        }
        return path;
    }

    /// <summary>
    /// Event handler for loadReferenceDocumentButton clicks
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void loadReferenceDocumentButton_Click(object sender, RoutedEventArgs e)
    {
        string path = getFilePath("Load reference document");
        // Cancelling the dialog yields an empty path, which clears any path chosen before.
        referenceDocumentTextBox.Text = path;
		referenceDocumentTextBox.ScrollToHorizontalOffset(scrollingOffset);
    }

    /// <summary>
    /// Event handler for userDocumentButton clicks
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void loadUserDocumentButton_Click(object sender, RoutedEventArgs e)
    {
        string path = getFilePath("Load user document");
        userDocumentTextBox.Text = path;
        userDocumentTextBox.ScrollToHorizontalOffset(scrollingOffset);
    }

    private void chooseResultDocumentPathButton_Click(object sender, RoutedEventArgs e)
    {
        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        // Opens the browser at the folder currently shown in the text box.
        folderBrowserDialog.SelectedPath = resultDocumentPathTextBox.Text;
        DialogResult result = folderBrowserDialog.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
            string folder = folderBrowserDialog.SelectedPath;
            resultDocumentPathTextBox.Text = folder;
            resultDocumentPathTextBox.ScrollToHorizontalOffset(scrollingOffset);
        }
    }

    private void Language_Checked(object sender, RoutedEventArgs e)
    {
        // The checkbox Name is the language name passed to the options, as "English" is in
        // setDefaultComparatorOptions, so each language checkbox must be named after its language.
        comparator.Options.AddLanguage((sender as System.Windows.Controls.CheckBox).Name);
    }

    private void Language_Unchecked(object sender, RoutedEventArgs e)
    {
        comparator.Options.RemoveLanguage((sender as System.Windows.Controls.CheckBox).Name);
    }

    private void compareButton_Click(object sender, RoutedEventArgs e)
    {
        comparator.Options.ReferenceDocumentPath = referenceDocumentTextBox.Text;
        comparator.Options.UserDocumentPath = userDocumentTextBox.Text;
        // IsChecked is a nullable bool, and Value throws InvalidOperationException when it is
        // null, as it can be for a three-state checkbox.
        comparator.Options.UseContentOnlyMode = ContentOnly.IsChecked.Value;
        comparator.Options.ProhibitColorObjectsAtProcessing = ProhibitColorObjectsAtProcessing.IsChecked.Value;
        comparator.Options.EnhanceLocalContrast = EnhanceLocalContrast.IsChecked.Value;
        StartProgressWindow();
    }

    private void exportButton_Click(object sender, RoutedEventArgs e)
    {
        comparator.Options.ExportResultDirectoryPath = resultDocumentPathTextBox.Text;
        comparator.Options.ExportResultFileName = resultDocumentNameTextBox.Text;
        // The listed format gets a leading dot, so "pdf" becomes ".pdf".
        comparator.Options.ExportResultFileExtension = "." + exportFormatListBox.Text;
        comparator.Export();
    }

    public MainWindow()
    {
        InitializeComponent();
        comparator = new Comparator();
        // Set before the form can be used, so every export reports back to this window.
        comparator.ExportCallback = this;
        // Must follow InitializeComponent because it checks the English checkbox.
        setDefaultComparatorOptions();

        // Use the sample Document Comparison images folder which located in the installed product folder as the default export folder
        string samplesFolderPath = FreConfig.GetSamplesFolder();
        string sampleImagesPath = System.IO.Path.Combine(samplesFolderPath, documentComparisonSampleImagesPath);
        // Used as the default even when the folder does not exist.
        resultDocumentPathTextBox.Text = sampleImagesPath;
    }

    private void onWindowLoaded(object sender, RoutedEventArgs e)
    {
        // Scrolls once the window has loaded, so the path set in the constructor shows its end.
        resultDocumentPathTextBox.ScrollToHorizontalOffset(scrollingOffset);
    }

    /// <summary>
    /// Initialization of default comparison settings
    /// </summary>
    private void setDefaultComparatorOptions()
    {
        // Clearing first leaves English as the only language, matching the one box checked by
        // default.
        comparator.Options.ClearLanguages();
        English.IsChecked = true;
        comparator.Options.AddLanguage("English");
    }

    public void MainWindow_Closing(object sender, CancelEventArgs e)
    {
        // Unloads the engine held by SharedTools.EngineHolder.Holder when the main window closes.
        SharedTools.EngineHolder.Holder.UnloadEngine();
    }
}
}
