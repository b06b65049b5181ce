/*
 * Writes a finished comparison result to a file and then opens that file, running as the current
 * operation of the shared background worker. Process fires OnExportStarted, exports, and then
 * fires OnExportFinished, all on the worker thread. The output path comes from the directory, file
 * name and extension held in the options.
 */
using System;
using System.Linq;
using FREngine;
using System.Windows;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.ComponentModel;

namespace DocumentComparison
{
    // Class for exporting operation of Comparator  
    class ExportOperation : IBackgroundOperation
    {
        // Comparator export callback
        private IExportCallback exportCallback;

        // Comparator options
        private ComparatorOptions comparatorOptions;

        // IComparisonResult object from Comparator 
        IComparisonResult comparisonResult;

        // Long operation callback
        private ILongOperationCallback callback;


        // Constructor
        public ExportOperation(IExportCallback _exportCallback, ComparatorOptions _comparatorOptions, IComparisonResult _comparisonResult)
        {
            exportCallback = _exportCallback;
            comparatorOptions = _comparatorOptions;
            comparisonResult = _comparisonResult;
        }

        // Run exeprot operation in background  
        public void Run(ILongOperationCallback _callback)
        {
            callback = _callback;
            // Does nothing if another background operation is still running.
            BackgroundProcessor.Processor.PerformOperation(this, null);
        }

        // Cancel export operation
        public void Cancel()
        {
        }

        // Export the comparison result
        public void Process(object sender, DoWorkEventArgs e)
        {
            if (exportCallback != null)
                exportCallback.OnExportStarted();

            // Errors are shown in a message box and swallowed, so OnExportFinished still runs and
            // RunWorkerCompleted reports no error.
            try
            {
                if (comparisonResult != null)
                {
                    // ChangeExtension replaces or adds the extension: "result" or "result.txt"
                    // with ".docx" both give "result.docx".
                    string fileName = Path.ChangeExtension(comparatorOptions.ExportResultFileName, comparatorOptions.ExportResultFileExtension);
                    // With the directory "out", this gives "out\result.docx".
                    string path = Path.Combine(comparatorOptions.ExportResultDirectoryPath, fileName);


                    // The format comes from the options, whose extension setter keeps ExportFormat
                    // matched to the extension.
                    comparisonResult.Export(path, comparatorOptions.ExportFormat, null);
                    // Open the saved file
                    System.Diagnostics.Process.Start(path);
                }

            } catch (Exception ex)
            {
              	MessageBox.Show(ex.Message);
            }


            if (exportCallback != null)
                exportCallback.OnExportFinished();
        }

        // Process progress change event for background export operation
        public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        // Process export completion
        public void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
