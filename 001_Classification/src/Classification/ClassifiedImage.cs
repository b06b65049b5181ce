/*
 * Holds one classified document's path, category and format, and supplies a thumbnail for it. The
 * constructor takes the short name from the path and the format from that name's lower-cased
 * extension. Any extension that matches none of the listed ones falls back to the image format.
 * The thumbnail is built lazily on the first read of BitmapImage. Image files are decoded from
 * disk, while other formats get a shared icon looked up by key in the application's resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Classification
{
    /// <summary>
    /// Class that stores information about classified document.
    /// </summary>
    public class ClassifiedImage
    {
        /// <summary>
        /// Name of the unknown class.
        /// </summary>
        public static string UnknownClassName = "Not classified";

        /// <summary>
        /// Format of the classified document.
        /// </summary>
        public enum TClassifiedDocumentFormat
        {
            CDF_Image,
            CDF_Pdf,
            CDF_Doc,
            CDF_DocX,
            CDF_Rtf,
            CDF_Html,
            CDF_Txt,
            CDF_Xls,
            CDF_XlsX,
            CDF_Ods,
            CDF_Odt,
            CDF_Ppt,
            CDF_PptX,
            CDF_Odp,
        }

        /// <summary>
        /// Maps each non-image format to the application resource key of its icon. Every enum value
        /// except CDF_Image has an entry, so the lookup in LoadImage cannot miss for any value
        /// getDocumentFormat returns.
        /// </summary>
        private Dictionary<TClassifiedDocumentFormat, string> previewKeys = new Dictionary<TClassifiedDocumentFormat, string>()
        {
            { TClassifiedDocumentFormat.CDF_Pdf, "PdfImage" },
            { TClassifiedDocumentFormat.CDF_Doc, "DocImage" },
            { TClassifiedDocumentFormat.CDF_DocX, "DocXImage" },
            { TClassifiedDocumentFormat.CDF_Rtf, "RtfImage" },
            { TClassifiedDocumentFormat.CDF_Html, "HtmlImage" },
            { TClassifiedDocumentFormat.CDF_Txt, "TxtImage" },
            { TClassifiedDocumentFormat.CDF_Odt, "OdtImage" },
            { TClassifiedDocumentFormat.CDF_Xls, "XlsImage" },
            { TClassifiedDocumentFormat.CDF_XlsX, "XlsXImage" },
            { TClassifiedDocumentFormat.CDF_Ods, "OdsImage" },
            { TClassifiedDocumentFormat.CDF_Ppt, "PptImage" },
            { TClassifiedDocumentFormat.CDF_PptX, "PptXImage" },
            { TClassifiedDocumentFormat.CDF_Odp, "OdpImage" },
        };

        /// <summary>
        /// Name of the document file.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Category the document belongs to. If classifier can't recognize document, Category = UnknowClassName.
        /// </summary>
        public string Category;
        /// <summary>
        /// Name of the document file.
        /// </summary>
        public string Name;
        /// <summary>
        /// Format of the classified document.
        /// </summary>
        public TClassifiedDocumentFormat DocumentFormat;

        /// <summary>
        /// Thumbnail for the document
        /// </summary>
        private BitmapImage _bitmapImage = null;
        
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="fileName">Name of the classified document.</param>
        /// <param name="category">Category the document was classified to. If classifier can't recognize document, Category = UnknowClassName.</param>
        public ClassifiedImage(string fileName, string category)
        {
            this.FileName = fileName;
            this.Category = category;
            // Name must be set before getDocumentFormat runs, because that method reads the
            // extension from Name, not from FileName.
            this.Name = Path.GetFileName(fileName);
            this.DocumentFormat = getDocumentFormat();
        }

        /// <summary>
        /// Gets image to show in the thumbnail for this image.
        /// </summary>
        public void LoadImage()
        {
            // Only the first call does work; later calls keep the cached bitmap.
            if (_bitmapImage == null)
            {
                _bitmapImage = new BitmapImage();
                if (DocumentFormat != TClassifiedDocumentFormat.CDF_Image)
                {
                    string imageKey = previewKeys[DocumentFormat];
                    // The fresh BitmapImage created above is replaced by the resource object, so
                    // every document of one format shares the same icon instance.
                    _bitmapImage = (BitmapImage)System.Windows.Application.Current.Resources[imageKey];
                }
                else
                {
                    // Properties must be set between BeginInit and EndInit; EndInit starts the
                    // load from UriSource.
                    _bitmapImage.BeginInit();
                    // Decoding at 100 pixels high keeps memory small; with only the height set,
                    // the width follows the image's aspect ratio.
                    _bitmapImage.DecodePixelHeight = 100;
                    _bitmapImage.UriSource = new Uri(this.FileName);
                    _bitmapImage.EndInit();
                }
            }
        }

        public BitmapImage BitmapImage 
        { 
            get 
            {
                // Reading the property is enough to trigger loading, so callers need not call
                // LoadImage first.
                LoadImage();
                return _bitmapImage; 
            }
        }

        /// <summary>
        /// The comparison ignores case, so "Scan.PDF" counts; it gives the same answer as
        /// DocumentFormat == CDF_Pdf.
        /// </summary>
        public bool IsPdf { get { return Path.GetExtension(this.Name).ToLower() == ".pdf"; } }

        private TClassifiedDocumentFormat getDocumentFormat()
        {
            // Example: "report.DOCX" gives ".docx" and so CDF_DocX. "scan.tiff" or "page.htm"
            // match no case and drop to CDF_Image below, as does a name with no extension.
            switch (Path.GetExtension(this.Name).ToLower())
            {
                case ".pdf":
                    return TClassifiedDocumentFormat.CDF_Pdf;
                case ".doc":
                    return TClassifiedDocumentFormat.CDF_Doc;
                case ".docx":
                    return TClassifiedDocumentFormat.CDF_DocX;
                case ".rtf":
                    return TClassifiedDocumentFormat.CDF_Rtf;
                case ".html":
                    return TClassifiedDocumentFormat.CDF_Html;
                case ".txt":
                    return TClassifiedDocumentFormat.CDF_Txt;
                case ".odt":
                    return TClassifiedDocumentFormat.CDF_Odt;
                case ".xls":
                    return TClassifiedDocumentFormat.CDF_Xls;
                case ".xlsx":
                    return TClassifiedDocumentFormat.CDF_XlsX;
                case ".ods":
                    return TClassifiedDocumentFormat.CDF_Ods;
                case ".ppt":
                    return TClassifiedDocumentFormat.CDF_Ppt;
                case ".pptx":
                    return TClassifiedDocumentFormat.CDF_PptX;
                case ".odp":
                    return TClassifiedDocumentFormat.CDF_Odp;
            }
            return TClassifiedDocumentFormat.CDF_Image;
        }
    }
}
