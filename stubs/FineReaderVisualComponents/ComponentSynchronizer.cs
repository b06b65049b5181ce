/*
 * Stand-in for the synchronizer of the OCR engine's visual components (an ActiveX control set that
 * can't be hosted here). It ties the image viewer, the document viewer and the text editor to one
 * document, one current page and one set of processing params: setting Document or PageIndex
 * refreshes the three viewers, and their read commands recognize pages with ProcessingParams
 * through ReadPages, reporting progress before each page.
 */
namespace FineReaderVisualComponents
{
    using System;
    using FREngine;

    public class ComponentSynchronizer
    {
        private FRDocument document;
        private int pageIndex = -1;
        private ImageViewer imageViewer;
        private DocumentViewer documentViewer;
        private TextEditor textEditor;

        /// <summary>
        /// The document the viewers show; setting it (or null) shows no page until PageIndex is set.
        /// </summary>
        public FRDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                pageIndex = -1;
                Refresh();
            }
        }

        /// <summary>
        /// Params the read commands recognize with; null until the host sets them.
        /// </summary>
        public DocumentProcessingParams ProcessingParams { get; set; }

        /// <summary>
        /// The page the image viewer and the text editor show.
        /// </summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                pageIndex = value;
                Refresh();
            }
        }

        public ImageViewer ImageViewer
        {
            get { return imageViewer; }
            set { imageViewer = value; imageViewer.Synchronizer = this; }
        }

        public DocumentViewer DocumentViewer
        {
            get { return documentViewer; }
            set { documentViewer = value; documentViewer.Synchronizer = this; }
        }

        public TextEditor TextEditor
        {
            get { return textEditor; }
            set { textEditor = value; textEditor.Synchronizer = this; }
        }

        /// <summary>
        /// The current page, or null when there is no document or no page is selected.
        /// </summary>
        internal FRPage CurrentPage
        {
            get
            {
                return document != null && pageIndex >= 0 && pageIndex < document.Pages.Count ? document.Pages[pageIndex] : null;
            }
        }

        internal void Refresh()
        {
            if (imageViewer != null) imageViewer.ShowPage();
            if (documentViewer != null) documentViewer.ShowPages();
            if (textEditor != null) textEditor.ShowText();
        }

        /// <summary>
        /// Recognizes the given pages one after the other. progress gets the percentage done and
        /// returns true to cancel; the pages read so far keep their text.
        /// </summary>
        internal void ReadPages(int[] indices, Func<int, bool> progress)
        {
            for (int i = 0; i < indices.Length; ++i)
            {
                if (progress(100 * i / indices.Length) || document == null)
                {
                    Refresh();
                    return;
                }
                document.Pages[indices[i]].PreprocessAnalyzeRecognize(ProcessingParams == null ? null : ProcessingParams.PageProcessingParams);
            }
            progress(100);
            Refresh();
        }
    }
}
