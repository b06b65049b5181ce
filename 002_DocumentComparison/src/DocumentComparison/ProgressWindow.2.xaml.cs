using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FREngine;

namespace DocumentComparison
{
/// <summary>
/// Interaction logic for ProgressWindow.xaml
/// </summary>

public partial class ProgressWindow : Window, ICompareUICallback
{
    private Comparator comparator;

    private delegate void NoArgDelegate();
    private delegate void OneArgDelegate(Object arg);

    public ProgressWindow(Comparator comparator)
    {
        InitializeComponent();
        this.comparator = comparator;
    }

    /// <summary>
    /// To be called before the operation start
    /// </summary>
    public void OnCompareStarted()
    {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NoArgDelegate(UpdateUIOnOperationStarted));
    }

    /// <summary>
    /// To be called during progress change
    /// </summary>
    /// <param name="percentage"></param>
    public void SetPercentage(int percentage)
    {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new OneArgDelegate(UpdateUIOnProgressChanged), percentage);
    }

    /// <summary>
    /// To be called during stage change
    /// </summary>
    /// <param name="stageName"></param>
    public void UpdateStage(string stageName)
    {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new OneArgDelegate(UpdateUIOnStageChanged), stageName);
    }

    /// <summary>
    /// To be called after the document analysis is finished
    /// </summary>
    public void OnCompareFinished()
    {
        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new NoArgDelegate(UpdateUIOnOperationFinished));
    }

    /// <summary>
    /// Update values for progress window controls before starting the background operation
    /// </summary>
    private void UpdateUIOnOperationStarted()
    {
        // The progress bar range is 0..2000, the percentage is scaled to it
        progressBar.Maximum = 2000;

        // Update status bar / percentage
        percentageTextBox.Text = "0";

        // Update stage label
        stageTextBox.Text = "Initializing";
    }

    /// <summary>
    /// Update progress bar during operation execution
    /// </summary>
    private void UpdateUIOnProgressChanged(Object arg)
    {
        if (arg is int)
        {
            int value = (int)arg;

            // Update the percentage (from 0 to 100)
            percentageTextBox.Text = value.ToString();

            // Update the progress bar (from 0 to 2000)
            progressBar.Value = value * 20;
        }
    }

    /// <summary>
    /// Update stage label during operation execution
    /// </summary>
    private void UpdateUIOnStageChanged(Object arg)
    {
        if (arg is string)
        {
            string stageName = (string)arg;

            // Update stage label
            stageTextBox.Text = stageName;
        }
    }

    /// <summary>
    /// Close the progress window after the operation is finished
    /// </summary>
    private void UpdateUIOnOperationFinished()
    {
        this.Close();
    }
}
}
