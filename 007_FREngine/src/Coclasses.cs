/*
 * The engine's creatable classes (coclasses). Each is the abstract class that the matching
 * *Internal wrapper derives from and that the engine's methods return, over the interface of the
 * same name with the I prefix, as RecognizerParams and ImageDocument in ImageDocument.cs are. The
 * document, page and page-collection classes also carry their interface's events.
 */
namespace FREngine
{
    #pragma warning disable CS1591

    /// <summary>
    /// Derives from IFRDocument and declares the three document events abstract, so a concrete
    /// wrapper must supply their add and remove accessors. Because the class is abstract and its
    /// constructor internal, it can be derived only inside this assembly.
    /// </summary>
    public abstract unsafe class FRDocument : IFRDocument, DIFRDocumentEvents_Event
    {
        public abstract event DIFRDocumentEvents_OnPageProcessedEventHandler OnPageProcessed;
        public abstract event DIFRDocumentEvents_OnWarningEventHandler OnWarning;
        public abstract event DIFRDocumentEvents_OnProgressEventHandler OnProgress;
        /// <summary>
        /// Passes the native pointer and false straight to the IFRDocument base constructor; no
        /// state is kept at this level.
        /// </summary>
        internal FRDocument(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// Works like FRDocument but adds a fourth event, OnRegionProcessed. Its OnPageProcessed uses
    /// the page interface's delegate type, not the document's.
    /// </summary>
    public abstract unsafe class FRPage : IFRPage, DIFRPageEvents_Event
    {
        public abstract event DIFRPageEvents_OnPageProcessedEventHandler OnPageProcessed;
        public abstract event DIFRPageEvents_OnWarningEventHandler OnWarning;
        public abstract event DIFRPageEvents_OnRegionProcessedEventHandler OnRegionProcessed;
        public abstract event DIFRPageEvents_OnProgressEventHandler OnProgress;
        /// <summary>
        /// Same pattern: the pointer and false go to the IFRPage base constructor and nothing else
        /// runs.
        /// </summary>
        internal FRPage(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// Declares the same three events that DIFRPagesEvents_EventProvider implements through
    /// DIFRPagesEvents_Event. The abstract declarations only fix the contract; the derived wrapper
    /// decides how handlers are attached.
    /// </summary>
    public abstract unsafe class FRPages : IFRPages, DIFRPagesEvents_Event
    {
        public abstract event DIFRPagesEvents_PageAddedEventHandler PageAdded;
        public abstract event DIFRPagesEvents_PageRemovedEventHandler PageRemoved;
        public abstract event DIFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered;
        internal FRPages(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class ObjectsExtractionParams : IObjectsExtractionParams
    {
        internal ObjectsExtractionParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class PageProcessingParams : IPageProcessingParams
    {
        internal PageProcessingParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class PagePreprocessingParams : IPagePreprocessingParams
    {
        internal PagePreprocessingParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class DocumentProcessingParams : IDocumentProcessingParams
    {
        internal DocumentProcessingParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class BarcodeParams : IBarcodeParams
    {
        internal BarcodeParams(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// The page and document synthesis parameter classes are distinct types over distinct
    /// interfaces, so one cannot be passed where the other is expected.
    /// </summary>
    public abstract unsafe class SynthesisParamsForPage : ISynthesisParamsForPage
    {
        internal SynthesisParamsForPage(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class SynthesisParamsForDocument : ISynthesisParamsForDocument
    {
        internal SynthesisParamsForDocument(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class EmptyPageDetectionParams : IEmptyPageDetectionParams
    {
        internal EmptyPageDetectionParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class BusinessCardSynthesisParams : IBusinessCardSynthesisParams
    {
        internal BusinessCardSynthesisParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class TextLayerInjectionParams : ITextLayerInjectionParams
    {
        internal TextLayerInjectionParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class TextBlockAnalysisParams : ITextBlockAnalysisParams
    {
        internal TextBlockAnalysisParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class ScanSourceSettings : IScanSourceSettings
    {
        internal ScanSourceSettings(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// The regular-expression, user and standard dictionary descriptions are three separate
    /// abstract types, each over its own interface.
    /// </summary>
    public abstract unsafe class RegExpDictionaryDescription : IRegExpDictionaryDescription
    {
        internal RegExpDictionaryDescription(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class UserDictionaryDescription : IUserDictionaryDescription
    {
        internal UserDictionaryDescription(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class StandardDictionaryDescription : IStandardDictionaryDescription
    {
        internal StandardDictionaryDescription(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class MrzProcessingParams : IMrzProcessingParams
    {
        internal MrzProcessingParams(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// The XML and JSON MRZ export parameter classes are separate types over separate interfaces,
    /// each with only the forwarding constructor.
    /// </summary>
    public abstract unsafe class MrzXmlExportParams : IMrzXmlExportParams
    {
        internal MrzXmlExportParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class MrzJsonExportParams : IMrzJsonExportParams
    {
        internal MrzJsonExportParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class ValidationParams : IValidationParams
    {
        internal ValidationParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class TrainingParams : ITrainingParams
    {
        internal TrainingParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class GlobalProcessingParams : IGlobalProcessingParams
    {
        internal GlobalProcessingParams(void* native) : base(native, false)
        {
        }
    }

    public abstract unsafe class SortingBlocksParams : ISortingBlocksParams
    {
        internal SortingBlocksParams(void* native) : base(native, false)
        {
        }
    }

    /// <summary>
    /// This is the last of the parameter classes. As with every class here, the unsafe modifier is
    /// needed only because the constructor takes a void pointer.
    /// </summary>
    public abstract unsafe class ComparisonParams : IComparisonParams
    {
        internal ComparisonParams(void* native) : base(native, false)
        {
        }
    }
}
