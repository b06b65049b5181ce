/*
 * Wraps a native PDF encryption-settings object in an abstract managed class whose properties
 * forward to abstract Get/Put method pairs that a concrete subclass implements. A wrapper is made
 * in one of two ways. It can adopt an existing native address and record its vtable pointer. Or it
 * can allocate its own eight-byte native block, register itself in NativeToManagedMap and call
 * SetupVTables. SetupVTables builds one 34-slot table per process: the first seven slots are
 * copied from the object's current table and the other 27 point at static hook delegates, and the
 * object's first word is then pointed at that table. Equality and hashing go by native address, so
 * separate wrappers of one address compare equal.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;
namespace FREngine
{
    
    /// <summary>
    /// <para>Allows you to manipulate some PDF encryption settings and
    /// flags.</para>
    /// </summary>
    public unsafe abstract partial class IPDFEncryptionInfo : IDisposable
    {
        /// <summary>
        /// Mirrors the native object only as far as the wrapper needs it: eight bytes holding the
        /// vtable pointer, which is also the size the allocating constructors reserve with
        /// AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Offset 0 is where SetupVTables reads the object's current table pointer and later
            /// writes the address of the managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imported from the native FREngine library with the cdecl convention; it takes the
            /// address of the memory to work on and returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFEncryptionInfo@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Same import pattern as ctor, with a second address argument that refers to another
            /// native object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFEncryptionInfo@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Maps a native address to the wrapper that allocated it; only the two allocating
        /// constructors add entries, so wrappers made through __CreateInstance are not in it. It is
        /// concurrent so that wrappers created on several threads can register at once, and the
        /// indexer assignment overwrites any existing entry for the same address instead of
        /// throwing.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFEncryptionInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFEncryptionInfo>();

        /// <summary>
        /// Native address of the wrapped object, whose first eight bytes hold its vtable pointer;
        /// it stays zero when the pointer-taking constructor receives null. The equality operators
        /// and GetHashCode are all based on this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the object had before any replacement. SetupVTables treats a
        /// non-null array as already set up and returns at once, so a wrapper adopted from an
        /// existing pointer never has its table swapped.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers whose constructor allocated the native block itself with
        /// AllocHGlobal; false for wrappers around an address handed in from outside.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Creates a new IPDFEncryptionInfoInternal around the given address on every call without
        /// looking in NativeToManagedMap, so two calls with the same address give two distinct
        /// objects that still compare equal through ==.
        /// </summary>
        internal static IPDFEncryptionInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPDFEncryptionInfoInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Overload that hands the layout struct itself, by value, to the
        /// IPDFEncryptionInfoInternal constructor instead of an address.
        /// </summary>
        internal static IPDFEncryptionInfo __CreateInstance(IPDFEncryptionInfo.__Internal native, bool skipVTables = false)
        {
            return new IPDFEncryptionInfoInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Adopts an existing native object without owning it and without adding it to
        /// NativeToManagedMap.
        /// </summary>
        private protected IPDFEncryptionInfo(void* native, bool skipVTables = false)
        {
            // On a null pointer both __Instance and __OriginalVTables keep their defaults (zero
            // and null), so the wrapper has no native object behind it.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // One entry, because the object carries a single vtable pointer, at offset 0.
            __OriginalVTables = new void*[1];
            // Recording the current table pointer here is what makes any later SetupVTables call
            // return early, so the adopted object's vtable stays as it was.
            __OriginalVTables[0] = (void*)(*(IntPtr*) (__Instance + 0));
        }
        
        /// <summary>
        /// Creates a wrapper that owns a fresh native block. The order matters: the block must
        /// exist before it is registered under its address, and SetupVTables must run last because
        /// it reads and then overwrites the block's first word.
        /// </summary>
        private protected IPDFEncryptionInfo()
        {
            // sizeof(__Internal) is 8 because of its StructLayout Size, so exactly one
            // pointer-sized word is reserved.
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFEncryptionInfo.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables runs, so the address already maps to this wrapper by
            // the time the managed table is installed.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IPDFEncryptionInfo; for any other name SetupVTables installs the full
            // managed table.
            SetupVTables(GetType().FullName == "FREngine.IPDFEncryptionInfo");
        }
        
        /// <summary>
        /// Allocates and registers exactly like the parameterless constructor; _0 stands for a C++
        /// reference and must not be null, or ArgumentNullException is thrown.
        /// </summary>
        private protected IPDFEncryptionInfo(IPDFEncryptionInfo _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFEncryptionInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPDFEncryptionInfo.__Internal*) __Instance) = *((IPDFEncryptionInfo.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPDFEncryptionInfo");
        }
        
        /// <summary>
        /// Virtual so a subclass can replace it; this version passes disposing: true on to
        /// Dispose(bool).
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Read-only; every read calls GetApplication again, so callers get whatever the subclass
        /// returns at that moment and nothing is cached here.
        /// </summary>
        public IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }
        
        /// <summary>
        /// Every property below has this shape: the getter calls the matching abstract Get method
        /// and the setter the matching Put method, with no caching, validation or conversion in
        /// between, so all behaviour lives in the subclass.
        /// </summary>
        public bool IsEncryptionRequested
        {
            get
            {
                var __ret = GetIsEncryptionRequested();
                return __ret;
            }
            set
            {
                PutIsEncryptionRequested(value);
            }
        }
        
        /// <summary>
        /// Any PDFKeyLengthEnum value, including one cast from an undefined integer, reaches
        /// PutKeyLength unchecked; rejecting an unsupported length is left to the implementation.
        /// </summary>
        public PDFKeyLengthEnum KeyLength
        {
            get
            {
                var __ret = GetKeyLength();
                return __ret;
            }
            set
            {
                PutKeyLength(value);
            }
        }
        
        /// <summary>
        /// Null and empty strings pass straight through to PutUserPassword, so how they are treated
        /// depends entirely on the implementation.
        /// </summary>
        public string UserPassword
        {
            get
            {
                var __ret = GetUserPassword();
                return __ret;
            }
            set
            {
                PutUserPassword(value);
            }
        }
        
        /// <summary>
        /// Nothing here links the two passwords: setting OwnerPassword never changes UserPassword,
        /// and the reverse is also true.
        /// </summary>
        public string OwnerPassword
        {
            get
            {
                var __ret = GetOwnerPassword();
                return __ret;
            }
            set
            {
                PutOwnerPassword(value);
            }
        }
        
        /// <summary>
        /// PermissionPrint and PermissionPrintExt are read and written through separate method
        /// pairs, so setting one leaves the other untouched in this class.
        /// </summary>
        public bool PermissionPrint
        {
            get
            {
                var __ret = GetPermissionPrint();
                return __ret;
            }
            set
            {
                PutPermissionPrint(value);
            }
        }
        
        public bool PermissionModifyContent
        {
            get
            {
                var __ret = GetPermissionModifyContent();
                return __ret;
            }
            set
            {
                PutPermissionModifyContent(value);
            }
        }
        
        /// <summary>
        /// Pairs with PermissionExtractTextAndGraphicsExt, which covers the accessibility case;
        /// neither setter changes the other flag here.
        /// </summary>
        public bool PermissionExtractTextAndGraphics
        {
            get
            {
                var __ret = GetPermissionExtractTextAndGraphics();
                return __ret;
            }
            set
            {
                PutPermissionExtractTextAndGraphics(value);
            }
        }
        
        public bool PermissionAddAnnotations
        {
            get
            {
                var __ret = GetPermissionAddAnnotations();
                return __ret;
            }
            set
            {
                PutPermissionAddAnnotations(value);
            }
        }
        
        public bool PermissionFillFormFields
        {
            get
            {
                var __ret = GetPermissionFillFormFields();
                return __ret;
            }
            set
            {
                PutPermissionFillFormFields(value);
            }
        }
        
        /// <summary>
        /// Separate from PermissionExtractTextAndGraphics; turning one on does not turn the other
        /// on in this class.
        /// </summary>
        public bool PermissionExtractTextAndGraphicsExt
        {
            get
            {
                var __ret = GetPermissionExtractTextAndGraphicsExt();
                return __ret;
            }
            set
            {
                PutPermissionExtractTextAndGraphicsExt(value);
            }
        }
        
        /// <summary>
        /// Like the other permission flags, a write goes to PutPermissionAssembleDoc alone, and
        /// this class doesn't touch any related flag.
        /// </summary>
        public bool PermissionAssembleDoc
        {
            get
            {
                var __ret = GetPermissionAssembleDoc();
                return __ret;
            }
            set
            {
                PutPermissionAssembleDoc(value);
            }
        }
        
        public bool PermissionPrintExt
        {
            get
            {
                var __ret = GetPermissionPrintExt();
                return __ret;
            }
            set
            {
                PutPermissionPrintExt(value);
            }
        }
        
        /// <summary>
        /// Forwarded unvalidated, just like KeyLength; this class does not check that the algorithm
        /// suits the chosen key length.
        /// </summary>
        public PDFEncryptionAlgorithmEnum EncryptionAlgorithm
        {
            get
            {
                var __ret = GetEncryptionAlgorithm();
                return __ret;
            }
            set
            {
                PutEncryptionAlgorithm(value);
            }
        }

        /// <returns>
        /// <para>The interface of the application that created or owns
        /// this object.</para>
        /// </returns>
        public abstract global::FREngine.IEngine GetApplication();
        
        /// <summary>
        /// Keeps the delegate made from _GetApplicationDelegateHook reachable. A function pointer
        /// from Marshal.GetFunctionPointerForDelegate is valid only while its delegate is alive,
        /// and native code can call it through the vtable at any time. Every _…DelegateInstance
        /// field below does the same for its own hook.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Target of managed-table slot 7 (byte offset 56); its parameters mirror the native slot:
        /// the object's address, then a pointer through which a result would be returned.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>Value that indicates if encryption is requested for
        /// saving a PDF document.</para>
        /// </returns>
        public abstract bool GetIsEncryptionRequested();
        
        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetIsEncryptionRequestedDelegateInstance;
        
        /// <summary>
        /// ref bool is marshalled as a pointer to the native value, matching the boolPtr delegate
        /// type; this hook fills slot 8, offset 64.
        /// </summary>
        private static int _GetIsEncryptionRequestedDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>Value that indicates if encryption is requested for
        /// saving a PDF document.</para>
        /// </summary>
        public abstract void PutIsEncryptionRequested(bool Value);
        
        /// <summary>
        /// The bool setters all share the Func_int_IntPtr_bool delegate type, but each has its own
        /// field and delegate, so every slot gets a distinct function pointer.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutIsEncryptionRequestedDelegateInstance;
        
        /// <summary>
        /// Fills slot 9, offset 72; the flag arrives by value.
        /// </summary>
        private static int _PutIsEncryptionRequestedDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>Length of the key to use for encryption (in bits).</para>
        /// </returns>
        public abstract global::FREngine.PDFKeyLengthEnum GetKeyLength();
        
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnumPtr
            _GetKeyLengthDelegateInstance;
        
        /// <summary>
        /// Takes a raw PDFKeyLengthEnum pointer, which the unsafe class allows without any
        /// marshalling; fills slot 10, offset 80.
        /// </summary>
        private static int _GetKeyLengthDelegateHook(global::System.IntPtr __instance,
            global::FREngine.PDFKeyLengthEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>Length of the key to use for encryption (in bits).</para>
        /// </summary>
        public abstract void PutKeyLength(global::FREngine.PDFKeyLengthEnum Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnum
            _PutKeyLengthDelegateInstance;
        
        /// <summary>
        /// Fills slot 11, offset 88; the enum arrives by value.
        /// </summary>
        private static int _PutKeyLengthDelegateHook(global::System.IntPtr __instance,
            global::FREngine.PDFKeyLengthEnum Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>User password to decrypt a document.</para>
        /// </returns>
        public abstract string GetUserPassword();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr
            _GetUserPasswordDelegateInstance;
        
        /// <summary>
        /// ref string is marshalled by the interop layer through the pointer-to-pointer shape the
        /// charPtrPtr delegate type names; fills slot 12, offset 96.
        /// </summary>
        private static int _GetUserPasswordDelegateHook(global::System.IntPtr __instance,
            ref string Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>User password to decrypt a document.</para>
        /// </summary>
        public abstract void PutUserPassword(string Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr
            _PutUserPasswordDelegateInstance;
        
        /// <summary>
        /// The string is marshalled from the native pointer on each call; fills slot 13, offset
        /// 104.
        /// </summary>
        private static int _PutUserPasswordDelegateHook(global::System.IntPtr __instance,
            string Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>Owner password to decrypt a document and change its
        /// encryption flags.</para>
        /// </returns>
        public abstract string GetOwnerPassword();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr
            _GetOwnerPasswordDelegateInstance;
        
        /// <summary>
        /// Same marshalling as the user-password getter; fills slot 14, offset 112.
        /// </summary>
        private static int _GetOwnerPasswordDelegateHook(global::System.IntPtr __instance,
            ref string Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>Owner password to decrypt a document and change its
        /// encryption flags.</para>
        /// </summary>
        public abstract void PutOwnerPassword(string Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr
            _PutOwnerPasswordDelegateInstance;
        
        /// <summary>
        /// Fills slot 15, offset 120.
        /// </summary>
        private static int _PutOwnerPasswordDelegateHook(global::System.IntPtr __instance,
            string Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Print the document.</para>
        /// </returns>
        public abstract bool GetPermissionPrint();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionPrintDelegateInstance;
        
        /// <summary>
        /// Fills slot 16, offset 128.
        /// </summary>
        private static int _GetPermissionPrintDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Print the document.</para>
        /// </summary>
        public abstract void PutPermissionPrint(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionPrintDelegateInstance;
        
        /// <summary>
        /// Fills slot 17, offset 136.
        /// </summary>
        private static int _PutPermissionPrintDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Modify the contents of the document by operations
        /// other than those controlled by
        /// PermissionFlagAnnotationsAndFormFields,
        /// PermissionFlagSignDocument,
        /// PermissionFlagAssembleDocument.</para>
        /// </returns>
        public abstract bool GetPermissionModifyContent();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionModifyContentDelegateInstance;
        
        /// <summary>
        /// Fills slot 18, offset 144.
        /// </summary>
        private static int _GetPermissionModifyContentDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Modify the contents of the document by operations
        /// other than those controlled by
        /// PermissionFlagAnnotationsAndFormFields,
        /// PermissionFlagSignDocument,
        /// PermissionFlagAssembleDocument.</para>
        /// </summary>
        public abstract void PutPermissionModifyContent(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionModifyContentDelegateInstance;
        
        /// <summary>
        /// Fills slot 19, offset 152.
        /// </summary>
        private static int _PutPermissionModifyContentDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Extract text and graphics except for the
        /// purposes of accessibility.</para>
        /// </returns>
        public abstract bool GetPermissionExtractTextAndGraphics();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionExtractTextAndGraphicsDelegateInstance;
        
        /// <summary>
        /// Fills slot 20, offset 160.
        /// </summary>
        private static int _GetPermissionExtractTextAndGraphicsDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Extract text and graphics except for the
        /// purposes of accessibility.</para>
        /// </summary>
        public abstract void PutPermissionExtractTextAndGraphics(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionExtractTextAndGraphicsDelegateInstance;
        
        /// <summary>
        /// Fills slot 21, offset 168.
        /// </summary>
        private static int _PutPermissionExtractTextAndGraphicsDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Add or modify text annotations, fill in form
        /// fields, and, optionally, create or modify interactive form
        /// fields (including signature fields).</para>
        /// </returns>
        public abstract bool GetPermissionAddAnnotations();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionAddAnnotationsDelegateInstance;
        
        /// <summary>
        /// Fills slot 22, offset 176.
        /// </summary>
        private static int _GetPermissionAddAnnotationsDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Add or modify text annotations, fill in form
        /// fields, and, optionally, create or modify interactive form
        /// fields (including signature fields).</para>
        /// </summary>
        public abstract void PutPermissionAddAnnotations(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionAddAnnotationsDelegateInstance;
        
        /// <summary>
        /// Fills slot 23, offset 184.
        /// </summary>
        private static int _PutPermissionAddAnnotationsDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Fill in existing form fields, including
        /// signature fields if the Print function is allowed.</para>
        /// </returns>
        public abstract bool GetPermissionFillFormFields();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionFillFormFieldsDelegateInstance;
        
        /// <summary>
        /// Fills slot 24, offset 192.
        /// </summary>
        private static int _GetPermissionFillFormFieldsDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Fill in existing form fields, including
        /// signature fields if the Print function is allowed.</para>
        /// </summary>
        public abstract void PutPermissionFillFormFields(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionFillFormFieldsDelegateInstance;
        
        /// <summary>
        /// Fills slot 25, offset 200.
        /// </summary>
        private static int _PutPermissionFillFormFieldsDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. Required security handler
        /// function. Extract text for purposes of
        /// accessibility.</para>
        /// </returns>
        public abstract bool GetPermissionExtractTextAndGraphicsExt();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionExtractTextAndGraphicsExtDelegateInstance;
        
        /// <summary>
        /// Fills slot 26, offset 208.
        /// </summary>
        private static int
            _GetPermissionExtractTextAndGraphicsExtDelegateHook(global::System.IntPtr __instance,
                ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. Required security handler
        /// function. Extract text for purposes of
        /// accessibility.</para>
        /// </summary>
        public abstract void PutPermissionExtractTextAndGraphicsExt(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionExtractTextAndGraphicsExtDelegateInstance;
        
        /// <summary>
        /// Fills slot 27, offset 216.
        /// </summary>
        private static int
            _PutPermissionExtractTextAndGraphicsExtDelegateHook(global::System.IntPtr __instance,
                bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. If the IGNORE_ARC4 capability
        /// bit is not set, insert, rotate, or delete pages and create
        /// bookmarks or thumbnail images; if the IGNORE_ARC4
        /// capability bit is set, assemble the document (insert,
        /// rotate, or delete pages and create bookmarks or thumbnail
        /// images).</para>
        /// </returns>
        public abstract bool GetPermissionAssembleDoc();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionAssembleDocDelegateInstance;
        
        /// <summary>
        /// Fills slot 28, offset 224.
        /// </summary>
        private static int _GetPermissionAssembleDocDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. If the IGNORE_ARC4 capability
        /// bit is not set, insert, rotate, or delete pages and create
        /// bookmarks or thumbnail images; if the IGNORE_ARC4
        /// capability bit is set, assemble the document (insert,
        /// rotate, or delete pages and create bookmarks or thumbnail
        /// images).</para>
        /// </summary>
        public abstract void PutPermissionAssembleDoc(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionAssembleDocDelegateInstance;
        
        /// <summary>
        /// Fills slot 29, offset 232.
        /// </summary>
        private static int _PutPermissionAssembleDocDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>PDF document settings. If the IGNORE_ARC4 capability
        /// bit is set: print the document in a fully printable and
        /// reproducible manner (from a print dialog presented by the
        /// viewer application).</para>
        /// </returns>
        public abstract bool GetPermissionPrintExt();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetPermissionPrintExtDelegateInstance;
        
        /// <summary>
        /// Fills slot 30, offset 240.
        /// </summary>
        private static int _GetPermissionPrintExtDelegateHook(global::System.IntPtr __instance,
            ref bool Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>PDF document settings. If the IGNORE_ARC4 capability
        /// bit is set: print the document in a fully printable and
        /// reproducible manner (from a print dialog presented by the
        /// viewer application).</para>
        /// </summary>
        public abstract void PutPermissionPrintExt(bool Value);
        
        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutPermissionPrintExtDelegateInstance;
        
        /// <summary>
        /// Fills slot 31, offset 248.
        /// </summary>
        private static int _PutPermissionPrintExtDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }
        
        /// <returns>
        /// <para>Encryption algorithm to use for encrypting the
        /// document.</para>
        /// </returns>
        public abstract global::FREngine.PDFEncryptionAlgorithmEnum GetEncryptionAlgorithm();
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnumPtr
            _GetEncryptionAlgorithmDelegateInstance;
        
        /// <summary>
        /// Takes a raw enum pointer like the key-length getter; fills slot 32, offset 256.
        /// </summary>
        private static int _GetEncryptionAlgorithmDelegateHook(global::System.IntPtr __instance,
            global::FREngine.PDFEncryptionAlgorithmEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// <para>Encryption algorithm to use for encrypting the
        /// document.</para>
        /// </summary>
        public abstract void PutEncryptionAlgorithm(
            global::FREngine.PDFEncryptionAlgorithmEnum Value);
        
        private static
            global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnum
            _PutEncryptionAlgorithmDelegateInstance;
        
        /// <summary>
        /// Fills slot 33, offset 264, the last slot of the table.
        /// </summary>
        private static int _PutEncryptionAlgorithmDelegateHook(global::System.IntPtr __instance,
            global::FREngine.PDFEncryptionAlgorithmEnum Value)
        {
            return 0;
        }
        
        /// <summary>
        /// One table shared by every wrapper in the process. The first instance to get past
        /// SetupVTables' early returns builds it, and later instances receive the same pointer,
        /// including the seven slots copied from that first object's table.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        /// <summary>
        /// The 27 hook function pointers in the order the Get/Put methods are declared; index k
        /// ends up at byte offset 56 + 8k of the managed table.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Replaces the object's vtable pointer with the shared managed table, at most once per
        /// wrapper because a non-null __OriginalVTables makes it return first thing. It saves the
        /// current pointer and stops there when destructorOnly is set. Otherwise it builds the
        /// thunk array and the table, each once per process, then stores the table's address in the
        /// object's first eight bytes. From then on, native virtual calls on this object go through
        /// the hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[1];
            // Saved before the final overwrite so the wrapper still knows the object's earlier
            // table pointer.
            __OriginalVTables[0] = (void*)(*(IntPtr*) (__Instance + 0));
            // With destructorOnly the saved pointer is recorded, but neither thunks nor table are
            // built and the object keeps its own vtable.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The null check means the delegates are created and converted only once; += on a null
            // delegate field simply stores the new delegate.
            if (_Thunks == null)
            {
                // One entry per abstract Get/Put method, from GetApplication to
                // PutEncryptionAlgorithm. Adding a method means growing this array, the table size
                // and the slot offsets together.
                _Thunks = new void*[27];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Index 0 goes to offset 56, slot 7: the first slot after the seven copied from
                // the object's own table.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsEncryptionRequestedDelegateInstance += _GetIsEncryptionRequestedDelegateHook;
                _Thunks[1] =
                    Marshal.GetFunctionPointerForDelegate(_GetIsEncryptionRequestedDelegateInstance).ToPointer();
                _PutIsEncryptionRequestedDelegateInstance += _PutIsEncryptionRequestedDelegateHook;
                _Thunks[2] =
                    Marshal.GetFunctionPointerForDelegate(_PutIsEncryptionRequestedDelegateInstance).ToPointer();
                _GetKeyLengthDelegateInstance += _GetKeyLengthDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetKeyLengthDelegateInstance).ToPointer();
                _PutKeyLengthDelegateInstance += _PutKeyLengthDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutKeyLengthDelegateInstance).ToPointer();
                _GetUserPasswordDelegateInstance += _GetUserPasswordDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetUserPasswordDelegateInstance).ToPointer();
                _PutUserPasswordDelegateInstance += _PutUserPasswordDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutUserPasswordDelegateInstance).ToPointer();
                _GetOwnerPasswordDelegateInstance += _GetOwnerPasswordDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetOwnerPasswordDelegateInstance).ToPointer();
                _PutOwnerPasswordDelegateInstance += _PutOwnerPasswordDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutOwnerPasswordDelegateInstance).ToPointer();
                _GetPermissionPrintDelegateInstance += _GetPermissionPrintDelegateHook;
                // Worked example of the mapping: index 9 lands at 56 + 8 × 9 = 128 bytes, which is
                // slot 16.
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetPermissionPrintDelegateInstance).ToPointer();
                _PutPermissionPrintDelegateInstance += _PutPermissionPrintDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutPermissionPrintDelegateInstance).ToPointer();
                _GetPermissionModifyContentDelegateInstance += _GetPermissionModifyContentDelegateHook;
                _Thunks[11] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionModifyContentDelegateInstance).ToPointer();
                _PutPermissionModifyContentDelegateInstance += _PutPermissionModifyContentDelegateHook;
                _Thunks[12] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionModifyContentDelegateInstance).ToPointer();
                _GetPermissionExtractTextAndGraphicsDelegateInstance += _GetPermissionExtractTextAndGraphicsDelegateHook;
                _Thunks[13] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionExtractTextAndGraphicsDelegateInstance)
                        .ToPointer();
                _PutPermissionExtractTextAndGraphicsDelegateInstance += _PutPermissionExtractTextAndGraphicsDelegateHook;
                _Thunks[14] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionExtractTextAndGraphicsDelegateInstance)
                        .ToPointer();
                _GetPermissionAddAnnotationsDelegateInstance += _GetPermissionAddAnnotationsDelegateHook;
                _Thunks[15] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionAddAnnotationsDelegateInstance).ToPointer();
                _PutPermissionAddAnnotationsDelegateInstance += _PutPermissionAddAnnotationsDelegateHook;
                _Thunks[16] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionAddAnnotationsDelegateInstance).ToPointer();
                _GetPermissionFillFormFieldsDelegateInstance += _GetPermissionFillFormFieldsDelegateHook;
                _Thunks[17] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionFillFormFieldsDelegateInstance).ToPointer();
                _PutPermissionFillFormFieldsDelegateInstance += _PutPermissionFillFormFieldsDelegateHook;
                _Thunks[18] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionFillFormFieldsDelegateInstance).ToPointer();
                _GetPermissionExtractTextAndGraphicsExtDelegateInstance +=
                    _GetPermissionExtractTextAndGraphicsExtDelegateHook;
                _Thunks[19] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionExtractTextAndGraphicsExtDelegateInstance)
                        .ToPointer();
                _PutPermissionExtractTextAndGraphicsExtDelegateInstance +=
                    _PutPermissionExtractTextAndGraphicsExtDelegateHook;
                _Thunks[20] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionExtractTextAndGraphicsExtDelegateInstance)
                        .ToPointer();
                _GetPermissionAssembleDocDelegateInstance += _GetPermissionAssembleDocDelegateHook;
                _Thunks[21] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionAssembleDocDelegateInstance).ToPointer();
                _PutPermissionAssembleDocDelegateInstance += _PutPermissionAssembleDocDelegateHook;
                _Thunks[22] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionAssembleDocDelegateInstance).ToPointer();
                _GetPermissionPrintExtDelegateInstance += _GetPermissionPrintExtDelegateHook;
                _Thunks[23] =
                    Marshal.GetFunctionPointerForDelegate(_GetPermissionPrintExtDelegateInstance).ToPointer();
                _PutPermissionPrintExtDelegateInstance += _PutPermissionPrintExtDelegateHook;
                _Thunks[24] =
                    Marshal.GetFunctionPointerForDelegate(_PutPermissionPrintExtDelegateInstance).ToPointer();
                _GetEncryptionAlgorithmDelegateInstance += _GetEncryptionAlgorithmDelegateHook;
                _Thunks[25] =
                    Marshal.GetFunctionPointerForDelegate(_GetEncryptionAlgorithmDelegateInstance).ToPointer();
                _PutEncryptionAlgorithmDelegateInstance += _PutEncryptionAlgorithmDelegateHook;
                // The last thunk, index 26, lands at 56 + 8 × 26 = 264, the final eight-byte slot
                // of the 272-byte table.
                _Thunks[26] =
                    Marshal.GetFunctionPointerForDelegate(_PutEncryptionAlgorithmDelegateInstance).ToPointer();
            }

            // The static null check is what keeps the table from being rebuilt; each build
            // allocates a fresh unmanaged block.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 34 slots of eight bytes, 272 bytes in all: seven slots copied from the object's
                // existing table at offsets 0 to 48, followed by the 27 thunks at offsets 56 to
                // 264 (7 + 27 = 34). Every slot is sized as eight bytes, so the layout assumes
                // 64-bit pointers.
                var vfptr0 = Marshal.AllocHGlobal(34 * 8);
                // The copies that follow read from whatever table the object points to right now,
                // so the seven leading slots keep reaching the original native functions while
                // only the later slots are redirected to the hooks.
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new IntPtr((void*)*(IntPtr*) (__Instance + 0)) + 0 + 48);
                *(void**) (vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
                *(void**) (vfptr0 + 96) = _Thunks[5];
                *(void**) (vfptr0 + 104) = _Thunks[6];
                *(void**) (vfptr0 + 112) = _Thunks[7];
                *(void**) (vfptr0 + 120) = _Thunks[8];
                *(void**) (vfptr0 + 128) = _Thunks[9];
                *(void**) (vfptr0 + 136) = _Thunks[10];
                *(void**) (vfptr0 + 144) = _Thunks[11];
                *(void**) (vfptr0 + 152) = _Thunks[12];
                *(void**) (vfptr0 + 160) = _Thunks[13];
                *(void**) (vfptr0 + 168) = _Thunks[14];
                *(void**) (vfptr0 + 176) = _Thunks[15];
                *(void**) (vfptr0 + 184) = _Thunks[16];
                *(void**) (vfptr0 + 192) = _Thunks[17];
                *(void**) (vfptr0 + 200) = _Thunks[18];
                *(void**) (vfptr0 + 208) = _Thunks[19];
                *(void**) (vfptr0 + 216) = _Thunks[20];
                *(void**) (vfptr0 + 224) = _Thunks[21];
                *(void**) (vfptr0 + 232) = _Thunks[22];
                *(void**) (vfptr0 + 240) = _Thunks[23];
                *(void**) (vfptr0 + 248) = _Thunks[24];
                *(void**) (vfptr0 + 256) = _Thunks[25];
                *(void**) (vfptr0 + 264) = _Thunks[26];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Compares wrappers by native address, not by reference. Both null gives true, exactly one
        /// null gives false, and otherwise the addresses decide. Example: a = __CreateInstance(p)
        /// and b = __CreateInstance(p) give a == b as true, even though ReferenceEquals(a, b) is
        /// false.
        /// </summary>
        public static bool operator ==(global::FREngine.IPDFEncryptionInfo obj1,
            global::FREngine.IPDFEncryptionInfo obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // ReferenceEquals is used instead of == so these checks don't recurse back into this
            // operator.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator !=(global::FREngine.IPDFEncryptionInfo obj1,
            global::FREngine.IPDFEncryptionInfo obj2)
        {
            // Built on == so the null rules live in one place.
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Null, or any object that is not an IPDFEncryptionInfo, gives false; otherwise the result
        /// is the address comparison made by ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __obj = obj as global::FREngine.IPDFEncryptionInfo;
            return !ReferenceEquals(__obj, null) && __obj == this;
        }
        
        /// <summary>
        /// Hashes the native address so that wrappers == calls equal also hash alike, as
        /// dictionaries require; a wrapper whose __Instance is later changed would hash differently
        /// afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
