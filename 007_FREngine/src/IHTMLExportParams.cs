/*
 * Exposes the HTML export settings as an abstract class. Each setting is a Get/Put method pair
 * that a derived type implements, and the public properties below only forward to those pairs.
 * Every property read or write calls the matching method again, so this class caches nothing and
 * the derived type alone decides where the state lives. Saving, loading and copying are abstract
 * as well, and Dispose passes control to the Dispose(bool) overload with disposing set to true.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;

    public unsafe abstract partial class IHTMLExportParams : IDisposable
    {
        /// <summary>
        /// There is no Put counterpart, so the Application property below has only a getter.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// KeepLines reads through this method and writes through PutKeepLines, so an
        /// implementation must keep the two consistent for a written value to read back unchanged.
        /// </summary>
        public abstract bool GetKeepLines();

        public abstract void PutKeepLines(bool Value);

        public abstract bool GetWritePictures();

        public abstract void PutWritePictures(bool Value);

        public abstract bool GetKeepTextAndBackgroundColor();

        public abstract void PutKeepTextAndBackgroundColor(bool Value);

        /// <summary>
        /// The mode getters and setters exchange enum values, and nothing in this class checks that
        /// a value is one the enum defines.
        /// </summary>
        public abstract HTMLSynthesisModeEnum GetHTMLSynthesisMode();

        public abstract void PutHTMLSynthesisMode(HTMLSynthesisModeEnum Value);

        public abstract HTMLFormatModeEnum GetHTMLFormatMode();

        public abstract void PutHTMLFormatMode(HTMLFormatModeEnum Value);

        public abstract TextEncodingTypeEnum GetEncodingType();

        public abstract void PutEncodingType(TextEncodingTypeEnum Value);

        public abstract CodePageEnum GetCodePage();

        public abstract void PutCodePage(CodePageEnum Value);

        /// <summary>
        /// The source is the concrete HTMLExportParams type, not IHTMLExportParams.
        /// </summary>
        public abstract void CopyFrom(FREngine.HTMLExportParams From);

        /// <summary>
        /// File, memory and XML persistence each come as a save/load pair, and the file and XML
        /// pairs take the same path argument.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// The memory pair differs in type: saving yields an IHandle, while loading takes the block
        /// as a long named HGlobal.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        public abstract bool GetWriteRunningTitles();

        public abstract void PutWriteRunningTitles(bool Value);

        public abstract HTMLDocumentSplittingModeEnum GetSplitDocumentToFiles();

        public abstract void PutSplitDocumentToFiles(HTMLDocumentSplittingModeEnum Value);

        public abstract bool GetSeparatePages();

        public abstract void PutSeparatePages(bool Value);

        public abstract bool GetUseDocumentStructure();

        public abstract void PutUseDocumentStructure(bool Value);

        /// <summary>
        /// Only a getter exists for these two sub-parameter objects, so the properties below cannot
        /// assign a new object.
        /// </summary>
        public abstract FREngine.PictureExportParams GetPictureExportParams();

        public abstract FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams();

        public abstract bool GetUseCss();

        public abstract void PutUseCss(bool Value);

        /// <summary>
        /// Virtual so a derived wrapper can extend it, and it always passes disposing: true to the
        /// overload.
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each accessor from here on calls its abstract method directly with no checks, so null or
        /// out-of-range handling is left entirely to the implementation.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return this.GetApplication();
            }
        }

        public bool KeepLines
        {
            get
            {
                return this.GetKeepLines();
            }

            set
            {
                this.PutKeepLines(value);
            }
        }

        public bool WritePictures
        {
            get
            {
                return this.GetWritePictures();
            }

            set
            {
                this.PutWritePictures(value);
            }
        }

        public bool KeepTextAndBackgroundColor
        {
            get
            {
                return this.GetKeepTextAndBackgroundColor();
            }

            set
            {
                this.PutKeepTextAndBackgroundColor(value);
            }
        }

        public FREngine.HTMLSynthesisModeEnum HTMLSynthesisMode
        {
            get
            {
                return this.GetHTMLSynthesisMode();
            }

            set
            {
                this.PutHTMLSynthesisMode(value);
            }
        }

        public FREngine.HTMLFormatModeEnum HTMLFormatMode
        {
            get
            {
                return this.GetHTMLFormatMode();
            }

            set
            {
                this.PutHTMLFormatMode(value);
            }
        }

        public FREngine.TextEncodingTypeEnum EncodingType
        {
            get
            {
                return this.GetEncodingType();
            }

            set
            {
                this.PutEncodingType(value);
            }
        }

        public FREngine.CodePageEnum CodePage
        {
            get
            {
                return this.GetCodePage();
            }

            set
            {
                this.PutCodePage(value);
            }
        }

        public bool WriteRunningTitles
        {
            get
            {
                return this.GetWriteRunningTitles();
            }

            set
            {
                this.PutWriteRunningTitles(value);
            }
        }

        /// <summary>
        /// Unlike SeparatePages, splitting is chosen through an enum mode rather than a bool.
        /// </summary>
        public FREngine.HTMLDocumentSplittingModeEnum SplitDocumentToFiles
        {
            get
            {
                return this.GetSplitDocumentToFiles();
            }

            set
            {
                this.PutSplitDocumentToFiles(value);
            }
        }

        public bool SeparatePages
        {
            get
            {
                return this.GetSeparatePages();
            }

            set
            {
                this.PutSeparatePages(value);
            }
        }

        public bool UseDocumentStructure
        {
            get
            {
                return this.GetUseDocumentStructure();
            }

            set
            {
                this.PutUseDocumentStructure(value);
            }
        }

        /// <summary>
        /// There is no setter, so callers only see the object that GetPictureExportParams returns.
        /// </summary>
        public FREngine.PictureExportParams PictureExportParams
        {
            get
            {
                return this.GetPictureExportParams();
            }
        }

        public FREngine.DocumentContentInfoWritingParams MetaDataWritingParams
        {
            get
            {
                return this.GetMetaDataWritingParams();
            }
        }

        public bool UseCss
        {
            get
            {
                return this.GetUseCss();
            }

            set
            {
                this.PutUseCss(value);
            }
        }
    }
}
