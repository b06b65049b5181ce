/*
 * Gives each managed wrapper over a native engine object identity-based equality: two wrappers are
 * equal exactly when their __Instance values are equal, however many managed objects were created
 * around the same native object. Every type repeats one pattern. An internal constructor takes the
 * raw native pointer. A static == settles the null cases with "is null" before comparing
 * __Instance, and != negates ==. Equals casts its argument and reuses ==, and GetHashCode is taken
 * from __Instance so hashing agrees with equality. The types share no state, and a wrapper of one
 * type never equals a wrapper of another type, even when both hold the same pointer.
 */
using System.Security;

namespace FREngine
{
    #nullable enable

    #pragma warning disable CS1591

    /// <summary>
    /// Abstract, so only derived types are ever instantiated. It is the only type here that also
    /// exposes an event, and equality ignores that event and any handlers attached to it.
    /// </summary>
    public abstract unsafe class ImageDocument : IImageDocument, DIImageDocumentEvents_Event
    {
        /// <summary>
        /// Derived types must supply the add and remove accessors. Subscribing or unsubscribing has
        /// no effect on ==, Equals or GetHashCode, which look only at __Instance.
        /// </summary>
        public abstract event DIImageDocumentEvents_TransformationMadeEventHandler TransformationMade;
        /// <summary>
        /// Internal, so only code in this assembly can wrap a raw native pointer. The pointer is
        /// handed on unchanged together with false, and this constructor does no checking of native
        /// itself.
        /// </summary>
        internal ImageDocument(void* native) : base(native, false)
        {
        }
        /// <summary>
        /// Uses "is null" rather than "== null" on purpose: inside this operator, "== null" would
        /// call this same operator again and recurse until the stack overflows. Trace: null == null
        /// returns true at the first test.
        /// </summary>
        public static bool operator==(ImageDocument obj1, ImageDocument obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            // Reached only when at most one side is null. Example: doc == null with doc non-null
            // gives (false) != (true), so false is returned before __Instance is ever read from
            // the null side.
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Both sides are non-null here. Two wrappers built separately around the same native
            // object hold the same __Instance and compare equal, even though ReferenceEquals on
            // them is false.
            return obj1.__Instance == obj2.__Instance;
        }
        /// <summary>
        /// Defined as the negation of == so the two can never disagree, including in the null
        /// cases: null != null is false.
        /// </summary>
        public static bool operator!=(ImageDocument obj1, ImageDocument obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Lets collections and callers of object.Equals see the same native-identity rule as ==.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            // "as" yields null for any object that is not an ImageDocument. A wrapper of another
            // type in this file therefore never equals this one, even when both hold the same
            // native pointer.
            var @as = obj as ImageDocument;
            // "@as != null" goes through the overloaded != and then ==, which handles the null
            // side with "is null", so no recursion occurs. "@as == this" then compares the
            // __Instance values.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            // Hashes the native handle rather than the wrapper object. Two equal wrappers
            // therefore give the same hash code, and a Dictionary or HashSet keyed by wrappers
            // finds an entry through any wrapper of the same native object.
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Applies the same identity rule to JpegExtendedParams alone. A JpegExtendedParams and a
    /// TiffExtendedParams cannot be compared with ==: neither operator accepts both types and the
    /// classes are unrelated, so such code does not compile.
    /// </summary>
    public abstract unsafe class JpegExtendedParams : IJpegExtendedParams
    {
        internal JpegExtendedParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(JpegExtendedParams obj1, JpegExtendedParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(JpegExtendedParams obj1, JpegExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// A call made through object, as in ((object)a).Equals(b), still reaches this override.
        /// Callers that hold only object references therefore get native-identity equality too.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as JpegExtendedParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Two TiffExtendedParams obtained separately for one native object behave as a single value in
    /// comparisons and in hashed collections.
    /// </summary>
    public abstract unsafe class TiffExtendedParams : ITiffExtendedParams
    {
        internal TiffExtendedParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(TiffExtendedParams obj1, TiffExtendedParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Example: wrappers t1 and t2 that both hold the same __Instance value H give t1 == t2
            // true. If t2 held a different value, the result would be false even if every setting
            // on the two native objects matched.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(TiffExtendedParams obj1, TiffExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as TiffExtendedParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Equality never reads any setting from the native object. Only the __Instance held by each
    /// wrapper takes part.
    /// </summary>
    public abstract unsafe class PngExtendedParams : IPngExtendedParams
    {
        internal PngExtendedParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PngExtendedParams obj1, PngExtendedParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            // Reached with exactly one argument null. It returns false without touching
            // __Instance, so no NullReferenceException can come from the null side.
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PngExtendedParams obj1, PngExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PngExtendedParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// The internal constructor on an abstract class means outside code only ever receives these
    /// wrappers from this assembly and never builds one directly.
    /// </summary>
    public abstract unsafe class OfficeConversionSettings : IOfficeConversionSettings
    {
        internal OfficeConversionSettings(void* native) : base(native, false)
        {
        }
        /// <summary>
        /// When both arguments are typed as OfficeConversionSettings but hold null, as in a == b
        /// with both null, the result is true at the first check.
        /// </summary>
        public static bool operator==(OfficeConversionSettings obj1, OfficeConversionSettings obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(OfficeConversionSettings obj1, OfficeConversionSettings obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as OfficeConversionSettings;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    public abstract unsafe class ParagraphParams : IParagraphParams
    {
        /// <summary>
        /// The unsafe modifier on the class is what allows the void* parameter. This constructor
        /// does not store the pointer itself; it passes it on.
        /// </summary>
        internal ParagraphParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(ParagraphParams obj1, ParagraphParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(ParagraphParams obj1, ParagraphParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Returns false at once for null, which keeps the object.Equals rule that x.Equals(null)
        /// is false for any non-null x.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as ParagraphParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Any change to how __Instance is compared must be made in both == and GetHashCode. Otherwise
    /// equal wrappers could land in different hash buckets.
    /// </summary>
    public abstract unsafe class ListParams : IListParams
    {
        internal ListParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(ListParams obj1, ListParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(ListParams obj1, ListParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as ListParams;
            // Short-circuits: when obj is not a ListParams, @as is null, != reports that, and the
            // __Instance comparison is skipped.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Two wrappers of this type count as the same key in a Dictionary when their native pointers
    /// match, because Equals and GetHashCode both rest on __Instance.
    /// </summary>
    public abstract unsafe class PictureExportParams : IPictureExportParams
    {
        internal PictureExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PictureExportParams obj1, PictureExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        /// <summary>
        /// Example: p != null with p non-null calls ==(p, null), which returns false, so != returns
        /// true.
        /// </summary>
        public static bool operator!=(PictureExportParams obj1, PictureExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PictureExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    public abstract unsafe class DocumentContentInfoWritingParams : IDocumentContentInfoWritingParams
    {
        internal DocumentContentInfoWritingParams(void* native) : base(native, false)
        {
        }
        /// <summary>
        /// The order of the two null tests matters. The both-null case must be settled first,
        /// because the second test alone lets two nulls through to the __Instance read, which would
        /// throw.
        /// </summary>
        public static bool operator==(DocumentContentInfoWritingParams obj1, DocumentContentInfoWritingParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(DocumentContentInfoWritingParams obj1, DocumentContentInfoWritingParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as DocumentContentInfoWritingParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Whether two PaperSizeParams are equal depends only on the native object they point to, not
    /// on when or how each wrapper was created.
    /// </summary>
    public abstract unsafe class PaperSizeParams : IPaperSizeParams
    {
        internal PaperSizeParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PaperSizeParams obj1, PaperSizeParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PaperSizeParams obj1, PaperSizeParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PaperSizeParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            // The hash comes from __Instance, so it stays the same for a wrapper's lifetime as
            // long as __Instance does not change.
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// C# binds this operator by the compile-time types of the operands. Two RTFExportParams held
    /// in variables typed as object are compared by wrapper reference under ==, not by native
    /// pointer.
    /// </summary>
    public abstract unsafe class RTFExportParams : IRTFExportParams
    {
        internal RTFExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(RTFExportParams obj1, RTFExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(RTFExportParams obj1, RTFExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Equals is the route that works through object-typed references, where == would compare
        /// wrapper references instead of native pointers.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as RTFExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    public abstract unsafe class TextExportParams : ITextExportParams
    {
        internal TextExportParams(void* native) : base(native, false)
        {
        }
        /// <summary>
        /// Example: t == t returns true because __Instance is compared with itself. Two distinct
        /// wrappers over different native objects return false.
        /// </summary>
        public static bool operator==(TextExportParams obj1, TextExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(TextExportParams obj1, TextExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as TextExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// The equality is symmetric. a == b and b == a run the same null tests and the same __Instance
    /// comparison with the sides swapped.
    /// </summary>
    public abstract unsafe class XLExportParams : IXLExportParams
    {
        internal XLExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(XLExportParams obj1, XLExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(XLExportParams obj1, XLExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as XLExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// List&lt;HTMLExportParams&gt;.Contains and IndexOf go through Equals, so they find an element
    /// by native object even when the wrapper passed in is a different managed instance.
    /// </summary>
    public abstract unsafe class HTMLExportParams : IHTMLExportParams
    {
        internal HTMLExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(HTMLExportParams obj1, HTMLExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(HTMLExportParams obj1, HTMLExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as HTMLExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            // A HashSet of HTMLExportParams holds at most one wrapper per native object, since a
            // second wrapper over the same pointer hashes and compares equal to the first.
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Equality reads nothing from the native object beyond what __Instance holds, so two distinct
    /// native objects with identical contents are still unequal.
    /// </summary>
    public abstract unsafe class PDFEncryptionInfo : IPDFEncryptionInfo
    {
        internal PDFEncryptionInfo(void* native) : base(native, false)
        {
        }
        public static bool operator==(PDFEncryptionInfo obj1, PDFEncryptionInfo obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Pointer comparison is transitive. If a == b and b == c, all three hold the same
            // __Instance value, so a == c as well.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PDFEncryptionInfo obj1, PDFEncryptionInfo obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PDFEncryptionInfo;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Wrapping is identity-only. Nothing here copies or inspects native state, so equality costs
    /// one pointer comparison once the null checks pass.
    /// </summary>
    public abstract unsafe class PDFMRCParams : IPDFMRCParams
    {
        internal PDFMRCParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PDFMRCParams obj1, PDFMRCParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PDFMRCParams obj1, PDFMRCParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PDFMRCParams;
            // If obj is some other wrapper type from this file, "as" gives null and Equals returns
            // false even when its __Instance matches this one's.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// The same native-identity equality holds for PDFExportFeatures: a wrapper equals another only
    /// when both hold the same __Instance.
    /// </summary>
    public abstract unsafe class PDFExportFeatures : IPDFExportFeatures
    {
        internal PDFExportFeatures(void* native) : base(native, false)
        {
        }
        public static bool operator==(PDFExportFeatures obj1, PDFExportFeatures obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PDFExportFeatures obj1, PDFExportFeatures obj2)
        {
            // Keeps != the exact inverse of ==, so code that tests either form gets a consistent
            // answer for every pair, nulls included.
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PDFExportFeatures;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Enumerable.Distinct with the default comparer collapses PictureResolutionParams wrappers
    /// that share a native object into one, because it relies on Equals and GetHashCode.
    /// </summary>
    public abstract unsafe class PictureResolutionParams : IPictureResolutionParams
    {
        internal PictureResolutionParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PictureResolutionParams obj1, PictureResolutionParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Only pointer equality decides here. Example: two wrappers over separate native
            // objects give false even if both were created from identical settings.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PictureResolutionParams obj1, PictureResolutionParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PictureResolutionParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// List.Remove on a list of these wrappers removes the first element over the same native
    /// object as the argument, which need not be the same managed instance.
    /// </summary>
    public abstract unsafe class PDFPictureCompressionParams : IPDFPictureCompressionParams
    {
        internal PDFPictureCompressionParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PDFPictureCompressionParams obj1, PDFPictureCompressionParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            // The null test on each side uses the pattern "is null", which cannot be overridden.
            // Comparing two nulls here therefore never calls back into this operator.
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PDFPictureCompressionParams obj1, PDFPictureCompressionParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PDFPictureCompressionParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Hashed collections stay consistent for PDFExportParams because Equals and GetHashCode are
    /// derived from the same __Instance field.
    /// </summary>
    public abstract unsafe class PDFExportParams : IPDFExportParams
    {
        internal PDFExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PDFExportParams obj1, PDFExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PDFExportParams obj1, PDFExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Accepts null and objects of any type without throwing. It returns false for both, and
        /// true only for a PDFExportParams over the same native object.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PDFExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Every path through == first rules out null sides and only then reads __Instance, so
    /// comparisons with null never throw.
    /// </summary>
    public abstract unsafe class XMLExportParams : IXMLExportParams
    {
        internal XMLExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(XMLExportParams obj1, XMLExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        /// <summary>
        /// Example: x != y where x and y wrap the same native object gives !(true), which is false.
        /// </summary>
        public static bool operator!=(XMLExportParams obj1, XMLExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as XMLExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Comparing a wrapper with itself, or with another wrapper over the same native object, gives
    /// true. Comparing with null gives false.
    /// </summary>
    public abstract unsafe class PPTExportParams : IPPTExportParams
    {
        internal PPTExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PPTExportParams obj1, PPTExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PPTExportParams obj1, PPTExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PPTExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            // Equal wrappers share this hash. Unequal wrappers may still collide, and hashed
            // collections then fall back on Equals to tell them apart.
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// A newly obtained wrapper can be used to look up an entry stored under an earlier wrapper of
    /// the same native object, since both equality and hashing go by __Instance.
    /// </summary>
    public abstract unsafe class AltoExportParams : IAltoExportParams
    {
        internal AltoExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(AltoExportParams obj1, AltoExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Both arguments are known non-null here. The result is true only when their
            // __Instance values match exactly.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(AltoExportParams obj1, AltoExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as AltoExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Identity equality here does not depend on the managed wrapper's type beyond the "as" cast,
    /// and that cast rejects anything that is not an EBookExportParams.
    /// </summary>
    public abstract unsafe class EBookExportParams : IEBookExportParams
    {
        internal EBookExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(EBookExportParams obj1, EBookExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(EBookExportParams obj1, EBookExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Overridden together with GetHashCode, so using EBookExportParams as a key keeps the rule
        /// that equal objects hash alike.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as EBookExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// A null XPSExportParams compared with == to another null gives true, and compared to any
    /// non-null wrapper gives false. No native access takes place in either case.
    /// </summary>
    public abstract unsafe class XPSExportParams : IXPSExportParams
    {
        internal XPSExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(XPSExportParams obj1, XPSExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(XPSExportParams obj1, XPSExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as XPSExportParams;
            // The explicit null test above already returns for null input, so here @as is null
            // only when obj has a different type.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Two JsonExportParams are equal only by native object. Creating a second wrapper around a
    /// pointer changes no equality result for the first.
    /// </summary>
    public abstract unsafe class JsonExportParams : IJsonExportParams
    {
        internal JsonExportParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(JsonExportParams obj1, JsonExportParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Example: a wrapper j1 with __Instance value H compared with j2 holding H returns
            // true, and with j3 holding a different value returns false.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(JsonExportParams obj1, JsonExportParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as JsonExportParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Equality for PageAnalysisParams behaves like the other wrappers here: it has no side
    /// effects, reads only __Instance, and never touches the native object.
    /// </summary>
    public abstract unsafe class PageAnalysisParams : IPageAnalysisParams
    {
        internal PageAnalysisParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(PageAnalysisParams obj1, PageAnalysisParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(PageAnalysisParams obj1, PageAnalysisParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Callers that go through object, such as non-generic collections, get the same result as
        /// == on two PageAnalysisParams operands.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as PageAnalysisParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// TableAnalysisParams and PageAnalysisParams are unrelated classes here, so a wrapper of one
    /// never equals a wrapper of the other, whatever pointers they hold.
    /// </summary>
    public abstract unsafe class TableAnalysisParams : ITableAnalysisParams
    {
        internal TableAnalysisParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(TableAnalysisParams obj1, TableAnalysisParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(TableAnalysisParams obj1, TableAnalysisParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Example: a.Equals(b) with b a TableAnalysisParams over a's native object runs the cast,
        /// then != (false for non-null b), then == (true), and returns true.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as TableAnalysisParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Equality and hashing for RecognizerParams use only __Instance, so wrappers can be compared
    /// at any point without affecting the native object.
    /// </summary>
    public abstract unsafe class RecognizerParams : IRecognizerParams
    {
        internal RecognizerParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(RecognizerParams obj1, RecognizerParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(RecognizerParams obj1, RecognizerParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as RecognizerParams;
            return @as != null && @as == this;
        }
        /// <summary>
        /// Because hashing follows native identity, a RecognizerParams key found once keeps being
        /// found through any wrapper of the same native object.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// An ImageProcessingParams compared with == against null never throws, because the null checks
    /// run before __Instance is read.
    /// </summary>
    public abstract unsafe class ImageProcessingParams : IImageProcessingParams
    {
        internal ImageProcessingParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(ImageProcessingParams obj1, ImageProcessingParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            // Both operands are non-null here. Equality reduces to a single comparison of
            // __Instance values.
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(ImageProcessingParams obj1, ImageProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as ImageProcessingParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// DocumentStructureDetectionParams uses the same internal construction and native-identity
    /// equality as the other wrappers here.
    /// </summary>
    public abstract unsafe class DocumentStructureDetectionParams : IDocumentStructureDetectionParams
    {
        internal DocumentStructureDetectionParams(void* native) : base(native, false)
        {
        }
        /// <summary>
        /// Both-null returns true, one-null returns false, and otherwise __Instance values decide.
        /// These three outcomes cover every input pair.
        /// </summary>
        public static bool operator==(DocumentStructureDetectionParams obj1, DocumentStructureDetectionParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(DocumentStructureDetectionParams obj1, DocumentStructureDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as DocumentStructureDetectionParams;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// Equality reads no formatting setting from the native object; only the __Instance value held
    /// by each wrapper is compared.
    /// </summary>
    public abstract unsafe class FontFormattingDetectionParams : IFontFormattingDetectionParams
    {
        internal FontFormattingDetectionParams(void* native) : base(native, false)
        {
        }
        public static bool operator==(FontFormattingDetectionParams obj1, FontFormattingDetectionParams obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(FontFormattingDetectionParams obj1, FontFormattingDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as FontFormattingDetectionParams;
            // Returns true only when obj is a FontFormattingDetectionParams whose __Instance
            // equals this wrapper's.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// SystemFontSet, CustomFontSet and FontSet are separate classes here. Their wrappers never
    /// equal one another, even when they hold the same native pointer.
    /// </summary>
    public abstract unsafe class SystemFontSet : ISystemFontSet
    {
        internal SystemFontSet(void* native) : base(native, false)
        {
        }
        public static bool operator==(SystemFontSet obj1, SystemFontSet obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(SystemFontSet obj1, SystemFontSet obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// A FontSet or CustomFontSet passed in makes "as" return null, so the result is false
        /// regardless of pointers.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as SystemFontSet;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// A CustomFontSet equals another only through a shared __Instance. Adding fonts or changing
    /// settings on the native object does not change that result.
    /// </summary>
    public abstract unsafe class CustomFontSet : ICustomFontSet
    {
        internal CustomFontSet(void* native) : base(native, false)
        {
        }
        public static bool operator==(CustomFontSet obj1, CustomFontSet obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(CustomFontSet obj1, CustomFontSet obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as CustomFontSet;
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            // Consistent with == above: CustomFontSet wrappers over one native object always
            // produce the same hash code.
            return __Instance.GetHashCode();
        }
    }
    /// <summary>
    /// FontSet follows the same pattern, so a FontSet compared with null, with itself, or with
    /// another wrapper over its native object gives false, true and true.
    /// </summary>
    public abstract unsafe class FontSet : IFontSet
    {
        internal FontSet(void* native) : base(native, false)
        {
        }
        public static bool operator==(FontSet obj1, FontSet obj2)
        {
            if (obj1 is null && obj2 is null)
                return true;
            if ((obj1 is null) != (obj2 is null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(FontSet obj1, FontSet obj2)
        {
            return !(obj1 == obj2);
        }
        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            var @as = obj as FontSet;
            // Only another FontSet can match. "as" screens out SystemFontSet and CustomFontSet
            // wrappers before any pointer is compared.
            return @as != null && @as == this;
        }
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
