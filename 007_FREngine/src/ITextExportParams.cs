/*
 * Exposes the text-export options as .NET properties on the partial ITextExportParams class, each
 * getter and setter forwarding straight to the matching abstract Get or Put method declared in the
 * other part of the class. Because one part is declared abstract, the whole class is abstract.
 * These properties therefore always run on a concrete subclass, which decides where the values are
 * stored and whether they are checked. Nothing is cached here: every read calls the subclass again
 * and every write reaches it at once.
 */
using System;
using System.Security;

namespace FREngine
{
    public unsafe partial class ITextExportParams : IDisposable
    {
        /// <summary>
        /// <para>Provides access to the main application-level IEngine object.</para>
        /// </summary>
        public IEngine Application
        {
            // Read-only, because there is no Put counterpart; each access calls GetApplication
            // again rather than keeping the first result.
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Specifies whether an extra empty line is inserted</para>
        /// <para>between paragraphs.</para>
        /// </summary>
        public bool InsertEmptyLineBetweenParagraphs
        {
            get
            {
                return GetInsertEmptyLineBetweenParagraphs();
            }

            set
            {
                // The value reaches the subclass as given; this wrapper applies no rule tying it
                // to ExportParagraphsAsOneLine or any other paragraph option.
                PutInsertEmptyLineBetweenParagraphs(value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to export all paragraphs as one single</para>
        /// <para>paragraph.</para>
        /// </summary>
        public bool ExportParagraphsAsOneLine
        {
            get
            {
                return GetExportParagraphsAsOneLine();
            }

            set
            {
                PutExportParagraphsAsOneLine(value);
            }
        }

        /// <summary>
        /// <para>Specifies whether page breaks are used in the exported text.</para>
        /// </summary>
        public bool UsePageBreaks
        {
            get
            {
                return GetUsePageBreaks();
            }

            set
            {
                PutUsePageBreaks(value);
            }
        }

        /// <summary>
        /// <para>Allows text export to append rather than overwrite.</para>
        /// </summary>
        public bool AppendToEnd
        {
            get
            {
                return GetAppendToEnd();
            }

            set
            {
                PutAppendToEnd(value);
            }
        }

        /// <summary>
        /// <para>Specifies the file format of the exported .txt file.</para>
        /// </summary>
        public TXTExportFormatEnum ExportFormat
        {
            get
            {
                return GetExportFormat();
            }

            set
            {
                // Enum values pass through without a range check, so a number cast to
                // TXTExportFormatEnum that names no member still reaches PutExportFormat
                // unchanged.
                PutExportFormat(value);
            }
        }

        /// <summary>
        /// <para>Specifies the encoding type of the exported .txt file.</para>
        /// </summary>
        public TextEncodingTypeEnum EncodingType
        {
            get
            {
                return GetEncodingType();
            }

            set
            {
                PutEncodingType(value);
            }
        }

        /// <summary>
        /// <para>Specifies the code page for .txt exporting.</para>
        /// </summary>
        public CodePageEnum CodePage
        {
            get
            {
                return GetCodePage();
            }

            set
            {
                // This setter does not check the code page or how it relates to EncodingType; both
                // values go to the subclass through separate calls.
                PutCodePage(value);
            }
        }

        /// <summary>
        /// <para>Specifies a character to use as a tab-separating space.</para>
        /// </summary>
        public string TabSeparator
        {
            get
            {
                // The summary speaks of one character, but the type is a string, and neither
                // accessor checks its length or whether it is null; PutTabSeparator receives the
                // value exactly as assigned.
                return GetTabSeparator();
            }

            set
            {
                PutTabSeparator(value);
            }
        }

        /// <summary>
        /// <para>Specifies whether paragraphs flagged as a running title</para>
        /// <para>are exported.</para>
        /// </summary>
        public bool WriteRunningTitles
        {
            get
            {
                return GetWriteRunningTitles();
            }

            set
            {
                PutWriteRunningTitles(value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to retain the paragraphs from the original document.</para>
        /// </summary>
        public bool RetainLayout
        {
            get
            {
                return GetRetainLayout();
            }

            set
            {
                PutRetainLayout(value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to write a BOM character to the beginning of a text file.</para>
        /// </summary>
        public bool WriteBomCharacter
        {
            get
            {
                return GetWriteBomCharacter();
            }

            set
            {
                PutWriteBomCharacter(value);
            }
        }

        /// <summary>
        /// <para>Specifies how the layout of the original document is retained</para>
        /// <para>when the text is exported.</para>
        /// </summary>
        public TextLayoutRetentionModeEnum LayoutRetentionMode
        {
            get
            {
                return GetLayoutRetentionMode();
            }

            set
            {
                // RetainLayout and LayoutRetentionMode are set by two independent calls; nothing
                // in this class orders them or keeps them consistent with each other.
                PutLayoutRetentionMode(value);
            }
        }
    }
}
