using System;
using System.Collections.Generic;
using FREngine;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using Microsoft.Win32;
using CompareDocuments.Properties;
using SharedTools;

namespace DocumentComparison
{
    // Class with options for Comparator
    public class ComparatorOptions
    {
        // Path to reference document
        private string referenceDocumentPath = "";
        // Path to user document
        private string userDocumentPath = "";

        // Path to directory for exporting result
        private string exportResultDirectoryPath = "";
        // Result file name
        private string exportResultFileName = "";
        // Result file extension
        private string exportResultFileExtension = ".docx";
        // Result export format
        ComparatorExportFormatEnum exportFormat = ComparatorExportFormatEnum.CEF_WordTrackChanges;


        // Ignore color differense between documents
        private bool contentOnly = false;
        // Prohibit processing color objects to increase speed of the document processing
        private bool prohibitColorObjectsAtProcessing = false;
        // Enhance local contrast in the document
        private bool enhanceLocalContrast = false;


        // Uset languages
        private HashSet<string> languages;


        // Constructor
        public ComparatorOptions()
        {
            languages = new HashSet<string>();
        }


        // Path to reference document   
        public string ReferenceDocumentPath
        {
            get { return referenceDocumentPath; }
            set { referenceDocumentPath = value; }
        }

        // Path to user document   
        public string UserDocumentPath
        {
            get { return userDocumentPath; }
            set { userDocumentPath = value; }
        }

        // Directory for exporting result
        public string ExportResultDirectoryPath
        {
            get { return exportResultDirectoryPath; }
            set { exportResultDirectoryPath = value; }
        }

        // Result file name
        public string ExportResultFileName
        { 
            get {return exportResultFileName; }
            set {exportResultFileName = value; }
        }

        // Result file extension
        public string ExportResultFileExtension
        {
            get { return exportResultFileExtension; }
            set { 
                if (extensionToExportFormatConverter.ContainsKey(value))
                    exportFormat = extensionToExportFormatConverter[value];
                else
                    throw new ArgumentException(string.Format("Invalid extension value {0}", value));

                exportResultFileExtension = value; 
            }
        }

        static Dictionary<string, ComparatorExportFormatEnum> extensionToExportFormatConverter = new Dictionary<string, ComparatorExportFormatEnum>
        {
            {".xml", ComparatorExportFormatEnum.CEF_Xml},
            {".docx", ComparatorExportFormatEnum.CEF_WordTrackChanges}
        };

        // Result export format
        public ComparatorExportFormatEnum ExportFormat
        {
            get { return exportFormat; }
            set { exportFormat = value; }
        }

        // Ignore color differense between documents
        public bool UseContentOnlyMode
        {
            get { return contentOnly; }
            set { contentOnly = value; }
        }

        // Prohibit processing color objects to increase speed of the document processing
        public bool ProhibitColorObjectsAtProcessing
        {
            get { return prohibitColorObjectsAtProcessing; }
            set { prohibitColorObjectsAtProcessing = value; }
        }

        // Enhance local contrast in the document
        public bool EnhanceLocalContrast
        {
            get { return enhanceLocalContrast; }
            set { enhanceLocalContrast = value; }
        }


        // Add language
        public void AddLanguage(string language)
        {
            languages.Add(language);
        }

        // Remove language
        public void RemoveLanguage(string language)
        {
            languages.Remove(language);
        }

        // Clear languages
        public void ClearLanguages()
        {
            languages.Clear();
        }

        // Get unique languages
        public HashSet<string> GetLanguages()
        {
            return languages;
        }
    }

    // Class for comparing of two documents
    public class Comparator : ICompareCallback, IExportCallback
    {
        // Options for comparing
        private ComparatorOptions options;

        // Result of comparing
        private IComparisonResult comparisonResult;


        // Compare callback
        private ICompareUICallback uiCompareCallback;

        // Export callback
        private IExportCallback uiExportCallback;


        // Operation for compare
        private CompareOperation compareOperation;

        // Operation for exporting
        private ExportOperation exportOperation;
     
        
        // Show the message that comparison is started
        public void OnCompareStarted()
        {
            uiCompareCallback.OnCompareStarted();
        }

        // Set the compare filter to see progress
        public void SetPercentage(int percentage)
        {
            uiCompareCallback.SetPercentage(percentage);
        }

        // Update name of compare stage 
        public void UpdateStage(String stageName)
        {
            uiCompareCallback.UpdateStage(stageName);
        }

        // Show the message that comparison is finished
        public void OnCompareFinished(IComparisonResult _comparisonResult)
        {
            comparisonResult = _comparisonResult;
            uiCompareCallback.OnCompareFinished();
        }

        // Show the message that exportation is started
        public void OnExportStarted()
        {
            uiExportCallback.OnExportStarted();
        }

        // Show the message that exportation is finished
        public void OnExportFinished()
        {
            uiExportCallback.OnExportFinished();
        }


        // Constructor
        public Comparator()
        {
            options = new ComparatorOptions();
        }

        // Constructor
        public Comparator(ICompareUICallback _uiCompareCallback, IExportCallback _uiExportCallback)
        {
            uiCompareCallback = _uiCompareCallback;
            uiExportCallback = _uiExportCallback;
            options = new ComparatorOptions();
        }


        // Constructor
        public Comparator(ICompareUICallback _uiCompareCallback, IExportCallback _uiExportCallback, ComparatorOptions _options)
        {
            uiCompareCallback = _uiCompareCallback;
            uiExportCallback = _uiExportCallback;
            options = _options;
        }


        // Comparator options
        public ComparatorOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        // Comparator compare callback
        public ICompareUICallback CompareUICallback
        {
            get { return uiCompareCallback; }
            set { uiCompareCallback = value; }
        }

        // Comparator export callback
        public IExportCallback ExportCallback
        {
            get { return uiExportCallback; }
            set { uiExportCallback = value; }
        }


        // Compare two documents
        public void Compare()
        {
            // Check the path for reference and user documents
            if (options.ReferenceDocumentPath == "")
            {
                MessageBox.Show("Reference document path must be specified");
                uiCompareCallback.OnCompareFinished();
                return;
            }

            if (options.UserDocumentPath == "")
            {
                MessageBox.Show("User document path must be specified");
                uiCompareCallback.OnCompareFinished();
                return;
            }

            comparisonResult = null;

            // Perform compare process
            compareOperation = new CompareOperation(this, options);
            compareOperation.Run(null);
        }

        // Export compare results
        public void Export()
        {
            // Check the path where to export the result
            if (options.ExportResultDirectoryPath == "")
            {
                MessageBox.Show("Result document path must be specified");
                return;
            }

            // Check the file name for the result
            if (options.ExportResultFileName == "")
            {
                MessageBox.Show("Result document name must be specified");
                return;
            }

            // Check the result comparison
            if (comparisonResult == null)
            {
                MessageBox.Show("Comparison must be performed before export");
                return;
            }

            // Perform export process
            exportOperation = new ExportOperation(this, options, comparisonResult);
            exportOperation.Run(null);
        }

        // Cancel comparing
        public void CancelCompare()
        {
            if (compareOperation != null)
            {
                compareOperation.Cancel();
                compareOperation = null;
            }
        }
    }
}
